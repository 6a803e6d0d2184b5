/*
 * Drops an iron ball when this object is tapped while item _useItemId is selected, and the item is
 * used up. The ball then falls faster each frame until it reaches y -5.25. There it is held, plays
 * a landing sound once, breaks the glass and fades.
 */
using UnityEngine;

public class St011IronBall : MonoBehaviour
{
    public string _useItemId = "item004";

    Sc03Main mSceneCtrl;
    TouchManager mTouchManager;

    Transform mTransform;

    bool mWasDroped;

    /// <summary>
    /// These are a per-frame step and its growth factor, so the fall speed depends on frame rate.
    /// The steps run 0.02, 0.0218, about 0.0238 and so on.
    /// </summary>
    float mSpeed = 0.02f;
    float mAccelerate = 1.09f;

    public Transform _ironBall;
    public St011Glass _glass;

    SpriteRenderer mBallRenderer;

    bool mWasPlayedSe;

	void Start ()
    {
        mSceneCtrl = FindObjectOfType<Sc03Main>();
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
        mTransform = transform;

        mBallRenderer = _ironBall.GetComponent<SpriteRenderer>();

    }
	
	void Update ()
    {
        if(mWasDroped == false)
        {
            if(mTouchManager.IsTapped(mTransform))
            {
                if(mSceneCtrl.getSelectItem() != null)
                {
                    if(mSceneCtrl.getSelectItem().StringID == _useItemId)
                    {
                        SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(16);
                        mSceneCtrl.releaseItem(_useItemId);
                        mWasDroped = true;
                    }
                }
            }
        }

        if (mWasDroped == true)
        {
            if (_ironBall.localPosition.y > -5.25f)
            {
                _ironBall.localPosition -= Vector3.up * mSpeed;
                mSpeed *= mAccelerate;
            }

            // This is checked in the same frame as the step above, so a step that overshoots below
            // -5.25 is snapped back at once.
            if(_ironBall.localPosition.y <= -5.25f)
            {
                if(mWasPlayedSe == false)
                {
                    mWasPlayedSe = true;
                    SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(17);
                }

                //ガラス割れ
                _glass.play();
                Vector3 snapTo = _ironBall.localPosition;
                snapTo.y = -5.25f;
                _ironBall.localPosition = snapTo;

                //消滅させる
                Color clr = mBallRenderer.color;
                // Alpha drops by 0.02 a frame, so a fully opaque ball is invisible after about 50
                // frames.
                clr.a -= 0.02f;
                mBallRenderer.color = clr;
            }
        }
	}
}
