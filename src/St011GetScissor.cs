/*
 * Turns this object into a pickup. A tap plays the item sound, adds _itemId to the scene's items
 * and destroys the object, so it can be collected only once.
 */
using UnityEngine;


public class St011GetScissor : MonoBehaviour
{
    public string _itemId = "item004";

    Sc03Main mSceneCtrl;
    TouchManager mTouchManager;

    Transform mTransform;

    void Start()
    {
        mSceneCtrl = FindObjectOfType<Sc03Main>();
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
        mTransform = transform;

    }

    void Update()
    {
        if(mTouchManager.IsTapped(mTransform))
        {
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.ITEMGET);
            mSceneCtrl.addItem(_itemId);
            Destroy(gameObject);
        }
    }
}
