/*
 * A ScriptableObject of named sheets whose Param rows pair an integer, two strings and a float;
 * OpeningStoryData has the identical layout.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EndingStoryData : ScriptableObject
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
		[SerializeField] public float Time;
	}
}
