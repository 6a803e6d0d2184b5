using UnityEngine;

public class St037Duck : MonoBehaviour {

	private SoundManager mSoundManager;
	private int mCnt;

	// Use this for initialization
	void Start () {
		mSoundManager = SoundManager.GetInstance();
	}
	
	// Update is called once per frame
	void Update () {
		// Quacks every 360 to 600 frames, first on the opening frame.
		if (mCnt-- <= 0) {
			mSoundManager.PlaySE(32);
			mCnt = 360 + Random.Range(0, 240);
		}
	}
}
