/*
 * Shows level[levelValue] as the button's sprite, so level must cover each value.
 */
using UnityEngine;

public class St016Gauge : MonoBehaviour
{
    public Sprite[] level;

    public SpriteRenderer _button;

    public void levelChange(int levelValue)
    {
        _button.sprite = level[levelValue];
    }
}
