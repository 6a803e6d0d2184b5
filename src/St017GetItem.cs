/*
 * Makes this object a pickup. A tap adds _itemId to the scene's items, plays the item sound and
 * destroys the object, so it cannot be collected twice.
 */
using UnityEngine;

public class St017GetItem : MonoBehaviour
{
    public string _itemId = "item005";

    Sc03Main mSceneCtrl;
    TouchManager mTouchManager;

    Transform mTransform;

    void Start ()
    {
        mSceneCtrl = FindObjectOfType<Sc03Main>();
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
        mTransform = transform;

    }
	
	void Update ()
    {
        if(mTouchManager.IsTapped(mTransform))
        {
            mSceneCtrl.addItem(_itemId);
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.ITEMGET);
            Destroy(gameObject);
        }
	}
}
