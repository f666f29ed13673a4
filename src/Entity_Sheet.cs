/*
 * A ScriptableObject with the shared sheet layout, but its Param class declares no fields, so its
 * rows hold no data.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Entity_Sheet : ScriptableObject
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
	}
}
