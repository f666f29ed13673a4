/*
 * Tutorial text window that attaches itself under FrontWindowPlace and shows Japanese or English
 * tutorial text according to the system language. DestroyObj closes it.
 */
using UnityEngine;
using UnityEngine.UI;

public class ResultTutorial : MonoBehaviour
{
		public	Text text;

		void Start ()
		{
				// ターゲット決め
				this.transform.SetParent (GameObject.FindGameObjectWithTag ("FrontWindowPlace").transform, false);
				
				// 言語により、テキストを変更
				if (Application.systemLanguage == SystemLanguage.Japanese) {
						text.text = Constant.BATTLE_TUTORIAL9_TEXT_JA;
				} else {
						text.text = Constant.BATTLE_TUTORIAL9_TEXT_EN;
				}
		}


		public void DestroyObj ()
		{
				Destroy (gameObject);
		}
}
