using UnityEngine;
using System;

/// <summary>
/// Asks the player for a review of the game or a share of it, through the native dialog. Yes opens
/// the store page, or the share sheet; iCallback, when given, hears the answer.
/// </summary>
public class ReviewView : SingletonMonoBehaviour<ReviewView>
{
	private const string STORE_URL = "https://play.google.com/store/apps/details?id=jp.co.dalrimex.escapeTower";

	// ステージクリア後のレビュー依頼. レビュー済みなら出さない.
	public void ViewReviewInGame(Action<bool> iCallback)
	{
		if (SingletonMonoBehaviour<MainCtrl>.GetInstance().IsDidReview)
		{
			return;
		}
		ViewReview(iCallback);
	}

	// ステージクリア後のシェア依頼.
	public void ViewShareInGame(Action<bool> iCallback)
	{
		ViewShare(iCallback);
	}

	public void ViewReview(Action<bool> iCallback)
	{
		ask("Review_Message", (bool iResult) => {
			if (iResult)
			{
				Application.OpenURL(STORE_URL);
				SingletonMonoBehaviour<MainCtrl>.GetInstance().setIsDidReview(true);
			}
		}, iCallback);
	}

	public void ViewShare(Action<bool> iCallback)
	{
		ask("Share_Message", (bool iResult) => {
			if (iResult)
			{
				SocialConnector.Share(string.Empty, STORE_URL);
			}
		}, iCallback);
	}

	private void ask(string iMessageCd, Action<bool> iOnAnswer, Action<bool> iCallback)
	{
		GameStrings aStrings = SingletonMonoBehaviour<GameStrings>.GetInstance();
		DialogManager aDialog = DialogManager.Instance;
		aDialog.SetLabel(aStrings.getString("Dialog_Yes"), aStrings.getString("Dialog_No"), "Close");
		aDialog.ShowSelectDialog(aStrings.getString(iMessageCd), (bool iResult) => {
			iOnAnswer(iResult);
			if (iCallback != null)
			{
				iCallback(iResult);
			}
		});
	}
}
