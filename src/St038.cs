/*
 * Stage controller whose clear state is that all five slide marks have been pushed past their
 * thresholds. The clear check also hides the lid object and plays the clear sound once each time
 * the stage becomes cleared.
 */
using UnityEngine;
using System.Collections;

public class St038 : StageBase {

	public St038SlideMark[]	_St038SlideMark;
	public GameObject huta;
	bool isClearSE = true;

	/// <summary>
	/// This check has side effects, so each call updates the lid. The array must hold at least five
	/// marks or indexing throws.
	/// </summary>
	public override bool clearFlg(){
		//all markが中央に来ているかどうか
		if (_St038SlideMark [0]._wasOpened == true &&
			_St038SlideMark [1]._wasOpened == true &&
			_St038SlideMark [2]._wasOpened == true &&
			_St038SlideMark [3]._wasOpened == true &&
			_St038SlideMark [4]._wasOpened == true) {
			huta.SetActive (false);

			if (isClearSE == true) {
				isClearSE = false;
				SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE (SoundManager.SEID.CLEAR);
			}

			return true;
		} else {
			huta.SetActive (true);	
			isClearSE = true;
			return false;
		}
	}
		
	//共通初期化（Awake->OnLevelWasLoaded->Start->Update）
	protected override void Start(){
		base.Start ();
	}

	/// <summary>
	/// 初期化処理
	/// </summary>
	public override IEnumerator initializeAsync(){
		yield return StartCoroutine (base.initializeAsync());
		Debug.Log ("initialize St003");
	}

	// -----------------------------------------
	/// 破棄時に、StageBaseに作られたオブジェクトを手放す
	protected override void OnDestroy()
	{
		base.OnDestroy ();
	}
}
