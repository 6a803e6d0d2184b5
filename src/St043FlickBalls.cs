/*
 * Owns the pool of balls under _ballParent: it reports completion when every ball is inactive, and
 * brings inactive balls back at the top of the screen.
 */
using UnityEngine;

public class St043FlickBalls : MonoBehaviour {
    public GameObject _base;
    public Transform _ballParent;
    public St043Ball[] mBalls;
    private int mBaseLayer = 20;
    private bool isClearSE = true;

    [HideInInspector]
    public bool _wasOpen {
        get {
            for(int _cnt = 0; _cnt < mBalls.Length; _cnt++) {
                if(mBalls[_cnt].gameObject.activeSelf) return false;
            }
            if(isClearSE) {
                isClearSE = false;
                SingletonMonoBehaviour<SoundManager>.GetInstance().PlaySE(SoundManager.SEID.CLEAR);
            }
            return true;
        }
    }

	void Start () {
        // The base goes on layer 20 so bottom sensors count it and balls come to rest on it.
        _base.layer = mBaseLayer;

        // Replaces whatever array was assigned in the inspector.
        mBalls = _ballParent.GetComponentsInChildren<St043Ball>();
	}
	
    [ContextMenu("add")]
    public void add() {
        int _cnt = 0;

        for(int _idx = 0; _idx < mBalls.Length;_idx++) {
            if(!mBalls[_idx].gameObject.activeSelf) {
                spawn(mBalls[_idx].gameObject);
                _cnt++;
                if(_cnt >= 2)
                    break;
            }
        }
    }

    public void spawn(GameObject iObj) {
        iObj.SetActive(true);

        Transform _transform = iObj.transform;

        Vector3 _pos = _transform.position;
        // Horizontal position is a random point in the middle half of the viewport; vertical
        // position is the viewport's top edge.
        _pos.x = v2w(Vector3.right * Random.Range(0.25f, 0.75f)).x;
        _pos.y = v2w(Vector3.up).y;
       
        _transform.position = _pos;

        _pos = _transform.localPosition;
        // A tiny negative local z between -0.00009 and -0.00001 gives each respawned ball a
        // slightly different depth.
        _pos.z = Random.Range(-0.00001f, -0.00009f);
        _transform.localPosition = _pos;
    }

    private Vector3 v2w(Vector3 iViewPoint) {
        return Camera.main.ViewportToWorldPoint(iViewPoint);
    }
}
