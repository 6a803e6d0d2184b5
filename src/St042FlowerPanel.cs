/*
 * Runs a sliding-tile puzzle on a five-row, four-column grid. Start scatters random flowers, opens
 * a blank slot and plants the three flowers the monitors show. A tap on a flower beside the blank
 * slides it in, and after each move the monitor tiles are compared with _trueIds to set _wasOpen.
 */
using UnityEngine;

public class St042FlowerPanel : MonoBehaviour {

	[HideInInspector]
	public bool				_wasOpen;

	public St042FlowerReses	_flowerReses;

	public St042Flower[][]	_flowers = new St042Flower[5][];

	public St042Flower[] 	_flowers1 = new St042Flower[4];
	public St042Flower[] 	_flowers2 = new St042Flower[4];              
	public St042Flower[] 	_flowers3 = new St042Flower[4];              
	public St042Flower[] 	_flowers4 = new St042Flower[4];              
	public St042Flower[] 	_flowers5 = new St042Flower[4];              
	public St042Flower[] 	_monitorFlowers = new St042Flower[3];              
	
	public int[]			_trueIds = new int[3];
	bool isClearSE = true;

	private TouchManager	mTouchManager;
	private Sprite[]		mReses;

	private int				mFingerId;

	void Start () {
		mTouchManager = SingletonMonoBehaviour<TouchManager>.GetInstance();
		_flowers [0] = _flowers1;
		_flowers [1] = _flowers2;
		_flowers [2] = _flowers3;
		_flowers [3] = _flowers4;
		_flowers [4] = _flowers5;

		mReses = _flowerReses._resFlws;

		//花配置
		int ranX = Random.Range (0,_flowers.Length);
		int ranY = Random.Range (0,_flowers[0].Length);

		int ranVal;
		//ランダム配置
		for(int sy=0; sy<_flowers.GetLength(0); sy++){
			for(int sx=0; sx<_flowers[0].Length; sx++){
				if(sy==ranX && sx==ranY)	continue;
				// Random.Range with ints excludes the upper bound, so the id is always a valid
				// index into mReses.
				ranVal = Random.Range (0,mReses.Length);
				_flowers[sy][sx]._renderer.sprite = mReses[ranVal];
				_flowers[sy][sx]._flowerId = ranVal;
			}
		}

		// Row 0, column 1 becomes the blank slot; a null sprite is what tryChange looks for.
		_flowers[0][1]._renderer.sprite = null;
		_flowers[0][1]._flowerId = 0;

		//本体
		ranVal = 1;
		_monitorFlowers[0]._renderer.sprite = mReses [ranVal];
		_monitorFlowers[0]._flowerId = ranVal;
		_flowers [3] [2]._renderer.sprite = mReses [ranVal];
		_flowers [3] [2]._flowerId = ranVal;

		ranVal = 0;
		_monitorFlowers[1]._renderer.sprite = mReses[ranVal];
		_monitorFlowers[1]._flowerId = ranVal;
		_flowers [0] [0]._renderer.sprite = mReses[ranVal];
		_flowers [0] [0]._flowerId = ranVal;

		ranVal = 2;
		_monitorFlowers[2]._renderer.sprite = mReses[ranVal];
		_monitorFlowers[2]._flowerId = ranVal;
		_flowers [4] [3]._renderer.sprite = mReses[ranVal];
		_flowers [4] [3]._flowerId = ranVal;

	}

	void Update () {
		if (mTouchManager.IsTapped (out mFingerId)) {
			Transform tapped = mTouchManager.TappedTransform (mFingerId, 1 << 20);
			if (tapped != null) {
				for (int sy=0; sy<_flowers.GetLength(0); sy++) {
					for (int sx=0; sx<_flowers[0].Length; sx++) {
						// Empty cells are skipped, and a flower with no blank neighbour stays
						// silent.
						if (_flowers [sy] [sx].transform == tapped && _flowers [sy] [sx]._renderer.sprite != null && tryChange(sy,sx)) {
							checkClear ();
							SingletonMonoBehaviour<SoundManager>.GetInstance ().PlaySE (SoundManager.SEID.CLICK);
						}
					}
				}
			}
		}
	}

	//花移動ルート
	private bool tryChange(int iX ,int iY){
		if(iX>0 && _flowers[iX-1][iY]._renderer.sprite==null){
			change(_flowers[iX][iY], _flowers[iX-1][iY]);
			return true;
		}
		if(iX<_flowers.Length-1 && _flowers[iX+1][iY]._renderer.sprite==null){
			change(_flowers[iX][iY], _flowers[iX+1][iY]);
			return true;
		}
		if(iY>0 && _flowers[iX][iY-1]._renderer.sprite==null){
			change(_flowers[iX][iY], _flowers[iX][iY-1]);
			return true;
		}
		if(iY<_flowers[0].Length-1 && _flowers[iX][iY+1]._renderer.sprite==null){
			change(_flowers[iX][iY], _flowers[iX][iY+1]);
			return true;
		}
		return false;
	}
	
	private void change(St042Flower iFlw1, St042Flower iFlw2){

		Sprite mTmpSpr = iFlw1._renderer.sprite;
		int mTmpNum = iFlw1._flowerId;

		iFlw1._renderer.sprite	= iFlw2._renderer.sprite;
		iFlw1._flowerId			= iFlw2._flowerId;

		iFlw2._renderer.sprite	= mTmpSpr;
		iFlw2._flowerId			= mTmpNum;
	}

	//クリアしているかチェック
	private void checkClear(){
		for (int i = 0; i < _monitorFlowers.Length; i++) {
			// Any mismatch resets _wasOpen, so the stage can drop back to unsolved, and rearms the
			// clear sound.
			if (_monitorFlowers[i]._renderer.sprite == null || _monitorFlowers[i]._flowerId != _trueIds [i]) {
				_wasOpen = false;
				isClearSE = true;
				return;
			}
		}
		if (isClearSE == true) {
			isClearSE = false;
			SingletonMonoBehaviour<SoundManager>.GetInstance ().PlaySE (SoundManager.SEID.CLEAR);
		}
		_wasOpen = true;
	}
}
