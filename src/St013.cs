/*
 * Runs a stage counted as cleared by the colour circles, showing _cover until they report success.
 */
using UnityEngine;

public class St013 : StageBase
{
    public St013ColorCircles _ColorCircles;

    public GameObject _cover;

    public override bool clearFlg()
    {
        return _ColorCircles._wasClear;
    }
    protected override void Update()
    {
        base.Update();

        _cover.SetActive(!clearFlg());
    }
}
