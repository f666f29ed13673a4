/*
 * Plays a story once. GoStory skips stories already read, picks the town or battle canvas, sends
 * it StartStory and shows the first line. Each tap calls NextLine. After the last line it hides
 * the window, marks the story read, saves, and sends EndStory. NextLine depends on state set by
 * GoStory, so it must run after it.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ストーリー表示（タグ "Story"）。GoStory(no) でストーリー no を一度だけ流す。
/// 街では TownCanvas の TownUIManager、戦闘では "Canvas" の BattleUIManager に
/// StartStory / EndStory を送る（カメラの優先度とボタンの無効化はそちらで行う）。
/// </summary>
public class StoryManager : MonoBehaviour
{
	// 台詞データ（sheets[no] がストーリー no）
	public StoryData storyData;
	// 台詞ウィンドウ（タップで次の台詞）
	public GameObject storyWindow;
	public Text storyText;

	private GameData gameData;
	private GameObject uiManager;
	private int storyNo;
	private int lineNo;

	public void GoStory(int no)
	{
		gameData = GameObject.FindGameObjectWithTag ("GameData").GetComponent<GameData> ();

		// 既読なら何もしない
		if (gameData.storyFlg [no])
		{
			// Nothing is shown and no StartStory is sent for a story already read.
			return;
		}
		storyNo = no;
		lineNo = 0;

		// 街ならTownCanvas、戦闘なら"Canvas"
		uiManager = GameObject.FindGameObjectWithTag ("TownCanvas");
		// No object tagged TownCanvas means battle, so the object named Canvas is used.
		if (!uiManager)
		{
			uiManager = GameObject.Find ("Canvas");
		}
		uiManager.SendMessage ("StartStory");

		storyWindow.SetActive (true);
		ViewLine ();
	}

	// 呼び出し元：台詞ウィンドウのタップ
	public void NextLine()
	{
		lineNo++;
		// With 3 lines, taps move lineNo to 1 and 2, and the third tap (3) ends the story.
		if (lineNo < storyData.sheets [storyNo].list.Count)
		{
			ViewLine ();
			return;
		}

		// 最後の台詞のあと：既読にして保存、ストーリー終了
		storyWindow.SetActive (false);
		// The flag is set only after the last line, so a story left midway plays again next time.
		gameData.storyFlg [storyNo] = true;
		gameData.Save ();
		uiManager.SendMessage ("EndStory");
	}

	void ViewLine()
	{
		StoryData.Param line = storyData.sheets [storyNo].list [lineNo];

		if (Application.systemLanguage == SystemLanguage.Japanese)
		{
			storyText.text = line.Text;
		}
		else
		{
			storyText.text = line.Text_en;
		}
	}
}
