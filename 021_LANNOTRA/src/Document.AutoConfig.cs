/*
 * Auto-config files (in autoConfigPath, Auto_Config\ beside the program): for each backplane slot
 * the module ID it should hold and the commands that configure it, with comments. The format is
 * the one the remote-unit screen (frmRU) saves and loads:
 *
 *     [SYSTEM]
 *     UNIT = 8
 *     [COMMENTS]
 *     Date Time=...
 *     Description=...
 *     [Slot0 Comments]          (name=value lines shown beside the slot; lines without '=' too)
 *     ID=87017
 *     MODULE_CONFIG
 *     [Slot0]
 *     ID=87017
 *     TOTAL=2                   (number of commands, hex)
 *     C00=2500080A0021F         (commands C00, C01, ... in hex index order)
 *
 * A command is kept as the configuration screens keep it (OffLineIO): two hex digits of its
 * leading character ('%' = 25, '$' = 24, '@' = 40, '~' = 7E, '#' = 23), the command after the
 * module's address, two hex digits of the reply's leading character ('!' = 21, '>' = 3E) and one
 * type character. "2500080A0021F" is "%AA00080A00", answered by "!AA".
 *
 * LoadAutoConfigCmd reads the file into configArr (one entry per slot) and applies it: for each
 * slot of the backplane it selects the slot, reads the module's name ($00M) and, when it is the ID
 * the file names, sends the slot's commands to it at address 00. Each slot's result is raised by
 * EventCenter.OnAutoConfig and EventCenter.ConfigEvent (grade 0, the event list's line).
 */
using System;
using System.Collections.Generic;

namespace LANNOTRA
{
    public static partial class Document
    {
        // The [SYSTEM] and [COMMENTS] lines of the file last loaded, written back by SaveSlotAutoConfigCmd.
        private static List<string> configHead = new List<string>();

        private static List<string> ReadConfigFile(string fileName)
        {
            if (string.IsNullOrEmpty(fileName) || !FileUtil.IsFileExist(autoConfigPath + fileName)) return null;
            Log file = new Log(autoConfigPath, fileName);
            return file.ReadAll(-1, ',', 0, false);
        }

        /// <summary>The slot number of a "[SlotN]" (comments false) or "[SlotN Comments]" header, or -1.</summary>
        private static int SlotOfSection(string line, bool comments)
        {
            string tail = comments ? " Comments]" : "]";
            if (!line.StartsWith("[Slot") || !line.EndsWith(tail)) return -1;
            int slot;
            return int.TryParse(line.Substring(5, line.Length - 5 - tail.Length), out slot) && slot >= 0 && slot < configArr.Length ? slot : -1;
        }

        /// <summary>
        /// Reads the auto-config file autoConfigPath + fileName into configArr and applies it to
        /// the modules in the backplane slots. False when the file is not there.
        /// </summary>
        public static bool LoadAutoConfigCmd(string fileName)
        {
            List<string> lines = ReadConfigFile(fileName);
            if (lines == null) return false;

            for (int i = 0; i < configArr.Length; i++) configArr[i] = null;
            configHead = new List<string>();
            AutoConfigStruct cfg = null;
            bool comments = false, head = false;
            foreach (string line in lines)
            {
                if (line.StartsWith("["))
                {
                    int slot = SlotOfSection(line, true);
                    comments = slot >= 0;
                    if (slot < 0) slot = SlotOfSection(line, false);
                    head = slot < 0;
                    cfg = null;
                    if (slot >= 0)
                    {
                        if (configArr[slot] == null) configArr[slot] = new AutoConfigStruct();
                        cfg = configArr[slot];
                    }
                    if (head) configHead.Add(line);
                    continue;
                }
                if (head) { configHead.Add(line); continue; }
                if (cfg == null) continue;
                int eq = line.IndexOf('=');
                string key = eq < 0 ? line : line.Substring(0, eq).Trim();
                string val = eq < 0 ? string.Empty : line.Substring(eq + 1).Trim();
                if (comments)
                {
                    cfg.ConfigDescrName.Add(key);
                    cfg.ConfigDescr.Add(val);
                }
                else if (key == "ID")
                    cfg.ConfigID = val;
                else if (key.StartsWith("C"))
                {
                    cfg.ConfigCmd.Add(val);
                    cfg.CmdType.Add(val.Length > 0 ? val.Substring(val.Length - 1) : string.Empty);
                }
            }

            ApplyAutoConfig();
            return true;
        }

