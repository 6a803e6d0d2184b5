/*
 * One tile of the sprite puzzle. It records the index of the sprite it shows and tints itself grey
 * while it is touched.
 */
using UnityEngine;

public class St027Button : MonoBehaviour
{
	public			int				_spriteNo;
	
	private TouchManager			mTouchManager;
	
	private Transform				mTransform;
	private SpriteRenderer			mRenderer;
	
	public void setSprite(Sprite iSprite, int iNo)
	{
		// The renderer is fetched here if it is still missing, because St027Buttons.Start may call
		// this before this object's own Start has run.
		if(mRenderer == null)
			mRenderer = GetComponent<SpriteRenderer>();
		
		mRenderer.sprite = iSprite;
		_spriteNo = iNo;
	}
	
	private void Start()
	{
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		
		mTransform = transform;
		mRenderer = GetComponent<SpriteRenderer>();
	}
	
	private void Update()
	{
		if(mTouchManager.IsTouched(mTransform))
			mRenderer.color = Color.gray;
		else
			mRenderer.color = Color.white;
	}
}
