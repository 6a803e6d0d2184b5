/*
 * Acts as a button that sends an action message when a left click's ray hits this object itself.
 */
using UnityEngine;

public class TouchDownCtrl : TouchCtrl {

	bool mFlgButton;
	// Use this for initialization
	public override void Start() {
		base.Start();
		if(_ActionCamera == null)
			_ActionCamera = Camera.main;
		mDefaultScale = gameObject.transform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		if(mFlgButton)
		{
			if(Input.GetMouseButtonDown(0))
			{
				GameObject touchObj = getTouchGameObject(_ActionCamera);
			    if(gameObject == touchObj && gameObject.name == touchObj.name)
					sendMessageButtonController(_RecvObject, touchObj);
			}
		}
		else
		{
			// Clicks are ignored until a receiver turns up, and the search by _DefaultName repeats
			// every frame until then.
			if(_RecvObject == null)
				_RecvObject = GameObject.Find(_DefaultName);
			if(_RecvObject != null)
				mFlgButton = true;
		}
	}
}
