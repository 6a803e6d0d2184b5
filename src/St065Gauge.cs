/*
 * Sets the gauge sprite to level[levelValue]; St065Lever wraps levels by this array's length.
 */
using UnityEngine;

public class St065Gauge : MonoBehaviour 
{
    public SpriteRenderer _button;

    public Sprite[] level;

    public void levelChange(int levelValue)
    {
        _button.sprite = level[levelValue];
    }
}
