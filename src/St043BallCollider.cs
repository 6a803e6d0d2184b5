/*
 * Keeps the set of other objects inside this trigger that are on layer 20 or 21 but not on this
 * sensor's own layer; St043Ball reads the count from its bottom sensor to decide whether to fall.
 */
using UnityEngine;
using System.Collections.Generic;

public class St043BallCollider : MonoBehaviour {
    private List<GameObject> mCollList;
    public bool _isTopCollider;

    /// <summary>
    /// Zero when nothing is recorded, including before the list has been created.
    /// </summary>
    public int _stayCnt {
        get {
            int _cnt = 0;
            if(mCollList!=null) {
                _cnt = mCollList.Count;
            }
            return _cnt;
        }
    }

	void Start () {
        // Top sensors go on layer 20 and bottom ones on 21; because the filter skips the sensor's
        // own layer, a bottom sensor only counts layer-20 objects such as another ball's top
        // sensor or the base.
        if(_isTopCollider) {
            gameObject.layer = 20;
        } else {
            gameObject.layer = 21;
        }
        if(mCollList==null)
            mCollList = new List<GameObject>();
    }

    public void clear() {
        mCollList.Clear();
    }

    private void OnTriggerEnter(Collider iColl) {
        // Created here too because a trigger callback can arrive before Start.
        if(mCollList==null)
            mCollList = new List<GameObject>();

        // The Contains check keeps an object from being listed twice if it enters again.
        if(iColl.gameObject.layer != gameObject.layer && !mCollList.Contains(iColl.gameObject)) {
            if(iColl.gameObject.layer == 20 || iColl.gameObject.layer == 21) {
                mCollList.Add(iColl.gameObject);
            }
        }
    }

    private void OnTriggerExit(Collider iColl) {
        if(iColl.gameObject.layer != gameObject.layer && mCollList.Contains(iColl.gameObject)) {
            if(iColl.gameObject.layer == 20 || iColl.gameObject.layer == 21) {
                mCollList.Remove(iColl.gameObject);
            }
        }
    }
}
