using System;
using System.Collections;
using System.IO.Ports;
using System.Net.Sockets;

namespace LANNOTRA
{
  public class CmdPattern
  {
    public string cmdName;
    public string cmd;
    public string rec;
    public short responseTime;   
    public CmdPattern(string name)
    {
      this.cmdName = name;
      this.cmd = string.Empty;
      this.rec = string.Empty;            
    }
  }

  public class CmdDebug
  {
    public string cmdName;
    public string cmd;
    public string rec;
    public short cmdType;
    public short responseTime;
    public string ModuleName;
    public string DIOType;
    public short DIOCh;
    public bool IsShowMsg;
    public string CommunicationType;

    public CmdDebug(string name)
    {
      this.cmdName = name;
      this.cmd = string.Empty;
      this.rec = string.Empty;
      this.cmdType = 0;
    }
  }

  public class ServiceCmd
  {
    // Search Information
    public short searchIndex;

    public long sendTime;           // 送出命令後還有多久收到??
    public long recTime;           // 送出命令後還有多久收到??
    public long interval;         // 命令間隔delay time，進位轉換後的值
    public short slotIndex;

    // Service Information
    public short netAddress;             // 實際IO的Net Address
    public short useProtocol;
    public short serviceIndex;
    public short serviceType;     // 服務項目類別 1: Setting Cmd; 2: WriteRead(走Cmd), 3: Write(不走Cm).      

    // Service Information
    // for Output Output (Write)
    public string writeCmd;           // 送出什麼命令
    public string writeRec;           // 收到什麼回應
    public short writeRegType;       // Map Address
    public short writeRegOffset;      // Map Address offset
    public short writeRegCount;       // 要寫幾個點
    public short writeRegDataSize;    // 每個點的值的位元數
    public short writeTypeCode;       // 這個Register的type是什麼
    public byte writeStatus;         // Write Operation是否成功

    // for Input Read (Read)
    public string readCmd;            // 送出什麼命令
    public string readRec;            // 收到什麼回應
    public short readRegType;        // 要讀取的Register Type是什麼
    public short readRegOffset;       // Map Address offset
    public short readRegDataSize;     // 每個點的值的位元數
    public short readRegCount;        // 要讀幾個點
    public short readTypeCode;        // 這個Register的type是什麼
    public byte readStatus;         // Read Operation是否成功
    public uint updateInterval;      // 這個命令執行後要停頓的時間，另外包含Debug Info要轉換為DWORD的eslapedtimer類型才能直接比較。

    // For Command Information
    public short recLen;              // 這個命令的回應BYTE長度，在檢查時減去2就是真正的回應值長度
    public short cmdPort;
    public short timeOut;
    public short useCheckSum;
    public short retryCount;
    public bool serviceLock;       // T: 這個service還在服務中，F: 已經完成
    public bool ifForceCmd;        // For System !! Reserved.
    public uint lastUpdateTime;         // 紀錄上一次update的時間

    public ServiceCmd()
    {
    }
  }

  /// <summary>
  /// Cmd Structure List
  /// 注意：在Command是List型態的狀況下，一定要按照Order進行排序，
  /// 以爲底層是按照Command放到Array中的順序來檢查Command。
  /// 這樣IO執行時才會是按照順序去執行每個Command。
  /// 
  /// </summary>
  public class CmdStruct : CollectionBase
  {
    // ADD NEW ITEM
    // Return Count so user could do For Loop if he wants to add several cmd
    public int Add(ServiceCmd pI)
    {
      List.Add(pI);
      return List.Count;
    }

    // REMOVE ITEM if dynamically insert module could use
    public int RemoveAt(int index)
    {
      // Check to see if there is a widget at the supplied index.
      if (index >= List.Count)
      {
        // If no widget exists, return -1.
        return -1;
      }
      else
      {
        // Remove the item at the specified index.
        List.RemoveAt(index);
        // Return the new count.
        return List.Count;
      }
    }     

    // READ ITEM
    public ServiceCmd this[int index]
    {
      get
      {
        return (ServiceCmd)List[index];
      }
      set
      {
        List[index] = value;
      }
    }
  }


}
