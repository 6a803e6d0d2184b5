using UnityEngine;

/// <summary>
/// Scrolls its child sprites in a row, one _interval apart in the order of the children:
/// _floatIndex eases toward _targetFloatIndex, held within _leftLimit.._rightLimit, and the
/// child at _floatIndex stands at the scroller's own point, in view.
/// </summary>
public class SpriteScroller2 : MonoBehaviour
{
	public float _floatIndex = 0f;
	public float _targetFloatIndex = 0f;
	public float _leftLimit = 0f;
	public float _rightLimit = 0f;
	public Vector3 _interval = new Vector3(0f, -2.5f, 0f);
	// Share of the way to the target covered in a second.
	public float _speed = 8f;

	void Update()
	{
		_targetFloatIndex = Mathf.Clamp(_targetFloatIndex, _leftLimit, _rightLimit);
		_floatIndex = Mathf.Lerp(_floatIndex, _targetFloatIndex, _speed * Time.deltaTime);
		for(int i = 0; i < transform.childCount; ++i) {
			transform.GetChild(i).localPosition = _interval * (i - _floatIndex);
		}
	}
}
