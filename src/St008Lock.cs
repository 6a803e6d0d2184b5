/*
 * Opens a lock when it is tapped while the scene's selected item is item002. The item is used up,
 * the lock and its lid are hidden, and a sound plays. Each frame it also keeps _bin4 visible
 * exactly when _bin3 is hidden.
 */
using UnityEngine;

public class St008Lock : MonoBehaviour {

    public GameObject _huta;

    [HideInInspector]
    public bool _wasTapped;

    TouchManager mTouchManager;
    Transform mTransform;

    Sc03Main mSceneCtrl;

    public GameObject _bin3;
    public GameObject _bin4;

    void Start () {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
        mTransform = transform;

        mSceneCtrl = FindObjectOfType<Sc03Main>();
    }
	
	void Update () {
        if(_wasTapped == false)
        {
            if(mTouchManager.IsTapped(mTransform) == true)
            {
                // No item may be selected, so the result is checked before StringID is read.
                if(mSceneCtrl.getSelectItem() != null)
                {
                    if(mSceneCtrl.getSelectItem().StringID == "item002")
                    {
                        _wasTapped = true;
                        mSceneCtrl.releaseItem("item002");
                        // Deactivating this object stops its own Update, so the _bin4 sync below
                        // runs only while the lock is still shown.
                        gameObject.SetActive(false);
                        _huta.SetActive(false);
                        SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(9);
                    }
                }
            }
        }

        _bin4.SetActive(!_bin3.activeSelf);
    }

}
