/*
 * Defines a stage that clears once St059Shutter reports _wasOpen, keeping _clearHole active only
 * while that holds.
 */
using UnityEngine;

public class St059 : StageBase
{
    public St059Shutter _shutter;

    /// <summary>
    /// シーンクリアー判定.
    /// </summary>
    /// <returns><c>true</c>, シーンクリアー, <c>false</c> クリアまだ.</returns>
    public override bool clearFlg()
    {
        return _shutter._wasOpen;
    }


    protected override void Update()
    {
        const bool clear_flag = true;
        base.Update();
        _clearHole.SetActive(clearFlg() == clear_flag);
    }
}
