using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data;

namespace LANNOTRA
{
/// <summary>
/// txt파일을 만들고 관리하기 위한 라이브러리
/// </summary>
public class Log
{
    //파일을 읽고 쓸때 사용한다.
    System.IO.StreamWriter ALog;
    System.IO.StreamWriter OLog;
    System.IO.StreamReader RLog;
    // 여러개의 프로시져가 열기만 하고 Close시키지 않았을때 문제를 방지
    bool ALogOpened = false;
    bool OLogOpened = false;
    bool RLogOpened = false;

    //SortData Function을 위한 데이터 저장소
    List<String> ReadList = new List<string>();

    String filePathWithName = String.Empty;

    /// <summary>
    /// netwok의 log 파일 혹은 shared memory의 log 파일을 만들수 있도록하랴고 만듬
    /// challage가 있는 경우 ヘッダーを追加できるようにしたかった
    /// </summary>
    /// <param name="path">log파일이 들어가는 폴더</param>
    /// <param name="fileName">log파일의 이름</param>
    public Log(string path, string fileName) // path == NUll checking 없다.
    {
        try
        {
            FileUtil.MKDir(path);//path가 없으면 만크기
            filePathWithName = path + fileName;
        }
        catch (IOException e)
        {
            Console.WriteLine("Contruct Log failed ==>" + e.Message);
        }
    }

    /// <summary>
    /// OpenAppend(): 파일을 추가 모드로 연다. 파일이 없으면 새로 만들고 헤더를 기록한다.
    /// </summary>
    /// <param name="fileHead">파일이 새로 만들어질 때 첫 줄에 기록할 헤더</param>
    /// <returns> found File 리턴 : 이미 존재하지 않으서 헤더를 삽십한 파일이면 true, 이미 파일이 존재하여 헤더를 삽입하지 않은 파일은 false 리턴</returns>
    public bool OpenAppend(string fileHead)
    {
        bool retVal = false;
        bool IsFileExist = false;

        // 혹시나 했던 이중 잠금
        if (ALogOpened) return false;
        
        try
        {
            IsFileExist = FileUtil.IsFileExist(filePathWithName);
            // "a" - 파일이 없으면 새로 만든다.
            ALog = new StreamWriter(filePathWithName, true, Encoding.Default); // 파일을 open하여 계속 사용한다.
            if(!IsFileExist)
            {
                retVal = true;
                if (fileHead != String.Empty) ALog.WriteLine(fileHead);
            }
            ALogOpened = true;
            return retVal;
        }
        catch (IOException e)
        {
            if (ALog != null) ALog.Close();
            Console.WriteLine("OpenAppend " + filePathWithName + " Failed " + e.Message);
            return retVal;
        }
    }

    /// <summary>
    /// OpenAppend()로 연 파일의 맨 뒤에 데이터를 추가한다.
    /// 호출할때 마다 OpenAppend()를 호출 하면 부하가 많이 걸린다
    /// OpenAppend()의 잘못된 처리를 보완하기 위해 다시 만듬 2007-08-04
    /// </summary>
    /// <param name="data"> txt 파일에 추가될 내용 </param>
    /// <param name="continuous">
    /// bool타입의 인자, istrue인 경우 파일을 바로 닫지 않는다.
    /// Append()만응답할 경우에는 이방법이 유연하다. 부하가 덜걸린다.
    /// 파일을 닫을때 CloseAppend();를 호출하여야 안전하다.
    /// false라면 파일이 바로 닫히는 비효율만을 발생 시킨다.
    /// </param>
    /// <returns>Append 성공 실패 리턴(true, false)</returns>
    public bool Append(string data, bool continuous)
    {
        try
        {
            ALog.WriteLine(data);
            if (!continuous) CloseAppend();
            return true;
        }
        catch (IOException e)
        {
            Console.WriteLine("Append " + data + " Failed " + e.Message);
            CloseAppend();
            return false;
        }
    }
    public bool Append(List<String> dataList)  //한번에 여러라인 쓸때
    {
        try
        {
            foreach (string s in dataList)
            {
                ALog.WriteLine(s);
                ALog.Flush();
            }
            CloseAppend();
            return true;
        }
        catch (IOException e)
        {
            Console.WriteLine("Append dataList Failed " + e.Message);
            CloseAppend();
            return false;
        }
    }
    public void CloseAppend()
    {
        ALog.Close();
        ALogOpened = false;
    }