        /// <summary>Sends each slot's commands to the module in that backplane slot.</summary>
        private static void ApplyAutoConfig()
        {
            short port = (short)(Utility.OSPlatform == 1 ? 0 : 1);
            if (IOAPI.uart_Open(port, 115200, 8, 0, 1) != 0)
            {
                EventCenter.ConfigEvent(1, "Auto Config", "Can not open Backplane Comport " + port.ToString());
                return;
            }
            try
            {
                for (short slot = 0; slot < Platform.GetSlotCount() && slot < configArr.Length; slot++)
                {
                    AutoConfigStruct cfg = configArr[slot];
                    if (cfg == null) cfg = configArr[slot] = new AutoConfigStruct();
                    cfg.DebugCmd.Clear();
                    cfg.DebugRec.Clear();
                    cfg.CmdExecuteStatus.Clear();

                    CIO io = new CIO();
                    io.usePort = port;
                    io.netAddress = 0;
                    io.slotLocate = slot;
                    io.retry = 1;
                    io.useTimeout = 300;
                    Platform.ChangeToSlot((byte)slot);
                    string name = string.Empty;
                    cfg.ScanedID = Protocol.GetModuleName(io, ref name) == 0 && name.Length > 0 ? name : "Empty";

                    bool configured = cfg.ConfigID.Length > 0 && cfg.ConfigID != "Empty";
                    if (!configured)
                        cfg.SlotStatus = cfg.ScanedID == "Empty" ? AutoConfig.SLOTOK : AutoConfig.SLOTEMPTY;
                    else if (cfg.ScanedID == "Empty")
                        cfg.SlotStatus = AutoConfig.SLOTLOSTIO;
                    else if (cfg.ScanedID != cfg.ConfigID)
                        cfg.SlotStatus = AutoConfig.SLOTWRONGID;
                    else
                        cfg.SlotStatus = SendSlotCommands(io, cfg);

                    if (cfg.SlotStatus != AutoConfig.SLOTOK || !configured)
                        for (int i = cfg.CmdExecuteStatus.Count; i < cfg.ConfigCmd.Count; i++)
                            cfg.CmdExecuteStatus.Add(AutoConfig.CMDNOEXECUTE);

                    EventCenter.ConfigEvent(0, "Slot " + slot.ToString(), "[" + cfg.SlotStatus.ToString("X2") + "h] config " +
                        (configured ? cfg.ConfigID : "-") + ", scanned " + cfg.ScanedID);
                    EventCenter.OnAutoConfig(slot, cfg);
                }
            }
            finally
            {
                IOAPI.uart_Close(port);
            }
        }

        /// <summary>Sends a slot's commands; SLOTOK when every one gets its reply.</summary>
        private static short SendSlotCommands(CIO io, AutoConfigStruct cfg)
        {
            short slotStatus = AutoConfig.SLOTOK;
            foreach (string c in cfg.ConfigCmd)
            {
                char lead, answer;
                string body;
                try
                {
                    lead = (char)Convert.ToByte(c.Substring(0, 2), 16);
                    answer = (char)Convert.ToByte(c.Substring(c.Length - 3, 2), 16);
                    body = c.Substring(2, c.Length - 5);
                }
                catch (Exception)
                {
                    cfg.DebugCmd.Add(c);
                    cfg.DebugRec.Add(string.Empty);
                    cfg.CmdExecuteStatus.Add(AutoConfig.CMDNOEXECUTE);
                    slotStatus = AutoConfig.SLOTCMDFORMATERR;
                    continue;
                }
                string command = lead + Protocol.AA(io) + body;
                string reply = string.Empty;
                CmdDebug cmd = new CmdDebug("AutoConfig");
                short err = Protocol.Dcon(io, ref cmd, command, ref reply);
                short status;
                if (err == (short)ErrorCode.TimeOut) status = AutoConfig.CMDNORESPONSE;
                else if (err == (short)ErrorCode.CheckSumError) status = AutoConfig.CMDCHECKSUMERROR;
                else if (err != 0 || reply.Length == 0 || reply[0] != answer) status = AutoConfig.CMDFAILED;
                else status = AutoConfig.CMDOK;
                cfg.DebugCmd.Add(command);
                cfg.DebugRec.Add(reply);
                cfg.CmdExecuteStatus.Add(status);
                if (status != AutoConfig.CMDOK && slotStatus == AutoConfig.SLOTOK) slotStatus = AutoConfig.SLOTCMDFAIL;
            }
            return slotStatus;
        }

        /// <summary>Writes configArr back into autoConfigPath + fileName, in the format LoadAutoConfigCmd reads.</summary>
        public static void SaveSlotAutoConfigCmd(string fileName)
        {
            if (string.IsNullOrEmpty(fileName)) return;
            List<string> data = new List<string>();
            if (configHead.Count > 0) data.AddRange(configHead);
            else
            {
                data.Add("[SYSTEM]");
                data.Add("UNIT = " + Platform.GetSlotCount().ToString());
                data.Add("[COMMENTS]");
                data.Add("Date Time=" + DateTime.Now.ToString());
            }
            for (int i = 0; i < configArr.Length; i++)
            {
                if (configArr[i] == null || configArr[i].ConfigDescrName.Count == 0) continue;
                data.Add("[Slot" + i.ToString() + " Comments]");
                for (int j = 0; j < configArr[i].ConfigDescrName.Count; j++)
                    data.Add(configArr[i].ConfigDescr[j].Length > 0 ? configArr[i].ConfigDescrName[j] + "=" + configArr[i].ConfigDescr[j] : configArr[i].ConfigDescrName[j]);
            }
            for (int i = 0; i < configArr.Length; i++)
            {
                if (configArr[i] == null || configArr[i].ConfigID.Length == 0) continue;
                data.Add("[Slot" + i.ToString() + "]");
                data.Add("ID=" + configArr[i].ConfigID);
                data.Add("TOTAL=" + string.Format("{0:X}", configArr[i].ConfigCmd.Count));
                for (int j = 0; j < configArr[i].ConfigCmd.Count; j++)
                    data.Add("C" + string.Format("{0:X2}", j) + "=" + configArr[i].ConfigCmd[j]);
            }
            Log log = new Log(autoConfigPath, fileName);
            log.OpenOverwrite("");
            log.Overwrite(data);
        }

        /// <summary>
        /// The file's lines for the screen to show before it is applied: the comments, and each
        /// slot's comments, module ID and commands. Empty when the file is not there.
        /// </summary>
        public static List<string> LoadConfigComments(string fileName)
        {
            List<string> shown = new List<string>();
            List<string> lines = ReadConfigFile(fileName);
            if (lines == null) return shown;
            bool system = false;
            foreach (string line in lines)
            {
                if (line.StartsWith("[")) system = line == "[SYSTEM]";
                if (!system && !line.StartsWith("TOTAL")) shown.Add(line);
            }
            return shown;
        }
    }
}
