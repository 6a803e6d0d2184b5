/*
 * A stage that clears once bollHoleClear has been called. St026Gyro calls it when its trigger
 * collider is entered. From then on, Update keeps _clearHole visible. Start, initializeAsync and
 * OnDestroy pass through to the base class, and initializeAsync waits for the base first.
 */
using UnityEngine;
using System.Collections;

public class St026 : StageBase
{
	private bool		bollHole;

	public override bool clearFlg()
	{
		return bollHole;
	}

	protected override void Start()
	{
		base.Start();
	}

	public override IEnumerator initializeAsync()
	{
		yield return StartCoroutine(base.initializeAsync());
		Debug.Log("initialize St026");
	}

	protected override void Update()
	{
		base.Update();
		_clearHole.SetActive( clearFlg() );
	}

	protected override void OnDestroy()
	{
		base.OnDestroy();
	}

	/// <summary>
	/// Every call plays the clear sound again, while the flag simply stays true.
	/// </summary>
	public void bollHoleClear()
	{
		SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
		bollHole = true;
	}
}