    /// <summary>
    ///  이미 만들어진 파일이 있는지 확인하고, 파일을 생성한다.
    ///  기존의 파일이 있다면 삭제하고 새로 생성하여 open 하므로 파일의 연속성이 없다.
    /// </summary>
    /// <param name="fileHead"> ヘッダーを追加したくて추가했다</param>
    /// <returns> 파일을 새로 생성하고, 열었다면 true, 그렇지 않면 false를 리턴한다.</returns>
    public bool OpenOverwrite(string fileHead)
    {
        bool isFileExist = false;
        if (OLogOpened) return false;

        try
        {
            
            isFileExist = FileUtil.IsFileExist(filePathWithName);
            if (isFileExist) FileUtil.DeleteFile(filePathWithName); // "0" - 만일 파일이 존재하면 파일을 삭제한다.
            isFileExist = FileUtil.IsFileExist(filePathWithName);
            OLog = new StreamWriter(filePathWithName, false, Encoding.Default);
            if(!isFileExist)
            {
                if (fileHead != String.Empty) OLog.WriteLine(fileHead);
            }
            OLogOpened = true;
            return true;
        }
        catch (IOException e)
        {
            if (OLog != null) OLog.Close();
            Console.WriteLine("OpenOverwrite " + filePathWithName + " Failed " + e.Message);
            return false;
        }
    }

    /// <summary>
    ///  OpenOverwrite()로 연 파일에 데이터를 기록한다(Overwrite). 입력하는 인자값 data는
    ///  오버라이트할 그런 내용이다. 반드시 OpenOverwrite와 CloseOverwrite가 필요하다.
    /// </summary>
    /// <param name="data"> 오버라이트할 내용 </param>
    /// <param name="continuous"> 
    /// CloseOverwrite() -> OpenOverwrite() 반복 호출 횟수를 줄이기
    /// true입 경우에는 CloseOverwrite()를 호출하여야 파일을 닫음
    /// </param>
    /// <returns> Overwrite 성공 실패 유무 </returns>
    public bool Overwrite(string data, bool continuous)
    {
        try
        {
            OLog.WriteLine(data);           //log.WriteLineBool : 파일에 현재위치에 텍스트를 쓰고 캐리지리턴한다.
            if (!continuous) CloseOverwrite();
            return true;
        }
        catch (IOException e)
        {
            Console.WriteLine("Overwrite " + data + " Failed " + e.Message);
            CloseOverwrite();
            return false;
        }
    }
    /// <summary>
    /// 지정된 파일에 데이터 리스트를 기록하고 파일을 닫는다.
    /// </summary>
    /// <param name="dataList"> 덮어 씌울 데이터 리스트</param>
    /// <returns>Overwrite 성공 실패 유무</returns>
    public bool Overwrite(List<String> dataList)
    {
        try
        {
            foreach (String s in dataList)
            {
                OLog.WriteLine(s);
            }
            CloseOverwrite();
            return true;
        }
        catch (IOException e)
        {
            Console.WriteLine("Overwrite dataList Failed " + e.Message);
            CloseOverwrite();
            return false;
        }
    }
    public void CloseOverwrite()
    {
        OLog.Flush();
        OLog.Close();
        OLogOpened = false;
    }

