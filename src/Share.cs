/*
 * Opens the Android share sheet with set text that either promotes the app or reports the saved
 * best score. It builds a plain-text ACTION_SEND intent through Unity's Java bridge and starts it
 * from the current activity.
 */
using UnityEngine;

public class Share : MonoBehaviour
{
	private bool isProcessing = false;
	
	void Start(){
		isProcessing = false;
	}

    public void ShareApp()
	{
		isProcessing = true;
		// Skipped in the editor because AndroidJavaClass needs the Android runtime, so there the
		// call does nothing.
		if(!Application.isEditor){
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		// Intent setters return the intent itself, hence the AndroidJavaObject result type, which
		// is ignored here.
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "Cool App!");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "#JumpingJellyMonsters is a great game!\nTry it!\nhttps://goo.gl/exampleLink\n#arcade #androidgame #freetoplay #indie");
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		// startActivity needs a context, so the call goes through the activity Unity currently
		// runs in.
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity", intentObject);
		}
		isProcessing = false;
	}
	
    public void ShareScore()
	{
		isProcessing = true;
		if(!Application.isEditor){
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), "My score!");
		// The message uses the best score, not the current run's count.
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "My record in game #HardLifeOfAJumpingJelly is "+ ScoreController.candyCountBest +"!\nTry to beat it!\nhttps://goo.gl/exampleLink\n");
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
		currentActivity.Call("startActivity", intentObject);
		}
		isProcessing = false;
	}
}
