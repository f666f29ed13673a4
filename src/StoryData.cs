/*
 * Story dialogue asset. sheets holds one Sheet per story, indexed by story number. Each Sheet's
 * list holds that story's lines in display order, with Japanese Text and English Text_en.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// ストーリーの台詞。sheets[n] がストーリー n、list が台詞の順。
/// </summary>
public class StoryData : ScriptableObject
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
		[SerializeField] public int No;
		[SerializeField] public string Text;
		[SerializeField] public string Text_en;
	}
}
