/*
 * The program's files: the COM search options (SearchOption.ini beside the program), the module
 * INI files in system\ioLib\ that name each module's plug-in, the text logs that TLog writes into
 * log_report\, and the auto-config data that the configuration screens read.
 */
using System;
using System.IO;

namespace LANNOTRA
{
    public static partial class Document
    {
        // One auto-config entry for each slot; a screen opened offline reads its slot's entry.
        public static AutoConfigStruct[] configArr = new AutoConfigStruct[64];
        /// <summary>
        /// Empty until Init sets it to Auto_Config\ beside the program; the auto-config methods
        /// prepend it to file names, so before Init a name is used as it stands.
        /// </summary>
        public static string autoConfigPath = string.Empty;

        public static string SearchOptionFile
        {
            get { return FileUtil.GetAppPath() + "SearchOption.ini"; }
        }

        public static string IOLibPath
        {
            get { return FileUtil.GetAppPath() + @"system\ioLib\"; }
        }

        /// <summary>
        /// Creates the auto-config folder when it is missing, then loads the search options into
        /// Utility.sOption.
        /// </summary>
        public static void Init()
        {
            autoConfigPath = FileUtil.GetAppPath() + @"Auto_Config\";
            if (!FileUtil.DirectoryExists(autoConfigPath)) FileUtil.MKDir(autoConfigPath);
            LoadSearchOption();
        }

        #region Search option
        /// <summary>
        /// Without a Port key, a freshly constructed option object with its own defaults still
        /// replaces Utility.sOption. With a Port key, each numeric key is read with a default
        /// (addresses 0 to 255, timeout 300), and Convert.ToInt16 throws on text that is not a
        /// number in range.
        /// </summary>
        public static void LoadSearchOption()
        {
            SearchComportOption opt = new SearchComportOption();
            INI ini = new INI(SearchOptionFile, false);
            string val = string.Empty;
            if (ini.ReadINI("Search", "Port", "", ref val))
            {
                opt.portNumber = Convert.ToInt16(val);
                ini.ReadINI("Search", "StartAddress", "0", ref val); opt.startAddress = Convert.ToInt16(val);
                ini.ReadINI("Search", "EndAddress", "255", ref val); opt.endAddress = Convert.ToInt16(val);
                ini.ReadINI("Search", "Timeout", "300", ref val); opt.useTimeout = Convert.ToInt16(val);
                opt.noChecksum = ReadBool(ini, "NoChecksum");
                opt.needChecksum = ReadBool(ini, "Checksum");
                opt.useDCON = ReadBool(ini, "DCON");
                opt.useRTU = ReadBool(ini, "RTU");
                opt.useASCII = ReadBool(ini, "ASCII");
                opt.useN81 = ReadBool(ini, "N81");
                opt.useN82 = ReadBool(ini, "N82");
                opt.useEven = ReadBool(ini, "E81");
                opt.useOdd = ReadBool(ini, "O81");
                opt.needRTSToggle = ReadBool(ini, "RTSToggle");
                opt.needSetRTS = ReadBool(ini, "SetRTS");
                opt.baudrate.Clear();
                ini.ReadINI("Search", "Baudrate", "", ref val);
                // A list such as "9600,,115200" gives 9600 and 115200, because empty entries are
                // dropped; the list is cleared first so values do not pile up across loads.
                foreach (string b in val.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    opt.baudrate.Add(Convert.ToInt32(b));
            }
            Utility.sOption = opt;
        }

        /// <summary>
        /// Does nothing when no options are held. Every key that LoadSearchOption reads is written,
        /// and the booleans are written as True or False, which ReadBool reads back.
        /// </summary>
        public static void SaveSearchOption()
        {
            SearchComportOption opt = Utility.sOption;
            if (opt == null) return;
            INI ini = new INI(SearchOptionFile, false);
            ini.WriteINI("Search", "Port", opt.portNumber.ToString());
            ini.WriteINI("Search", "StartAddress", opt.startAddress.ToString());
            ini.WriteINI("Search", "EndAddress", opt.endAddress.ToString());
            ini.WriteINI("Search", "Timeout", opt.useTimeout.ToString());
            ini.WriteINI("Search", "NoChecksum", opt.noChecksum.ToString());
            ini.WriteINI("Search", "Checksum", opt.needChecksum.ToString());
            ini.WriteINI("Search", "DCON", opt.useDCON.ToString());
            ini.WriteINI("Search", "RTU", opt.useRTU.ToString());
            ini.WriteINI("Search", "ASCII", opt.useASCII.ToString());
            ini.WriteINI("Search", "N81", opt.useN81.ToString());
            ini.WriteINI("Search", "N82", opt.useN82.ToString());
            ini.WriteINI("Search", "E81", opt.useEven.ToString());
            ini.WriteINI("Search", "O81", opt.useOdd.ToString());
            ini.WriteINI("Search", "RTSToggle", opt.needRTSToggle.ToString());
            ini.WriteINI("Search", "SetRTS", opt.needSetRTS.ToString());
            string baud = string.Empty;
            // Joins the baud rates with commas and no trailing comma, so 9600 and 115200 become
            // "9600,115200", the form LoadSearchOption splits.
            foreach (object b in opt.baudrate) baud += (baud.Length > 0 ? "," : "") + b.ToString();
            ini.WriteINI("Search", "Baudrate", baud);
            ini.Save(SearchOptionFile);
        }

        /// <summary>
        /// Only the text true, in any case and with surrounding spaces, counts as set; a missing
        /// key is read as False, and "1" counts as false here, unlike SupportRU.
        /// </summary>
        private static bool ReadBool(INI ini, string key)
        {
            string val = string.Empty;
            ini.ReadINI("Search", key, "False", ref val);
            return val.Trim().ToLower() == "true";
        }
        #endregion

        #region Module INI
        /// <summary>
        /// Fills the io's module with the section named by its ID in one of the INI files of
        /// system\ioLib\: description, channel counts and the plug-in's DLL, namespace and class.
        /// False when no file names the ID.
        /// </summary>
        public static bool LoadModuleINI(string id, ref CIO io)
        {
            // A null or empty ID, or a missing ioLib folder, returns false at once.
            if (string.IsNullOrEmpty(id) || !FileUtil.DirectoryExists(IOLibPath)) return false;
            // Files are tried in the order FileList returns them, and files that are not .ini are
            // skipped; the first file whose section for the ID has a DLL key wins, so a section
            // without DLL is ignored.
            foreach (FileInfo f in FileUtil.FileList(IOLibPath))
            {
                if (f.Extension.ToLower() != ".ini") continue;
                INI ini = new INI(f.FullName, false);
                string val = string.Empty;
                if (!ini.ReadINI(id, "DLL", "", ref val)) continue;
                IOStruct m = io.module;
                m.moduleDLL = val;
                ini.ReadINI(id, "NameSpace", "LANNOTRA", ref m.moduleNameSpace);
                ini.ReadINI(id, "Class", "", ref m.moduleClass);
                ini.ReadINI(id, "Description", id, ref m.ioDescr);
                // Channel counts are 0 when a key is missing or unparsable; DICntCtrl decides its
                // counter rows from AI and DI.
                m.diCh = ReadShort(ini, id, "DI");
                m.doCh = ReadShort(ini, id, "DO");
                m.aiCh = ReadShort(ini, id, "AI");
                m.aoCh = ReadShort(ini, id, "AO");
                m.cfCh = ReadShort(ini, id, "CF");
                m.pwmCh = ReadShort(ini, id, "PWM");
                m.specialVer = ReadShort(ini, id, "SpecialVer");
                m.serviceCnt = ReadShort(ini, id, "ServiceCnt");
                ini.ReadINI(id, "SupportRU", "0", ref val);
                // SupportRU accepts 1 or true, in any case.
                m.supportRU = val.Trim() == "1" || val.Trim().ToLower() == "true";
                return true;
            }
            return false;
        }

        /// <summary>
        /// Parses the key as a short: " 12 " gives 12, while "abc" or "70000" gives 0 instead of
        /// throwing.
        /// </summary>
        private static short ReadShort(INI ini, string sec, string key)
        {
            string val = string.Empty;
            ini.ReadINI(sec, key, "0", ref val);
            short s;
            return short.TryParse(val.Trim(), out s) ? s : (short)0;
        }
        #endregion

        #region Log
        /// <summary>Adds a line, with its time, to the log file log_report\name.log.</summary>
        public static void TLog(string name, string text)
        {
            string dir = FileUtil.GetAppPath() + @"log_report\";
            if (!FileUtil.DirectoryExists(dir)) FileUtil.MKDir(dir);
            // Each call appends one line and creates the file when it is missing; the / in the
            // time format is the culture's date separator.
            File.AppendAllText(dir + name + ".log", DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "\t" + text + Environment.NewLine);
        }
        #endregion
    }
}
