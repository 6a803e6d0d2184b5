/*
 * Makes this object a tap button: a click counts only if the primary button goes down and up over
 * this object, as reported by getTouchGameObject with _ActionCamera, and the hit object is then
 * passed to sendMessageButtonController for _RecvObject. Update only searches for _RecvObject
 * until it is set.
 */
using UnityEngine;

// タッチのボタンを実装できるようにするクラス
public class TouchUpCtrl : TouchCtrl {
    //ボタンを作るかどうか
    bool				mFlgButton = false;
    GameObject			mBgnObject;
    bool				mFlgButtonDown = false;

    //初期設定と、デフォボタン座標用のカメラ設定など
    public override void Start() {
        base.Start();

        if( _ActionCamera == null ) {
            _ActionCamera = Camera.main;
        }

        mDefaultScale			= gameObject.transform.localScale;
    }

    void Update() {
        if( mFlgButton ) {
            //タッチが開始されてない場合は処理しない
            if( Input.GetMouseButtonDown(0) ) {
                //カメラから、レイキャストで当たってるゲームオブジェクト取得
                GameObject pObject = getTouchGameObject( _ActionCamera );
                //当たってるオブジェクトが自分ならば押下開始として記録する
                if( (gameObject == pObject) && (gameObject.name == pObject.name) ) {
                    mFlgButtonDown = true;
                    mBgnObject = pObject;
                }
            }

            //タッチを離したときの座標を基準に処理
            if( Input.GetMouseButtonUp(0) && mFlgButtonDown ) {

                GameObject pObject = getTouchGameObject( _ActionCamera );
                if( (gameObject == pObject) && (mBgnObject == pObject) && (gameObject.name == pObject.name) ) {
                    sendMessageButtonController( _RecvObject, pObject );
                }
                // Cleared on every release, hit or not, so a drag off the button cancels the
                // press.
                mFlgButtonDown = false;
            }
        } else {
            if( _RecvObject == null ) {
                // GameObject.Find returns null if no active object has this name, so the search
                // repeats each frame.
                _RecvObject = GameObject.Find( _DefaultName );
            }

            if( _RecvObject != null ) {
                mFlgButton = true;
            }

        }
    }
}
