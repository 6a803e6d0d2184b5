/*
 * Two seconds after Start, hides the logo and slides star to x = -25 over 0.9 seconds with an
 * ease-out curve.
 */
using UnityEngine;

public class SplashManager : MonoBehaviour {

	public GameObject dalrimexLogo,star;

	// Use this for initialization
	void Start ()
	{
		Invoke("rogoDeleate", 2.0f);
	}
    
	public void rogoDeleate(){
		
		dalrimexLogo.SetActive (false);
		iTween.MoveTo (star, iTween.Hash ("x",-25f,"time", 0.9f, "easetype",iTween.EaseType.easeOutQuad));	
	}
}
