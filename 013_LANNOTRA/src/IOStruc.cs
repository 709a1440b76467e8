using System;
using System.Collections;
using System.Net.Sockets;
using System.IO.Ports;

namespace LANNOTRA
{
  public class IOStruct : CollectionBase
  {
		// Module ID In Updated List
		public string ID;
    public string Firmware;
    public short moduleType;
    public short supportedProtocol;
    public short serviceCnt;
    public short diCh;
    public short doCh;
    public short aiCh;
    public short aoCh;
		public short cfCh;
		public short pwmCh;
    public short specialVer;
    public bool supportRU;
    public ConfigStruct configList = new ConfigStruct();
    // Use this structure instead of original hash table Service list
    public CmdStruct cmdList = new CmdStruct();

    public string ioDescr;
    public string moduleDLL;
    public string moduleNameSpace;
    public string moduleClass;
  }

  /// <summary>
  /// 該Struct只用來將Interface資訊儲存起來以拿來比較，
  /// </summary>
  public class ClientInterface : CollectionBase
  {
    public ClientInterface(
      short intface,
      short index,
      TcpClient tcp,
      SerialPort serial)         
    {
      this.interfaceType = intface;
      this.portIndex = index;

      if (intface < 1) // for COMPort
      {
        this._IOPort = serial;
      }
      else  // for TCP
      {
        this._TCPPort = tcp;
      }
    }

    // ADD NEW ITEM
    // Return Count so user could do For Loop if he wants to add several cmd
    public int Add(CIO pI)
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

    public CIO this[int index]
    {
      get
      {
        return (CIO)List[index];
      }
      set
      {
        List[index] = value;
      }
    }

    public short interfaceType;  // Interface 型態，COMPORT或Socket
    public short portIndex;   // 該sub CollectionBase標記目前屬於第幾個COM Port
    public TcpClient _TCPPort;
    public string IP;
    public SerialPort _IOPort;
    public short useProtocol;
    public short useTimeout;
    public short useChecksum;

  }

  /// <summary>
  /// 目前所使用的IO Module的各個Gateway Port狀態
  /// </summary>
  public class CIO
  {
    public short useInterface;
    public short netAddress;
    public short slotLocate;
    public short useProtocol;
    public short supportedProtocol;
    public short usePort;
    public int useBaudrate;
    public short useDataBit;
    public short useParity;
    public short useStopBit;
    public short useChecksum;
    public short useSocket;
    public short servicePort;
    public string ipAddress;
    public short useTimeout;
    public short delayTime;
    public short retry;
    public short ifDebug;    // 該IO功能是否以DEBUG MODE執行
    public bool ShowMessage;
    public IOStruct module = new IOStruct();  // 該IO的模組資訊
    public short cmdIndex;

    // Offline Monitor==============
    public bool isOffline = false;
    public short TT;
    public short FF;
  }
}
