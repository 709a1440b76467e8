/*
 * Static helpers for backslash-separated path arithmetic and simple file-system queries.
 * AbolutePath and RelativePath work only on strings split at '\\' and never touch the disk. The
 * listing methods check DirectoryExists first, so a missing directory gives an empty list.
 * GetDateList uses FileNameList and SortDate to turn date pieces of file names into a newest-first
 * list of strings.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LANNOTRA
{
public static class FileUtil
{
	#region"" FILE CHECK ""
	/// <summary>
	/// Each leading ".." segment removes one trailing segment of absoluteTo, and the rest of
	/// relativePath is appended. Example: "..\\..\\a\\b" against "C:\\x\\y\\z" reaches "a" at i=2,
	/// keeps 4-2=2 segments and returns "C:\\x\\a\\b". A path made only of ".." segments returns
	/// "".
	/// </summary>
	public static String AbolutePath(String relativePath, String absoluteTo)
	{
		String[] relatives = relativePath.Split('\\');
		String[] absolutes = absoluteTo.Split('\\');
		
		String abosolute_path = "";
		for (int i = 0; i < relatives.Length; ++i)
		{
			if (relatives[i].CompareTo("..") != 0)
			{
				int limit = absolutes.Length - i;
				for (int j = 0; j < limit; j++)  abosolute_path += absolutes[j] + "\\";
				while (i < relatives.Length) 
				{
					abosolute_path += relatives[i] + "\\";
					i++;
					
				}
				// Drops the backslash added after the last segment.
				abosolute_path = abosolute_path.Substring(0,abosolute_path.Length-1);
				break;
			}
		}
		return abosolute_path;
	}
	
	/// <summary>
	/// Finds the relative path.
	/// DO NOT USE GENERIC LIBRARY BECASUE IT IS DIFFERENT WITH WINDOW
	/// 
	/// BASIC RULE IS
	///  --> .\	(EQUAL FOLDER)	=> SAME PATH AS ABSOLUTEAPTH
	///  --> ..\ (PARENT FOLDER)	=> RELATIVETO'S PATH 
	/// </summary>
	/// <param name="absolutePath">Absolute path the result is relative to</param>
	/// <param name="relativeTo">Path to find relative path</param>
	/// <returns>relative path</returns>
	public static String RelativePath(String absolutePath, String relativeTo)
	{
		String[] absoluteDirectories = absolutePath.Split('\\');
		String[] relativeDirectories = relativeTo.Split('\\');
		int length = absoluteDirectories.Length < relativeDirectories.Length ? absoluteDirectories.Length : relativeDirectories.Length;
		int lastCommonRoot = -1;
		int index;
		StringBuilder relativePath;
		// lastCommonRoot ends at the last index where both paths still agree, compared
		// case-sensitively.
		for (index = 0; index < length; index++)  if (absoluteDirectories[index] == relativeDirectories[index]) lastCommonRoot = index;
		else break;
		// Paths whose first segments differ, such as different drives, cannot be related.
		if (lastCommonRoot == -1) throw new ArgumentException("Paths do not have a common base");
		relativePath = new StringBuilder();
		// Example: "C:\\a\\b" to "C:\\a\\c\\d.txt" gives lastCommonRoot=1, one "..\\" for "b",
		// then "c\\" and "d.txt", so "..\\c\\d.txt". Empty segments, as after a trailing
		// backslash, add no "..\\".
		for (index = lastCommonRoot + 1; index < absoluteDirectories.Length; index++) if (absoluteDirectories[index].Length > 0) relativePath.Append("..\\");
		for (index = lastCommonRoot + 1; index < relativeDirectories.Length - 1; index++) relativePath.Append(relativeDirectories[index] + "\\");
		if (lastCommonRoot < relativeDirectories.Length - 1) relativePath.Append(relativeDirectories[relativeDirectories.Length - 1]);
		return relativePath.ToString();
	}

	//현재 디렉터리의 첫 글자(드라이브 문자)를 돌려준다.
	public static String GetRootDir()
	{
		// Only the first character of the current directory is returned, which is the drive letter
		// for a path like "C:\\...".
		return Directory.GetCurrentDirectory().Substring(0,1);
	}
	public static String GetAppPath()
	{
		return Platform.GetAppPath()+"\\";
	}
	//파일의 존재 유무 리턴
	public static bool IsFileExist(String filePathWithName)
	{
		FileInfo fInfo = new FileInfo(filePathWithName);
		return fInfo.Exists;
	}
	public static bool DirectoryExists(string DirectoryPath)
	{
		try
		{
			return Directory.Exists(DirectoryPath);
		}
		catch(Exception ex)
		{
			throw ex;
		}
	}
	//특성 폴더 유무 확인하고 없으면 만든다.
	public static void MKDir(String DirectoryPath)
	{
		if(!DirectoryExists(DirectoryPath)) Directory.CreateDirectory(DirectoryPath);
	}
	public static List<System.IO.FileInfo> FileList(string DirectoryPath, bool Recursive)
	{
		try
		{
			if (!Recursive)
			{
				return FileList(DirectoryPath);
			}
			List<System.IO.FileInfo> list = new List<System.IO.FileInfo>();
			// This directory's files come first, then each subdirectory's files, depth-first.
			if (DirectoryExists(DirectoryPath))
			{
				System.IO.DirectoryInfo directoryInfo = new System.IO.DirectoryInfo(DirectoryPath);
				System.IO.FileInfo[] files = directoryInfo.GetFiles();
				System.IO.FileInfo[] array = files;
				foreach (System.IO.FileInfo item in array)
				{
					list.Add(item);
				}
				System.IO.DirectoryInfo[] directories = directoryInfo.GetDirectories();
				System.IO.DirectoryInfo[] array2 = directories;
				foreach (System.IO.DirectoryInfo directoryInfo2 in array2)
				{
					List<System.IO.FileInfo> list2 = FileList(directoryInfo2.FullName, Recursive);
					foreach (System.IO.FileInfo item2 in list2)
					{
						list.Add(item2);
					}
				}
			}
			return list;
		}
		catch (Exception ex)
		{
			throw ex;
		}
	}

	/// <summary>
	/// Returns only the names of immediate subdirectories, not full paths.
	/// </summary>
	public static List<String> GetDirectoryList(string DirectoryPath)
	{
		try
		{
			List<String> list = new List<String>();
			if (DirectoryExists(DirectoryPath))
			{
				var directoryInfo = new System.IO.DirectoryInfo(DirectoryPath);
				var directories = directoryInfo.GetDirectories();
				foreach(var dir in directories)
				{
					list.Add(dir.Name);
				}
			}
			return list;
		}
		catch (Exception ex)
		{
			throw ex;
		}
	}
	public static List<System.IO.FileInfo> FileList(string DirectoryPath)
	{
		try
		{
			List<System.IO.FileInfo> list = new List<System.IO.FileInfo>();
			if (DirectoryExists(DirectoryPath))
			{
				var directoryInfo = new System.IO.DirectoryInfo(DirectoryPath);
				var files = directoryInfo.GetFiles();
				foreach(var file in files)
				{
					list.Add(file);
				}
			}
			return list;
		}
		catch (Exception ex)
		{
			throw ex;
		}
	}
	public static List<String> FileNameList(string DirectoryPath)
	{
		try
		{
			List<String> list = new List<String>();
			if (DirectoryExists(DirectoryPath))
			{
				var directoryInfo = new System.IO.DirectoryInfo(DirectoryPath);
				var files = directoryInfo.GetFiles();
				foreach(var file in files)
				{
					list.Add(file.Name);
				}
			}
			return list;
		}
		catch (Exception ex)
		{
			throw ex;
		}
		
	}
	/// <summary>
	/// A missing file is left alone, so deleting it twice is harmless.
	/// </summary>
	public static void DeleteFile(String file)
	{
		FileInfo fInfo = new FileInfo(@file);
		if (fInfo.Exists)
		{
			fInfo.Delete();
		}
	}
	/// <summary>
	/// In-place sort into descending order: step forward while the previous date is not older,
	/// otherwise swap and step back. Oldest, newest, middle becomes newest, middle, oldest after
	/// two swaps.
	/// </summary>
	private static void SortDate(List<DateTime> Arr)
	{
		int i=0;
		while(i<Arr.Count)
		{			
			if(i==0 || Arr[i-1] >=Arr[i])
				i++;
			else{
				DateTime temp = Arr[i];
				Arr[i]=Arr[i-1];
				Arr[--i]=temp;			
			}
		}
	}
	
	public static List<String> GetDateList(string DirectoryPath)
	{
		try
		{

			List<DateTime> list = new List<DateTime>();
			if (DirectoryExists(DirectoryPath))
			{
				List<String> Files = FileNameList(DirectoryPath);
				foreach (string File in Files)
				{
					// Only '_'-separated pieces with '-' after their first character are tried.
					// Text from the first '.' on is cut before TryParse, and pieces that fail to
					// parse are skipped.
					foreach (string Temp in File.Split('_'))
						if (Temp.IndexOf('-') > 0)
						{
							DateTime date;
							if (DateTime.TryParse(Temp.IndexOf('.') > 0 ? Temp.Substring(0, Temp.IndexOf('.')) : Temp, out date))
								list.Add(date);
						}
				}
				
			}
			// Equal dates from several files are all kept, so the result can repeat a day.
			SortDate (list);		
			var newlist = new List<String>();
			foreach(var time in list)
			{
				// Parts are not zero-padded.
				newlist.Add(String.Format("{0}-{1}-{2}",time.Year,time.Month,time.Day));
			}
			return newlist;
		}
		catch (Exception ex)
		{
			throw ex;
		}
	}
	#endregion
}
}
