/*
 * Swaps the button sprite to level[levelValue], which must be in range.
 */
using UnityEngine;

public class St089Gauge : MonoBehaviour {
	public Sprite[] level;
	public SpriteRenderer _button;

	public void levelChange(int levelValue)
	{
		_button.sprite = level[levelValue];
	}
}
