/*
 * Drives the battle HUD. Each frame it copies the player's hp and sp from CharaManager into
 * sliders and "value/max" labels, shows the shield button only while sp is above zero, and
 * refreshes the combo text. Awake looks up CharaManager, BattleManager and GameData by tag, and
 * Start needs them to set the stage label, mirror the buttons and size the sliders. The boss
 * slider starts sized to the battle's target number. When a boss appears, DecideBossSliderMaxValue
 * must run before IncreaseBossSliderValueAction, whose iTween fill ends by switching BattleManager
 * into its boss state. Boss HP of eight or more digits is shown scaled down to seven digits.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

/************************************************************
* バトル画面内のUI全般を管理する
***********************************************************/
public class BattleUIManager : MonoBehaviour
{
		/* 変数宣言 */
		CharaManager charaManager; // キャラクター管理スクリプト格納用
		public GameObject pausePref; // ポーズ時に表示するキャンバスのプレハブ
		public Slider hpSlider; // HPスライダーの格納用
		public Text hpNumber; // HPの数値表示用
		public Slider shiedSlider; // シールドスライダーの格納用
		public Text spNumber; // SPの数値表示用
		public Slider bossSlider; // ボススライダーの格納用
		public GameObject comboCounter; // コンボカウンターの格納用
		BattleManager battleManager; // バトル管理スクリプト格納用
		/// <summary>
		/// Remaining boss HP, never scaled. DecideBossSliderValue subtracts damage from it, and
		/// only the slider receives the scaled value.
		/// </summary>
		public double bossHp; // ボスのHPの格納用
		/// <summary>
		/// Digit count of the boss's max HP as text. At 8 or more, both boss slider methods switch
		/// to scaled values.
		/// </summary>
		public int bossHpDigits; // ボスのHPの桁数
		public bool bossSliderFlg; // ボスが現れた際のメッセージ表示完了フラグ
		public Text stageAndFloor; // 挑戦中のステージと階層の表示
		public	GameObject shieldObj; // シールドのプレハブ
		GameObject Shield; // シールドのoblect 型：格納用
		GameData gameData; // ゲーム情報管理用
		public	GameObject btnShield; // ボタンのシールド
		public	GameObject btnStop; // ボタンのストップ
		public bool playerShieldFlg; // シールド展開中かどうか
		DefenceAction def; // ガードキャッチ対象
		BossManager bossManager; // ボスの管理用
		
		/// <summary>
		/// Each flag is set the first time its colour band plays the animation. Nothing in this
		/// class clears either flag.
		/// </summary>
		bool comboCounterAnimationFlg1; // アニメーションを一度だけ出すためのフラグ
		bool comboCounterAnimationFlg2; // アニメーションを一度だけ出すためのフラグ
		
		public	Camera mainCamera; // camera
		public	bool storyFlg; // ストーリーイベント中かどうか


		void Awake ()
		{

				// 各オブジェクトを探しに行く
				charaManager = GameObject.FindGameObjectWithTag ("Player").GetComponent<CharaManager> ();
				battleManager = GameObject.FindGameObjectWithTag ("BattleManager").GetComponent<BattleManager> ();
				gameData = GameObject.FindGameObjectWithTag ("GameData").GetComponent<GameData> ();
				
				// バナー広告を非表示にする
				if (GameObject.FindGameObjectWithTag ("Adfurikun")) {
						GameObject.FindGameObjectWithTag ("Adfurikun").GetComponent<AdfurikunUtility> ().hideBannerAd (AdfurikunUtility.AD_BANNER_SIZE.SIZE_320x50); // バナー広告非表示
				}
		}

		// Use this for initialization
		void Start ()
		{
				
				// battleStage and battleFloor are zero-based because the label adds one, so this
				// case is the floor shown as "4 - 5".
				if (gameData.battleStage == 3 && gameData.battleFloor == 4) {
						// ３ー５をクリアする場合
						GameObject.FindGameObjectWithTag ("Story").GetComponent<StoryManager> ().GoStory (5); // ストーリー実行	
				}
				
				if (gameData.battleStage == 5) {
						// '６ー１以降をクリアする際
						GameObject.FindGameObjectWithTag ("Story").GetComponent<StoryManager> ().GoStory (8); // ストーリー実行	
				}
				
				
				stageAndFloor.text = (gameData.battleStage + 1) + " - " + (gameData.battleFloor + 1); // 現在挑戦中のステージと階層
				
				
				// Buttons are mirrored before the sliders are sized. Both steps depend on the
				// references that Awake found.
				ChangeButtonPosition (); // ボタンの位置変換
				DecideVariousSliderMaxValue (); // 各スライダーの最大値　及び　現時点での数値を決める
		}

		void Update ()
		{

				// シールドボタン表示判定
				if (charaManager.sp > 0) {
						// The shield button is shown only while sp is above zero, and it is hidden
						// at zero or below.
						btnShield.SetActive (true);
				} else {
						btnShield.SetActive (false);
				}
				
				// コンボカウンター表示
				ComboCounterAction ();
				
				// スライダーの変化を行う
				hpSlider.value = charaManager.hp;
				shiedSlider.value = charaManager.sp;
				
				
				// 数字の表示を更新する
				hpNumber.text = hpSlider.value + "/" + hpSlider.maxValue;
				// The labels read back the slider values, so they show numbers already clamped to
				// the slider range, for example "80/100".
				spNumber.text = shiedSlider.value + "/" + shiedSlider.maxValue;
				
		}

