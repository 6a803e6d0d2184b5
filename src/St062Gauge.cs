/*
 * Shows the sprite for a gauge level, indexed straight into level.
 */
using UnityEngine;

public class St062Gauge : MonoBehaviour 
{
    public SpriteRenderer _button;

    public Sprite[] level;

    public void levelChange(int levelValue)
    {
        _button.sprite = level[levelValue];
    }
}
