using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 広告を扱うクラス
/// </summary>
public class WebViewCtrl : MonoBehaviour
{
    // 開く
    public const int OPEN = 1;
    
    // 閉じる
	public const int CLOSE = 0;

    // コールバック
    private OnCallBack mCallBack = null;

	/// <summary>
	/// 広告か開いているか
	/// </summary>
	public bool isShowingWebView = false;
    
    static Dictionary<String, int> en = null;
    private WebViewObject webViewObject;

	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start ()
	{
        
    }
    
    /// <summary>
    /// WebViewを開く
    /// </summary>
    /// <param name="iUrl">Iurl.</param>
    /// <param name="iCallBack">I call back.</param>
    public void openWebView(
        String iUrl,
        OnCallBack iCallBack = null) {
            
        // This replaces any callback passed to an earlier call.
        this.mCallBack = iCallBack;
        StartCoroutine(open(iUrl));
    }

    /// <summary>
    /// Web Viewをひらく
    /// </summary>
    /// <returns>The setCloseWebView.</returns>
    IEnumerator open(String iUrl) {
        // The view is created and loaded only on the first open. Later calls just show it again,
        // and their iUrl is not loaded.
        if (this.gameObject.GetComponent<WebViewObject>() == null) {
            webViewObject = this.gameObject.AddComponent<WebViewObject>();
            // Messages sent from the page arrive here and are passed to doCallBack.
            webViewObject.Init((msg) => {
                Debug.Log(string.Format("Call from web view :{0}", msg));
                // コールバック呼び出し
                doCallBack(msg);
            });
            webViewObject.LoadURL(iUrl);
            // These are integer divisions: each side gets 1/15 of the width and 1/8 of the height.
            // For example, 1080x1920 gives 72 and 240.
            float width = Screen.width / 15;
            float height = Screen.height / 8;
            webViewObject.SetMargins((int) width, (int) height, (int) width, (int) height);
        }
        webViewObject.SetVisibility(true);
        
        this.isShowingWebView = true;
        yield return 1;
    }


    /// <summary>
    /// コールバック呼び出し
    /// </summary>
    /// <param name="iCommand">I command.</param>
    void doCallBack(String iCommand) {
        Debug.Log("iCommand : " + iCommand);
        // All three known commands hide the view the same way and tell the caller. Any other message is
        // only logged.
        switch (iCommand) {
            case "close":
                this.isShowingWebView = false;
                webViewObject.SetVisibility(false);
                if (mCallBack != null) mCallBack();
                break;
                
            case "openStore" :
                this.isShowingWebView = false;
                webViewObject.SetVisibility(false);
                if (mCallBack != null) mCallBack();
                break;

            case "moreGames" :
                this.isShowingWebView = false;
                webViewObject.SetVisibility(false);
                if (mCallBack != null) mCallBack();
                break;

            default:
                break;
        }
    }

	/// <summary>
	/// Ons the call back.
	/// </summary>
    public delegate void OnCallBack();
}
