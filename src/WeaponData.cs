/*
 * A ScriptableObject asset holding named sheets of Param rows, each row with No, Name, Atk and Buy
 * columns.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class WeaponData : ScriptableObject
{
	/// <summary>
	/// Unity stores these public fields by name, so renaming one drops values saved in existing
	/// assets.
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
		[SerializeField] public int Atk;
		[SerializeField] public int Buy;
	}
}
