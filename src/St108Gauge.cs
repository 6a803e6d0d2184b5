using UnityEngine;

/// <summary>
/// Shows a level by setting the _button renderer's sprite to level[levelValue].
/// </summary>
public class St108Gauge : MonoBehaviour
{
	public Sprite[] level;

	public SpriteRenderer _button;

	public void levelChange(int levelValue)
	{
		_button.sprite = level[levelValue];
	}
}
