/*
 * Shows one sprite renderer at a time: change advances _no and wraps it to 0 after the last
 * renderer, and isTrue compares _no with _trueNo.
 */
using UnityEngine;

public class St067Button : MonoBehaviour
{
	public SpriteRenderer[] _renderers;
	public int _no, _trueNo;

	public void change()
	{
		_no++;
		if(_no >= _renderers.Length)
		     { _no = 0; }
		setRenderer();
	}
	public bool isTrue()
	{
		return _no == _trueNo;
	}
	private void Start()
	{
		gameObject.layer = 20;
		setRenderer();
	}
	private void setRenderer()
	{
		for(int i=0; i<_renderers.Length; i++)
		{
			_renderers[i].enabled = i == _no;
		}
	}
}
