/*
 * Makes a tapped object play a sound and then disappear: each frame Update asks the shared touch
 * manager about this transform, and on the first tap plays effect 14 (plus 15 when isKeySE is set)
 * and deactivates the object 0.05 seconds later.
 */
using UnityEngine;

public class St008Switch : MonoBehaviour
{
    [HideInInspector]
    public bool _wasTapped = false;
    private TouchManager mTouchManager;
    private Transform mTransform;
    public bool isKeySE = false;

    // Use this for initialization
    void Start()
    {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
        mTransform = transform;
    }

    // Update is called once per frame
    void Update()
    {
        if (!_wasTapped && mTouchManager.IsTapped(mTransform))
        {
            // Set at once so that taps during the 0.05-second delay don't play the sounds again.
            _wasTapped = true;
            Invoke("activeFalse", 0.05f);
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(14);
            if (isKeySE)
            {
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(15);
            }
        }
    }

    void activeFalse()
    {
        gameObject.SetActive(false);
    }
}
