/*
 * A ScriptableObject with the same fields as Collection: named sheets whose Param rows carry one
 * integer and three string columns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CollectionData : ScriptableObject
{
	[SerializeField] public List<Sheet> sheets = new List<Sheet>();

	[Serializable]
	public class Sheet
	{
		[SerializeField] public string name = string.Empty;
		[SerializeField] public List<Param> list = new List<Param>();
	}

	/// <summary>
	/// Unity serializes this nested class inline within each sheet's list.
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
