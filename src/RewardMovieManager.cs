/*
 * Plays rewarded video ads through AdfurikunMovieRewardUtility and applies the reward when the
 * video closes. Start finds the sound, game data and ad utility objects by tag and registers this
 * object with the utility; PlayMovieReward relies on the utility found there. PlayMovieReward
 * stores the reward type and waits until an ad is prepared before playing it. The utility's status
 * callbacks mute BGM on start and retry initialization on failure. On close they restore
 * orientation and audio and grant the continue, result bonus or crystals.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RewardMovieManager : MonoBehaviour 
{
	SoundManager soundManager;
	GameData gameData;
	
	//リワード動画の種類
	public enum MOVIE_REWARD_TYPE{
		CONTINUE,
		BONUS,
		CRYSTAL,
	}

	/// <summary>
	/// Set by PlayMovieReward and read only on CLOSE, so a second PlayMovieReward call before the
	/// first video closes changes which reward is granted.
	/// </summary>
	MOVIE_REWARD_TYPE rewardType; // リワード動画の種類

	AdfurikunMovieRewardUtility adfuriUtil;

	void Start () 
	{
		// 各クラス取得
		soundManager = GameObject.FindGameObjectWithTag("SoundManager").GetComponent<SoundManager>();
		gameData = GameObject.FindGameObjectWithTag("GameData").GetComponent<GameData>();

		// 動画再生ユーティリティに対して、親となるゲームオブジェクトを設定しておく
		adfuriUtil = GameObject.FindGameObjectWithTag("MovieReward").GetComponent<AdfurikunMovieRewardUtility>();
		adfuriUtil.setMovieRewardSrcObject(gameObject);
	}

	/// <summary>
	/// リワード動画再生
	/// </summary>
	public void PlayMovieReward(MOVIE_REWARD_TYPE Movietype)
	{
		// 動画の種類保存
		this.rewardType = Movietype;

		// 動画再生コルーチン開始
		StartCoroutine(ProcPlayMovie());
	}

	IEnumerator ProcPlayMovie()
	{
		// Polls every half second with no time limit; the coroutine ends only when an ad is ready
		// or this object is deactivated or destroyed.
		while(!adfuriUtil.isPreparedMovieReward())
		{
			yield return new WaitForSeconds(0.5f);
		}

		// 動画再生
		adfuriUtil.playMovieReward();
	}

	/// <summary>
	/// vars carries status, ad ID and option string in that order; the casts below throw if an
	/// element has a different type.
	/// </summary>
	public void MovieRewardCallback(ArrayList vars)
	{
		Debug.Log("MovieRewardCallback");
		// 引数1: ADF_MovieStatus, ENUM値。 アプリのタイミングと挙動を合わせる際に使用します。
		int status = (int)vars[0];
		// 引数2: 広告のユニークID
		string uniqueID = (string)vars[1];
		// 引数3: オプション文字列
		string option = (string)vars[2];

		switch((AdfurikunMovieRewardUtility.ADF_MovieStatus)status)
		{
		    case AdfurikunMovieRewardUtility.ADF_MovieStatus.PREPARE_SUCCESS:
				Debug.Log("準備完了");
		        break;
		    case AdfurikunMovieRewardUtility.ADF_MovieStatus.START:
				// BGM is muted here and unmuted in HandlerMoviewCompelete only when the player has
				// not muted it, which leaves the player's own setting untouched.
				if(!gameData.muteBGM)
				{
		        	soundManager.volume.bgmMute=true;
				}
				Debug.Log("再生開始");
		        break;
		    case AdfurikunMovieRewardUtility.ADF_MovieStatus.FINISH:
				Debug.Log("再生完了");
				Screen.orientation = ScreenOrientation.Portrait;
		        break;
		    case AdfurikunMovieRewardUtility.ADF_MovieStatus.FAIL:
				Debug.Log("再生失敗");
				adfuriUtil.initializeMovieReward();
		        break;
		    case AdfurikunMovieRewardUtility.ADF_MovieStatus.CLOSE:
				Debug.Log("動画を閉じた");
				HandlerMoviewCompelete();
				Screen.orientation = ScreenOrientation.Portrait;
		        break;
		    default:
		        break;
		}
	}

	/// <summary>
	/// 動画の種類に合わせて処理
	/// </summary>
	void HandlerMoviewCompelete()
	{
		Screen.autorotateToPortrait = true;
		Screen.autorotateToLandscapeLeft = false;
		Screen.autorotateToLandscapeRight = false;
		Screen.autorotateToPortraitUpsideDown = true;

		if(!gameData.muteBGM)
		{
        	soundManager.volume.bgmMute=false;
		}

		// リザルトのボーナスシーンだったら
		if(rewardType==MOVIE_REWARD_TYPE.BONUS)
		{
			Result result = GameObject.FindGameObjectWithTag("Result").GetComponent<Result>();
			// 演出スキップ ///////////////////////////////////////
			if(GameObject.FindGameObjectWithTag("ResultRewardDisplay"))
			{
				Destroy(GameObject.FindGameObjectWithTag("ResultRewardDisplay").gameObject);
			}
			result.passRewardMovieFlg = true;
			result.endFlg = false;
			result.EachBonusCalculation();	// ボーナス再計算

			result.ResultRewardMovieBonusAction1();
			///////////////////////////////////////////////////////
		}
		else if(rewardType==MOVIE_REWARD_TYPE.CONTINUE)	// コンティニューだったら
		{
			if(GameObject.FindGameObjectWithTag("GameOver"))
			{
				GameObject.FindGameObjectWithTag("GameOver").GetComponent<GameOver>().StartContinueAction();
			}
		}

		else if(rewardType==MOVIE_REWARD_TYPE.CRYSTAL)	// リワード動画ショップ
		{
			ShopWindow shop = GameObject.FindGameObjectWithTag("Shop").GetComponent<ShopWindow>();

			// Today's date goes into DailyRewardDate, and gameData.Save then persists it together
			// with the shop's button state change.
			AppC.ItemStore.AddItemCount("crystal", Constant.CRYSTAL_REQUIRED_NUMBER);

			gameData.DailyRewardDate=System.DateTime.Today;
			GameObject.FindGameObjectWithTag("BaseStatus").GetComponent<BaseStatus>().UpdateCrystalNumber();
			shop.SwithDailyRewardButton();
			shop.SelectCrystal(99);
			gameData.Save();
		}
	}
}
