using UnityEngine;

/// <summary>
/// Shows a level by setting its SpriteRenderer's sprite to level[levelValue].
/// </summary>
public class St098Gauge : MonoBehaviour
{
	public Sprite[] level;

	public void levelChange(int levelValue)
	{
		GetComponent<SpriteRenderer>().sprite = level[levelValue];
	}
}
