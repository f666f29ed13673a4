/*
 * Confirmation window offering a continue after game over, either by watching a reward video or by
 * spending crystals, depending on continue_type. Start reparents it under the GameOver-tagged
 * object and picks Japanese or English text from the system language. On the reward path, Yes
 * starts the reward movie if the ad object exists and then closes the window. On the crystal path,
 * the window closes only after a successful deduction, which hands control to
 * GameOver.StartContinueAction. No simply closes the window.
 */
using UnityEngine;
using UnityEngine.UI;

/*******************************************
* コンティニュー確認ウインドウのスクリプト
******************************************/
public class Continue : MonoBehaviour
{
		public Text txtContinue; // 表示テキスト部分
		public Text txtMary; // マリー部分
		public enum CONTINUE_TYPE
		{
				REWARD, // 報酬動画をみてコンティニュー
				CRYSTAL, // クリスタルを消費してコンティニュー
		}
		public GameObject ErrMsgWindow;
		public CONTINUE_TYPE continue_type; // コンティニューのタイプ
		
		
		// 文言（報酬動画）
		private static string txtRewardContinue_JA = "動画を見てコンティニューしますか？"; // 日本語：真ん中部分
		private static string txtRewardContinue_EN = "Watch the video and continue?"; // 英語：真ん中部分
		// 文言（クリスタル）
		private static string txtCrystalContinue_JA = "クリスタルを５個使い\r\nコンティニューしますか？"; // 日本語：真ん中部分
		private static string txtCrystalContinue_EN = "Use 5 crystals and continue?"; // 英語：真ん中部分
		// マリー（報酬動画）
		private static string txtRewardMary_JA = "なにこんなところで寝てるの\r\n動画を見て早く起きなさい！"; // 日本語：マリー部分
		private static string txtRewardMary_EN = "Why are you sleeping in a place like this?! Hurry, watch the video and wake up!"; // 英語：マリー部分
		// マリー（クリスタル）
		private static string txtCrystalMary_JA = "なにこんなところで寝てるの\r\nクリスタルを使って早く起きなさい！"; // 日本語：マリー部分
		private static string txtCrystalMary_EN = "Why are you sleeping in a place like this?! Hurry, use the crystals and wake up!"; // 英語：マリー部分


		void Start ()
		{
				// 親を決める
				transform.SetParent (GameObject.FindGameObjectWithTag ("GameOver").transform, false);
				
				// 言語変換
				ChangeText ();
		}

		// 「はい」ボタン
		public void OnYesButton ()
		{
				if (continue_type == CONTINUE_TYPE.REWARD) {
						// 報酬動画をみてコンティニュー
						if (GameObject.FindGameObjectWithTag ("Adfurikun")) {
				
								GameObject.FindGameObjectWithTag ("Adfurikun").GetComponent<RewardMovieManager> ().PlayMovieReward (RewardMovieManager.MOVIE_REWARD_TYPE.CONTINUE); // 報酬動画再生						
						}

						// The window is destroyed even when no ad object is found, and in that
						// case no video plays.
						Destroy (gameObject);
		
				} else {
						// クリスタルを消費してコンティニュー
						CrystalCountAction ();
				}
		
		}

		// 「いいえ」ボタン
		public void OnNoButton ()
		{
				Destroy (gameObject);
		}

		/**************************************
		* 選択された言語に合わせて適した文言を表示
		*************************************/
		void ChangeText ()
		{
				if (continue_type == CONTINUE_TYPE.REWARD) {
						// 報酬動画をみてコンティニュー
						if (Application.systemLanguage == SystemLanguage.Japanese) {
								txtContinue.text = txtRewardContinue_JA;
								txtMary.text = txtRewardMary_JA;
						} else {
								txtContinue.text = txtRewardContinue_EN;
								txtMary.text = txtRewardMary_EN;
						}
				} else {
						// クリスタルを消費してコンティニュー
						if (Application.systemLanguage == SystemLanguage.Japanese) {
								txtContinue.text = txtCrystalContinue_JA;
								txtMary.text = txtCrystalMary_JA;
						} else {
								txtContinue.text = txtCrystalContinue_EN;
								txtMary.text = txtCrystalMary_EN;
						}
				}
		}

		/**************************
		* クリスタル消費のアクション
		*************************/
		void CrystalCountAction ()
		{
				// 現在の所持数
				int count = AppC.ItemStore.GetItemCount ("crystal");

				// With too few crystals, an error window is spawned and this window stays open.
				if (count < Constant.CRYSTAL_REQUIRED_NUMBER) {
						// 足りないということなのでエラーを返す
						Instantiate (ErrMsgWindow);
			
				} else {
						// 足りるので必要数を差し引く
						AppC.ItemStore.AddItemCount ("crystal", -Constant.CRYSTAL_REQUIRED_NUMBER); // 所持数から必要数を差し引いて保存する
						// Crystals are deducted and the on-screen count refreshed before the
						// continue begins.
						GameObject.FindGameObjectWithTag ("BaseStatus").GetComponent<BaseStatus> ().UpdateCrystalNumber ();
			
						// コンティニュー処理を行う
						GameObject.FindGameObjectWithTag ("GameOver").GetComponent<GameOver> ().StartContinueAction ();
						
						Destroy (gameObject);
			
				}


		}
}
