/*
 * A grid cell whose lit state is its sprite renderer's enabled flag; it starts unlit and change
 * toggles it.
 */
using UnityEngine;

public class St039Panel : MonoBehaviour {

	private SpriteRenderer	mRenderer;

	public bool _isOn{
		get {
			if (mRenderer == null) {
				return false;
			} else {
				return mRenderer.enabled;
			}
		}
	}
		
	// Use this for initialization
	void Start () {
		mRenderer = GetComponent<SpriteRenderer> ();
		mRenderer.enabled = false;
	}

	public void change(){
        Debug.Log("change");
		mRenderer.enabled = !_isOn;
    }

}
