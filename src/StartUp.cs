using UnityEngine;


//This script prints out the Appsflyer Id on startup.
//Attach this to a new object called Appflyer on the first scene.

//To set up Automatic session App launch tracking, use this script and attach it to a game object or an empty gameobject called appsFlyer on the first scene. https://support.appsflyer.com/hc/en-us/articles/208873995-Automatic-session-App-launch-tracking-Beta-feature-#unitylist. For example: Put this script on an opening scene compiled to be in the game build, ensuring that you include the script on the first scene.

public class StartUp : MonoBehaviour
{
	/// <summary>
	/// Start runs once before the first Update, so the key is set here ahead of reading the ID
	/// below.
	/// </summary>
	void Start () 
	{
		AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY_HERE");
		print("AppsFlyerId = " + AppsFlyer.getAppsFlyerId());
	}

	void Update () 
	{

	}
}
