/*
 * Named sheets of Param rows stored in a ScriptableObject asset, laid out field for field like
 * EndingStoryData.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class OpeningStoryData : ScriptableObject
{
	[SerializeField] public List<Sheet> sheets = new List<Sheet>();

	[Serializable]
	public class Sheet
	{
		[SerializeField] public string name = string.Empty;
		[SerializeField] public List<Param> list = new List<Param>();
	}

	[Serializable]
	public class Param
	{
		/// <summary>
		/// Unity saves these fields by name, so renaming one loses values already stored in
		/// existing assets.
		/// </summary>
		[SerializeField] public int No;
		[SerializeField] public string Text;
		[SerializeField] public string Text_en;
		[SerializeField] public float Time;
	}
}
