// Stand-in for the AppC item store plug-in (not the real one), written for this project: nothing is
// sold; an item's count is only what the game itself adds, kept in PlayerPrefs with the save.
using UnityEngine;

namespace AppC
{
	public static class ItemStore
	{
		static string Key(string itemId)
		{
			return "AppC_item_" + itemId;
		}

		public static int GetItemCount(string itemId)
		{
			return PlayerPrefs.GetInt(Key(itemId), 0);
		}

		public static void AddItemCount(string itemId, int count)
		{
			PlayerPrefs.SetInt(Key(itemId), GetItemCount(itemId) + count);
			PlayerPrefs.Save();
		}

		// The store would sell items for money; here it opens, sells nothing and closes.
		public static void OpenItemStoreView()
		{
			Debug.Log("AppC stand-in: item store opened; nothing is sold");
		}
	}
}
