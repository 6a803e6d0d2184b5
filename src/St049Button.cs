/*
 * Tints its sprite gray on each frame it is touched and back to white otherwise, as press
 * feedback; it plays no part in deciding the puzzle.
 */
using UnityEngine;

public class St049Button : MonoBehaviour {
    private TouchManager mTouchManager;
    private Transform mTransform;
    private SpriteRenderer mRenderer;

	void Start () {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
        mTransform = transform;
        mRenderer = GetComponent<SpriteRenderer>();
	}

	void Update () {
        // Checked every frame rather than on tap, so the tint follows a held finger.
        if(mTouchManager.IsTouched(mTransform)) {
            mRenderer.color = Color.gray;
        }else{
            mRenderer.color = Color.white;
        }
	}
}