		/******************************
		* 各Slider の maxValue を決める
		*****************************/
		void DecideVariousSliderMaxValue ()
		{
				// ボスHPスライダーの最大値を目標数で仮指定する
				bossSlider.maxValue = battleManager.targetNumber;
				// The bar starts full at the target number, until DecideBossSliderMaxValue
				// replaces the range with the boss's HP.
				bossSlider.value = bossSlider.maxValue;
				
				// HP スライダーの最大値決定
				hpSlider.maxValue = charaManager.maxHp;
				hpSlider.value = hpSlider.maxValue;
				
				// SP スライダーの最大値決定
				shiedSlider.maxValue = charaManager.maxSp;
				shiedSlider.value = shiedSlider.maxValue;
		}

		/****************************************
		* ボスのHP量からボス用スライダーの最大値を決める
		**************************************/
		public	void DecideBossSliderMaxValue ()
		{
				bossManager = GameObject.FindGameObjectWithTag ("Boss").GetComponent<BossManager> ();
				double maxValue;
				
				// ボスがプラナリアなのかどうかの場合分け
				if (bossManager.planariaFlg) {
						// When planariaFlg is set, max HP comes from PlanariaManager on the same
						// Boss-tagged object instead of from BossManager.
						maxValue = GameObject.FindGameObjectWithTag ("Boss").GetComponent<PlanariaManager> ().MaxHp;
				} else {
						maxValue = bossManager.MaxHp;
				}
				
				bossHp = maxValue;
				// Example: a max HP of 123456789 has 9 digits, so digit is 2, the value becomes
				// 1234567.89 and the slider max becomes 1234567.
				bossHpDigits = maxValue.ToString ().Length;
				if (bossHpDigits < 8) {
						// 7桁以下の場合はそのまま格納
						bossSlider.maxValue = (float)maxValue;
		
				} else {
						// 8桁以上の場合は調整をかけて代入
						int digit = (maxValue.ToString ().Length) - 7;
						maxValue = maxValue / Mathf.Pow (10, digit);
						bossSlider.maxValue = Mathf.Floor ((float)maxValue);
						
				}		
		
		}

		/*************************************
		* ボスが現れた際のスライダーの初期設定を行う
		*************************************/
		public	void IncreaseBossSliderValueAction ()
		{
				/**************************************
				* ボスHPスライダーのハッシュテーブル作成【開始】
				* 0 → 最大値へ、2秒掛けて変化
				**************************************/
				Hashtable hashtable = new Hashtable ();
				hashtable.Add ("from", 0f);
				hashtable.Add ("to", bossSlider.maxValue);
				hashtable.Add ("time", 2f);
				hashtable.Add ("onupdate", "IncreaseBossSliderValue");
				// 終了後、ボス出現戦に移行
				hashtable.Add ("oncomplete", "ChangeBossFloorStatus");
				
				// Tweens from 0 to the slider max as it stands at call time, over 2 seconds.
				// iTween calls IncreaseBossSliderValue on each update and ChangeBossFloorStatus at
				// the end, both by name on this GameObject, so those method names must not change.
				iTween.ValueTo (gameObject, hashtable);
		}

		/***********************************
		* ボスHPスライダーの初期値指定
		**********************************/
		void IncreaseBossSliderValue (float value)
		{
				bossSlider.value = value;
		}

		/*******************************
		* ボス戦の開始へ移行
		******************************/
		void ChangeBossFloorStatus ()
		{
				// Called only as the fill's oncomplete callback, so the boss state begins after
				// the bar has filled.
				battleManager.boss_floor_status = BattleManager.BOSS_FLOOR_STATUS.BOSS;
		}

		/********************************
		* ボスのスライダーの数値更新を行う
		*******************************/
		public	void DecideBossSliderValue (double dmg)
		{
				bossManager = GameObject.FindGameObjectWithTag ("Boss").GetComponent<BossManager> ();
				
				if (bossHpDigits < 8) {
						// 7桁以下は素直に入れる
						bossHp = bossHp - dmg;
						bossSlider.value = (float)bossHp;
				} else {
						// 8桁以上は調整をかけて入れる
						int digit = bossHpDigits - 7;
						bossHp = bossHp - dmg;
						// bossHp stays unscaled, so damage accumulates exactly and only the
						// displayed value is divided. With 9 digits, 50000000 remaining shows as
						// 500000.
						bossSlider.value = Mathf.Floor ((float)(bossHp / Mathf.Pow (10, digit)));
				}
				
				// プラナリアのHPが０以下ならクリア
				if (bossManager.planariaFlg) {
						// Only a planariaFlg boss triggers ClearAction here, when its tracked HP
						// reaches zero or below.
						if (bossHp <= 0) {
								battleManager.ClearAction ();
						}
				}
		}

