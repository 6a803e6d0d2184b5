/*
 * Sprite lookup for blocks: types 1 and 2 index four-sprite arrays by orientation, and any other
 * type returns a single sprite and ignores iNo.
 */
using UnityEngine;

public class St048BlockReses : MonoBehaviour {
    public Sprite[] _blockReses1 = new Sprite[4];
    public Sprite[] _blockReses2 = new Sprite[4];
    public Sprite   _blockRes3 = new Sprite();

    public Sprite[] _trueReses1 = new Sprite[4];
    public Sprite[] _trueReses2 = new Sprite[4];
    public Sprite   _trueReses3 = new Sprite();

    /// <summary>
    /// For types 1 and 2 iNo must be 0 to 3; getTrueRes follows the same rules for the solved
    /// sprites.
    /// </summary>
    public Sprite getRes(int iType, int iNo=0) {
        switch(iType) {
        case 1: return _blockReses1[iNo];
        case 2: return _blockReses2[iNo];
        default: return _blockRes3;
        }
    }

    public Sprite getTrueRes(int iType, int iNo = 0) {
        switch(iType) {
        case 1: return _trueReses1[iNo];
        case 2: return _trueReses2[iNo];
        default: return _trueReses3;
        }
    }
}
