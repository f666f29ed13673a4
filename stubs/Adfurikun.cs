// Stand-in for the Adfurikun ad plug-in (not the real one), written for this project: no ads are
// shown; the banner only keeps its state, and a rewarded movie is always ready and "plays" at once.
using System.Collections;
using UnityEngine;

public class AdfurikunUtility : MonoBehaviour
{
	public enum AD_BANNER_SIZE { SIZE_320x50 }

	public bool bannerShown;

	public void showBannerAd(AD_BANNER_SIZE size)
	{
		bannerShown = true;
	}

	public void hideBannerAd(AD_BANNER_SIZE size)
	{
		bannerShown = false;
	}
}

public class AdfurikunMovieRewardUtility : MonoBehaviour
{
	public enum ADF_MovieStatus { PREPARE_SUCCESS, START, FINISH, FAIL, CLOSE }

	GameObject srcObject;

	// How many movies have been played (state for the host and tests).
	public int playCount;

	public void setMovieRewardSrcObject(GameObject obj)
	{
		srcObject = obj;
	}

	public void initializeMovieReward()
	{
		Debug.Log("Adfurikun stand-in: movie reward initialized");
	}

	public bool isPreparedMovieReward()
	{
		return true;
	}

	// Plays at once: the registered object hears START, FINISH and CLOSE in that order.
	public void playMovieReward()
	{
		playCount++;
		Callback(ADF_MovieStatus.START);
		Callback(ADF_MovieStatus.FINISH);
		Callback(ADF_MovieStatus.CLOSE);
	}

	void Callback(ADF_MovieStatus status)
	{
		if (srcObject != null)
		{
			srcObject.SendMessage("MovieRewardCallback", new ArrayList { (int)status, "standin", "" });
		}
	}
}
