/*
 * Grid of nine St047Num cells. A tap toggles the tapped cell's whole row and column. The values of
 * lit cells are summed into two digit texts, and the puzzle opens when those digits read _answer.
 * The reset button turns every cell off. Once open, taps are ignored and the clear sound has
 * played once.
 */
using UnityEngine;

public class St047Nums : MonoBehaviour {
    private TouchManager mTouchManager;

    public St047Num[] _nums1 = new St047Num[3];
    public St047Num[] _nums2 = new St047Num[3];
    public St047Num[] _nums3 = new St047Num[3];

    public Transform _reset;
    public TextMesh _total1;
    public TextMesh _total2;

    public int _answer = 35;

    /// <summary>
    /// The first index picks the source array (_nums1, _nums2, _nums3) and the second the cell
    /// within it; each array needs at least three cells.
    /// </summary>
    private St047Num[,] mNums;
    private bool _wasOpen;

    private Transform mTapped;

    [HideInInspector]
    public bool _isOpen {
        get {
            // Rebuilds the total from the two digit texts: "3" and "5" give 35.
            if(int.Parse(_total1.text) * 10 + int.Parse(_total2.text) == _answer) {
                return true;
            }
            return false;
        }
    }

    void Start() {
        mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();

        _total1.text = "0";
        _total2.text = "0";

        mNums = new St047Num[3, 3];
        for (int _cnt = 0; _cnt < mNums.GetLength(1); _cnt++) {
            mNums[0, _cnt] = _nums1[_cnt];
            mNums[1, _cnt] = _nums2[_cnt];
            mNums[2, _cnt] = _nums3[_cnt];
        }
    }

    void Update() {
        // _wasOpen only keeps the clear sound from repeating.
        if(int.Parse(_total1.text) * 10 + int.Parse(_total2.text) == _answer && !_wasOpen) {
            _wasOpen = true;
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
        }
        // The tap is read before the open check; once open the method returns, so no further taps
        // change the grid.
        mTapped = mTouchManager.TappedTransform();
        if(_isOpen) return;
        if(mTapped == null) return;
       
        if(mTapped == _reset) {
            
            SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
            reset();
            return;
        }

        for (int _x = 0; _x < mNums.GetLength(0); _x++) {
            bool _breakFlg = false;
            for (int _y = 0; _y < mNums.GetLength(1); _y++) {
                if(mTapped == mNums[_x, _y].transform) {
                    
                    SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLICK);
                    // The tapped cell toggles first, then each of the four directions walks to the
                    // edge, so any tap toggles its full row and column, five cells in all; tapping
                    // (0,0) also toggles (1,0), (2,0), (0,1) and (0,2).
                    mNums[_x, _y].change();
                    change(_x, _y, Vector2.right);
                    change(_x, _y, -Vector2.right);
                    change(_x, _y, Vector2.up);
                    change(_x, _y, -Vector2.up);
                    setNum();
                    _breakFlg = true;
                    break;
                }
            }
            if(_breakFlg)
                break;
        }
    }

    private void change(int iX, int iY, Vector2 iDir) {
        // Steps one cell along iDir, toggles it and recurses until the next step would leave the
        // grid; iDir is a unit axis vector, so the int casts give -1, 0 or 1.
        if(mNums.GetLength(0) > (iX + (int)iDir.x) && 0 <= (iX + (int)iDir.x) &&
            mNums.GetLength(1) > (iY + (int)iDir.y) && 0 <= (iY + (int)iDir.y)) {

            mNums[iX + (int)iDir.x, iY + (int)iDir.y].change();
            change(iX + (int)iDir.x, iY + (int)iDir.y, iDir);
        }
    }

    private void reset() {
        for(int _x = 0; _x < mNums.GetLength(0); _x++) {
            for(int _y = 0; _y < mNums.GetLength(1); _y++) {
                mNums[_x, _y].reset();
            }
        }
        setNum();
    }

    /// <summary>
    /// Sums _num of the lit cells and splits it into tens and ones: 35 shows "3" and "5", while 105
    /// shows "10" and "5", which _isOpen still reads back as 105.
    /// </summary>
    private void setNum() {
        int _result = 0;
        for(int _x = 0; _x < mNums.GetLength(0); _x++) {
            for(int _y = 0; _y < mNums.GetLength(1); _y++) {
                if(mNums[_x, _y]._isOn) {
                    _result += mNums[_x, _y]._num;
                }
            }
        }
        _total1.text = (_result / 10) + "";
        _total2.text = (_result % 10) + "";
    }
}
