/*
 * A ScriptableObject asset made of named sheets, each listing Param rows that hold one integer and
 * three string columns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Collection : ScriptableObject
{
	[SerializeField] public List<Sheet> sheets = new List<Sheet>();

	[Serializable]
	public class Sheet
	{
		[SerializeField] public string name = string.Empty;
		[SerializeField] public List<Param> list = new List<Param>();
	}

	/// <summary>
	/// [Serializable] lets Unity store each Param inline inside its sheet's list.
	/// </summary>
	[Serializable]
	public class Param
	{
		[SerializeField] public int NO;
		[SerializeField] public string GRAPHIC;
		[SerializeField] public string NAME;
		[SerializeField] public string DESCRIPTION;
	}
}
