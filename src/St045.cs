/*
 * Stage whose clear state comes from St045Chars, with the cover shown until it opens. The item can
 * be picked up once by tapping it. Tapping the hint wall while that item is selected consumes it
 * and reveals the hint bar.
 */
using UnityEngine;

public class St045 : StageBase {
    public St045Chars _chars;
    public GameObject _cover;

    private bool _wasGetItem008 = false;
    public Transform _item008;
    private string itemId = "item007";

    private bool hintSet = false;
    public Transform _hintWall;
    public Transform _hintBar;

    override protected void Start() {
        base.Start();
        // Hidden until the item is used on the wall.
        _hintBar.gameObject.SetActive(false);
    }

    public override bool clearFlg() {
        return _chars._wasOpen;
    }

    override protected void Update() {
        base.Update();

        _cover.SetActive(!clearFlg());

        // _wasGetItem008 stops a second pickup, and the object is deactivated as well.
        if(!_wasGetItem008 && pTouchManager.IsTapped(_item008)) {
            _wasGetItem008 = true;
            _item008.gameObject.SetActive(false);
            pSceneCtrl.addItem(itemId);
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.ITEMGET);
        }

        if(!hintSet && pTouchManager.IsTapped(_hintWall)) {
            // getSelectItem is checked for null first because nothing may be selected.
            if(pSceneCtrl.getSelectItem() != null && pSceneCtrl.getSelectItem().StringID == itemId) {
                hintSet = true;
                pSceneCtrl.releaseItem(itemId);
                _hintBar.gameObject.SetActive(true);
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(29);
            }
        }
    }
}
