/*
 * Holds the shared static state and helpers for finding and loading I/O modules on serial lines.
 * Init sets the platform code in OSPlatform, and that code decides which UART and slot range the
 * backplane routines use. SearchBackPlane walks the local slots. OpenCom, SearchComport and
 * StopSearch probe bus addresses under the protocols, frame formats and baud rates enabled in
 * sOption. Each module that answers with a usable ID passes through AddIOToSearchPort, which reads
 * its firmware and protocol details, stores it in a ClientInterface and raises EventCenter.FindIO.
 * LoadDLL and LoadIO run IPlugin types from assemblies, and the last region holds hex, bit and
 * address helpers.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Reflection;
using System.Threading;


namespace LANNOTRA
{
    /// <summary>
    /// Settings that SearchComport reads through Utility.sOption. The constructor sets up a scan of
    /// addresses 0 to 255 on port 1, using DCON without checksum and the N81 frame format only.
    /// </summary>
    public class SearchComportOption
    {
        public short portNumber;
        public short startAddress;
        public short endAddress;
        public short useTimeout;
        public bool noChecksum;
        public bool needChecksum;
        public bool useDCON;
        public bool useRTU;
        public bool useASCII;
        public bool useN81;
        public bool useN82;
        public bool useEven;
        public bool useOdd;
        public bool needRTSToggle;
        public bool needSetRTS;
        /// <summary>
        /// Holds indexes into Var.BaudRateSelection, not baud rates. SearchComport unboxes each
        /// entry with an (int) cast, so entries must be added as int; a boxed short or byte would
        /// throw InvalidCastException.
        /// </summary>
        public ArrayList baudrate = new ArrayList();

        public SearchComportOption()
        {
            portNumber = 1;
            startAddress = 0;
            endAddress = 255;
            // Copied unchanged into the useTimeout of every CIO that SearchComport probes.
            useTimeout = 300;
            noChecksum = true;
            needChecksum = false;
            useDCON = true;
            useRTU = false;
            useASCII = false;
            useN81 = true;
            useN82 = false;
            useEven = false;
            useOdd = false;
            needRTSToggle = false;
            needSetRTS = false;
            // Default indexes, tried in list order: index 10 first, then index 6, for every
            // address.
            baudrate.Add(10);
            baudrate.Add(6);
        }
    }

    public static class Utility
    {
        public static List<ClientInterface> clientList = new List<ClientInterface>();
        /// <summary>
        /// Null until a caller assigns it. SearchComport dereferences it on its first lines, so it
        /// must be set before any search starts.
        /// </summary>
        public static SearchComportOption sOption;
        public static String UseLanguage = String.Empty;
        /// <summary>
        /// Stays 0 until Init runs. With 0, or any code other than 1, 2 or 3, SearchBackPlane uses
        /// port 0 and slots 0 to 7, CloseBackPlaneCom closes port 0, and OpenBackPlaneCom keeps the
        /// caller's port.
        /// </summary>
        public static short OSPlatform = 0;

        // The values OSPlatform takes from Platform.GetPlatForm() (OSType): on WinCE40 the
        // backplane is COM0 with slots from 0, on the WinCE50 ones COM1 with slots from 1.
        public static class Platform
        {
            public const short WinCE40 = (short)OSType.CE5;
            public const short WinCE50_Arm = (short)OSType.CE6;
            public const short WinCE50_X86 = (short)OSType.XPE;
        }
        /// <summary>
        /// Set by SearchComport for the length of a scan. Clearing it through StopSearch or
        /// CloseCom ends the scan once the current address's probes finish, because it is only
        /// checked at the top of each address.
        /// </summary>
        public static bool SearchRun = false;
        /// <summary>
        /// Set only by OpenCom. When it is false, SearchComport skips the scan and only toggles
        /// SearchRun.
        /// </summary>
        public static bool PortOpen = false;
        /// <summary>
        /// The UART number that OpenCom was last asked to open; StopSearch and CloseCom close this
        /// one.
        /// </summary>
        public static short ServicePort = 1;
        private static CIO searchedIO = new CIO();

        /// <summary>
        /// Returns the executing assembly's version as major.minor.build.revision.
        /// </summary>
        public static String GetVersion()
        {
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            AssemblyName nm = myAssembly.GetName();
            return nm.Version.ToString();
        }

        /// <summary>
        /// Runs in a fixed order: the platform code is settled first, then Document and Var are
        /// initialised.
        /// </summary>
        public static void Init()
        {
            try
            {
                OSPlatform = (short)LANNOTRA.Platform.GetPlatForm();
            }
            catch (Exception)
            {
                // Fallback code 1 makes the backplane routines use port 0 and start slots at 0.
                OSPlatform = 1;
            }
            try
            {
                Document.Init();
            }
            catch (Exception e)
            {
                // The exception is only written to the console, so Var.Init still runs. Var.Init
                // itself is not guarded, so its exceptions reach Init's caller.
                Console.WriteLine("Exception at Document Init " + e.Message);
            }
            Var.Init();
        }


        #region Load IO, Load DLL
        /// <summary>
        /// Loads the assembly at path, creates "dllName.dllClass" and runs it once with a null I/O
        /// record and ifOffline false, so such plugins must accept a null io. Any failure yields
        /// false after EventCenter.Raise. That covers a missing file, a type that is not found
        /// (CreateInstance then returns null and the call throws NullReferenceException), a type
        /// that is not an IPlugin, and an exception thrown inside Execute.
        /// </summary>
        public static Boolean LoadDLL(String path, String dllName, String dllClass)
        {
            try
            {
                Assembly DLL = Assembly.LoadFrom(path);//load this path
                IPlugin plugin = (IPlugin)DLL.CreateInstance(dllName + "."
                                               + dllClass);
                plugin.Execute(null, false);
                return true;
            }
            catch (Exception e)
            {
                EventCenter.Raise(e.Message, "Load DLL " + dllName + " from " + path);
                return false;
            }
        }


        /// <summary>
        /// Works like LoadDLL, but the type name comes from io.module.moduleNameSpace and
        /// moduleClass, and the plugin receives io and ifOffline. On any failure, including one
        /// thrown by the plugin, io.usePort is closed before the error is raised and false is
        /// returned.
        /// </summary>
        public static bool LoadIO(String path, CIO io, bool ifOffline)
        {
            try
            {
                Assembly DLL = Assembly.LoadFrom(path);//load this path
                IPlugin plugin = (IPlugin)DLL.CreateInstance(io.module.moduleNameSpace + "."
                                               + io.module.moduleClass);
                plugin.Execute(io, ifOffline);
                return true;
            }
            catch (Exception e)
            {
                IOAPI.uart_Close(io.usePort);
                EventCenter.Raise(path + "\n  " + e.Message, "Load IO " + io.module.ID + " from " + path);
                return false;
            }
        }

        public static UInt32 FloatToHex(float fVal)
        {
            return LANNOTRA.Platform.FloatToHex(fVal);
        }
        #endregion

        #region SearchBackplane()
        /// <summary>
        /// Chooses the backplane UART from OSPlatform and writes it back through port: 0 for code
        /// 1, 1 for codes 2 and 3, unchanged otherwise. The port is updated even when opening
        /// fails. Returns true only when uart_Open returns 0; any other result raises an event and
        /// returns false.
        /// </summary>
        public static bool OpenBackPlaneCom(ref short port)
        {
            if (OSPlatform == 1)
                port = 0; // COM1
            else if (OSPlatform == 2 || OSPlatform == 3)
                port = 1; // COM2

            if (IOAPI.uart_Open(port) == 0) return true;
            else
            {
                EventCenter.Raise("Can not open Backplane Comport " + port.ToString(), "Exception at OpenBackPlaneCom");
                return false;
            }
        }

        /// <summary>
        /// Probes one slot on a backplane UART that is already open: it switches to the slot, then
        /// queries the module name. It does not open or close the port; OpenBackPlaneCom and
        /// CloseBackPlaneCom do that. The (byte) cast means 256 reaches ChangeToSlot as slot 0.
        /// </summary>
        public static String SearchBackPlane(short slot, ref CIO io)
        {
            short ret = 0;
            LANNOTRA.Platform.ChangeToSlot((byte)slot);
            ret = Protocol.GetModuleName((int)slot, ref io);
            // Returns an ID only when the query succeeds and the ID has at least 4 characters;
            // every other outcome gives an empty string.
            if (ret == 0)
            {
                String id = io.module.ID;
                if (id != String.Empty && id.Length >= 4)
                {
                    return id;
                }
                else return String.Empty;
            }
            else return String.Empty;
        }

        /// <summary>
        /// Repeats OpenBackPlaneCom's port choice so the same UART is closed; for codes other than
        /// 1, 2 and 3 it closes port 0.
        /// </summary>
        public static void CloseBackPlaneCom()
        {
            short port = 0;

            if (OSPlatform == 1)
                port = 0; // COM1
            else if (OSPlatform == 2 || OSPlatform == 3)
                port = 1; // COM2

            IOAPI.uart_Close(port);
        }

        /// <summary>
        /// Runs a full backplane scan. For example, with GetSlotCount() returning 8, code 2 opens
        /// port 1 and probes slots 1 to 8, while code 1 probes slots 0 to 7 on port 0. If uart_Open
        /// fails, nothing is scanned and no event is raised; otherwise the port is closed at the
        /// end.
        /// </summary>
        public static void SearchBackPlane()
        {
            short ret = 0;
            byte start = 0, end = 8;
            short port = 0;

            if (OSPlatform == 1)
            {
                start = 0;
                port = 0; // COM1
                end = (byte)LANNOTRA.Platform.GetSlotCount();
            }
            else if (OSPlatform == 2 || OSPlatform == 3)
            {
                port = 1; // COM2
                start = 1;
                end = (byte)(LANNOTRA.Platform.GetSlotCount() + 1);
            }
            if (IOAPI.uart_Open(port) == 0)
            {
                // Empties the interface-0 client for this port first, so modules found by an
                // earlier scan are dropped before new ones are added.
                ClearIO(0, port);
                for (byte slot = start; slot < end; slot++)
                {
                    // ChangeToSlot may already report the slot's ID. Only when it returns empty is
                    // the module queried over the UART, and that reply is kept only if its ID has
                    // at least 4 characters.
                    String id = LANNOTRA.Platform.ChangeToSlot(slot);
                    CIO io = new CIO();
                    io.module.ID = "";
                    io.usePort = port;
                    io.slotLocate = slot;
                    // Progress is reported for every slot, before it is known whether a module
                    // sits there.
                    EventCenter.SearchProgress(io);
                    if (id != String.Empty)
                    {
                        io.module.ID = id.ToString();
                        io.slotLocate = slot;
                        Document.LoadModuleINI(io.module.ID, ref io);
                        AddIOToSearchPort(io);
                    }
                    else
                    {
                        ret = Protocol.GetModuleName((int)slot, ref io);
                        if (ret == 0)
                        {
                            String strID = io.module.ID;
                            if (strID != String.Empty && strID.Length >= 4)
                            {
                                io.slotLocate = slot;
                                Document.LoadModuleINI(strID, ref io);
                                AddIOToSearchPort(io);
                                continue;
                            }
                            else continue;
                        }
                    }
                }
                IOAPI.uart_Close(port);
            }
        }
        #endregion

        #region SearchComport()
        /// <summary>
        /// Closes ServicePort and clears SearchRun, so a running SearchComport stops before its
        /// next address.
        /// </summary>
        public static void StopSearch()
        {
            IOAPI.uart_Close(Utility.ServicePort);
            SearchRun = false;
        }

        public static void CloseCom(int port)
        {
            SearchRun = false;
            IOAPI.uart_Close(Utility.ServicePort);
        }

        /// <summary>
        /// Stores port as ServicePort before trying to open it, so StopSearch and CloseCom target
        /// it even if opening fails. On a 0 result it sets PortOpen, waits 100 ms and returns true.
        /// A non-zero result clears PortOpen and returns false without an event. An exception
        /// raises an event and leaves PortOpen unchanged.
        /// </summary>
        public static bool OpenCom(int port)
        {
            ServicePort = (short)port;
            try
            {
                int ret = IOAPI.uart_Open(Utility.ServicePort);
                if (ret == 0)
                {
                    PortOpen = true;
                    Thread.Sleep(100);
                    return true;
                }
                else
                {
                    PortOpen = false;
                    return false;
                }
            }
            catch (Exception e)
            {
                EventCenter.Raise(e.Message, "Can not open Backplane Comport " + port.ToString());
                return false;
            }
        }

        /// <summary>
        /// Scans sOption.portNumber, which must already be open (PortOpen). For every address and
        /// every baud-rate index, it sends one name query per enabled protocol variant: at most
        /// four, namely DCON without checksum, DCON with checksum, RTU and ASCII. With the default
        /// options that is 256 addresses × 2 baud rates × 1 probe = 512 queries.
        /// </summary>
        public static void SearchComport()
        {
            SearchRun = true;
            short port = sOption.portNumber;
            short ret = 0;
            String id = String.Empty;

            if (PortOpen)
            {
                ClearIO(0, port);

                // A reversed range is not swapped but restarted from 0, and the change is written
                // back into sOption. For example, start 200 and end 100 scans addresses 0 to 100.
                if (sOption.startAddress > sOption.endAddress)
                    sOption.startAddress = 0;

                for (short address = sOption.startAddress; address <= sOption.endAddress; address++)
                {
                    if (!SearchRun) break;
                    // The baud rate is changed inside the address loop, so each address is tried
                    // at every listed rate before the scan moves to the next address.
                    for (short b = 0; b < sOption.baudrate.Count; b++)
                    {
                        // use_b is the index that gets recorded in the CIO; the actual rate is
                        // looked up in Var.BaudRateSelection.
                        int use_b = (int)sOption.baudrate[b];
                        int baudrate = (int)Var.BaudRateSelection[use_b];
                        IOAPI.uart_ChangeBaudrate(port, (int)baudrate);

                        // Each probe builds a fresh CIO, so a module already handed to
                        // AddIOToSearchPort is not altered by later probes.
                        CIO io;

                        // Search DCON-
                        if (sOption.useDCON)
                        {
                            // Within each protocol the four frame formats form an else-if chain.
                            // Only the first enabled one of N81, N82, Even and Odd is tried, so
                            // with the defaults the other three are ignored unless useN81 is
                            // cleared. noChecksum and needChecksum are separate ifs, so both DCON
                            // variants can run for the same address.
                            if (sOption.noChecksum)
                            {
                                if (sOption.useN81)
                                {
                                    io = new CIO();
                                    io.slotLocate = -1;
                                    io.usePort = port;
                                    io.netAddress = address;
                                    io.useTimeout = Utility.sOption.useTimeout;
                                    io.useProtocol = 0;
                                    io.useChecksum = 0;
                                    io.useBaudrate = use_b;

                                    io.useDataBit = 8;
                                    io.useParity = 0;
                                    io.useStopBit = 1;
                                    // The line format is switched before every probe and recorded
                                    // in the CIO. The parity code is 0 for N81 and N82, 2 for Even
                                    // and 1 for Odd; N82 uses 2 stop bits and the others use 1.
                                    IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);

                                    EventCenter.SearchProgress(io);
                                    // id is shared across all probes and is read only when the
                                    // call returns 0.
                                    ret = Protocol.GetModuleName(io, ref id);
                                    // An ID needs more than 3 characters to count, the same limit
                                    // as in the backplane search.
                                    if (ret == 0 && id.Length > 3)
                                    {
                                        io.module.ID = id;
                                        AddIOToSearchPort(io);
                                    }
                                }
                                else if (sOption.useN82)
                                {
                                    io = new CIO();
                                    io.slotLocate = -1;
                                    io.usePort = port;
                                    io.netAddress = address;
                                    io.useTimeout = Utility.sOption.useTimeout;
                                    io.useProtocol = 0;
                                    io.useChecksum = 0;
                                    io.useBaudrate = use_b;

                                    io.useDataBit = 8;
                                    io.useParity = 0;
                                    io.useStopBit = 2;
                                    IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);

                                    EventCenter.SearchProgress(io);
                                    ret = Protocol.GetModuleName(io, ref id);
                                    if (ret == 0 && id.Length > 3)
                                    {
                                        io.module.ID = id;
                                        AddIOToSearchPort(io);
                                    }
                                }
                                else if (sOption.useEven)
                                {
                                    io = new CIO();
                                    io.slotLocate = -1;
                                    io.usePort = port;
                                    io.netAddress = address;
                                    io.useTimeout = Utility.sOption.useTimeout;
                                    io.useProtocol = 0;
                                    io.useChecksum = 0;
                                    io.useBaudrate = use_b;

                                    io.useDataBit = 8;
                                    io.useParity = 2;
                                    io.useStopBit = 1;
                                    IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);

                                    EventCenter.SearchProgress(io);
                                    ret = Protocol.GetModuleName(io, ref id);
                                    if (ret == 0 && id.Length > 3)
                                    {
                                        io.module.ID = id;
                                        AddIOToSearchPort(io);
                                    }
                                }
                                else if (sOption.useOdd)
                                {
                                    io = new CIO();
                                    io.slotLocate = -1;
                                    io.usePort = port;
                                    io.netAddress = address;
                                    io.useTimeout = Utility.sOption.useTimeout;
                                    io.useProtocol = 0;
                                    io.useChecksum = 0;
                                    io.useBaudrate = use_b;

                                    io.useDataBit = 8;
                                    io.useParity = 1;
                                    io.useStopBit = 1;
                                    IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);

                                    EventCenter.SearchProgress(io);
                                    ret = Protocol.GetModuleName(io, ref id);
                                    if (ret == 0 && id.Length > 3)
                                    {
                                        io.module.ID = id;
                                        AddIOToSearchPort(io);
                                    }
                                }
                            }
                            // These probes match the ones above, except that useChecksum is 1.
                            if (sOption.needChecksum)
                            {
                                if (sOption.useN81)
                                {
                                    io = new CIO();
                                    io.slotLocate = -1;
                                    io.usePort = port;
                                    io.netAddress = address;
                                    io.useTimeout = Utility.sOption.useTimeout;
                                    io.useProtocol = 0;
                                    io.useBaudrate = use_b;

                                    io.useDataBit = 8;
                                    io.useParity = 0;
                                    io.useStopBit = 1;
                                    io.useChecksum = 1;
                                    IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);

                                    EventCenter.SearchProgress(io);
                                    ret = Protocol.GetModuleName(io, ref id);
                                    if (ret == 0 && id.Length > 3)
                                    {
                                        io.module.ID = id;
                                        AddIOToSearchPort(io);
                                    }
                                }
                                else if (sOption.useN82)
                                {
                                    io = new CIO();
                                    io.slotLocate = -1;
                                    io.usePort = port;
                                    io.netAddress = address;
                                    io.useTimeout = Utility.sOption.useTimeout;
                                    io.useProtocol = 0;
                                    io.useBaudrate = use_b;

                                    io.useDataBit = 8;
                                    io.useParity = 0;
                                    io.useStopBit = 2;
                                    io.useChecksum = 1;
                                    IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);

                                    EventCenter.SearchProgress(io);
                                    ret = Protocol.GetModuleName(io, ref id);
                                    if (ret == 0 && id.Length > 3)
                                    {
                                        io.module.ID = id;
                                        AddIOToSearchPort(io);
                                    }
                                }
                                else if (sOption.useEven)
                                {
                                    io = new CIO();
                                    io.slotLocate = -1;
                                    io.usePort = port;
                                    io.netAddress = address;
                                    io.useTimeout = Utility.sOption.useTimeout;
                                    io.useProtocol = 0;
                                    io.useBaudrate = use_b;

                                    io.useDataBit = 8;
                                    io.useParity = 2;
                                    io.useStopBit = 1;
                                    io.useChecksum = 1;
                                    IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);

                                    EventCenter.SearchProgress(io);
                                    ret = Protocol.GetModuleName(io, ref id);
                                    if (ret == 0 && id.Length > 3)
                                    {
                                        io.module.ID = id;
                                        AddIOToSearchPort(io);
                                    }
                                }
                                else if (sOption.useOdd)
                                {
                                    io = new CIO();
                                    io.slotLocate = -1;
                                    io.usePort = port;
                                    io.netAddress = address;
                                    io.useTimeout = Utility.sOption.useTimeout;
                                    io.useProtocol = 0;
                                    io.useBaudrate = use_b;

                                    io.useDataBit = 8;
                                    io.useParity = 1;
                                    io.useStopBit = 1;
                                    io.useChecksum = 1;
                                    IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);

                                    EventCenter.SearchProgress(io);
                                    ret = Protocol.GetModuleName(io, ref id);
                                    if (ret == 0 && id.Length > 3)
                                    {
                                        io.module.ID = id;
                                        AddIOToSearchPort(io);
                                    }
                                }
                            }
                        }
                        // RTU probes use protocol code 1 with useChecksum 0 and follow the same
                        // single-format chain.
                        if (sOption.useRTU)
                        {
                            if (sOption.useN81)
                            {
                                io = new CIO();
                                io.slotLocate = -1;
                                io.usePort = port;
                                io.netAddress = address;
                                io.useTimeout = Utility.sOption.useTimeout;
                                io.useProtocol = 1;
                                io.useBaudrate = use_b;

                                io.useDataBit = 8;
                                io.useParity = 0;
                                io.useStopBit = 1;
                                io.useChecksum = 0;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);

                                EventCenter.SearchProgress(io);
                                ret = Protocol.GetModuleName(io, ref id);
                                if (ret == 0 && id.Length > 3)
                                {
                                    io.module.ID = id;
                                    AddIOToSearchPort(io);
                                }
                            }
                            else if (sOption.useN82)
                            {
                                io = new CIO();
                                io.slotLocate = -1;
                                io.usePort = port;
                                io.netAddress = address;
                                io.useTimeout = Utility.sOption.useTimeout;
                                io.useProtocol = 1;
                                io.useBaudrate = use_b;

                                io.useDataBit = 8;
                                io.useParity = 0;
                                io.useChecksum = 0;
                                io.useStopBit = 2;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);

                                EventCenter.SearchProgress(io);
                                ret = Protocol.GetModuleName(io, ref id);
                                if (ret == 0 && id.Length > 3)
                                {
                                    io.module.ID = id;
                                    AddIOToSearchPort(io);
                                }
                            }
                            else if (sOption.useEven)
                            {
                                io = new CIO();
                                io.slotLocate = -1;
                                io.usePort = port;
                                io.netAddress = address;
                                io.useTimeout = Utility.sOption.useTimeout;
                                io.useProtocol = 1;
                                io.useBaudrate = use_b;

                                io.useDataBit = 8;
                                io.useChecksum = 0;
                                io.useParity = 2;
                                io.useStopBit = 1;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);

                                EventCenter.SearchProgress(io);
                                ret = Protocol.GetModuleName(io, ref id);
                                if (ret == 0 && id.Length > 3)
                                {
                                    io.module.ID = id;
                                    AddIOToSearchPort(io);
                                }
                            }
                            else if (sOption.useOdd)
                            {
                                io = new CIO();
                                io.slotLocate = -1;
                                io.usePort = port;
                                io.netAddress = address;
                                io.useTimeout = Utility.sOption.useTimeout;
                                io.useProtocol = 1;
                                io.useBaudrate = use_b;

                                io.useDataBit = 8;
                                io.useChecksum = 0;
                                io.useParity = 1;
                                io.useStopBit = 1;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);

                                EventCenter.SearchProgress(io);
                                ret = Protocol.GetModuleName(io, ref id);
                                if (ret == 0 && id.Length > 3)
                                {
                                    io.module.ID = id;
                                    AddIOToSearchPort(io);
                                }
                            }
                        }
                        // ASCII probes use protocol code 3 with useChecksum 0 and follow the same
                        // single-format chain.
                        if (sOption.useASCII)
                        {
                            if (sOption.useN81)
                            {
                                io = new CIO();
                                io.slotLocate = -1;
                                io.usePort = port;
                                io.netAddress = address;
                                io.useTimeout = Utility.sOption.useTimeout;
                                io.useProtocol = 3;
                                io.useBaudrate = use_b;

                                io.useDataBit = 8;
                                io.useParity = 0;
                                io.useStopBit = 1;
                                io.useChecksum = 0;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);

                                EventCenter.SearchProgress(io);
                                ret = Protocol.GetModuleName(io, ref id);
                                if (ret == 0 && id.Length > 3)
                                {
                                    io.module.ID = id;
                                    AddIOToSearchPort(io);
                                }
                            }
                            else if (sOption.useN82)
                            {
                                io = new CIO();
                                io.slotLocate = -1;
                                io.usePort = port;
                                io.netAddress = address;
                                io.useTimeout = Utility.sOption.useTimeout;
                                io.useProtocol = 3;
                                io.useBaudrate = use_b;

                                io.useDataBit = 8;
                                io.useParity = 0;
                                io.useChecksum = 0;
                                io.useStopBit = 2;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);

                                EventCenter.SearchProgress(io);
                                ret = Protocol.GetModuleName(io, ref id);
                                if (ret == 0 && id.Length > 3)
                                {
                                    io.module.ID = id;
                                    AddIOToSearchPort(io);
                                }
                            }
                            else if (sOption.useEven)
                            {
                                io = new CIO();
                                io.slotLocate = -1;
                                io.usePort = port;
                                io.netAddress = address;
                                io.useTimeout = Utility.sOption.useTimeout;
                                io.useProtocol = 3;
                                io.useBaudrate = use_b;

                                io.useDataBit = 8;
                                io.useParity = 2;
                                io.useChecksum = 0;
                                io.useStopBit = 1;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);

                                EventCenter.SearchProgress(io);
                                ret = Protocol.GetModuleName(io, ref id);
                                if (ret == 0 && id.Length > 3)
                                {
                                    io.module.ID = id;
                                    AddIOToSearchPort(io);
                                }
                            }
                            else if (sOption.useOdd)
                            {
                                io = new CIO();
                                io.slotLocate = -1;
                                io.usePort = port;
                                io.netAddress = address;
                                io.useTimeout = Utility.sOption.useTimeout;
                                io.useProtocol = 3;
                                io.useBaudrate = use_b;

                                io.useDataBit = 8;
                                io.useParity = 1;
                                io.useChecksum = 0;
                                io.useStopBit = 1;
                                IOAPI.uart_ChangeFormat(port, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);

                                EventCenter.SearchProgress(io);
                                ret = Protocol.GetModuleName(io, ref id);
                                if (ret == 0 && id.Length > 3)
                                {
                                    io.module.ID = id;
                                    AddIOToSearchPort(io);
                                }
                            }
                        }
                    }
                }
            }
            // Reached after the loop, after a stop, and when PortOpen was false, so a normal
            // return leaves SearchRun false.
            SearchRun = false;
        }
        #endregion

        #region What do you want ?
        /// <summary>
        /// Clears the ClientInterface that IOAPI holds for this interface type and port, if one
        /// exists; both searches pass interface type 0.
        /// </summary>
        private static void ClearIO(short interfaceType, short portIndex)
        {
            ClientInterface ci = IOAPI.GetClient(interfaceType, portIndex);
            if (ci != null) ci.Clear();
        }

        /// <summary>
        /// Completes a found module and publishes it: firmware, INI data, module type and supported
        /// protocol are filled in before it is stored.
        /// </summary>
        private static void AddIOToSearchPort(CIO io)
        {
            String Firmware = String.Empty;
            Byte moduleType = 0;
            Byte supportedProtocol = 0;
            Boolean ret = false;
            short error = 0;

            // Firmware is stored only when the query returns 0 and more than 2 characters;
            // otherwise the field keeps its prior value.
            error = Protocol.GetFirmware(io, ref Firmware);
            if (error == 0 && Firmware.Length > 2)
                io.module.Firmware = Firmware;

            ret = Document.LoadModuleINI(io.module.ID, ref io);

            // IDs starting with "80" or "81" get moduleType 0 and all others get -1. Substring
            // needs at least 2 characters, which the callers' length checks provide for probed
            // IDs.
            if (io.module.ID.Substring(0, 2) == "80" || io.module.ID.Substring(0, 2) == "81")
                io.module.moduleType = 0;

            else
                io.module.moduleType = -1;

            // Protocol code 0 modules are asked through GetModuleProtocol, and all others through
            // GetCommunicationPara. A failed query stores supportedProtocol 0.
            if (io.useProtocol == 0)
            {
                CmdDebug command = new CmdDebug("GetModuleProtocol");
                error = Protocol.GetModuleProtocol(io, ref command, ref moduleType, ref supportedProtocol);
                if (error != 0) io.supportedProtocol = 0;
                else io.supportedProtocol = supportedProtocol;
            }
            else
            {
                byte commadr = 0, baudrate = 0;
                CmdDebug command = new CmdDebug("GetCommunicationPara");
                error = Protocol.GetCommunicationPara(io, ref command, ref commadr, ref baudrate, ref moduleType, ref supportedProtocol);

                if (error != 0) io.supportedProtocol = 0;
                else
                {
                    // For non-zero protocols a reported 0 is stored as 1, so only a failed query
                    // leaves 0 here.
                    if (supportedProtocol == 0)
                        io.supportedProtocol = 1;
                    else
                        io.supportedProtocol = supportedProtocol;
                }
            }

            // The module is added to the client that IOAPI picks for its settings, and only after
            // that is FindIO raised.
            ClientInterface ico = IOAPI.GetClient(io);
            ico.Add(io);

            EventCenter.FindIO(io);
        }
        #endregion

        #region Common
        /// <summary>
        /// Formats data as uppercase hex padded to at least Cnt digits. Hex(255, 4) gives "00FF",
        /// and Hex(255, 1) gives "FF" because padding never truncates. Cnt 0 means no padding, and
        /// any Cnt outside 0 to 8 returns an empty string. Negative data prints its 32-bit two's
        /// complement, so Hex(-1, 2) gives "FFFFFFFF".
        /// </summary>
        public static string Hex(int data, int Cnt)
        {
            string fmt = String.Empty;
            switch (Cnt)
            {
                case 0: fmt = String.Format("{0:X}", (int)data); break;
                case 1: fmt = String.Format("{0:X1}", (int)data); break;
                case 2: fmt = String.Format("{0:X2}", (int)data); break;
                case 3: fmt = String.Format("{0:X3}", (int)data); break;
                case 4: fmt = String.Format("{0:X4}", (int)data); break;
                case 5: fmt = String.Format("{0:X5}", (int)data); break;
                case 6: fmt = String.Format("{0:X6}", (int)data); break;
                case 7: fmt = String.Format("{0:X7}", (int)data); break;
                case 8: fmt = String.Format("{0:X8}", (int)data); break;
            }
            return fmt;
        }

        /// <summary>
        /// Parses firmware text as hex, with an optional dot between the major and minor parts. A
        /// one-digit minor part is zero-padded to two hex digits: "A3" gives 0xA3 = 163, "1.5"
        /// becomes "105" = 0x105 = 261, and "2.10" becomes "210" = 528. An empty minor part, as in
        /// "1.", leaves just "1" = 1. Non-hex characters make Convert.ToInt32 throw
        /// FormatException.
        /// </summary>
        public static int ToFirmware(String firm)
        {
            if (firm.IndexOf(".") < 0)
            {
                return Convert.ToInt32(firm, 16);
            }
            else
            {
                string mm = firm.Substring(0, firm.IndexOf("."));
                string nnnn = firm.Substring(firm.IndexOf(".") + 1);
                if (nnnn.Length == 1) nnnn = "0" + nnnn;
                return Convert.ToInt32(mm + nnnn, 16);
            }
        }

        /// <summary>
        /// Expands the low bitCnt bits of value into one byte per bit, least significant first;
        /// ToBitArray(5, 3) gives 1, 0, 1 followed by zeros. The array is always 32 long, so a
        /// bitCnt above 32 throws IndexOutOfRangeException, and positions past bitCnt stay 0.
        /// </summary>
        public static Byte[] ToBitArray(UInt32 value, int bitCnt)
        {
            Byte[] bitArray = new Byte[32];
            for (int i = 0; i < bitCnt; i++)
                bitArray[i] = (byte)((value >> i) & 1);
            return bitArray;
        }

        /// <summary>
        /// Reverses ToBitArray by summing bitArr[i] &lt;&lt; i over the first bitCnt entries, so
        /// {1, 0, 1} with bitCnt 3 gives 5. Entries are not masked to one bit, so a 2 at index 0
        /// adds 2. bitArr must hold at least bitCnt entries.
        /// </summary>
        public static UInt32 BitToLong(byte[] bitArr, int bitCnt)
        {
            UInt32 intValue = 0;
            for (int i = 0; i < bitCnt; i++)
                intValue += (uint)bitArr[i] << i;
            return intValue;
        }

        /// <summary>
        /// Normalises text to a decimal address string from 0 to 255. Empty input or any non-digit
        /// character gives "1", and values above 255 give "255". Other values lose their leading
        /// zeros: "007" gives "7" and "000" gives "0".
        /// </summary>
        public static String GetValidAddress(String str)
        {
            Boolean valid = true;
            foreach (char ch in str)
                if (ch < '0' || ch > '9')
                    valid = false;
            if (!valid || str.Length == 0) return "1";
            // The trimmed-length test runs first and short-circuits. A long digit string such as
            // "99999999999" therefore returns "255" without reaching Convert.ToInt32, which would
            // overflow. "0300" trims to 3 digits and is caught by the > 255 test instead.
            if (str.TrimStart('0').Length > 3 || Convert.ToInt32(str) > 255) return "255";
            else
                return ((byte)(Convert.ToInt32(str) & 0xff)).ToString();
        }
        #endregion

    }
}