    /// <summary>
    /// 파일의 모든 라인을 읽어 지정된 index의 값으로 정렬한 List를 리턴한다.
    /// </summary>
    /// <param name="sortDirection"> 1: 내림차순 , 0 : 오름차순, 음수 : 정렬하지 않음 </param>
    /// <param name="delmilter">
    /// 한라인의 구분 문자
    /// </param>
    /// <param name="sortIndex">
    /// 정렬 기준 index
    /// </param>
    /// <param name="hasFileHead"> true이면 첫 라인을 헤더로 보고 정렬 후 맨 앞에 넣는다.</param>
    public List<String> ReadAll(int sortDirection, char delmilter, int sortIndex, bool hasFileHead) //for book structure
    {
        bool IsFileExist = false;
        int lineNum = 0; //count Lines
        string head = string.Empty;
        ReadList = new List<String>();
        if (RLogOpened) return ReadList;

        try
        {
            IsFileExist = FileUtil.IsFileExist(filePathWithName);
            if (!IsFileExist ) { return ReadList; };
            RLog = new System.IO.StreamReader(filePathWithName, Encoding.Default);
            while (!RLog.EndOfStream)
            {
                if (hasFileHead && lineNum == 0) { if (lineNum == 0) head = RLog.ReadLine().Trim(); }
                else
                {
                    string data = RLog.ReadLine().Trim();
                    if (data.Length != 0) ReadList.Add(data);
                }
                lineNum++;
            }
            RLog.Close();
            if(!(sortDirection < 0)) SortData(sortDirection, delmilter, sortIndex, ReadList);

            if (hasFileHead) ReadList.Insert(0, head);
            return ReadList;
        }
        catch (IOException e)
        {
            if (RLog != null) RLog.Close();
            Console.WriteLine("OpenReader " + filePathWithName + " Failed " + e.Message);
            return ReadList;
        }
    }
    public void SortData(int direction, char type, int index, List<String> Source)
    {
        int i = 0; int j = 0;
        string temp;
        string[] T;
        string tempB;
        string[] TB;
        if (direction == 0) // 0 : 오름차순 
        {
            for (i = 1; i < Source.Count; i++)
            {
                temp = Source[i];
                T = temp.Split(type);
                for (j = i; j > 0; j--)
                {
                    tempB = Source[j - 1];
                    TB = tempB.Split(type);
                    if (Convert.ToSingle(T[index]) > Convert.ToSingle(TB[index])) { break; }
                    else { Source[j] = Source[j - 1]; }
                }
                Source[j] = temp;
            }
        }
        else // 1 : 내림차순
        {
            for (i = 1; i < Source.Count; i++)
            {
                temp = Source[i];
                T = temp.Split(type);
                for (j = i; j > 0; j--)
                {
                    tempB = Source[j - 1];
                    TB = tempB.Split(type);
                    if (Convert.ToSingle(T[index]) < Convert.ToSingle(TB[index])) { break; }
                    else { Source[j] = Source[j - 1]; }

                }
                Source[j] = temp;
            }
        }
       
    }
    /// <summary>
    /// 한라인을 읽어 지정된 index의 string을 비교한다.
    /// 이 함수는 searchString이 특정 index을 가지고 있는지 확인해준다.
    /// Key, Value의 Value가 필요한 프로그램에서 정말 유용하다.
    /// </summary>
    /// <param name="delmilter">
    /// 한라인의 구분 문자
    /// </param>
    /// <param name="searchIndex">
    /// 검색할 index
    /// </param>
    /// <param name="searchString">
    /// 검색할 스트링
    /// </param>
    /// <param name="data"> 한라인을 통으로 받는다.</param>
    /// <returns> 라인수 </returns>
    public int Read(char delmilter, int searchIndex, string searchString, ref string data)
    {
        bool IsFileExist = false;
        int LineNum = 0; //index
        string Data= string.Empty;
        if (RLogOpened) return LineNum;

        try
        {
            IsFileExist = FileUtil.IsFileExist(filePathWithName);
            if (!IsFileExist) { return LineNum; };
            RLog = new System.IO.StreamReader(filePathWithName, Encoding.Default);
            while(!RLog.EndOfStream)
            {
                Data = RLog.ReadLine().Trim();
                string[] listData = Data.Split(delmilter);
                if (searchIndex < listData.Length && listData[searchIndex] == searchString) { break; }
                LineNum++;
            }
            RLog.Close();
            data = Data;
            return LineNum;
        }
        catch (IOException e)
        {
            if (RLog != null) RLog.Close();
            Console.WriteLine("OpenReader " + filePathWithName + " Failed " + e.Message);
            return LineNum;
        }
    }
    #region SETTING USING KEY/VALUE
    /// <summary>
	/// KEY 에 해당하는 VALUE를 가져온다.
	/// </summary>
    /// <param name="key">가져올 데이터가 있는 LINE의 KEY</param>
    /// <param name="value">out 파라미터</param>
    /// <returns>KEY를 찾은 라인의 index</returns>
    public int ReadKey(String key, ref String value)
    {
        bool IsFileExist = false;
        int LineNum = 0;
        bool status = false;
        string Data = string.Empty;
        if (RLogOpened) return LineNum;

        try
        {
            IsFileExist = FileUtil.IsFileExist(filePathWithName);
            if (!IsFileExist) { return LineNum; };
            string[] stringSeparators = new string[2]; // index out of range 방지

            RLog = new System.IO.StreamReader(filePathWithName, Encoding.Default);
            while (!RLog.EndOfStream)
            {
                Data = RLog.ReadLine().Trim();
                stringSeparators = Data.Split(',');
                if (stringSeparators.Length != 2) { stringSeparators = new string[] { stringSeparators[0], "0" }; }
                if (stringSeparators[0] == key) { status = true; break; }
                LineNum++;
            }
            RLog.Close();
            if (status) value = stringSeparators[1];
            else value = "0";
            return LineNum;
        }
        catch (IOException e)
        {
            if (RLog != null) RLog.Close();
            Console.WriteLine("ReadKey " + filePathWithName + " Failed " + e.Message);
            return LineNum;
        }
    }
    /// <summary>
    /// DATA SET을 만듬
    /// </summary>
    /// <param name="dataSetName"></param>
    /// <param name="filePath"></param>
    /// <returns></returns>
    public static System.Data.DataSet GetData(string dataSetName, string filePath)
    {
        string strLine; /* 한라인씩 읽는다 */
        string[] aryLine;
        char[] delimiter = { ',' };//구분 문자
        System.Data.DataSet ds = new System.Data.DataSet();
        DataTable tbl = ds.Tables.Add(dataSetName);

        FileStream fs = new FileStream(filePath, FileMode.Open);
        StreamReader sr = new StreamReader(fs, System.Text.Encoding.Default);
        try
        {

        strLine = sr.ReadLine(); /* 텍스트의 한라인을 읽어옴 */
        aryLine = strLine.Split(delimiter); /* 컬럼의 설정 */
        for (int i = 0; i <= aryLine.GetUpperBound(0); i++)
        {
            tbl.Columns.Add(aryLine[i].Trim());
        }

        strLine = sr.ReadLine(); /* 텍스트의 한라인을 읽어옴 */

        while (strLine != null)
        {
            aryLine = strLine.Split(delimiter);
            DataRow row = tbl.NewRow();
            for (int i = 0; i <= aryLine.GetUpperBound(0); i++)
            {
                row[i] = aryLine[i].Trim();
            }
            tbl.Rows.Add(row);
            strLine = sr.ReadLine();
        }

        }
        finally
        {
            sr.Close();
        }

        return ds;
    }



