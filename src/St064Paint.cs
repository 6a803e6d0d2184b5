/*
 * Paint patch that St064Paints scrubs away: clearning lowers its alpha, and at zero it is marked
 * cleaned, its collider is disabled and later calls do nothing.
 */
using UnityEngine;

public class St064Paint : MonoBehaviour 
{
	// Local value *****************************************************
	[HideInInspector]
	public bool _wasClearned;

	SpriteRenderer mRenderer;

	// unity method ****************************************************
	void Start()
	{
		mRenderer = GetComponent<SpriteRenderer>();
		// Layer 20 is the layer selected by the 1 << 20 mask St064Paints touches with.
		gameObject.layer = 20;
	}

	public void clearning(float iValue)
	{
		if (_wasClearned) return;

		Color color = mRenderer.color;
		color.a -= iValue;
		if (color.a <= 0)
		{
			_wasClearned = true;
			GetComponent<Collider>().enabled = false;
			color.a = 0;
		}
		mRenderer.color = color;
	}
}
