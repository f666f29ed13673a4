/*
 * Stores rows as a Unity ScriptableObject asset: named sheets, each holding a list of Param rows
 * whose public fields Unity serializes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AmuletData : ScriptableObject
{
	/// <summary>
	/// The initializer keeps the list non-null on newly created instances.
	/// </summary>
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
		[SerializeField] public string Type;
		[SerializeField] public int Lv;
		[SerializeField] public int Option1;
		[SerializeField] public int Option2;
		[SerializeField] public int Buy;
	}
}
