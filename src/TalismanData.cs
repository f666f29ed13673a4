/*
 * A ScriptableObject asset of named sheets, each listing Param rows with integer columns plus a
 * string Name and a float Regene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TalismanData : ScriptableObject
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
		[SerializeField] public string Name;
		[SerializeField] public int Power;
		/// <summary>
		/// Regene is the only non-integer numeric column in this row.
		/// </summary>
		[SerializeField] public float Regene;
		[SerializeField] public int Buy;
		[SerializeField] public int Sell;
	}
}
