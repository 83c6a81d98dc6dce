/*
 * Button handlers that each pass a fixed address to Application.OpenURL: a store search and a
 * store page through the market scheme, which an Android store app handles, plus social profile
 * pages.
 */
using UnityEngine;

public class SocialButtons : MonoBehaviour {
	
	public void bt_MoreApp(){
		Application.OpenURL("market://search?q=pub:Sample Games");
	}
	
	public void bt_RateApp(){
		Application.OpenURL("market://details?id=com.SampleGames.HardLifeOfAJumpingJelly");
	}
	
	public void bt_Facebook(){
		Application.OpenURL("https://www.facebook.com/SampleGamesStudio");
	}
	
	public void bt_Twitter(){
		Application.OpenURL("https://twitter.com/SampleGamesApps");
	}
	
	public void bt_Vk(){
		Application.OpenURL("https://vk.com/samplegamesstudio");
	}
	
	public void bt_G_plus(){
		Application.OpenURL("https://plus.google.com/u/1/000000000000000000000/posts");
	}
}