    /// <summary>
    /// KEY에 해당하는 VALUE를 저장한다.
    /// </summary>
    /// <param name="key">저장할 데이터가 있는 LINE의 KEY</param>
    /// <param name="value">저장할 값</param>
    public void WriteKey(String key, String value)
    {
        bool isFileExist = false;
        bool isFound = false;
        List<String> readList = new List<String>();
        List<String> rewriteList = new List<string>();
        string foundData = String.Empty;
        if (RLogOpened)
        {
            value = "-";
        }
        else
        {
            try
            {
                isFileExist = FileUtil.IsFileExist(filePathWithName);
                if (isFileExist!=true) //파일이 존재하지 않는다면
                {
                    foundData = key + "," + value;
                    rewriteList.Add(foundData);
                    OpenOverwrite("");
                    Overwrite(rewriteList);
                    return;
                }

                readList = ReadAll(-1, ',', 0, false);		// 예전 value를 key에 매칭하기 때문에 fileheader 값을 false로 해야 안전하다
				foreach (String item in readList)
               {
                    string[] stringSeparators = item.Split(',');
                   if (stringSeparators[0] == key)
                   {
                       if (stringSeparators.Length < 2) stringSeparators = new string[] { stringSeparators[0], value };
                       stringSeparators[1] = value;
                       foundData = String.Join(",", stringSeparators);
                       rewriteList.Add(foundData);
                       isFound = true;
                   }
                   else
                   {
                       rewriteList.Add(item);
                   }
               }
               if (isFound != true)
               {
                   foundData = key + "," + value;
                   rewriteList.Add(foundData);
                }
              
                
				RLog.Close(); // index out of range의 원인이되는 문제를 해결한다.
                OpenOverwrite(""); 
                Overwrite(rewriteList);			
            }
            catch (IOException e)
            {
                if (RLog != null) RLog.Close();
                if (OLog != null) OLog.Close(); // index out of range의 원인이되는 문제를 해결한다.
                Console.WriteLine("WriteKey " + filePathWithName + " Failed " + e.Message);
            }
            
        }
    }
    #endregion
    #region READ LINE
    // ★ 입력받은 LINENUM부터 읽어나간다. 
    public int ReadLine(int startLineNum, ref string data)
    {
        bool fileExistenceStatus = false;
        int READ_LINENUM = 0;
        string read_data= string.Empty;
        bool found = false;
        if (RLogOpened) return READ_LINENUM; 

        try
        {
            fileExistenceStatus = FileUtil.IsFileExist(filePathWithName);
            if (!fileExistenceStatus) { return READ_LINENUM; };
            RLog = new System.IO.StreamReader(filePathWithName, Encoding.Default);

            while(!RLog.EndOfStream)
            {
                read_data = RLog.ReadLine().Trim();
                if (startLineNum== READ_LINENUM) { found = true; break; }
                READ_LINENUM++;
            }
            RLog.Close();
            if (!found) return READ_LINENUM;
            data = read_data;
            return READ_LINENUM+1; // read를 진행한 라인
        }
        catch (IOException e)
        {
            if (RLog != null) RLog.Close();
            Console.WriteLine("OpenReader " + filePathWithName + " Failed " + e.Message);
            return READ_LINENUM ;
        }
    }
    #endregion

