/*
 * Shows the sprite for one gauge level; levelValue indexes level directly and must be within its
 * range.
 */
using UnityEngine;

public class St046Gauge : MonoBehaviour {
    public Sprite[] level;
    public SpriteRenderer _button;

    public void levelChange(int levelValue) {
        _button.sprite = level[levelValue];
    }
}