		/*********************************
		* ポーズウインドウ呼び出し
		********************************/
		public void CallPauseWindow ()
		{
				// Marks the game as paused in BattleManager, then freezes iTween only on the
				// MainCamera-tagged object.
				battleManager.game_status = BattleManager.GAME_STATUS.PAUSE;
		
		
				// iTween処理をポーズする
				iTween.Pause (GameObject.FindGameObjectWithTag ("MainCamera").gameObject);
				
				// ポーズキャンバスを生成する
				GameObject pause = Instantiate (pausePref);
				// Passing false keeps the prefab's local layout instead of its world position when
				// it is reparented.
				pause.transform.SetParent (GameObject.FindGameObjectWithTag ("FrontWindowPlace").transform, false);
				
		}

		/*********************************
		* コンボカウンターのアクション
		********************************/
		public void ComboCounterAction ()
		{
				Text comboString = comboCounter.GetComponent<Text> ();
				// "n0" adds group separators and drops decimals, so 1234 shows as "1,234COMBO"
				// under an English culture. Zero or less clears the text.
				if (battleManager.comboCounter > 0) {
						// １以上は表示する
						comboString.text = battleManager.comboCounter.ToString ("n0") + "COMBO";
				} else {
						// 数値が０以下の場合は非表示
				
						comboString.text = null;
				}
		}

		/*************************************
		* コンボ数により、コンボカウンターの色変更を行う
		*************************************/
		public void ChangeComboCounterColor (int combo)
		{
				// Thresholds are checked from the highest down. With comboBonusNumber 20, combos
				// of 30 or more turn red, 20 to 29 turn yellow, and lower counts turn white.
				if (combo >= (battleManager.comboBonusNumber * 1.5)) {
						comboCounter.GetComponent<Text> ().color = Color.red;
						if (!comboCounterAnimationFlg2) {
								comboCounterAnimationFlg2 = true;
								OnComboCounterAnimation (); // アニメーションは一度だけ再生
						}
				} else if (combo >= battleManager.comboBonusNumber) {
						comboCounter.GetComponent<Text> ().color = Color.yellow;
						if (!comboCounterAnimationFlg1) {
								comboCounterAnimationFlg1 = true;
								OnComboCounterAnimation (); // アニメーションは一度だけ再生
						}
				} else {
						comboCounter.GetComponent<Text> ().color = Color.white; 
				}
		}

		/***********************************
		* コンボカウンターのアニメーションを開始する
		**********************************/
		void OnComboCounterAnimation ()
		{
				comboCounter.GetComponent<Animator> ().enabled = true;
				// Enables the Animator and restarts the ComboCounter state on layer 0 from time 0,
				// so a second trigger replays it from the start.
				comboCounter.GetComponent<Animator> ().Play ("ComboCounter", 0, 0);		// 先頭から再生
		}

		/************************************
		* プレイヤーのシールドのon off切替
		***********************************/
		public	void OnOffPlayerShield ()
		{
				// シールドを張る
				if (!playerShieldFlg) {
						// フラグをたて、シールドcanvas生成
						playerShieldFlg = true;
						Shield = Instantiate (shieldObj);
						
						// フラグにより、当たり判定を動的に調整
						BoxCollider2D boxCol = Shield.GetComponent<BoxCollider2D> ();
						
						// The collider copies playerCollisionFlg only at the moment of creation.
						// Later changes to that flag do not reach a shield that already exists.
						if (battleManager.playerCollisionFlg) {
								boxCol.enabled = true;
						} else {
								boxCol.enabled = false;
						}

				} else {
						// フラグを下ろし、シールドcanvas削除
						charaManager.spregenestopflg = true;
						playerShieldFlg = false;
						Destroy (Shield);
				}
		}


		/********************************
		 * ボタンの位置設定に応じて、左右を入れ替える
		 ********************************/
		void ChangeButtonPosition ()
		{
				// When shieldButtonPositionFlg is false, both buttons swap sides by negating their
				// local x, and CNControlCamera is mirrored by negating its x scale. The z of each
				// is set to 0.
				if (!gameData.shieldButtonPositionFlg) {
						GameObject controlCamera = GameObject.Find ("CNControlCamera");
		
						btnShield.transform.localPosition = new Vector3 (-btnShield.transform.localPosition.x, btnShield.transform.localPosition.y, 0);
						btnStop.transform.localPosition = new Vector3 (-btnStop.transform.localPosition.x, btnStop.transform.localPosition.y, 0);
						controlCamera.transform.localScale = new Vector3 (-controlCamera.transform.localScale.x, controlCamera.transform.localScale.y, 0);
				}
		}

		/***********************
		* ストーリー開始時の処理
		**********************/
		public void StartStory ()
		{
				// Depth -5 during a story and 1 afterwards sets how the main camera stacks against
				// other cameras. storyFlg exposes which of the two states is active.
				mainCamera.depth = -5;
				storyFlg = true;
		}

		/**********************
		* ストーリー終了時の処理
		*********************/
		public void EndStory ()
		{
				mainCamera.depth = 1;
				storyFlg = false;
		}
}