    public List<string> ReadSaveAsOrder(int sortDirection, char delmilter, int sortIndex, bool hasFileHead)
    {
        bool IsFileExist = false;
        string head = string.Empty;
        int index = 0;
        ReadList = new List<String>();
        if (RLogOpened) return ReadList;

        try
        {
            IsFileExist = FileUtil.IsFileExist(filePathWithName);
            if (!IsFileExist) return ReadList;
            
            RLog = new System.IO.StreamReader(filePathWithName, Encoding.Default);
            while (!RLog.EndOfStream)
            {
                if (hasFileHead && index == 0) { if (index == 0) head = RLog.ReadLine().Trim(); }
                else ReadList.Add(RLog.ReadLine().Trim());
                index++;
            }
            RLog.Close();
            if (sortDirection >= 0) SortData(sortDirection, delmilter, sortIndex, ReadList);
            if (hasFileHead) ReadList.Insert(0, head);
            FileUtil.DeleteFile(filePathWithName);

            OLog = new StreamWriter(filePathWithName, false, Encoding.Default);
            foreach (String s in ReadList) OLog.WriteLine(s);
            OLog.Close();

            return ReadList;
        }
        catch (IOException e)
        {
            if (RLog != null) RLog.Close();
            Console.WriteLine("OpenReader " + filePathWithName + " Failed " + e.Message);
            return ReadList;
        }
    }
}
}
