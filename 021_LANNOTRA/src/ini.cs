/*
 * Loads an INI-style text file into an in-memory list of SectionGroup objects, answers lookups
 * from that list and writes it back in [section] and key=value form. The constructor parses the
 * file only when it exists. WriteINI edits the list and saves at once only when updateRightAway
 * was true; otherwise the caller must call Save. Comments, blank lines and value continuations are
 * not kept by Save.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Text;
using System.Collections;

namespace LANNOTRA
{
public class INI : CollectionBase// 강사님 코드의 ArrayList를 대체합니다.
{
	#region INITIALIZE
	private string iniFile = String.Empty;
	private bool m_bExist = false;
	private bool updateAtOnce = true;
	#endregion
	#region INITIALIZE - CONSTRUCTOR
	public INI(string strFile,bool updateRightAway)
	{
		updateAtOnce = updateRightAway;
		iniFile = strFile;
		bool fileExistanceStatus = false;
		fileExistanceStatus = FileUtil.IsFileExist(iniFile);
		if (!fileExistanceStatus)
		{
			m_bExist = false;
		}
		else
		{
			m_bExist = true;
			try
			{
				LoadINI(iniFile);
			}
			catch(Exception ex)
			{
				// Parse errors are reported through EventCenter rather than thrown, keeping the
				// sections read before the failure.
				EventCenter.Raise("Exception at LoadINI ini file "+ex.Message,iniFile);
			}
		}
	}
	private bool LoadINI(String file)
	{
		string strLine, secName, strKey, strVal;
		bool bRet = false;
		char[] delimiter = { '=' }; // 구분잔
		int currState = -1; // state flag
		int PairCount = -1;
		Property prop = new Property();

		if (!m_bExist) return false;
		if (iniFile.Length == 0) return false;
		strVal = string.Empty;
		string nextLine = null; // a key or section line that ended an empty value's continuation
		StreamReader sr = new StreamReader(iniFile, System.Text.Encoding.Default);

		try
		{
		// nextLine keeps the loop going after end of stream, so a line read ahead by the
		// continuation loop is still handled.
		while(nextLine != null || !sr.EndOfStream) // c#에서는 sr.Read() != -1 형태로 많이 쓴다
		{
			strLine = (nextLine ?? sr.ReadLine()).Trim();
			nextLine = null;
			strLine = Regex.Replace(strLine, @"^[ \t]+|[ \t]+$", "");
			// comment 처리
			// 최소한 x= 은 들어가야 하니까
			if (strLine.Length >= 3 && strLine.Substring(0, 1) != "/" && strLine.Substring(0, 1) != ";" && strLine.Substring(0, 1) != "*")
			{
				// Lines shorter than three characters or starting with '/', ';' or '*' are
				// ignored, so "a=" is dropped. A bracketed line without '=' starts a new section,
				// named without brackets, spaces or tabs.
				if (Regex.IsMatch(strLine, @"\[[^\]]*\]") && strLine.IndexOf("=") < 0) // [systeminfo]
				{
					secName = Regex.Replace(strLine, @"\[|\]| |\t", "");//정규식
					SectionGroup sg = new SectionGroup(secName);
					Add(sg);
					currState = 2;
				}
				else if (strLine.IndexOf("=") >= 0)
				{
					// The limit of 2 keeps any further '=' inside the value.
					string[] token = strLine.Split(delimiter, 2);
					strKey = Regex.Replace(token[0], @"^[ \t]+|[ \t]+$", "");
					strVal = Regex.Replace(token[1], @"^[ \t]+|[ \t]+$", "");
					// An empty value takes the following non-blank lines, joined without
					// separators, until a blank line, end of file, or a line with '=' or brackets,
					// which is held in nextLine. Example: "k=", "ab", "cd" gives "abcd".
					if (strVal == "")
					{
						while (!sr.EndOfStream)
						{
							string addtive = sr.ReadLine().Trim();
							if (addtive.IndexOf("=") >= 0 || Regex.IsMatch(addtive, @"\[[^\]]*\]")) { nextLine = addtive; break; }
							if (addtive.Length > 0) strVal += addtive;
							else break;
						}
					}
					// Pairs before the first section are discarded. Other pairs go to the most
					// recently added section.
					if (Count == 0) continue;
					Pair pi = new Pair(); // 중첩 클래스를 등록할때는 매번 메모리를 잡아 줘야 한다.
					pi.key = strKey;
					pi.val = strVal;
					Property pr = this[(short)(Count - 1)].pairList;
					pr.Add(pi);
					currState = 3;
				}
			}
		}
		}
		finally
		{
			sr.Close();
		}
		return bRet;
	}
	#endregion
	#region SETTING READ/WRITE
	/// <summary>
	/// 특정 값을 읽어 낸다.
	/// </summary>
	/// <param name="secStr"></param>
	/// <param name="keyStr"></param>
	/// <param name="defaultStr"></param>
	/// <param name="valStr"></param>
	/// <returns></returns>
	public bool ReadINI(String secStr, String keyStr, String defaultStr, ref String valStr)
	{
		bool isFound = false;
		// The scan never stops early, so with duplicate sections or keys the last match wins.
		for (short i = 0; i < Count; i++)  // i < pSecArr
		{
			SectionGroup sec = this[i];
			if (sec.Section() == secStr)
			{
				Property prop = sec.pairList;
				for (short j = 0; j < prop.Count; j++)
				{
					if (prop[j].key == keyStr)
					{
						valStr = prop[j].val;
						isFound = true;
					}
				}
			}
		}
		if (!isFound) valStr = defaultStr;
		return isFound;
	}
	/// <summary>
	/// 특정값을 기록한다.
	/// </summary>
	/// <param name="secStr"></param>
	/// <param name="keyStr"></param>
	/// <param name="valStr"></param>
	/// <returns></returns>
	public bool WriteINI(String secStr, String keyStr, String valStr)
	{
		 
		bool isFoundData = false;
		bool isFoundSection = false;
		short secIndex = -1;

		// Every matching key in every section with this name is replaced. secIndex ends at the
		// last matching section, which gets the new pair if the key is absent.
		for (short i = 0; i < Count; i++)
		{
			SectionGroup sec = this[i];
			if (sec.Section() == secStr)
			{
				isFoundSection = true;
				secIndex = i;
				Property prop = sec.pairList;
				for (short j = 0; j < prop.Count; j++)
				{
					if (prop[j].key == keyStr)
					{
						Pair pr = new Pair();
						pr.key = keyStr;
						pr.val = valStr;
						this[i].pairList[j] = pr;
						isFoundData = true;
					}
				}
			}
		}
		if (!isFoundSection)
		{
			SectionGroup sec = new SectionGroup(secStr);
			Pair pr = new Pair();
			pr.key = keyStr;
			pr.val = valStr;
			sec.pairList.Add(pr);
			Add(sec);
		}
		else
		{
			if (!isFoundData)
			{
				Pair pr = new Pair();
				pr.key = keyStr;
				pr.val = valStr;
				this[secIndex].pairList.Add(pr);
			}
		}
		if (updateAtOnce) Save(iniFile);
		// True only when the key already existed.
		return (isFoundData && isFoundSection);
	}
	#endregion

	/// <summary>
	/// parametersetting의  ,property 에 해당 섹션을 삭제한다.
	/// </summary>
	/// <param name="secStr">section string</param>
	/// <returns>true -> found</returns>
	public bool RemoveSection(String secStr)
	{
		bool isFound = false;
		for (short i = 0; i < Count; i++)
		{
			// Stepping i back rechecks the section that shifted into slot i, so all duplicates are
			// removed.
			if (this[i].Section() == secStr) { RemoveAt(i); isFound = true; i--; }
		}
		return isFound;
	}
	#region SECTION ADD, RMOVEAT ( INTRODUCED for UE ) 
	public short Add(SectionGroup pI)
	{

		List.Add(pI);
		return (short)List.Count; ;
	}
	public short RemoveAt(short index)
	{
		if (index < 0 || index >= List.Count) return -1;
		List.RemoveAt(index);
		return (short)List.Count;
	}
	public SectionGroup this[short index]   // 한 페어리스트의 element중 하나만 바꾸고 싶어!!
	{
		get { return (SectionGroup)List[index]; }
		set { List[index] = value; }
	}
	#endregion

	#region SAVE INI FILE

	/// <summary>
	/// INI표준에 맞춰서 저장 한다.
	/// </summary>
	/// <param name="file">저장할 파일 이름</param>
	/// <returns>true (always true)</returns>
	public bool Save(String file)
	{
		// An empty name falls back to the constructor's file, and the target is overwritten.
		if (file == String.Empty) file = this.iniFile;
		StreamWriter sw = new StreamWriter(file, false, System.Text.Encoding.Default);

		for (short i = 0; i < this.Count; i++)
		{
			SectionGroup secG = this[i];
			sw.WriteLine("[" + secG.Section() + "]");
			for (short j = 0; j < secG.pairList.Count; j++)
			{
				Pair pair = secG.pairList[j];
				sw.WriteLine(pair.key + "=" + pair.val);
			}
		}
		sw.Close();
		return true;
	}	
	#endregion
}
}
