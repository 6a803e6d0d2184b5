using UnityEngine;

/// <summary>
/// St058、ゲージ
/// </summary>
public class St058Gauge : MonoBehaviour
{

    public Sprite[] level;
    public SpriteRenderer _button;


    /// <summary>
    /// ゲージ表示を変える
    /// </summary>
    /// <param name="levelValue">Level value.</param>
    public void levelChange(int levelValue)
    {
        // levelValue must index into level; St058Lever passes 0 to 6.
        _button.sprite = level[levelValue];
    }
}
