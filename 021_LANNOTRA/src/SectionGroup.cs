/*
 * Pair holds one key/value string pair. Property is a typed list of Pairs, and SectionGroup ties a
 * section name to its Property list.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace LANNOTRA
{
public class Pair
{
	public String key;
	public String val;
	public Pair() { }
}

public class Property : System.Collections.CollectionBase
{
	public short Add(Pair pI)
	{
		List.Add(pI);
		return (short)List.Count; ;
	}
	/// <summary>
	/// Returns -1 for an out-of-range index, otherwise the new count.
	/// </summary>
	public short RemoveAt(short index)
	{
		if (index < 0 || index >= List.Count) return -1;
		List.RemoveAt(index);
		return (short)List.Count;
	}
	public Pair this[short index]   // 한 페어리스트의 element중 하나만 바꾸고 싶어!!
	{
		get { return (Pair)List[index]; }
		set { List[index] = value; }
	}
}

public class SectionGroup
{
	private string sectionID;
	public Property pairList;
	public SectionGroup(String id)
	{
		sectionID = id;
		pairList = new Property();
	}
	/// <summary>
	/// Empties both the name and the pairs.
	/// </summary>
	public void Clear()
	{
		sectionID = string.Empty;
		pairList.Clear();
	}
	public String Section()
	{
		return sectionID;
	}
	public short PairCount()
	{
		return (short)pairList.Count;
	}
}
}
