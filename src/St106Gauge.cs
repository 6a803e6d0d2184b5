using UnityEngine;

/// <summary>
/// Starts on level[0], matching a gauge level of 0. levelChange then shows level[levelValue].
/// </summary>
public class St106Gauge : MonoBehaviour
{
	public Sprite[] level;

	private void Start()
	{
		GetComponent<SpriteRenderer>().sprite = level[0];
	}

	public void levelChange(int levelValue)
	{
		GetComponent<SpriteRenderer>().sprite = level[levelValue];
	}
}
