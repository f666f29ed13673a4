/*
 * Single persistent sound player reached through Instance. Awake keeps the first copy, destroys
 * later ones, and loads saved volumes and BGM mute. PlayBGM swaps the BGM clip, and Update
 * reapplies mute and volume each frame so setting changes take effect. PlaySE plays overlapping
 * one-shots on seSource unless SE is muted.
 */
using UnityEngine;

/// <summary>
/// BGM・SEの再生管理。タグ「SoundManager」のオブジェクトに付き、シーンをまたいで1つだけ存在する。
/// </summary>
public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance;

	// BGMの種類（bgmClipsの並び順）
	public enum ENUM_BGM
	{
		TOWN,
		OPENING,
		BATTLE,
		BOSS,
		GAMEOVER,
	}

	// SEの種類（seClipsの並び順）
	public enum ENUM_SE
	{
		ARROW, ATTACK, BEAM, BREATH, CHARGECOMPLETE, CLEAVEBEAM, COLLISION, CONTINUE2,
		DISSOLVEDROP, DISSOLVEPOOL, DOUBLELARIAT, DRAGONCLAW, DRAGONSHOCKWAVE, DULLAHANSLASH,
		ENERGYBALL, EXPLOSION, FIREBALL, LEVELUP, MINOSHOCKWAVE, PLAYERDEFEAT, SELECT,
		SHADOWSHOCKWAVE, SPECIALATTACK1, SPECIALATTACK2, SPECIALATTACK3, STONE, STONEFALL,
		SWORDBURST, THUNDER, TORNADE, UNPLUGSTONE, VANISH, WITCHTORNADE, WYVERNSCRATCH,
	}

	// 音量・ミュート設定（毎フレーム反映する）
	public SoundVolume volume = new SoundVolume ();

	public AudioSource bgmSource;	// BGM再生用
	public AudioSource seSource;	// SE再生用
	public AudioClip[] bgmClips;
	public AudioClip[] seClips;

	// PlayBGMで指定された曲ごとの音量
	private float bgmVolume = 1f;

	void Awake()
	{
		// 既にいるなら自分は不要
		if ( Instance != null )
		{
			Destroy ( gameObject );
			// Return so a duplicate neither replaces Instance nor reloads the settings.
			return;
		}
		Instance = this;
		DontDestroyOnLoad ( gameObject );

		// 設定画面で保存された音量とBGMミュート（GameDataと同じキー）
		volume.BGM = PlayerPrefs.GetFloat ( Constant.PLAYERPREFS_BGM, 1f );
		volume.SE = PlayerPrefs.GetFloat ( Constant.PLAYERPREFS_SE, 1f );
		// Only BGM mute is read from prefs; seMute keeps the SoundVolume default.
		volume.bgmMute = PlayerPrefs.GetInt ( "muteBGM", 0 ) == 1;
	}

	void Update()
	{
		// ミュートと音量はどこから書き換えられても反映する
		bgmSource.mute = volume.bgmMute;
		// Final BGM volume is the track's vol times the setting, e.g. 0.5 × 0.8 = 0.4.
		bgmSource.volume = bgmVolume * volume.BGM;
	}

	public void PlayBGM( ENUM_BGM bgm, float vol, bool loop )
	{
		bgmSource.Stop ();
		bgmVolume = vol;
		// The enum value indexes bgmClips, so the array must follow the ENUM_BGM order; seClips
		// follows ENUM_SE the same way.
		bgmSource.clip = bgmClips [ (int)bgm ];
		bgmSource.loop = loop;
		bgmSource.mute = volume.bgmMute;
		bgmSource.volume = bgmVolume * volume.BGM;
		bgmSource.Play ();
	}

	public void StopBGM()
	{
		bgmSource.Stop ();
	}

	public void PlaySE( ENUM_SE se, float vol = 1f )
	{
		// SEミュート中は鳴らさない
		if ( volume.seMute )
		{
			return;
		}
		// The SE setting scales each shot's vol, e.g. vol 1 at setting 0.6 plays at 0.6.
		seSource.PlayOneShot ( seClips [ (int)se ], vol * volume.SE );
	}

	public void StopSE()
	{
		seSource.Stop ();
	}
}
