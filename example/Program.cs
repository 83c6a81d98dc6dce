// The start: registers the scenes, loads main, and reads one command a line until quit or the end of input,
// printing a status line after each.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register();
SceneManager.LoadScene("main");
Engine.Frame();
Console.WriteLine(Scenes.Status());
for (string line; !Engine.QuitRequested && (line = Console.ReadLine()?.Trim()) != null && line != "quit";) {
	if (line == "") continue;
	Scenes.Command(line);
	Console.WriteLine(Scenes.Status());
}
