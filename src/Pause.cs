/*
 * Pauses the battle while this window exists. Start discards any charge in progress and sets
 * Time.timeScale to 0, and both exit buttons restore it to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Pause : MonoBehaviour
{
	CharaManager charamanager;
	BattleManager battlemanager;

    // Start is called before the first frame update
    void Start()
    {
		charamanager = GameObject.FindGameObjectWithTag("Player").GetComponent<CharaManager>();
		battlemanager = GameObject.FindGameObjectWithTag("BattleManager").GetComponent<BattleManager>();

		// Clearing chargeflg alongside destroying the Charge object keeps the player from being
		// left in a charging state after resuming.
		if(GameObject.FindGameObjectWithTag("Charge"))
		{
			charamanager.chargeflg = false;
			Destroy(GameObject.FindGameObjectWithTag("Charge").gameObject);
		}
		
		StopGame();
	}

	public void ReturnBattleAction()
	{
		battlemanager.game_status = BattleManager.GAME_STATUS.PLAYING;

		iTween.Resume(GameObject.FindGameObjectWithTag("MainCamera").gameObject);

		StartGame();
		Destroy(gameObject);
	}

	public void ReturnTownAction()
	{
		// Time.timeScale is global and survives a scene load, so it is reset before leaving for
		// town.
		StartGame();

		// Empties iTween's list of running tweens so that none carries over from the battle.
		iTween.tweens.Clear();

		SceneManager.LoadScene(Constant.SCENE_TOWN);
	}

	public void StartGame()
	{
		Time.timeScale = 1f;
	}

	public void StopGame()
	{
		Time.timeScale = 0f;
	}
}
