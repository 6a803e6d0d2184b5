/*
 * Moves a ball once, in the direction of the first flick. Each frame its speed decays by 0.91 and
 * its scale by 0.98. Its y is clamped between -2.2 and the wall at 2.3, and the movement stops
 * when it reaches the wall.
 */
using UnityEngine;

public class St012Ball : MonoBehaviour
{
    TouchManager mTouchManager;

    Transform mTransform;

    Vector3 mFlickDir;

    bool mWasFlicked;
    public Vector2 _dir;
    public float _angle;

    bool mWasBounded;
    float mSpeed;

    float mSize = 1f;

    float mWallPosY = 2.3f;

    void Start()
    {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
        mTransform = transform;
    }

    void Update()
    {
        _angle = Mathf.Sin(_dir.normalized.x * Mathf.Deg2Rad) * Mathf.Cos(_dir.normalized.y * Mathf.Deg2Rad) * 90;
        if(mWasFlicked == false)
        {
            if (mTouchManager.FlickDirection() != Vector2.zero)
            {
                // mWasFlicked is never reset, so later flicks are ignored.
                mWasFlicked = true;
                mWasBounded = false;
                mSpeed = 0.5f;

                mSize = 1f;

                mFlickDir = mTouchManager.FlickDirection().normalized;

            }
        }

        if (mWasFlicked == true)
        {
            if (mWasBounded == false)
            {
                Vector3 movePos = mTransform.localPosition;
                // Speed decays before it is used, so the first step is 0.455. If the wall is not
                // reached, the whole slide adds up to about 5 units.
                movePos += mFlickDir * (mSpeed *= 0.91f);
                movePos.y = Mathf.Clamp(movePos.y, -2.2f, mWallPosY);
                mTransform.localPosition = movePos;
                mTransform.localScale = Vector3.one * (mSize *= 0.98f);

                if(mTransform.localPosition.y >= mWallPosY)
                {
                    mWasBounded = true;
                }
            }
        }
    }
}
