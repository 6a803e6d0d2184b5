/*
 * Rotating-tile puzzle: a tap that hits a layer-20 object turns that block, and after each turn
 * every block's _no is compared with its _trueNo. On a full match all blocks switch to their
 * solved sprites and input stops.
 */
using UnityEngine;

public class St048BlockPanel : MonoBehaviour {
    public Transform _blocks;
     
    private TouchManager mTouchManager;
    private St048Block[] mBlocks; 
    private int mFingerId;
    
    [HideInInspector]
    public bool _wasOpen;
    
    void Start() {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
        mBlocks = _blocks.GetComponentsInChildren<St048Block>();
    }
    
    void Update() {
        // Debug shortcut that snaps every block to its target and runs the same check, which then
        // reports open.
        if(MainCtrl.GetInstance()._isDebugMode && Input.GetKeyDown(KeyCode.A)) {
            foreach(St048Block _block in mBlocks)
                _block.changeToTrue();
            checkClear();
            Debug.Log(_wasOpen);
        }

        if(_wasOpen) {
            return;
        }

        if(mTouchManager.IsTapped(out mFingerId)) {
            // Only layer-20 objects under the tapping finger are picked; the click plays even for
            // a type-3 block, which does not turn.
            Transform _tapped = mTouchManager.TappedTransform(mFingerId,1<<20);
            if(_tapped != null) {
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
                
                St048Block _block = _tapped.GetComponent<St048Block>();
                if(_block._type != 3) {
                    _block.turn();
                    checkClear();
                }
            }
        }
    }

    /// <summary>
    /// Any block off target clears _wasOpen; on success the solved sprites and clear sound come
    /// before _wasOpen is set, which then makes Update skip input.
    /// </summary>
    private void checkClear() {
        foreach(St048Block _block in mBlocks) {
            if(_block._no != _block._trueNo) {
                _wasOpen = false;
                return;
            }
        }

        foreach(St048Block _block in mBlocks) {
            _block.changeToTrue();
        }
        SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
        _wasOpen = true;
    }
}
