// The host's part that Unity's scene files play: builds the scenes main and level1 in code from the game's
// classes, every inspector field set (art and sound are blank placeholders with names), and runs their
// buttons from typed commands. A button works only while its object is active, as a click would.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Buttons by their typed command, each with the object whose activeInHierarchy gates the click
	/// and the handler the click runs. Each scene build clears it, so only the loaded scene's
	/// commands exist, and a later registration of the same command replaces the earlier one.
	/// </summary>
	static readonly Dictionary<string, (GameObject button, Action click)> buttons = new();
	/// <summary>
	/// Set by BuildLevel and read only by Status, which returns before touching them unless level1
	/// is loaded, so references left over from an earlier level1 build are never read in main.
	/// </summary>
	static GameObject gamePanel, reloadPanel, message1;
	static Text scoreText, bestText, pushText, teleportText;

	/// <summary>
	/// Must run before the first frame after SceneManager.LoadScene, since Engine loads a scene by
	/// looking its name up in Engine.Scenes at the end of that frame.
	/// </summary>
	public static void Register()
	{
		Engine.Scenes["main"] = BuildMain;
		Engine.Scenes["level1"] = BuildLevel;
	}

	/// <summary>
	/// "wait S" runs S seconds of frames; any other command clicks a button of the scene, then runs a frame.
	/// </summary>
	public static void Command(string line)
	{
		// Empty entries are dropped, so "wait  2" still parses, and the invariant culture makes
		// "1.5" read as one and a half in any locale: "wait 1.5" runs Math.Round(1.5 / 0.02) = 75
		// frames. A line that fails to parse, such as "wait x", falls through to the button
		// lookup, which uses the whole line.
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 2 && words[0] == "wait" && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds))
			Engine.Run(seconds);
		else if (!buttons.TryGetValue(line, out var b))
			Engine.Print($"no button '{line}' in {Engine.SceneName}: {string.Join(", ", buttons.Keys)}, wait S, quit");
		else if (!b.button.activeInHierarchy)
			Engine.Print($"'{line}' is not on screen");
		else {
			// The frame after the click lets a scene load or a Destroy queued by the handler take
			// effect before Program prints the status line, since Engine does both at the end of a
			// frame.
			b.click();
			Engine.Frame();
		}
	}

	public static string Status()
	{
		// Outside level1 the status is only the scene name and whether AudioListener.volume is
		// above zero.
		if (Engine.SceneName != "level1") return $"[{Engine.SceneName}] sound {(AudioListener.volume > 0 ? "on" : "off")}";
		// Panels are listed in the fixed order game, reload, tutorial, and only those active in
		// the hierarchy, so a panel whose parent is inactive is left out too.
		var panels = new[] { (gamePanel, "game"), (reloadPanel, "reload"), (message1, "tutorial") }.Where(p => p.Item1.activeInHierarchy).Select(p => p.Item2);
		// The jelly of each monster is the object tagged Player; while none is alive and active,
		// the line ends in "game over".
		var monster = GameObject.FindGameObjectWithTag("Player");
		// The best score shows only while the reload panel is active.
		return $"[level1] score {scoreText.text}{(reloadPanel.activeInHierarchy ? " | best " + bestText.text : "")}"
			+ $" | push {Timer(pushText)} | teleport {Timer(teleportText)} | panels {string.Join("+", panels)}"
			+ $"{(Time.timeScale == 0 ? " | paused" : "")} | {(monster ? "monster at " + (Vector2)monster.transform.position : "game over")}";
	}

	/// <summary>
	/// A skill's timer text that is disabled reads as "ready"; while it is enabled, its own text is
	/// shown.
	/// </summary>
	static string Timer(Text t) => t.enabled ? t.text : "ready";

	/// <summary>
	/// The position is set before the parent, and assigning a parent does not move the object, so x
	/// and y are world coordinates: the lid at (0, 0.6) under the box at (0, 0) sits 0.6 above it.
	/// </summary>
	static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null, string tag = "Untagged", int layer = 0)
	{
		var go = new GameObject(name) { tag = tag, layer = layer };
		go.transform.position = new Vector2(x, y);
		if (parent != null) go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// The setter runs straight after AddComponent, before any Awake, because Awake comes only from
	/// Engine.Wake after the whole scene is built; this stands in for inspector values.
	/// </summary>
	static T Add<T>(GameObject go, Action<T> set = null) where T : Component, new()
	{
		var c = go.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	/// <summary>
	/// The box is centred on the object; a trigger box gets only OnTriggerEnter2D and never pushes
	/// bodies apart.
	/// </summary>
	static void Box(GameObject go, float width, float height, bool trigger = false) =>
		Add<Collider2D>(go, c => { c.size = new Vector2(width, height); c.isTrigger = trigger; });

	/// <summary>
	/// Two clips named from the stem, such as "jump1" and "jump2".
	/// </summary>
	static AudioClip[] Clips(string name) => new[] { new AudioClip { name = name + "1" }, new AudioClip { name = name + "2" } };
	static Sprite Icon(string name) => new Sprite { name = name };
	static Text Label(string name, GameObject parent) => Add<Text>(Obj(name, parent: parent));

	/// <summary>
	/// The effect object leaves the scene as a prefab; the returned ParticleSystem is what callers
	/// store, and instantiating it copies the whole object with its ParticleController.
	/// </summary>
	static ParticleSystem Effect(string name)
	{
		var go = Engine.Prefab(Obj(name));
		Add<ParticleController>(go);
		return Add<ParticleSystem>(go);
	}

	/// <summary>
	/// The object behind the component decides whether the command works.
	/// </summary>
	static void Button(string command, Component c, Action click) => buttons[command] = (c.gameObject, click);

	/// <summary>
	/// Both scenes call this, so each has its own "sound" command bound to a fresh Sound_switch.
	/// </summary>
	static void SoundButton(GameObject panel)
	{
		var go = Obj("sound", parent: panel);
		Add<Image>(go);
		var sound = Add<Sound_switch>(go, s => { s.soundOn = Icon("sound on"); s.soundOff = Icon("sound off"); });
		Button("sound", sound, sound.BtSound);
	}

	/// <summary>
	/// Clearing first keeps level1's commands from surviving into main.
	/// </summary>
	static void BuildMain()
	{
		buttons.Clear();
		var menu = Obj("menu");
		var main = Add<Main_buttons>(Obj("main buttons", parent: menu));
		Button("play", main, main.BtPlay);
		Button("exit", main, main.BtExit);
		var social = Add<SocialButtons>(Obj("social buttons", parent: menu));
		Button("more", social, social.bt_MoreApp);
		Button("rate", social, social.bt_RateApp);
		Button("facebook", social, social.bt_Facebook);
		Button("twitter", social, social.bt_Twitter);
		Button("vk", social, social.bt_Vk);
		Button("gplus", social, social.bt_G_plus);
		var share = Add<Share>(Obj("share", parent: menu));
		Button("share", share, share.ShareApp);
		SoundButton(menu);
	}

	static void BuildLevel()
	{
		buttons.Clear();
		// The island the monster lands on, the raft floating beside it a little lower, and the water.
		Box(Obj("island", 0, -4, tag: "ground"), 4, 2);
		// The raft's upPoint is its starting position, and its downPoint lies about 3 units lower.
		var raft = Obj("raft", 3.1f, -3.95f, tag: "ground");
		Box(raft, 2, 0.5f);
		Add<Rigidbody2D>(raft, b => b.isKinematic = true);
		Add<RaftController>(raft, r => { r.upPoint = new Vector2(3.1f, -3.95f); r.downPoint = new Vector2(3.1f, -7); });
		// In the built-in layer list the Water layer is index 4, which OverlapCircleAll masks by.
		var water = Obj("water", 0, -5, tag: "Water", layer: LayerMask.NameToLayer("Water"));
		Box(water, 40, 1.5f, true);
		Add<Water>(water, w => { w.splash = Effect("water splash"); w.splashSounds = Clips("splash"); });
		// Whatever leaves the screen falls to the Destroyer below, wide enough for the fastest throw; the
		// monster dies in the water before it gets there.
		var destroyer = Obj("destroyer", 0, -12);
		// Trigger only: it reports what enters without stopping it.
		Box(destroyer, 400, 1, true);
		Add<Destroyer>(destroyer);
		var waves = Obj("waves", 0, -4.5f);
		Add<MeshRenderer>(waves);
		Add<Waves_test>(waves, w => { w.SLayerName = "Water"; w.speed = 0.1f; });

		// Prefabs: a candy, three weapons (forced by the score bands in this order), two monsters.
		var candy = Engine.Prefab(Obj("candy", tag: "candy"));
		Add<Rigidbody2D>(candy);
		Box(candy, 0.5f, 0.5f, true);
		var rocket = Engine.Prefab(Obj("rocket", tag: "rocket"));
		Add<Rigidbody2D>(rocket);
		Box(rocket, 0.8f, 0.3f);
		Add<RocketController>(rocket, r => r.explosion = Effect("explosion"));
		// The arrow becomes a prefab only after its blade is attached, because Engine.Prefab
		// removes the tree as it stands at the call, and a child added later would stay in the
		// running scene.
		var arrow = Obj("arrow");
		Add<Rigidbody2D>(arrow);
		Box(arrow, 1, 0.2f);
		Add<ArrowController>(arrow, a => a.isFollowTrajectory = true);
		// The blade is wider than the shaft, so it meets the ground first. It and the lid have bodies of
		// their own, kinematic, as Water reads the body of whatever enters it.
		var blade = Obj("blade", parent: arrow);
		Box(blade, 1.4f, 0.6f, true);
		Add<Rigidbody2D>(blade, b => b.isKinematic = true);
		Add<BladeController>(blade, b => b.impactSounds = Clips("impact"));
		Engine.Prefab(arrow);
		var box = Obj("box", tag: "box");
		Add<Rigidbody2D>(box);
		Box(box, 0.8f, 0.8f);
		Add<WeaponCollision>(box);
		var lid = Obj("lid", 0, 0.6f, box);
		Box(lid, 0.8f, 0.2f);
		Add<Rigidbody2D>(lid, b => b.isKinematic = true);
		Engine.Prefab(box);
		// The order of this array is the order the score bands force.
		var weapons = new[] { rocket, arrow, box };

		// Builds one monster prefab: a root holding the splash body and the jelly tagged Player,
		// with the same colour given to the splash, jump and death effects.
		GameObject Monster(string name, Color color)
		{
			var root = Obj(name);
			// The splash outlives the jelly; its own body, a little larger and not falling on its own, lets it
			// land on the ground.
			var splash = Obj("monster splash", parent: root);
			// With gravityScale 0 the splash body still moves by its velocity and is pushed out of
			// the ground, but does not fall.
			Add<Rigidbody2D>(splash, b => b.gravityScale = 0);
			Box(splash, 1.1f, 1.1f);
			Add<MonsterSplash>(splash, s => { s.sounds = Clips("land"); s.color = color; s.splash = Effect("landing splash"); });
			var jelly = Obj("jelly", parent: root, tag: "Player");
			Add<Rigidbody2D>(jelly);
			Box(jelly, 1, 1);
			Add<JellySprite>(jelly);
			Add<PlayerJump>(jelly, j => {
				j.jumpVector = new Vector2(0.05f, 1);
				j.jumpPower = 440;
				j.color = color;
				j.spray = Effect("spray");
				j.jumpSounds = Clips("jump");
				j.MonsterSplash = splash.transform;
			});
			Add<PlayerDead>(jelly, d => { d.color = color; d.deadParticles = Effect("dead"); d.deadSounds = Clips("dead"); });
			Add<PlayerEat>(jelly, e => { e.slobber = Effect("slobber"); e.eatSounds = Clips("eat"); });
			// Prefab comes last, after every child exists, for the same reason as the arrow.
			return Engine.Prefab(root);
		}

		// The throw leans toward the middle: at x = −10, Math.Sign gives −1, so the direction is
		// (0.53, 0.85); at x = 10 it is (−0.53, 0.85).
		GameObject Spawner(string name, float x, float y, bool active)
		{
			var go = Obj(name, x, y);
			Add<Spawner>(go, s => {
				s.spawnObjects = weapons;
				s.spawnCandies = new[] { candy };
				s.direction = new Vector2(-Math.Sign(x) * 0.53f, 0.85f);
				s.minPower = 480;
				s.maxPower = 620;
				s.minTorque = -50;
				s.maxTorque = 50;
			});
			// During a build, SetActive does not wake anything, and Engine.Wake skips inactive
			// objects, so an inactive spawner gets Awake only when it is later activated.
			go.SetActive(active);
			return go;
		}

		// The first-play tutorial: message1 holds the tap button.
		var info = Obj("info panel");
		message1 = Obj("message1", parent: info);
		var hint = Obj("jump hint", parent: info);
		var infoPanel = Add<InfoPanel>(info, p => { p.delay1 = 2; p.delay2 = 1.5f; p.message1 = message1; p.jump = hint; });
		// Registered directly, since message1 is a plain object and not a component; "tap" works
		// only while message1 is active.
		buttons["tap"] = (message1, infoPanel.Tap);

		gamePanel = Obj("game panel");
		var touch = Add<TouchController>(Obj("touch", parent: gamePanel));
		Button("jump", touch, touch.Jump);
		scoreText = Label("score", gamePanel);
		Add<TotalScoreCount>(scoreText.gameObject);
		var push = Obj("push", parent: gamePanel);
		Add<Image>(push);
		pushText = Label("push timer", push);
		var pushSkill = Add<ForcePushAround>(push, f => {
			f.pushParticle = Effect("push");
			f.radius = 3;
			f.power = 20;
			f.icon1 = Icon("push ready");
			f.icon2 = Icon("push loading");
			f.reloadTime = 10;
			f.text = pushText;
		});
		Button("push", pushSkill, pushSkill.DoForcePush);
		var teleport = Obj("teleport", parent: gamePanel);
		Add<Image>(teleport);
		teleportText = Label("teleport timer", teleport);
		var teleportSkill = Add<PlayerTeleport>(teleport, t => {
			t.radius = 2;
			t.disappear = Effect("disappear");
			t.telepotr = Effect("teleport");
			t.icon1 = Icon("teleport ready");
			t.icon2 = Icon("teleport loading");
			t.reloadTime = 10;
			t.text = teleportText;
		});
		Button("teleport", teleportSkill, teleportSkill.DoTeleport);
		SoundButton(gamePanel);

		reloadPanel = Obj("reload panel");
		// Starts hidden, so restart, menu, share and rate answer only after something activates
		// the reload panel.
		reloadPanel.SetActive(false);
		bestText = Label("best", reloadPanel);
		Add<BestScore>(bestText.gameObject);
		var ui = Add<UI_buttons>(Obj("ui buttons", parent: reloadPanel));
		Button("restart", ui, ui.BtReset);
		Button("menu", ui, ui.BtBackToMenu);
		var share = Add<Share>(Obj("share", parent: reloadPanel));
		Button("share", share, share.ShareScore);
		var rate = Add<SocialButtons>(Obj("rate", parent: reloadPanel));
		Button("rate", rate, rate.bt_RateApp);

		var score = Add<ScoreController>(Obj("score controller"));
		Add<GameController>(Obj("game controller"), g => {
			// Two monster prefabs differing only in name and colour.
			g.monsters = new[] { Monster("monster1", new Color(0.4f, 0.9f, 0.3f)), Monster("monster2", new Color(0.9f, 0.3f, 0.6f)) };
			g.gamePanel = gamePanel;
			g.reloadPanel = reloadPanel;
			g.l_spawner = Spawner("left spawner", -10, -2.5f, true);
			g.r_spawner = Spawner("right spawner", 10, -2.5f, true);
			g.l_spawner2 = Spawner("left spawner 2", -10, -0.5f, false);
			g.r_spawner2 = Spawner("right spawner 2", 10, -0.5f, false);
			g.myScoreController = score;
			g.InfoPanel = info;
			g.gameOverDelay = 1.5f;
		});
		// The ads object needs no fields set here.
		Add<GoogleMobileAdsDemoScript>(Obj("ads"));
	}
}
