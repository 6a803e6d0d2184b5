/*
 * Runs a stage that counts as cleared once _pulley reports _wasOpen.
 */
using UnityEngine;

public class St017 : StageBase
{
    public St017Pulley _pulley;

    public override bool clearFlg()
    {
        return _pulley._wasOpen;
    }
}
