/*
 * Keeps, for each of eight slots, a default list of named configuration command strings chosen by
 * a module's ID, and lets callers look up or rewrite single commands by name. GetOffLineIO,
 * UpdateConfigCmd and ChangeSingle_DifferentConfigCmd all fill a slot through the private
 * LoadAutoConfigInfo switch, which appends parallel title and command lists. GetCmd then pairs a
 * title with the command at the same position, and SetCmd rebuilds that command from a caller's
 * head and body while keeping its three-character tail. The static arrays slotID, AutoConfigTitle
 * and AutoConfigCmd are shared by every caller and indexed by CIO.slotLocate, so a slot must be
 * loaded or cleared before GetCmd or SetCmd reads it. Load87KList separately rebuilds the shared
 * supportID list of IDs.
 */
using System;
using System.Collections.Generic;

namespace LANNOTRA
{
    /// <summary>
    /// All state is static, so every caller in the program works on the same eight slots; a slot
    /// number outside 0 to 7 throws IndexOutOfRangeException on any of the arrays below.
    /// </summary>
    public static class OffLineIO
    {
        /// <summary>
        /// Load87KList clears and refills this list and returns this same instance, so a caller
        /// holding the returned list sees the contents of any later refill; it is empty until
        /// Load87KList runs.
        /// </summary>
        static public List<string> supportID = new List<string>();

        /// <summary>
        /// Module ID currently held by each slot. GetOffLineIO compares against it to decide
        /// whether to reload, RemoveOfflineIO sets it to an empty string, and the update methods
        /// set it only when LoadAutoConfigInfo recognises the ID. Entries start out null.
        /// </summary>
        static public string[] slotID = new string[8];

        /// <summary>
        /// Per-slot list of command names. The entry at position i names the command at position i
        /// of AutoConfigCmd for the same slot, which is the only link GetCmd and SetCmd use to find
        /// a command. Entries start out null, so GetCmd on a slot that was never loaded or cleared
        /// throws.
        /// </summary>
        static public List<string>[] AutoConfigTitle = new List<string>[8];
        /// <summary>
        /// Per-slot command strings, parallel to AutoConfigTitle. SetCmd edits entries in place,
        /// and UpdateConfigCmd can replace the whole list with a caller's list; pairing by position
        /// only holds while this list has the same length and order as the title list.
        /// </summary>
        static public List<string>[] AutoConfigCmd = new List<string>[8];

        /// <summary>
        /// 讀取IO離線設定
        /// </summary>
        /// <param name="io">CIO</param>
        /// <returns>ID是否已讀到</returns>
        static public bool GetOffLineIO(CIO io)
        {
            // The result is true only when this call reloaded the slot and LoadAutoConfigInfo
            // recognised the ID. When the slot already holds commands for the same ID, nothing is
            // reloaded and the result stays false.
            bool rlt = false;
            // slotLocate indexes all three static arrays, so it must be in the range 0 to 7.
            short slot = io.slotLocate;
            // The || short-circuits, so Count is read only on a non-null list. An empty list also
            // counts as unloaded: a slot cleared by RemoveOfflineIO, or one loaded for an ID the
            // switch has no case for, has zero commands and is loaded again on the next call.
            if (AutoConfigCmd[slot] == null || AutoConfigCmd[slot].Count == 0)
            {
                // The ID is recorded before loading, even when LoadAutoConfigInfo then returns
                // false; the empty command list that a failed load leaves behind still forces
                // another attempt on the next call.
                slotID[slot] = io.module.ID;
                // New lists are needed because LoadAutoConfigInfo only appends; reusing the old
                // lists would put the new module's entries after the previous ones and shift every
                // position.
                AutoConfigTitle[slot] = new List<string>();
                AutoConfigCmd[slot] = new List<string>();
                // For an ID with no case in the switch this returns false and both lists stay
                // empty.
                rlt = LoadAutoConfigInfo(io, AutoConfigTitle[slot], AutoConfigCmd[slot]);
            }
            else
            {
                // The slot has commands, but for a different module: rebuild both lists from the
                // defaults, which also discards any edits SetCmd made to the old module's
                // commands.
                if (io.module.ID != slotID[slot])
                {
                    slotID[slot] = io.module.ID;
                    AutoConfigTitle[slot] = new List<string>();
                    AutoConfigCmd[slot] = new List<string>();
                    rlt = LoadAutoConfigInfo(io, AutoConfigTitle[slot], AutoConfigCmd[slot]);
                }
            }

            return rlt;
        }

        /// <summary>
        /// 清除slot指令緩存
        /// </summary>
        /// <param name="slot"></param>
        static public void RemoveOfflineIO(int slot)
        {
            // Leaves the slot empty but not null: GetCmd on it then returns string.Empty with
            // index -1 instead of throwing, and the zero command count makes the next GetOffLineIO
            // reload the slot whatever ID the module has, even the same one as before.
            slotID[slot] = "";
            AutoConfigTitle[slot] = new List<string>();
            AutoConfigCmd[slot] = new List<string>();
        }

        /// <summary>
        /// Finds cmdName in the slot's title list by a linear scan and returns the command at the
        /// same position. index receives that zero-based position, or -1 when no title matches, in
        /// which case the result is string.Empty. The first matching title wins. The slot's title
        /// list must not be null, and the command list must be at least as long as the matched
        /// position. Example: in a slot loaded for 87013, "CHANNEL_ENABLE_STATUS" gives index 1 and
        /// the command "2450F21F".
        /// </summary>
        static public string GetCmd(short slot, string cmdName, ref int index)
        {
            // Starting at -1 and incrementing before the comparison makes index equal the position
            // of the title being tested: the first title is tested with index 0.
            index = -1;
            // foreach over a null list throws NullReferenceException, which is why the slot must
            // first have been touched by GetOffLineIO, RemoveOfflineIO or one of the update
            // methods.
            foreach (string i in AutoConfigTitle[slot])
            {
                index++;
                // String == is an ordinal, case-sensitive comparison, so the name must match a
                // title exactly, for example "MODULE_CONFIG" and not "module_config".
                if (i == cmdName)
                    return AutoConfigCmd[slot][index];
            }

            // Needed because a search with no match leaves index at the last position scanned;
            // callers such as SetCmd test for -1 to detect a missing name.
            index = -1;
            return string.Empty;
        }

        /// <summary>
        /// Rewrites one stored command: the new string is cmdHead + cmdBody followed by the last
        /// three characters of the old command. The entry is replaced only when cmdName exists and
        /// cmdHead equals the old command's first two characters. On either failure the result is
        /// "?" plus aa as two hex digits. On success the result is a character taken from the old
        /// tail, with aa's hex appended unless that character is '&gt;'. index is set by GetCmd,
        /// and aa only shapes the returned string.
        /// </summary>
        static public string SetCmd(short aa, short slot, ref int index,
                                    string cmdHead, string cmdName, string cmdBody)
        {
            // The failure reply is built up front: aa = 1 gives "?01", aa = 255 gives "?FF". X2
            // sets a minimum width, so a larger value such as 4096 gives "?1000".
            string rlt = "?" + string.Format("{0:X2}", aa);
            // GetCmd writes index through to this method's caller, so after an unknown name the
            // caller sees -1 as well as the failure reply.
            string oldCmd = GetCmd(slot, cmdName, ref index);

            if (index == -1)
            {
                // The name has no title in this slot, so nothing is changed; the event carries the
                // unmatched name.
                EventCenter.Raise("Command not find error", cmdName);

                return rlt;
            }
            // Only a head equal to the stored command's first two characters is accepted; for a
            // stored "245FF21F" only "24" passes. Substring(0, 2) needs the stored command to be
            // at least two characters long, which holds for every default in LoadAutoConfigInfo.
            if (cmdHead != oldCmd.Substring(0, 2))
            {
                EventCenter.Raise("Command error", cmdName);
                // The error log line shows the position, the name, the stored command and the
                // rejected body, with entry 13 of Var.ErrorCodeStr appended; the stored command
                // stays as it was.
                EventCenter.ConfigEvent(1, index.ToString() + " :: " + cmdName +
                        "[ " + oldCmd + " ]; [ " + cmdBody + " ];",
                        " (" + Var.ErrorCodeStr[13] + ")");

                return rlt;
            }

            // The three-character tail of the old command is carried over unchanged into the new
            // one: for "245FF21F" it is "21F", and for "40000000003EF" it is "3EF".
            string oldChkSum = oldCmd.Substring(oldCmd.Length - 3, 3);
            // The first two characters of the tail are parsed as a hex byte and turned into a
            // character: "21" gives 0x21, which is '!', and "3E" gives 0x3E, which is '>'. A tail
            // whose first two characters are not hex digits makes Convert.ToByte throw
            // FormatException.
            string temp = Convert.ToChar(Convert.ToByte(oldCmd.Substring(oldCmd.Length - 3, 2), 16)).ToString();
            // Example: cmdHead "24", cmdBody "0F" and tail "21F" give "240F21F". The body's
            // content and length are not checked, so whatever the caller passes is stored.
            string newCmd = cmdHead + cmdBody + oldChkSum;

            // A '>' tail makes the reply just ">". Any other character gets aa appended, so tail
            // "21F" with aa = 1 returns "!01".
            if (temp != ">")
                temp += string.Format("{0:X2}", aa);

            // The success log line uses level 0 and entry 0 of Var.ErrorCodeStr, and shows both
            // the new command and the reply this method is about to return.
            EventCenter.ConfigEvent(0, "Index[" + index.ToString() + "] :: " + cmdName + "[ " + newCmd +
                    " ]; [ " + temp + " ];",
                " (" + Var.ErrorCodeStr[0] + ")");
            // Replaced in place, so GetCmd returns the new string from now on. If UpdateConfigCmd
            // installed a caller's list in this slot, that caller's list object is the one that
            // changes.
            AutoConfigCmd[slot][index] = newCmd;
            
            return temp;
        }

        /// <summary>
        /// Installs a caller-supplied command list for the module in io's slot. It first rebuilds
        /// the default titles, and a default command list that is then dropped, through
        /// LoadAutoConfigInfo. On success it records the ID and puts configCmd in as the slot's
        /// command list, so titles come from the switch while commands come from the caller.
        /// configCmd must match that title list in order and length for GetCmd to pair them
        /// correctly. Returns false, without storing configCmd, for an ID with no case.
        /// </summary>
        static public bool UpdateConfigCmd(CIO io, List<string> configCmd)
        {
            bool rlt = false;

            short slot = io.slotLocate;
            // The old lists are dropped even if the ID turns out to have no case; a failed call
            // leaves the slot with empty lists and its previous slotID, so the next GetOffLineIO
            // reloads it.
            AutoConfigTitle[slot] = new List<string>();
            AutoConfigCmd[slot] = new List<string>();

            // 87017Z and 87017D each have two title layouts, which LoadAutoConfigInfo picks by
            // aiCh, so aiCh is derived from the supplied command count first. For 87017Z, 22
            // commands is the 20-channel layout (2 shared entries + 20 ranges), and any other
            // count selects 10 channels, whose layout has 12 entries.
            if (io.module.ID == "87017Z")
            {
                if (configCmd.Count == 22)
                    io.module.aiCh = 20;
                else
                    io.module.aiCh = 10;
            }

            // For 87017D, 18 commands is 2 shared entries + 16 ranges, so aiCh becomes 16; any
            // other count gives 8 and a layout of 10 entries.
            if (io.module.ID == "87017D")
            {
                if (configCmd.Count == 18)
                    io.module.aiCh = 16;
                else
                    io.module.aiCh = 8;
            }

            // aiCh must be set before this call, because the 87017Z and 87017D cases read it to
            // choose how many titles to add.
            rlt = LoadAutoConfigInfo(io, AutoConfigTitle[slot], AutoConfigCmd[slot]);
            // Only on success do the ID and list change; a false result leaves the caller's list
            // unused.
            if (rlt)
            {
                slotID[slot] = io.module.ID;
                // The list object itself is stored, not copied, so later changes made through the
                // caller's reference or by SetCmd show up in both.
                AutoConfigCmd[slot] = configCmd;
            }

            return rlt;
        }

        /// <summary>
        /// Switches an 87017Z or 87017D slot between its two channel layouts and reloads the
        /// default titles and commands for that layout. singleEnded true selects 20 channels on
        /// 87017Z and 16 on 87017D; false selects 10 and 8. Other IDs just get their defaults
        /// reloaded, with aiCh untouched. Any commands edited by SetCmd or installed by
        /// UpdateConfigCmd are discarded.
        /// </summary>
        static public bool ChangeSingle_DifferentConfigCmd(CIO io, bool singleEnded)
        {
            bool rlt = false;

            short slot = io.slotLocate;
            // Fresh lists are needed because LoadAutoConfigInfo appends. An ID with no case leaves
            // them empty and slotID unchanged, so the next GetOffLineIO reloads the slot.
            AutoConfigTitle[slot] = new List<string>();
            AutoConfigCmd[slot] = new List<string>();

            // aiCh is written before the load below, since the 87017Z case reads it; with
            // singleEnded true the slot ends up with 22 entries, with false 12.
            if (io.module.ID == "87017Z")
            {
                if (singleEnded)
                    io.module.aiCh = 20;
                else
                    io.module.aiCh = 10;
            }

            // For 87017D, singleEnded true gives 18 entries (2 shared + 16 ranges), false gives
            // 10.
            if (io.module.ID == "87017D")
            {
                if (singleEnded)
                    io.module.aiCh = 16;
                else
                    io.module.aiCh = 8;
            }

            // On success the slot holds the switch's default commands for the chosen layout, and
            // slotID is updated so GetOffLineIO will not reload it while the ID stays the same.
            rlt = LoadAutoConfigInfo(io, AutoConfigTitle[slot], AutoConfigCmd[slot]);
            if (rlt)
            {
                slotID[slot] = io.module.ID;
            }

            return rlt;
        }

        /// <summary>
        /// Appends the default titles and commands for io.module.ID to the two lists and returns
        /// true, or returns false and adds nothing for an ID with no case. Each case adds the same
        /// number of titles as commands in matching order, which GetCmd and SetCmd rely on. The
        /// lists are appended to, not cleared, so every caller passes new empty lists. Only the
        /// 87082 case reads io.TT, and only the 87017D and 87017Z cases read io.module.aiCh.
        /// </summary>
        static private bool LoadAutoConfigInfo(CIO io, List<string> ConfigTitle, List<string> ConfigCmd)
        {
            bool rlt = false;

            // IDs are matched exactly and case-sensitively; a case-insensitive or trimmed variant
            // of an ID falls to default.
            switch (io.module.ID)
            {
                // 87082 always gets four pairs; unless io.TT is 81, eighteen more follow, for 22
                // pairs in total.
                case "87082":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("INPUT_MODE");
                    ConfigTitle.Add("LOW_TRIGGER_LEVEL");
                    ConfigTitle.Add("HIGH_TRIGGER_LEVEL");
                    // The same TT test guards the titles and the commands below; changing one
                    // condition without the other would shift every later pairing by eighteen
                    // positions.
                    if (io.TT != 81)
                    {
                        ConfigTitle.Add("FILTER_STATUS");
                        ConfigTitle.Add("LOW_LEVEL_MIN_WIDTH");
                        ConfigTitle.Add("HIGH_LEVEL_MAX_WIDTH");
                        ConfigTitle.Add("CH0_MAX_COUNTER");
                        ConfigTitle.Add("CH1_MAX_COUNTER");
                        ConfigTitle.Add("CH0_PRESET_COUNTER");
                        ConfigTitle.Add("CH1_PRESET_COUNTER");
                        ConfigTitle.Add("CH0_COUNT_STATUS");
                        ConfigTitle.Add("CH1_COUNT_STATUS");
                        ConfigTitle.Add("CH0_RESET_COUNTER");
                        ConfigTitle.Add("CH1_RESET_COUNTER");
                        ConfigTitle.Add("GATE_MODE");
                        ConfigTitle.Add("CF_ALARM_MODE");
                        ConfigTitle.Add("CF_DO_OUTPUT");
                        ConfigTitle.Add("CH0_CF_ALARM_VALUE");
                        ConfigTitle.Add("CH1_CF_ALARM_VALUE");
                        ConfigTitle.Add("CH0_CF_ALARM_STATUS");
                        ConfigTitle.Add("CH1_CF_ALARM_STATUS");
                    }
                    // Every default command ends in a three-character tail that SetCmd keeps, here
                    // "21F", and begins with the two-character head that SetCmd compares, here
                    // "25".
                    ConfigCmd.Add("2501500A0021F");
                    ConfigCmd.Add("24B021F");
                    ConfigCmd.Add("241L0821F");
                    ConfigCmd.Add("241H2421F");
                    // Must stay identical to the title condition above so both lists hold either 4
                    // or 22 entries.
                    if (io.TT != 81)
                    {
                        ConfigCmd.Add("244121F");
                        ConfigCmd.Add("240L0000221F");
                        ConfigCmd.Add("240H0000221F");
                        ConfigCmd.Add("2430FFFFFFFF21F");
                        ConfigCmd.Add("2431FFFFFFFF21F");
                        ConfigCmd.Add("40P00000000021F");
                        ConfigCmd.Add("40P10000000021F");
                        ConfigCmd.Add("2450121F");
                        ConfigCmd.Add("2451121F");
                        ConfigCmd.Add("246021F");
                        ConfigCmd.Add("246121F");
                        ConfigCmd.Add("24A221F");
                        ConfigCmd.Add("7EA021F");
                        ConfigCmd.Add("40DO0021F");
                        ConfigCmd.Add("40PAFFFFFFFF21F");
                        ConfigCmd.Add("40SAFFFFFFFF21F");
                        ConfigCmd.Add("40DA021F");
                        ConfigCmd.Add("40DA121F");
                    }
                    break;
                // 87084 gets 49 pairs: MODULE_CONFIG, eight input ranges, MODULE_XOR,
                // FILTER_STATUS, eight filter times, three module-wide settings, then
                // eight-channel blocks of max, preset and reset counters with ENABLE_COUNTSTATUS
                // among them, ending with BATTERY_BACKUP_STATUS and RESPONSE_DELAY_TIME.
                case "87084":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH6_INPUT_RANGE");
                    ConfigTitle.Add("CH7_INPUT_RANGE");
                    ConfigTitle.Add("MODULE_XOR");
                    ConfigTitle.Add("FILTER_STATUS");
                    ConfigTitle.Add("CH0_LOWPASS_FILTERTIME");
                    ConfigTitle.Add("CH1_LOWPASS_FILTERTIME");
                    ConfigTitle.Add("CH2_LOWPASS_FILTERTIME");
                    ConfigTitle.Add("CH3_LOWPASS_FILTERTIME");
                    ConfigTitle.Add("CH4_LOWPASS_FILTERTIME");
                    ConfigTitle.Add("CH5_LOWPASS_FILTERTIME");
                    ConfigTitle.Add("CH6_LOWPASS_FILTERTIME");
                    ConfigTitle.Add("CH7_LOWPASS_FILTERTIME");
                    ConfigTitle.Add("MODULE_FREQMODE");
                    ConfigTitle.Add("MODULE_FREQTIMEOUT");
                    ConfigTitle.Add("MODULE_STOPONOVERFLOW");
                    ConfigTitle.Add("CH0_MAX_COUNTER");
                    ConfigTitle.Add("CH1_MAX_COUNTER");
                    ConfigTitle.Add("CH2_MAX_COUNTER");
                    ConfigTitle.Add("CH3_MAX_COUNTER");
                    ConfigTitle.Add("CH4_MAX_COUNTER");
                    ConfigTitle.Add("CH5_MAX_COUNTER");
                    ConfigTitle.Add("CH6_MAX_COUNTER");
                    ConfigTitle.Add("CH7_MAX_COUNTER");
                    ConfigTitle.Add("CH0_PRESET_COUNTER");
                    ConfigTitle.Add("CH1_PRESET_COUNTER");
                    ConfigTitle.Add("CH2_PRESET_COUNTER");
                    ConfigTitle.Add("CH3_PRESET_COUNTER");
                    ConfigTitle.Add("CH4_PRESET_COUNTER");
                    ConfigTitle.Add("CH5_PRESET_COUNTER");
                    ConfigTitle.Add("CH6_PRESET_COUNTER");
                    ConfigTitle.Add("CH7_PRESET_COUNTER");
                    ConfigTitle.Add("ENABLE_COUNTSTATUS");
                    ConfigTitle.Add("CH0_RESET_COUNTER");
                    ConfigTitle.Add("CH1_RESET_COUNTER");
                    ConfigTitle.Add("CH2_RESET_COUNTER");
                    ConfigTitle.Add("CH3_RESET_COUNTER");
                    ConfigTitle.Add("CH4_RESET_COUNTER");
                    ConfigTitle.Add("CH5_RESET_COUNTER");
                    ConfigTitle.Add("CH6_RESET_COUNTER");
                    ConfigTitle.Add("CH7_RESET_COUNTER");
                    ConfigTitle.Add("BATTERY_BACKUP_STATUS");
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");
                    // Commands follow the exact order of the 49 titles above; for example,
                    // position 1, CH0_INPUT_RANGE, pairs with "247C0R5021F", and position 48,
                    // RESPONSE_DELAY_TIME, with "7ERD0021F".
                    ConfigCmd.Add("2501500A0021F");
                    ConfigCmd.Add("247C0R5021F");
                    ConfigCmd.Add("247C1R5021F");
                    ConfigCmd.Add("247C2R5021F");
                    ConfigCmd.Add("247C3R5021F");
                    ConfigCmd.Add("247C4R5021F");
                    ConfigCmd.Add("247C5R5021F");
                    ConfigCmd.Add("247C6R5021F");
                    ConfigCmd.Add("247C7R5021F");
                    ConfigCmd.Add("24X0021F");
                    ConfigCmd.Add("2440021F");
                    ConfigCmd.Add("24000000121F");
                    ConfigCmd.Add("24010000121F");
                    ConfigCmd.Add("24020000121F");
                    ConfigCmd.Add("24030000121F");
                    ConfigCmd.Add("24040000121F");
                    ConfigCmd.Add("24050000121F");
                    ConfigCmd.Add("24060000121F");
                    ConfigCmd.Add("24070000121F");
                    ConfigCmd.Add("40FH0021F");
                    ConfigCmd.Add("40FT0A21F");
                    ConfigCmd.Add("40SCFF21F");
                    ConfigCmd.Add("2430FFFFFFFF21F");
                    ConfigCmd.Add("2431FFFFFFFF21F");
                    ConfigCmd.Add("2432FFFFFFFF21F");
                    ConfigCmd.Add("2433FFFFFFFF21F");
                    ConfigCmd.Add("2434FFFFFFFF21F");
                    ConfigCmd.Add("2435FFFFFFFF21F");
                    ConfigCmd.Add("2436FFFFFFFF21F");
                    ConfigCmd.Add("2437FFFFFFFF21F");
                    ConfigCmd.Add("40P00000000021F");
                    ConfigCmd.Add("40P10000000021F");
                    ConfigCmd.Add("40P20000000021F");
                    ConfigCmd.Add("40P30000000021F");
                    ConfigCmd.Add("40P40000000021F");
                    ConfigCmd.Add("40P50000000021F");
                    ConfigCmd.Add("40P60000000021F");
                    ConfigCmd.Add("40P70000000021F");
                    ConfigCmd.Add("245FF21F");
                    ConfigCmd.Add("246021F");
                    ConfigCmd.Add("246121F");
                    ConfigCmd.Add("246221F");
                    ConfigCmd.Add("246321F");
                    ConfigCmd.Add("246421F");
                    ConfigCmd.Add("246521F");
                    ConfigCmd.Add("246621F");
                    ConfigCmd.Add("246721F");
                    ConfigCmd.Add("40BB0021F");
                    ConfigCmd.Add("7ERD0021F");
                    break;
                // 87088 gets 79 pairs: three module settings, then eight-channel blocks for max,
                // preset and reset counters and for six PWM settings, then watchdog,
                // response-delay and SAVE_PWM entries.
                case "87088":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("DI_REVERSE");
                    ConfigTitle.Add("CH0_MAX_COUNTER");
                    ConfigTitle.Add("CH1_MAX_COUNTER");
                    ConfigTitle.Add("CH2_MAX_COUNTER");
                    ConfigTitle.Add("CH3_MAX_COUNTER");
                    ConfigTitle.Add("CH4_MAX_COUNTER");
                    ConfigTitle.Add("CH5_MAX_COUNTER");
                    ConfigTitle.Add("CH6_MAX_COUNTER");
                    ConfigTitle.Add("CH7_MAX_COUNTER");
                    ConfigTitle.Add("CH0_PRESET_COUNTER");
                    ConfigTitle.Add("CH1_PRESET_COUNTER");
                    ConfigTitle.Add("CH2_PRESET_COUNTER");
                    ConfigTitle.Add("CH3_PRESET_COUNTER");
                    ConfigTitle.Add("CH4_PRESET_COUNTER");
                    ConfigTitle.Add("CH5_PRESET_COUNTER");
                    ConfigTitle.Add("CH6_PRESET_COUNTER");
                    ConfigTitle.Add("CH7_PRESET_COUNTER");
                    ConfigTitle.Add("CH0_RESET_COUNTER");
                    ConfigTitle.Add("CH1_RESET_COUNTER");
                    ConfigTitle.Add("CH2_RESET_COUNTER");
                    ConfigTitle.Add("CH3_RESET_COUNTER");
                    ConfigTitle.Add("CH4_RESET_COUNTER");
                    ConfigTitle.Add("CH5_RESET_COUNTER");
                    ConfigTitle.Add("CH6_RESET_COUNTER");
                    ConfigTitle.Add("CH7_RESET_COUNTER");
                    ConfigTitle.Add("CH0_PWM_FREQUENCY");
                    ConfigTitle.Add("CH1_PWM_FREQUENCY");
                    ConfigTitle.Add("CH2_PWM_FREQUENCY");
                    ConfigTitle.Add("CH3_PWM_FREQUENCY");
                    ConfigTitle.Add("CH4_PWM_FREQUENCY");
                    ConfigTitle.Add("CH5_PWM_FREQUENCY");
                    ConfigTitle.Add("CH6_PWM_FREQUENCY");
                    ConfigTitle.Add("CH7_PWM_FREQUENCY");
                    ConfigTitle.Add("CH0_PWM_DUTY");
                    ConfigTitle.Add("CH1_PWM_DUTY");
                    ConfigTitle.Add("CH2_PWM_DUTY");
                    ConfigTitle.Add("CH3_PWM_DUTY");
                    ConfigTitle.Add("CH4_PWM_DUTY");
                    ConfigTitle.Add("CH5_PWM_DUTY");
                    ConfigTitle.Add("CH6_PWM_DUTY");
                    ConfigTitle.Add("CH7_PWM_DUTY");
                    ConfigTitle.Add("CH0_PWM_PULSECNT");
                    ConfigTitle.Add("CH1_PWM_PULSECNT");
                    ConfigTitle.Add("CH2_PWM_PULSECNT");
                    ConfigTitle.Add("CH3_PWM_PULSECNT");
                    ConfigTitle.Add("CH4_PWM_PULSECNT");
                    ConfigTitle.Add("CH5_PWM_PULSECNT");
                    ConfigTitle.Add("CH6_PWM_PULSECNT");
                    ConfigTitle.Add("CH7_PWM_PULSECNT");
                    ConfigTitle.Add("CH0_PWM_PULSEMODE");
                    ConfigTitle.Add("CH1_PWM_PULSEMODE");
                    ConfigTitle.Add("CH2_PWM_PULSEMODE");
                    ConfigTitle.Add("CH3_PWM_PULSEMODE");
                    ConfigTitle.Add("CH4_PWM_PULSEMODE");
                    ConfigTitle.Add("CH5_PWM_PULSEMODE");
                    ConfigTitle.Add("CH6_PWM_PULSEMODE");
                    ConfigTitle.Add("CH7_PWM_PULSEMODE");
                    ConfigTitle.Add("CH0_PWM_TRIGSTATE");
                    ConfigTitle.Add("CH1_PWM_TRIGSTATE");
                    ConfigTitle.Add("CH2_PWM_TRIGSTATE");
                    ConfigTitle.Add("CH3_PWM_TRIGSTATE");
                    ConfigTitle.Add("CH4_PWM_TRIGSTATE");
                    ConfigTitle.Add("CH5_PWM_TRIGSTATE");
                    ConfigTitle.Add("CH6_PWM_TRIGSTATE");
                    ConfigTitle.Add("CH7_PWM_TRIGSTATE");
                    ConfigTitle.Add("CH0_PWM_SYNCSTATE");
                    ConfigTitle.Add("CH1_PWM_SYNCSTATE");
                    ConfigTitle.Add("CH2_PWM_SYNCSTATE");
                    ConfigTitle.Add("CH3_PWM_SYNCSTATE");
                    ConfigTitle.Add("CH4_PWM_SYNCSTATE");
                    ConfigTitle.Add("CH5_PWM_SYNCSTATE");
                    ConfigTitle.Add("CH6_PWM_SYNCSTATE");
                    ConfigTitle.Add("CH7_PWM_SYNCSTATE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");
                    ConfigTitle.Add("MODULE_RESPONSE_DELAY_TIME");
                    ConfigTitle.Add("SAVE_PWM");
                    // Positions match the titles one for one; the last two entries,
                    // MODULE_RESPONSE_DELAY_TIME and SAVE_PWM, pair with "7ERD0021W" and "24W21F".
                    // The "21W" tail still begins with "21", so SetCmd can parse it like the "21F"
                    // tails.
                    ConfigCmd.Add("2501500A0021F");
                    ConfigCmd.Add("245FF21F");
                    ConfigCmd.Add("7ED0121F");
                    ConfigCmd.Add("2430FFFFFFFF21F");
                    ConfigCmd.Add("2431FFFFFFFF21F");
                    ConfigCmd.Add("2432FFFFFFFF21F");
                    ConfigCmd.Add("2433FFFFFFFF21F");
                    ConfigCmd.Add("2434FFFFFFFF21F");
                    ConfigCmd.Add("2435FFFFFFFF21F");
                    ConfigCmd.Add("2436FFFFFFFF21F");
                    ConfigCmd.Add("2437FFFFFFFF21F");
                    ConfigCmd.Add("40P00000000021F");
                    ConfigCmd.Add("40P10000000021F");
                    ConfigCmd.Add("40P20000000021F");
                    ConfigCmd.Add("40P30000000021F");
                    ConfigCmd.Add("40P40000000021F");
                    ConfigCmd.Add("40P50000000021F");
                    ConfigCmd.Add("40P60000000021F");
                    ConfigCmd.Add("40P70000000021F");
                    ConfigCmd.Add("246021F");
                    ConfigCmd.Add("246121F");
                    ConfigCmd.Add("246221F");
                    ConfigCmd.Add("246321F");
                    ConfigCmd.Add("246421F");
                    ConfigCmd.Add("246521F");
                    ConfigCmd.Add("246621F");
                    ConfigCmd.Add("246721F");
                    ConfigCmd.Add("24C0F00100021F");
                    ConfigCmd.Add("24C1F00100021F");
                    ConfigCmd.Add("24C2F00100021F");
                    ConfigCmd.Add("24C3F00100021F");
                    ConfigCmd.Add("24C4F00100021F");
                    ConfigCmd.Add("24C5F00100021F");
                    ConfigCmd.Add("24C6F00100021F");
                    ConfigCmd.Add("24C7F00100021F");
                    ConfigCmd.Add("24C0D50.021F");
                    ConfigCmd.Add("24C1D50.021F");
                    ConfigCmd.Add("24C2D50.021F");
                    ConfigCmd.Add("24C3D50.021F");
                    ConfigCmd.Add("24C4D50.021F");
                    ConfigCmd.Add("24C5D50.021F");
                    ConfigCmd.Add("24C6D50.021F");
                    ConfigCmd.Add("24C7D50.021F");
                    ConfigCmd.Add("24C0P000121F");
                    ConfigCmd.Add("24C1P000121F");
                    ConfigCmd.Add("24C2P000121F");
                    ConfigCmd.Add("24C3P000121F");
                    ConfigCmd.Add("24C4P000121F");
                    ConfigCmd.Add("24C5P000121F");
                    ConfigCmd.Add("24C6P000121F");
                    ConfigCmd.Add("24C7P000121F");
                    ConfigCmd.Add("24C0M021F");
                    ConfigCmd.Add("24C1M021F");
                    ConfigCmd.Add("24C2M021F");
                    ConfigCmd.Add("24C3M021F");
                    ConfigCmd.Add("24C4M021F");
                    ConfigCmd.Add("24C5M021F");
                    ConfigCmd.Add("24C6M021F");
                    ConfigCmd.Add("24C7M021F");
                    ConfigCmd.Add("24C0T021F");
                    ConfigCmd.Add("24C1T021F");
                    ConfigCmd.Add("24C2T021F");
                    ConfigCmd.Add("24C3T021F");
                    ConfigCmd.Add("24C4T021F");
                    ConfigCmd.Add("24C5T021F");
                    ConfigCmd.Add("24C6T021F");
                    ConfigCmd.Add("24C7T021F");
                    ConfigCmd.Add("24C0N021F");
                    ConfigCmd.Add("24C1N021F");
                    ConfigCmd.Add("24C2N021F");
                    ConfigCmd.Add("24C3N021F");
                    ConfigCmd.Add("24C4N021F");
                    ConfigCmd.Add("24C5N021F");
                    ConfigCmd.Add("24C6N021F");
                    ConfigCmd.Add("24C7N021F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    ConfigCmd.Add("7ERD0021W");
                    ConfigCmd.Add("24W21F");
                    break;
                // 87H17 gets two pairs, MODULE_CONFIG and RESPONSE_DELAY_TIME.
                case "87H17":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");
                    ConfigCmd.Add("2501080A0021F");
                    ConfigCmd.Add("7ERD0021F");
                    break;
                // 87013 and the single-ID cases that follow share the two-pair shape MODULE_CONFIG
                // plus CHANNEL_ENABLE_STATUS; only the command text differs between them.
                case "87013":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigCmd.Add("2501200A0021F");
                    ConfigCmd.Add("2450F21F");
                    break;
                // 87017 and 87017R fall through to one shared body, so both get identical lists.
                case "87017":
                case "87017R":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigCmd.Add("2501080A0021F");
                    ConfigCmd.Add("245FF21F");
                    break;
                // Same two titles as 87017; only the MODULE_CONFIG command differs.
                case "87017RC":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigCmd.Add("25010D0A0021F");
                    ConfigCmd.Add("245FF21F");
                    break;
                // 87017ML, 87017A5 and 87017E5 are separate cases with identical contents, so a
                // change to one has to be repeated in the others to keep them equal.
                case "87017ML":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigCmd.Add("25011B0A0021F");
                    ConfigCmd.Add("245FF21F");
                    break;
                case "87017A5":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigCmd.Add("25011B0A0021F");
                    ConfigCmd.Add("245FF21F");
                    break;
                case "87017E5":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigCmd.Add("25011B0A0021F");
                    ConfigCmd.Add("245FF21F");
                    break;
                // The layout depends on aiCh: exactly 16 gives 18 pairs (2 shared + CH0 to CH15
                // ranges), and any other value gives 10 pairs (CH0 to CH7). aiCh is set by
                // UpdateConfigCmd or ChangeSingle_DifferentConfigCmd; when GetOffLineIO loads the
                // slot, whatever value the module already holds is used.
                case "87017D":
                    rlt = true;
                    if (io.module.aiCh == 16)
                    {
                        ConfigTitle.Add("MODULE_CONFIG");
                        ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                        ConfigTitle.Add("CH0_INPUT_RANGE");
                        ConfigTitle.Add("CH1_INPUT_RANGE");
                        ConfigTitle.Add("CH2_INPUT_RANGE");
                        ConfigTitle.Add("CH3_INPUT_RANGE");
                        ConfigTitle.Add("CH4_INPUT_RANGE");
                        ConfigTitle.Add("CH5_INPUT_RANGE");
                        ConfigTitle.Add("CH6_INPUT_RANGE");
                        ConfigTitle.Add("CH7_INPUT_RANGE");
                        ConfigTitle.Add("CH8_INPUT_RANGE");
                        ConfigTitle.Add("CH9_INPUT_RANGE");
                        ConfigTitle.Add("CH10_INPUT_RANGE");
                        ConfigTitle.Add("CH11_INPUT_RANGE");
                        ConfigTitle.Add("CH12_INPUT_RANGE");
                        ConfigTitle.Add("CH13_INPUT_RANGE");
                        ConfigTitle.Add("CH14_INPUT_RANGE");
                        ConfigTitle.Add("CH15_INPUT_RANGE");
                        // The MODULE_CONFIG command is the same in both layouts;
                        // CHANNEL_ENABLE_STATUS differs, "245FFFF21F" here against "245FF21F" in
                        // the 8-channel layout.
                        ConfigCmd.Add("2501000A0021F");
                        ConfigCmd.Add("245FFFF21F");
                        ConfigCmd.Add("247C0R0821F");
                        ConfigCmd.Add("247C1R0821F");
                        ConfigCmd.Add("247C2R0821F");
                        ConfigCmd.Add("247C3R0821F");
                        ConfigCmd.Add("247C4R0821F");
                        ConfigCmd.Add("247C5R0821F");
                        ConfigCmd.Add("247C6R0821F");
                        ConfigCmd.Add("247C7R0821F");
                        ConfigCmd.Add("247C8R0821F");
                        ConfigCmd.Add("247C9R0821F");
                        ConfigCmd.Add("247CAR0821F");
                        ConfigCmd.Add("247CBR0821F");
                        ConfigCmd.Add("247CCR0821F");
                        ConfigCmd.Add("247CDR0821F");
                        ConfigCmd.Add("247CER0821F");
                        ConfigCmd.Add("247CFR0821F");
                    }
                    else
                    {
                        // Eight-channel layout, used for any aiCh other than 16, including a value
                        // that was never set.
                        ConfigTitle.Add("MODULE_CONFIG");
                        ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                        ConfigTitle.Add("CH0_INPUT_RANGE");
                        ConfigTitle.Add("CH1_INPUT_RANGE");
                        ConfigTitle.Add("CH2_INPUT_RANGE");
                        ConfigTitle.Add("CH3_INPUT_RANGE");
                        ConfigTitle.Add("CH4_INPUT_RANGE");
                        ConfigTitle.Add("CH5_INPUT_RANGE");
                        ConfigTitle.Add("CH6_INPUT_RANGE");
                        ConfigTitle.Add("CH7_INPUT_RANGE");
                        ConfigCmd.Add("2501000A0021F");
                        ConfigCmd.Add("245FF21F");
                        ConfigCmd.Add("247C0R0821F");
                        ConfigCmd.Add("247C1R0821F");
                        ConfigCmd.Add("247C2R0821F");
                        ConfigCmd.Add("247C3R0821F");
                        ConfigCmd.Add("247C4R0821F");
                        ConfigCmd.Add("247C5R0821F");
                        ConfigCmd.Add("247C6R0821F");
                        ConfigCmd.Add("247C7R0821F");
                    }
                    break;
                // 87017Z builds its titles and its commands in two separate aiCh tests, and both
                // must use the same condition or the lists fall out of step. aiCh == 20 gives 22
                // pairs, anything else 12, the counts UpdateConfigCmd checks when it sets aiCh.
                case "87017Z":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH6_INPUT_RANGE");
                    ConfigTitle.Add("CH7_INPUT_RANGE");
                    ConfigTitle.Add("CH8_INPUT_RANGE");
                    ConfigTitle.Add("CH9_INPUT_RANGE");
                    // Ten more range titles, CH10 to CH19, only for the 20-channel layout.
                    if (io.module.aiCh == 20)
                    {
                        ConfigTitle.Add("CH10_INPUT_RANGE");
                        ConfigTitle.Add("CH11_INPUT_RANGE");
                        ConfigTitle.Add("CH12_INPUT_RANGE");
                        ConfigTitle.Add("CH13_INPUT_RANGE");
                        ConfigTitle.Add("CH14_INPUT_RANGE");
                        ConfigTitle.Add("CH15_INPUT_RANGE");
                        ConfigTitle.Add("CH16_INPUT_RANGE");
                        ConfigTitle.Add("CH17_INPUT_RANGE");
                        ConfigTitle.Add("CH18_INPUT_RANGE");
                        ConfigTitle.Add("CH19_INPUT_RANGE");
                    }

                    // Second test on the same condition, for the commands; it selects 22 or 12
                    // commands to match the 22 or 12 titles added above.
                    if (io.module.aiCh == 20)
                    {
                        ConfigCmd.Add("2501000A0021F");
                        ConfigCmd.Add("2450FFFFF21F");
                        ConfigCmd.Add("247C00R0821F");
                        ConfigCmd.Add("247C01R0821F");
                        ConfigCmd.Add("247C02R0821F");
                        ConfigCmd.Add("247C03R0821F");
                        ConfigCmd.Add("247C04R0821F");
                        ConfigCmd.Add("247C05R0821F");
                        ConfigCmd.Add("247C06R0821F");
                        ConfigCmd.Add("247C07R0821F");
                        ConfigCmd.Add("247C08R0821F");
                        ConfigCmd.Add("247C09R0821F");
                        ConfigCmd.Add("247C0AR0821F");
                        ConfigCmd.Add("247C0BR0821F");
                        ConfigCmd.Add("247C0CR0821F");
                        ConfigCmd.Add("247C0DR0821F");
                        ConfigCmd.Add("247C0ER0821F");
                        ConfigCmd.Add("247C0FR0821F");
                        ConfigCmd.Add("247C10R0821F");
                        ConfigCmd.Add("247C11R0821F");
                        ConfigCmd.Add("247C12R0821F");
                        ConfigCmd.Add("247C13R0821F");
                    }
                    else
                    {
                        // The 10-channel layout has its own CHANNEL_ENABLE_STATUS command,
                        // "24503FF21F", and range commands CH0 to CH9.
                        ConfigCmd.Add("2501000A0021F");
                        ConfigCmd.Add("24503FF21F");
                        ConfigCmd.Add("247C0R0821F");
                        ConfigCmd.Add("247C1R0821F");
                        ConfigCmd.Add("247C2R0821F");
                        ConfigCmd.Add("247C3R0821F");
                        ConfigCmd.Add("247C4R0821F");
                        ConfigCmd.Add("247C5R0821F");
                        ConfigCmd.Add("247C6R0821F");
                        ConfigCmd.Add("247C7R0821F");
                        ConfigCmd.Add("247C8R0821F");
                        ConfigCmd.Add("247C9R0821F");
                    }
                    break;
                // 87018 and 87018R share one body of 12 pairs: MODULE_CONFIG,
                // CHANNEL_ENABLE_STATUS, CJC_ENABLE_STATUS, MODULE_CJC_OFFSET and eight
                // per-channel CJC offsets.
                case "87018":
                case "87018R":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CJC_ENABLE_STATUS");
                    ConfigTitle.Add("MODULE_CJC_OFFSET");
                    ConfigTitle.Add("CH0_CJC_OFFSET");
                    ConfigTitle.Add("CH1_CJC_OFFSET");
                    ConfigTitle.Add("CH2_CJC_OFFSET");
                    ConfigTitle.Add("CH3_CJC_OFFSET");
                    ConfigTitle.Add("CH4_CJC_OFFSET");
                    ConfigTitle.Add("CH5_CJC_OFFSET");
                    ConfigTitle.Add("CH6_CJC_OFFSET");
                    ConfigTitle.Add("CH7_CJC_OFFSET");
                    ConfigCmd.Add("2501050A0021F");
                    ConfigCmd.Add("245FF21F");
                    ConfigCmd.Add("7EC121F");
                    ConfigCmd.Add("249+000021F");
                    ConfigCmd.Add("249+0000C021F");
                    ConfigCmd.Add("249+0000C121F");
                    ConfigCmd.Add("249+0000C221F");
                    ConfigCmd.Add("249+0000C321F");
                    ConfigCmd.Add("249+0000C421F");
                    ConfigCmd.Add("249+0000C521F");
                    ConfigCmd.Add("249+0000C621F");
                    ConfigCmd.Add("249+0000C721F");
                    break;
                // 87018P gets 20 pairs: the same 12 as 87018 except for a different MODULE_CONFIG
                // command, followed by eight input ranges.
                case "87018P":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CJC_ENABLE_STATUS");
                    ConfigTitle.Add("MODULE_CJC_OFFSET");
                    ConfigTitle.Add("CH0_CJC_OFFSET");
                    ConfigTitle.Add("CH1_CJC_OFFSET");
                    ConfigTitle.Add("CH2_CJC_OFFSET");
                    ConfigTitle.Add("CH3_CJC_OFFSET");
                    ConfigTitle.Add("CH4_CJC_OFFSET");
                    ConfigTitle.Add("CH5_CJC_OFFSET");
                    ConfigTitle.Add("CH6_CJC_OFFSET");
                    ConfigTitle.Add("CH7_CJC_OFFSET");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH6_INPUT_RANGE");
                    ConfigTitle.Add("CH7_INPUT_RANGE");
                    ConfigCmd.Add("2501000A0021F");
                    ConfigCmd.Add("245FF21F");
                    ConfigCmd.Add("7EC121F");
                    ConfigCmd.Add("249+000021F");
                    ConfigCmd.Add("249+0000C021F");
                    ConfigCmd.Add("249+0000C121F");
                    ConfigCmd.Add("249+0000C221F");
                    ConfigCmd.Add("249+0000C321F");
                    ConfigCmd.Add("249+0000C421F");
                    ConfigCmd.Add("249+0000C521F");
                    ConfigCmd.Add("249+0000C621F");
                    ConfigCmd.Add("249+0000C721F");
                    ConfigCmd.Add("247C0R0521F");
                    ConfigCmd.Add("247C1R0521F");
                    ConfigCmd.Add("247C2R0521F");
                    ConfigCmd.Add("247C3R0521F");
                    ConfigCmd.Add("247C4R0521F");
                    ConfigCmd.Add("247C5R0521F");
                    ConfigCmd.Add("247C6R0521F");
                    ConfigCmd.Add("247C7R0521F");
                    break;
                // 87019, 87019P and 87019R fall through to one shared body of 28 pairs: the 12
                // CJC-related entries, eight input ranges and eight temperature offsets.
                case "87019":
                case "87019P":
                case "87019R":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CJC_ENABLE_STATUS");
                    ConfigTitle.Add("MODULE_CJC_OFFSET");
                    ConfigTitle.Add("CH0_CJC_OFFSET");
                    ConfigTitle.Add("CH1_CJC_OFFSET");
                    ConfigTitle.Add("CH2_CJC_OFFSET");
                    ConfigTitle.Add("CH3_CJC_OFFSET");
                    ConfigTitle.Add("CH4_CJC_OFFSET");
                    ConfigTitle.Add("CH5_CJC_OFFSET");
                    ConfigTitle.Add("CH6_CJC_OFFSET");
                    ConfigTitle.Add("CH7_CJC_OFFSET");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH6_INPUT_RANGE");
                    ConfigTitle.Add("CH7_INPUT_RANGE");
                    ConfigTitle.Add("CH0_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH1_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH2_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH3_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH4_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH5_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH6_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH7_TEMPERATURE_OFFSET");
                    ConfigCmd.Add("2501000A0021F");
                    ConfigCmd.Add("245FF21F");
                    ConfigCmd.Add("7EC121F");
                    ConfigCmd.Add("249+000021F");
                    ConfigCmd.Add("249+0000C021F");
                    ConfigCmd.Add("249+0000C121F");
                    ConfigCmd.Add("249+0000C221F");
                    ConfigCmd.Add("249+0000C321F");
                    ConfigCmd.Add("249+0000C421F");
                    ConfigCmd.Add("249+0000C521F");
                    ConfigCmd.Add("249+0000C621F");
                    ConfigCmd.Add("249+0000C721F");
                    ConfigCmd.Add("247C0R0821F");
                    ConfigCmd.Add("247C1R0821F");
                    ConfigCmd.Add("247C2R0821F");
                    ConfigCmd.Add("247C3R0821F");
                    ConfigCmd.Add("247C4R0821F");
                    ConfigCmd.Add("247C5R0821F");
                    ConfigCmd.Add("247C6R0821F");
                    ConfigCmd.Add("247C7R0821F");
                    ConfigCmd.Add("40A2C0T0021F");
                    ConfigCmd.Add("40A2C1T0021F");
                    ConfigCmd.Add("40A2C2T0021F");
                    ConfigCmd.Add("40A2C3T0021F");
                    ConfigCmd.Add("40A2C4T0021F");
                    ConfigCmd.Add("40A2C5T0021F");
                    ConfigCmd.Add("40A2C6T0021F");
                    ConfigCmd.Add("40A2C7T0021F");
                    break;
                // 87019Z gets 34 pairs, the 87019 pattern extended to ten channels, CH0 to CH9, in
                // each per-channel group.
                case "87019Z":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CJC_ENABLE_STATUS");
                    ConfigTitle.Add("MODULE_CJC_OFFSET");
                    ConfigTitle.Add("CH0_CJC_OFFSET");
                    ConfigTitle.Add("CH1_CJC_OFFSET");
                    ConfigTitle.Add("CH2_CJC_OFFSET");
                    ConfigTitle.Add("CH3_CJC_OFFSET");
                    ConfigTitle.Add("CH4_CJC_OFFSET");
                    ConfigTitle.Add("CH5_CJC_OFFSET");
                    ConfigTitle.Add("CH6_CJC_OFFSET");
                    ConfigTitle.Add("CH7_CJC_OFFSET");
                    ConfigTitle.Add("CH8_CJC_OFFSET");
                    ConfigTitle.Add("CH9_CJC_OFFSET");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH6_INPUT_RANGE");
                    ConfigTitle.Add("CH7_INPUT_RANGE");
                    ConfigTitle.Add("CH8_INPUT_RANGE");
                    ConfigTitle.Add("CH9_INPUT_RANGE");
                    ConfigTitle.Add("CH0_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH1_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH2_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH3_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH4_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH5_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH6_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH7_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH8_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH9_TEMPERATURE_OFFSET");
                    ConfigCmd.Add("2501000A0021F");
                    ConfigCmd.Add("24503FF21F");
                    ConfigCmd.Add("7EC121F");
                    ConfigCmd.Add("249+000021F");
                    ConfigCmd.Add("249+0000C021F");
                    ConfigCmd.Add("249+0000C121F");
                    ConfigCmd.Add("249+0000C221F");
                    ConfigCmd.Add("249+0000C321F");
                    ConfigCmd.Add("249+0000C421F");
                    ConfigCmd.Add("249+0000C521F");
                    ConfigCmd.Add("249+0000C621F");
                    ConfigCmd.Add("249+0000C721F");
                    ConfigCmd.Add("249+0000C821F");
                    ConfigCmd.Add("249+0000C921F");
                    ConfigCmd.Add("247C0R0821F");
                    ConfigCmd.Add("247C1R0821F");
                    ConfigCmd.Add("247C2R0821F");
                    ConfigCmd.Add("247C3R0821F");
                    ConfigCmd.Add("247C4R0821F");
                    ConfigCmd.Add("247C5R0821F");
                    ConfigCmd.Add("247C6R0821F");
                    ConfigCmd.Add("247C7R0821F");
                    ConfigCmd.Add("247C8R0821F");
                    ConfigCmd.Add("247C9R0821F");
                    ConfigCmd.Add("40A2C0T0021F");
                    ConfigCmd.Add("40A2C1T0021F");
                    ConfigCmd.Add("40A2C2T0021F");
                    ConfigCmd.Add("40A2C3T0021F");
                    ConfigCmd.Add("40A2C4T0021F");
                    ConfigCmd.Add("40A2C5T0021F");
                    ConfigCmd.Add("40A2C6T0021F");
                    ConfigCmd.Add("40A2C7T0021F");
                    ConfigCmd.Add("40A2C8T0021F");
                    ConfigCmd.Add("40A2C9T0021F");
                    break;
                // 87018Z gets 24 pairs: 14 CJC-related entries for ten channels plus ten input
                // ranges, without temperature offsets.
                case "87018Z":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CJC_ENABLE_STATUS");
                    ConfigTitle.Add("MODULE_CJC_OFFSET");
                    ConfigTitle.Add("CH0_CJC_OFFSET");
                    ConfigTitle.Add("CH1_CJC_OFFSET");
                    ConfigTitle.Add("CH2_CJC_OFFSET");
                    ConfigTitle.Add("CH3_CJC_OFFSET");
                    ConfigTitle.Add("CH4_CJC_OFFSET");
                    ConfigTitle.Add("CH5_CJC_OFFSET");
                    ConfigTitle.Add("CH6_CJC_OFFSET");
                    ConfigTitle.Add("CH7_CJC_OFFSET");
                    ConfigTitle.Add("CH8_CJC_OFFSET");
                    ConfigTitle.Add("CH9_CJC_OFFSET");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH6_INPUT_RANGE");
                    ConfigTitle.Add("CH7_INPUT_RANGE");
                    ConfigTitle.Add("CH8_INPUT_RANGE");
                    ConfigTitle.Add("CH9_INPUT_RANGE");
                    ConfigCmd.Add("2501000A0021F");
                    ConfigCmd.Add("24503FF21F");
                    ConfigCmd.Add("7EC121F");
                    ConfigCmd.Add("249+000021F");
                    ConfigCmd.Add("249+0000C021F");
                    ConfigCmd.Add("249+0000C121F");
                    ConfigCmd.Add("249+0000C221F");
                    ConfigCmd.Add("249+0000C321F");
                    ConfigCmd.Add("249+0000C421F");
                    ConfigCmd.Add("249+0000C521F");
                    ConfigCmd.Add("249+0000C621F");
                    ConfigCmd.Add("249+0000C721F");
                    ConfigCmd.Add("249+0000C821F");
                    ConfigCmd.Add("249+0000C921F");
                    ConfigCmd.Add("247C0R0521F");
                    ConfigCmd.Add("247C1R0521F");
                    ConfigCmd.Add("247C2R0521F");
                    ConfigCmd.Add("247C3R0521F");
                    ConfigCmd.Add("247C4R0521F");
                    ConfigCmd.Add("247C5R0521F");
                    ConfigCmd.Add("247C6R0521F");
                    ConfigCmd.Add("247C7R0521F");
                    ConfigCmd.Add("247C8R0521F");
                    ConfigCmd.Add("247C9R0521F");
                    break;
                // 87015 and 87015P share 16 pairs covering seven channels, CH0 to CH6: two module
                // entries, seven input ranges and seven temperature offsets.
                case "87015":
                case "87015P":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH6_INPUT_RANGE");
                    ConfigTitle.Add("CH0_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH1_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH2_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH3_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH4_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH5_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH6_TEMPERATURE_OFFSET");
                    ConfigCmd.Add("2501000A0021F");
                    ConfigCmd.Add("2457F21F");
                    ConfigCmd.Add("247C0R2021F");
                    ConfigCmd.Add("247C1R2021F");
                    ConfigCmd.Add("247C2R2021F");
                    ConfigCmd.Add("247C3R2021F");
                    ConfigCmd.Add("247C4R2021F");
                    ConfigCmd.Add("247C5R2021F");
                    ConfigCmd.Add("247C6R2021F");
                    ConfigCmd.Add("40A2C0T0021F");
                    ConfigCmd.Add("40A2C1T0021F");
                    ConfigCmd.Add("40A2C2T0021F");
                    ConfigCmd.Add("40A2C3T0021F");
                    ConfigCmd.Add("40A2C4T0021F");
                    ConfigCmd.Add("40A2C5T0021F");
                    ConfigCmd.Add("40A2C6T0021F");
                    break;
                // 87015T gets 10 pairs covering eight channels, with input ranges only.
                case "87015T":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH6_INPUT_RANGE");
                    ConfigTitle.Add("CH7_INPUT_RANGE");
                    ConfigCmd.Add("2501000A0021F");
                    ConfigCmd.Add("245FF21F");
                    ConfigCmd.Add("247C0R6021F");
                    ConfigCmd.Add("247C1R6021F");
                    ConfigCmd.Add("247C2R6021F");
                    ConfigCmd.Add("247C3R6021F");
                    ConfigCmd.Add("247C4R6021F");
                    ConfigCmd.Add("247C5R6021F");
                    ConfigCmd.Add("247C6R6021F");
                    ConfigCmd.Add("247C7R6021F");
                    break;
                // 87005 gets 63 pairs: two module entries, eight-channel groups of ranges,
                // temperature offsets, low alarms and high alarms, then DO_POWER_ON_SAFE_VALUE,
                // TEMPERATURE_FORMAT, 24 user-define values and three closing entries.
                case "87005":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH6_INPUT_RANGE");
                    ConfigTitle.Add("CH7_INPUT_RANGE");
                    ConfigTitle.Add("CH0_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH1_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH2_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH3_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH4_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH5_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH6_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH7_TEMPERATURE_OFFSET");
                    ConfigTitle.Add("CH0_LOW_ALARM");
                    ConfigTitle.Add("CH1_LOW_ALARM");
                    ConfigTitle.Add("CH2_LOW_ALARM");
                    ConfigTitle.Add("CH3_LOW_ALARM");
                    ConfigTitle.Add("CH4_LOW_ALARM");
                    ConfigTitle.Add("CH5_LOW_ALARM");
                    ConfigTitle.Add("CH6_LOW_ALARM");
                    ConfigTitle.Add("CH7_LOW_ALARM");
                    ConfigTitle.Add("CH0_HIGH_ALARM");
                    ConfigTitle.Add("CH1_HIGH_ALARM");
                    ConfigTitle.Add("CH2_HIGH_ALARM");
                    ConfigTitle.Add("CH3_HIGH_ALARM");
                    ConfigTitle.Add("CH4_HIGH_ALARM");
                    ConfigTitle.Add("CH5_HIGH_ALARM");
                    ConfigTitle.Add("CH6_HIGH_ALARM");
                    ConfigTitle.Add("CH7_HIGH_ALARM");
                    ConfigTitle.Add("DO_POWER_ON_SAFE_VALUE");
                    ConfigTitle.Add("TEMPERATURE_FORMAT");
                    ConfigTitle.Add("T70_USER_DEFINE_VALUE_A");
                    ConfigTitle.Add("T70_USER_DEFINE_VALUE_B");
                    ConfigTitle.Add("T70_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("T71_USER_DEFINE_VALUE_A");
                    ConfigTitle.Add("T71_USER_DEFINE_VALUE_B");
                    ConfigTitle.Add("T71_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("T72_USER_DEFINE_VALUE_A");
                    ConfigTitle.Add("T72_USER_DEFINE_VALUE_B");
                    ConfigTitle.Add("T72_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("T73_USER_DEFINE_VALUE_A");
                    ConfigTitle.Add("T73_USER_DEFINE_VALUE_B");
                    ConfigTitle.Add("T73_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("T74_USER_DEFINE_VALUE_A");
                    ConfigTitle.Add("T74_USER_DEFINE_VALUE_B");
                    ConfigTitle.Add("T74_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("T75_USER_DEFINE_VALUE_A");
                    ConfigTitle.Add("T75_USER_DEFINE_VALUE_B");
                    ConfigTitle.Add("T75_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("T76_USER_DEFINE_VALUE_A");
                    ConfigTitle.Add("T76_USER_DEFINE_VALUE_B");
                    ConfigTitle.Add("T76_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("T77_USER_DEFINE_VALUE_A");
                    ConfigTitle.Add("T77_USER_DEFINE_VALUE_B");
                    ConfigTitle.Add("T77_USER_DEFINE_VALUE_C");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");
                    ConfigTitle.Add("RESPONSE_DELAY_TIME");
                    ConfigCmd.Add("2501000A0021F");
                    ConfigCmd.Add("245FF21F");
                    ConfigCmd.Add("247C0R6021F");
                    ConfigCmd.Add("247C1R6021F");
                    ConfigCmd.Add("247C2R6021F");
                    ConfigCmd.Add("247C3R6021F");
                    ConfigCmd.Add("247C4R6021F");
                    ConfigCmd.Add("247C5R6021F");
                    ConfigCmd.Add("247C6R6021F");
                    ConfigCmd.Add("247C7R6021F");
                    ConfigCmd.Add("40A2C0T0021F");
                    ConfigCmd.Add("40A2C1T0021F");
                    ConfigCmd.Add("40A2C2T0021F");
                    ConfigCmd.Add("40A2C3T0021F");
                    ConfigCmd.Add("40A2C4T0021F");
                    ConfigCmd.Add("40A2C5T0021F");
                    ConfigCmd.Add("40A2C6T0021F");
                    ConfigCmd.Add("40A2C7T0021F");
                    ConfigCmd.Add("40DLC021F");
                    ConfigCmd.Add("40DLC121F");
                    ConfigCmd.Add("40DLC221F");
                    ConfigCmd.Add("40DLC321F");
                    ConfigCmd.Add("40DLC421F");
                    ConfigCmd.Add("40DLC521F");
                    ConfigCmd.Add("40DLC621F");
                    ConfigCmd.Add("40DLC721F");
                    ConfigCmd.Add("40DHC021F");
                    ConfigCmd.Add("40DHC121F");
                    ConfigCmd.Add("40DHC221F");
                    ConfigCmd.Add("40DHC321F");
                    ConfigCmd.Add("40DHC421F");
                    ConfigCmd.Add("40DHC521F");
                    ConfigCmd.Add("40DHC621F");
                    ConfigCmd.Add("40DHC721F");
                    ConfigCmd.Add("7E5000021F");
                    ConfigCmd.Add("7EDC21F");
                    // The T70 to T77 user-define entries come in A, B, C order for each group,
                    // matching the titles; every group uses the same three command texts apart
                    // from its group label.
                    ConfigCmd.Add("40SAT70C3A86F00B21F");
                    ConfigCmd.Add("40SBT70C397AB12C21F");
                    ConfigCmd.Add("40SCT70C3428615B21F");
                    ConfigCmd.Add("40SAT71C3A86F00B21F");
                    ConfigCmd.Add("40SBT71C397AB12C21F");
                    ConfigCmd.Add("40SCT71C3428615B21F");
                    ConfigCmd.Add("40SAT72C3A86F00B21F");
                    ConfigCmd.Add("40SBT72C397AB12C21F");
                    ConfigCmd.Add("40SCT72C3428615B21F");
                    ConfigCmd.Add("40SAT73C3A86F00B21F");
                    ConfigCmd.Add("40SBT73C397AB12C21F");
                    ConfigCmd.Add("40SCT73C3428615B21F");
                    ConfigCmd.Add("40SAT74C3A86F00B21F");
                    ConfigCmd.Add("40SBT74C397AB12C21F");
                    ConfigCmd.Add("40SCT74C3428615B21F");
                    ConfigCmd.Add("40SAT75C3A86F00B21F");
                    ConfigCmd.Add("40SBT75C397AB12C21F");
                    ConfigCmd.Add("40SCT75C3428615B21F");
                    ConfigCmd.Add("40SAT76C3A86F00B21F");
                    ConfigCmd.Add("40SBT76C397AB12C21F");
                    ConfigCmd.Add("40SCT76C3428615B21F");
                    ConfigCmd.Add("40SAT77C3A86F00B21F");
                    ConfigCmd.Add("40SBT77C397AB12C21F");
                    ConfigCmd.Add("40SCT77C3428615B21F");
                    // The last three commands pair with SET_WDT_STATUS_TIMER, CLEAR_WDT_FLAG and
                    // RESPONSE_DELAY_TIME, in that order.
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    ConfigCmd.Add("7ERD0021F");
                    break;
                // 87016 gets 23 pairs covering two input channels, linear-mapping entries for each
                // of them, alarm limits and watchdog entries.
                case "87016":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("MODULE_SAMPLERATE");
                    ConfigTitle.Add("HALF_BRIGDE");
                    ConfigTitle.Add("EXCITATION_AO");
                    ConfigTitle.Add("AO_POWER_ON_VALUE");
                    ConfigTitle.Add("LINEAR_MAPPING_STATUS");
                    ConfigTitle.Add("CH0_LO_SOURCE_LINEAR_MAP");
                    ConfigTitle.Add("CH0_HI_SOURCE_LINEAR_MAP");
                    ConfigTitle.Add("CH0_LO_TARGET_LINEAR_MAP");
                    ConfigTitle.Add("CH0_HI_TARGET_LINEAR_MAP");
                    ConfigTitle.Add("CH1_LO_SOURCE_LINEAR_MAP");
                    ConfigTitle.Add("CH1_HI_SOURCE_LINEAR_MAP");
                    ConfigTitle.Add("CH1_LO_TARGET_LINEAR_MAP");
                    ConfigTitle.Add("CH1_HI_TARGET_LINEAR_MAP");
                    ConfigTitle.Add("SET_LOW_ALARM_LIMIT");
                    ConfigTitle.Add("SET_HIGH_ALARM_LIMIT");
                    ConfigTitle.Add("SET_ALARM_STATUS");
                    ConfigTitle.Add("DO_POWER_ON_SAFE_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");
                    // Several 87016 commands start with "40" or "7E" rather than "24", so a SetCmd
                    // call for, say, LINEAR_MAPPING_STATUS ("40A021F") must pass "40" as its head.
                    ConfigCmd.Add("2501000A0021F");
                    ConfigCmd.Add("2450321F");
                    ConfigCmd.Add("247C0R0521F");
                    ConfigCmd.Add("247C1R0521F");
                    ConfigCmd.Add("7ED0021F");
                    ConfigCmd.Add("7EHB0021F");
                    ConfigCmd.Add("24S+00.00021F");
                    ConfigCmd.Add("24S21F");
                    ConfigCmd.Add("40A021F");
                    ConfigCmd.Add("406C0L-2.500021F");
                    ConfigCmd.Add("406C0H+2.500021F");
                    ConfigCmd.Add("407C0L-2.500021F");
                    ConfigCmd.Add("407C0H+2.500021F");
                    ConfigCmd.Add("406C1L-2.500021F");
                    ConfigCmd.Add("406C1H+2.500021F");
                    ConfigCmd.Add("407C1L-2.500021F");
                    ConfigCmd.Add("407C1H+2.500021F");
                    ConfigCmd.Add("40LO-2.500021F");
                    ConfigCmd.Add("40HI+2.500021F");
                    ConfigCmd.Add("40DA21F");
                    ConfigCmd.Add("7E5000021F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;
                // Eleven IDs fall through to one body with a single MODULE_CONFIG pair, so GetCmd
                // finds no other name for them.
                case "87040":
                case "87046":
                case "87046W":
                case "87051":
                case "87052":
                case "87053":
                case "87053ML":
                case "87053A5":
                case "87053E5":
                case "87058":
                case "87059":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigCmd.Add("2501400A0021F");
                    break;
                // 87041 gets 13 pairs. The entries for COMPARE_DO_SAFE_VALUE, DO_SAFE_VALUE,
                // COMPARE_DO_POWER and DO_POWER_ON_VALUE end in "3EF", so SetCmd returns ">" for
                // them; the others end in tails starting "21" and return "!" plus aa.
                case "87041":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("READ_DO_SAFE_VALUE");
                    ConfigTitle.Add("COMPARE_DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE");
                    ConfigTitle.Add("READ_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("COMPARE_DO_POWER");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAGE");
                    ConfigCmd.Add("2501400A0021F");
                    ConfigCmd.Add("7E4S21R");
                    ConfigCmd.Add("40000000003EF");
                    ConfigCmd.Add("7E6S0000000021P");
                    ConfigCmd.Add("40000000003EF");
                    ConfigCmd.Add("7E5S21F");
                    ConfigCmd.Add("7E4P21R");
                    ConfigCmd.Add("40000000003EF");
                    ConfigCmd.Add("7E6P0000000021P");
                    ConfigCmd.Add("40000000003EF");
                    ConfigCmd.Add("7E5P21F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;
                // 87037, 87057P, 87057 and 87061 share the 87041 title list; their commands have
                // the same heads and tails with shorter middles.
                case "87037":
                case "87057P":
                case "87057":
                case "87061":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("READ_DO_SAFE_VALUE");
                    ConfigTitle.Add("COMPARE_DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE");
                    ConfigTitle.Add("READ_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("COMPARE_DO_POWER");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAGE");
                    ConfigCmd.Add("2501400A0021F");
                    ConfigCmd.Add("7E4S21R");
                    ConfigCmd.Add("4000003EF");
                    ConfigCmd.Add("7E6S000021P");
                    ConfigCmd.Add("4000003EF");
                    ConfigCmd.Add("7E5S21F");
                    ConfigCmd.Add("7E4P21R");
                    ConfigCmd.Add("4000003EF");
                    ConfigCmd.Add("7E6P000021P");
                    ConfigCmd.Add("4000003EF");
                    ConfigCmd.Add("7E5P21F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;
                // 87064 uses the same 13 titles with its own command texts.
                case "87064":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("READ_DO_SAFE_VALUE");
                    ConfigTitle.Add("COMPARE_DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE");
                    ConfigTitle.Add("READ_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("COMPARE_DO_POWER");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAGE");
                    ConfigCmd.Add("2501400A0021F");
                    ConfigCmd.Add("7E4S21R");
                    ConfigCmd.Add("40003EF");
                    ConfigCmd.Add("7E6S0021P");
                    ConfigCmd.Add("40003EF");
                    ConfigCmd.Add("7E5S21F");
                    ConfigCmd.Add("7E4P21R");
                    ConfigCmd.Add("40003EF");
                    ConfigCmd.Add("7E6P0021P");
                    ConfigCmd.Add("40003EF");
                    ConfigCmd.Add("7E5P21F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;
                // 87065, 87066, 87068 and 87069 share a body whose contents are identical to the
                // 87064 case.
                case "87065":
                case "87066":
                case "87068":
                case "87069":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("READ_DO_SAFE_VALUE");
                    ConfigTitle.Add("COMPARE_DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE");
                    ConfigTitle.Add("READ_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("COMPARE_DO_POWER");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAGE");
                    ConfigCmd.Add("2501400A0021F");
                    ConfigCmd.Add("7E4S21R");
                    ConfigCmd.Add("40003EF");
                    ConfigCmd.Add("7E6S0021P");
                    ConfigCmd.Add("40003EF");
                    ConfigCmd.Add("7E5S21F");
                    ConfigCmd.Add("7E4P21R");
                    ConfigCmd.Add("40003EF");
                    ConfigCmd.Add("7E6P0021P");
                    ConfigCmd.Add("40003EF");
                    ConfigCmd.Add("7E5P21F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;
                // 87042, 87054, 87055 and 87063 share the same 13 titles; here the compare entries
                // use "4000003EF" while the value entries use "40003EF".
                case "87042":
                case "87054":
                case "87055":
                case "87063":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("READ_DO_SAFE_VALUE");
                    ConfigTitle.Add("COMPARE_DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE");
                    ConfigTitle.Add("READ_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("COMPARE_DO_POWER");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAGE");
                    ConfigCmd.Add("2501400A0021F");
                    ConfigCmd.Add("7E4S21R");
                    ConfigCmd.Add("4000003EF");
                    ConfigCmd.Add("7E6S0021P");
                    ConfigCmd.Add("40003EF");
                    ConfigCmd.Add("7E5S21F");
                    ConfigCmd.Add("7E4P21R");
                    ConfigCmd.Add("4000003EF");
                    ConfigCmd.Add("7E6P0021P");
                    ConfigCmd.Add("40003EF");
                    ConfigCmd.Add("7E5P21F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;
                // 87211 uses the same 13 titles with the shortest command texts of this family.
                case "87211":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("READ_DO_SAFE_VALUE");
                    ConfigTitle.Add("COMPARE_DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("DO_SAFE_VALUE");
                    ConfigTitle.Add("SET_DO_SAFE_VALUE");
                    ConfigTitle.Add("READ_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("COMPARE_DO_POWER");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_DO_POWER_ON_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAGE");
                    ConfigCmd.Add("2501400A0021F");
                    ConfigCmd.Add("7E4S21R");
                    ConfigCmd.Add("4003EF");
                    ConfigCmd.Add("7E6S021P");
                    ConfigCmd.Add("4003EF");
                    ConfigCmd.Add("7E5S21F");
                    ConfigCmd.Add("7E4P21R");
                    ConfigCmd.Add("4003EF");
                    ConfigCmd.Add("7E6P021P");
                    ConfigCmd.Add("4003EF");
                    ConfigCmd.Add("7E5P21F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;
                // 87089 gets three pairs: MODULE_CONFIG, VW_FREQUENCY_INDEX and VW_TRIGGER_TIME.
                case "87089":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("VW_FREQUENCY_INDEX");
                    ConfigTitle.Add("VW_TRIGGER_TIME");
                    ConfigCmd.Add("2501400A0021F");
                    ConfigCmd.Add("24VS021F");
                    ConfigCmd.Add("24G0021F");
                    break;
                // 87024 and 87024D share 43 pairs: MODULE_CONFIG, ten entries for each of channels
                // 0 to 3, then two watchdog entries.
                case "87024":
                case "87024D":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CH0_READ_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH0_COMPARE_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH0_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH0_AO_FOR_SAFE");
                    ConfigTitle.Add("CH0_SET_AO_SAFE");
                    ConfigTitle.Add("CH0_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH0_AO_FOR_POWER");
                    ConfigTitle.Add("CH0_SET_AO_POWER");
                    ConfigTitle.Add("CH1_READ_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH1_COMPARE_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH1_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH1_AO_FOR_SAFE");
                    ConfigTitle.Add("CH1_SET_AO_SAFE");
                    ConfigTitle.Add("CH1_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH1_AO_FOR_POWER");
                    ConfigTitle.Add("CH1_SET_AO_POWER");
                    ConfigTitle.Add("CH2_READ_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH2_COMPARE_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH2_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH2_AO_FOR_SAFE");
                    ConfigTitle.Add("CH2_SET_AO_SAFE");
                    ConfigTitle.Add("CH2_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH2_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH2_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH2_AO_FOR_POWER");
                    ConfigTitle.Add("CH2_SET_AO_POWER");
                    ConfigTitle.Add("CH3_READ_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH3_COMPARE_AO_SAFE_VALUE");
                    ConfigTitle.Add("CH3_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH3_AO_FOR_SAFE");
                    ConfigTitle.Add("CH3_SET_AO_SAFE");
                    ConfigTitle.Add("CH3_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH3_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH3_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH3_AO_FOR_POWER");
                    ConfigTitle.Add("CH3_SET_AO_POWER");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");
                    ConfigCmd.Add("2501330A0021F");
                    // Heads vary inside each channel block ("7E", "23", "24"), so SetCmd needs the
                    // head of the specific entry: CH0_COMPARE_AO_SAFE_VALUE pairs with
                    // "23+00.0003EF" and only accepts "23". That entry's "3EF" tail also makes
                    // SetCmd return ">".
                    ConfigCmd.Add("7E4021R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6S0+00.00021P");
                    ConfigCmd.Add("230+00.0003EF");
                    ConfigCmd.Add("7E5021F");
                    ConfigCmd.Add("247021R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P0+00.00021P");
                    ConfigCmd.Add("230+00.0003EF");
                    ConfigCmd.Add("244021F");
                    ConfigCmd.Add("7E4121R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6S1+00.00021P");
                    ConfigCmd.Add("231+00.0003EF");
                    ConfigCmd.Add("7E5121F");
                    ConfigCmd.Add("247121R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P1+00.00021P");
                    ConfigCmd.Add("231+00.0003EF");
                    ConfigCmd.Add("244121F");
                    ConfigCmd.Add("7E4221R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6S2+00.00021P");
                    ConfigCmd.Add("232+00.0003EF");
                    ConfigCmd.Add("7E5221F");
                    ConfigCmd.Add("247221R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P2+00.00021P");
                    ConfigCmd.Add("232+00.0003EF");
                    ConfigCmd.Add("244221F");
                    ConfigCmd.Add("7E4321R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6S3+00.00021P");
                    ConfigCmd.Add("233+00.0003EF");
                    ConfigCmd.Add("7E5321F");
                    ConfigCmd.Add("247321R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P3+00.00021P");
                    ConfigCmd.Add("233+00.0003EF");
                    ConfigCmd.Add("244321F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;
                // 87028C gets 59 pairs: MODULE_CONFIG, seven entries for each of channels 0 to 7,
                // then two watchdog entries.
                case "87028C":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CH0_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH0_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH0_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH0_AO_FOR_POWER");
                    ConfigTitle.Add("CH0_SET_AO_POWER");
                    ConfigTitle.Add("CH1_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH1_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH1_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH1_AO_FOR_POWER");
                    ConfigTitle.Add("CH1_SET_AO_POWER");
                    ConfigTitle.Add("CH2_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH2_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH2_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH2_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH2_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH2_AO_FOR_POWER");
                    ConfigTitle.Add("CH2_SET_AO_POWER");
                    ConfigTitle.Add("CH3_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH3_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH3_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH3_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH3_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH3_AO_FOR_POWER");
                    ConfigTitle.Add("CH3_SET_AO_POWER");
                    ConfigTitle.Add("CH4_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH4_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH4_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH4_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH4_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH4_AO_FOR_POWER");
                    ConfigTitle.Add("CH4_SET_AO_POWER");
                    ConfigTitle.Add("CH5_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH5_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH5_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH5_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH5_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH5_AO_FOR_POWER");
                    ConfigTitle.Add("CH5_SET_AO_POWER");
                    ConfigTitle.Add("CH6_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH6_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH6_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH6_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH6_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH6_AO_FOR_POWER");
                    ConfigTitle.Add("CH6_SET_AO_POWER");
                    ConfigTitle.Add("CH7_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH7_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH7_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH7_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH7_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH7_AO_FOR_POWER");
                    ConfigTitle.Add("CH7_SET_AO_POWER");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");
                    // Commands run channel by channel in the same seven-entry order as the titles,
                    // starting with CH0_SET_RANGE_SLEW at position 1 ("24900021F").
                    ConfigCmd.Add("25013F0A0021F");
                    ConfigCmd.Add("24900021F");
                    ConfigCmd.Add("7E6S0+00.00021P");
                    ConfigCmd.Add("7E7021R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P0+00.00021P");
                    ConfigCmd.Add("230+00.0003EF");
                    ConfigCmd.Add("244021F");
                    ConfigCmd.Add("24910021F");
                    ConfigCmd.Add("7E6S1+00.00021P");
                    ConfigCmd.Add("7E7121R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P1+00.00021P");
                    ConfigCmd.Add("231+00.0003EF");
                    ConfigCmd.Add("244121F");
                    ConfigCmd.Add("24920021F");
                    ConfigCmd.Add("7E6S2+00.00021P");
                    ConfigCmd.Add("7E7221R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P2+00.00021P");
                    ConfigCmd.Add("232+00.0003EF");
                    ConfigCmd.Add("244221F");
                    ConfigCmd.Add("24930021F");
                    ConfigCmd.Add("7E6S3+00.00021P");
                    ConfigCmd.Add("7E7321R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P3+00.00021P");
                    ConfigCmd.Add("233+00.0003EF");
                    ConfigCmd.Add("244321F");
                    ConfigCmd.Add("24940021F");
                    ConfigCmd.Add("7E6S4+00.00021P");
                    ConfigCmd.Add("7E7421R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P4+00.00021P");
                    ConfigCmd.Add("234+00.0003EF");
                    ConfigCmd.Add("244421F");
                    ConfigCmd.Add("24950021F");
                    ConfigCmd.Add("7E6S5+00.00021P");
                    ConfigCmd.Add("7E7521R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P5+00.00021P");
                    ConfigCmd.Add("235+00.0003EF");
                    ConfigCmd.Add("244521F");
                    ConfigCmd.Add("24960021F");
                    ConfigCmd.Add("7E6S6+00.00021P");
                    ConfigCmd.Add("7E7621R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P6+00.00021P");
                    ConfigCmd.Add("236+00.0003EF");
                    ConfigCmd.Add("244621F");
                    ConfigCmd.Add("24970021F");
                    ConfigCmd.Add("7E6S7+00.00021P");
                    ConfigCmd.Add("7E7721R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P7+00.00021P");
                    ConfigCmd.Add("237+00.0003EF");
                    ConfigCmd.Add("244721F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;
                // 87028U has the same 59-title layout as 87028C; its MODULE_CONFIG and range/slew
                // commands differ.
                case "87028U":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CH0_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH0_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH0_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH0_AO_FOR_POWER");
                    ConfigTitle.Add("CH0_SET_AO_POWER");
                    ConfigTitle.Add("CH1_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH1_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH1_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH1_AO_FOR_POWER");
                    ConfigTitle.Add("CH1_SET_AO_POWER");
                    ConfigTitle.Add("CH2_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH2_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH2_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH2_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH2_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH2_AO_FOR_POWER");
                    ConfigTitle.Add("CH2_SET_AO_POWER");
                    ConfigTitle.Add("CH3_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH3_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH3_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH3_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH3_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH3_AO_FOR_POWER");
                    ConfigTitle.Add("CH3_SET_AO_POWER");
                    ConfigTitle.Add("CH4_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH4_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH4_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH4_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH4_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH4_AO_FOR_POWER");
                    ConfigTitle.Add("CH4_SET_AO_POWER");
                    ConfigTitle.Add("CH5_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH5_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH5_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH5_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH5_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH5_AO_FOR_POWER");
                    ConfigTitle.Add("CH5_SET_AO_POWER");
                    ConfigTitle.Add("CH6_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH6_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH6_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH6_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH6_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH6_AO_FOR_POWER");
                    ConfigTitle.Add("CH6_SET_AO_POWER");
                    ConfigTitle.Add("CH7_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH7_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH7_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH7_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH7_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH7_AO_FOR_POWER");
                    ConfigTitle.Add("CH7_SET_AO_POWER");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");
                    ConfigCmd.Add("2501000A0021F");
                    ConfigCmd.Add("24903021F");
                    ConfigCmd.Add("7E6S0+00.00021P");
                    ConfigCmd.Add("7E7021R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P0+00.00021P");
                    ConfigCmd.Add("230+00.0003EF");
                    ConfigCmd.Add("244021F");
                    ConfigCmd.Add("24913021F");
                    ConfigCmd.Add("7E6S1+00.00021P");
                    ConfigCmd.Add("7E7121R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P1+00.00021P");
                    ConfigCmd.Add("231+00.0003EF");
                    ConfigCmd.Add("244121F");
                    ConfigCmd.Add("24923021F");
                    ConfigCmd.Add("7E6S2+00.00021P");
                    ConfigCmd.Add("7E7221R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P2+00.00021P");
                    ConfigCmd.Add("232+00.0003EF");
                    ConfigCmd.Add("244221F");
                    ConfigCmd.Add("24933021F");
                    ConfigCmd.Add("7E6S3+00.00021P");
                    ConfigCmd.Add("7E7321R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P3+00.00021P");
                    ConfigCmd.Add("233+00.0003EF");
                    ConfigCmd.Add("244321F");
                    ConfigCmd.Add("24943021F");
                    ConfigCmd.Add("7E6S4+00.00021P");
                    ConfigCmd.Add("7E7421R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P4+00.00021P");
                    ConfigCmd.Add("234+00.0003EF");
                    ConfigCmd.Add("244421F");
                    ConfigCmd.Add("24953021F");
                    ConfigCmd.Add("7E6S5+00.00021P");
                    ConfigCmd.Add("7E7521R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P5+00.00021P");
                    ConfigCmd.Add("235+00.0003EF");
                    ConfigCmd.Add("244521F");
                    ConfigCmd.Add("24963021F");
                    ConfigCmd.Add("7E6S6+00.00021P");
                    ConfigCmd.Add("7E7621R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P6+00.00021P");
                    ConfigCmd.Add("236+00.0003EF");
                    ConfigCmd.Add("244621F");
                    ConfigCmd.Add("24973021F");
                    ConfigCmd.Add("7E6S7+00.00021P");
                    ConfigCmd.Add("7E7721R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P7+00.00021P");
                    ConfigCmd.Add("237+00.0003EF");
                    ConfigCmd.Add("244721F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    break;

                // 87026P gets 39 pairs: MODULE_CONFIG, seven entries for each of two output
                // channels, CHANNEL_ENABLE_STATUS, six input ranges, six low and six high alarms,
                // then four module-wide entries ending with SET_DI_COUNTER_EDGE.
                case "87026P":
                    rlt = true;
                    ConfigTitle.Add("MODULE_CONFIG");
                    ConfigTitle.Add("CH0_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH0_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH0_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH0_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH0_AO_FOR_POWER");
                    ConfigTitle.Add("CH0_SET_AO_POWER");
                    ConfigTitle.Add("CH1_SET_RANGE_SLEW");
                    ConfigTitle.Add("CH1_AO_SAFE_VALUE_EEP");
                    ConfigTitle.Add("CH1_READ_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_COMPARE_AO_POWER_VALUE");
                    ConfigTitle.Add("CH1_AO_POWER_ON_VALUE_EEP");
                    ConfigTitle.Add("CH1_AO_FOR_POWER");
                    ConfigTitle.Add("CH1_SET_AO_POWER");
                    ConfigTitle.Add("CHANNEL_ENABLE_STATUS");
                    ConfigTitle.Add("CH0_INPUT_RANGE");
                    ConfigTitle.Add("CH1_INPUT_RANGE");
                    ConfigTitle.Add("CH2_INPUT_RANGE");
                    ConfigTitle.Add("CH3_INPUT_RANGE");
                    ConfigTitle.Add("CH4_INPUT_RANGE");
                    ConfigTitle.Add("CH5_INPUT_RANGE");
                    ConfigTitle.Add("CH0_LOW_ALARM");
                    ConfigTitle.Add("CH1_LOW_ALARM");
                    ConfigTitle.Add("CH2_LOW_ALARM");
                    ConfigTitle.Add("CH3_LOW_ALARM");
                    ConfigTitle.Add("CH4_LOW_ALARM");
                    ConfigTitle.Add("CH5_LOW_ALARM");
                    ConfigTitle.Add("CH0_HIGH_ALARM");
                    ConfigTitle.Add("CH1_HIGH_ALARM");
                    ConfigTitle.Add("CH2_HIGH_ALARM");
                    ConfigTitle.Add("CH3_HIGH_ALARM");
                    ConfigTitle.Add("CH4_HIGH_ALARM");
                    ConfigTitle.Add("CH5_HIGH_ALARM");
                    ConfigTitle.Add("DO_POWER_ON_SAFE_VALUE");
                    ConfigTitle.Add("SET_WDT_STATUS_TIMER");
                    ConfigTitle.Add("CLEAR_WDT_FLAG");
                    ConfigTitle.Add("MODULE_RESPONSE_DELAY_TIME");
                    ConfigTitle.Add("SET_DI_COUNTER_EDGE");
                    // Command order mirrors the titles, so SET_DI_COUNTER_EDGE, the last title,
                    // pairs with "24E0321F", the last command.
                    ConfigCmd.Add("2501000A0021F");
                    ConfigCmd.Add("249033021F");
                    ConfigCmd.Add("7E6S0+00.00021P");
                    ConfigCmd.Add("7E4021R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P0+00.00021P");
                    ConfigCmd.Add("230+00.0003EF");
                    ConfigCmd.Add("244021F");
                    ConfigCmd.Add("249133021F");
                    ConfigCmd.Add("7E6S1+00.00021P");
                    ConfigCmd.Add("7E4121R");
                    ConfigCmd.Add("23+00.0003EF");
                    ConfigCmd.Add("7E6P1+00.00021P");
                    ConfigCmd.Add("231+00.0003EF");
                    ConfigCmd.Add("244121F");
                    ConfigCmd.Add("2453F21F");
                    ConfigCmd.Add("247C0R0821F");
                    ConfigCmd.Add("247C1R0821F");
                    ConfigCmd.Add("247C2R0821F");
                    ConfigCmd.Add("247C3R0821F");
                    ConfigCmd.Add("247C4R0821F");
                    ConfigCmd.Add("247C5R0821F");
                    ConfigCmd.Add("40DLC021F");
                    ConfigCmd.Add("40DLC121F");
                    ConfigCmd.Add("40DLC221F");
                    ConfigCmd.Add("40DLC321F");
                    ConfigCmd.Add("40DLC421F");
                    ConfigCmd.Add("40DLC521F");
                    ConfigCmd.Add("40DHC021F");
                    ConfigCmd.Add("40DHC121F");
                    ConfigCmd.Add("40DHC221F");
                    ConfigCmd.Add("40DHC321F");
                    ConfigCmd.Add("40DHC421F");
                    ConfigCmd.Add("40DHC521F");
                    ConfigCmd.Add("7E5000021F");
                    ConfigCmd.Add("7E30FF21F");
                    ConfigCmd.Add("7E121F");
                    ConfigCmd.Add("7ERD0021W");
                    ConfigCmd.Add("24E0321F");
                    break;
                // IDs with no case, including the "Empty" entry from Load87KList, add nothing and
                // return false; callers then leave the slot's lists empty.
                default:
                    rlt = false;
                    break;
            }

            return rlt;
        }

        /// <summary>
        /// Rebuilds supportID and returns the shared list itself, with "Empty" first and the module
        /// IDs after it. The IDs here and the cases in LoadAutoConfigInfo are separate hand-written
        /// lists, so an ID added to one has to be checked against the other.
        /// </summary>
        static public List<string> Load87KList()
        {
            // Clearing first means repeated calls rebuild the same list instead of appending a
            // second copy of every ID.
            supportID.Clear();

            // "Empty" has no case in LoadAutoConfigInfo, so a module reporting that ID loads no
            // commands.
            supportID.Add("Empty");
            supportID.Add("87005");
            supportID.Add("87013");
            supportID.Add("87015");
            supportID.Add("87015P");
            supportID.Add("87016");
            supportID.Add("87017");
            supportID.Add("87017R");
            supportID.Add("87017RC");
            supportID.Add("87017ML");
            supportID.Add("87017A5");
            supportID.Add("87017E5");
            supportID.Add("87017D");
            supportID.Add("87017Z");
            supportID.Add("87018");
            supportID.Add("87018P");
            supportID.Add("87018R");
            supportID.Add("87018Z");
            supportID.Add("87019P");
            supportID.Add("87019R");
            supportID.Add("87019Z");
            supportID.Add("87024");
            supportID.Add("87024D");
            supportID.Add("87026P");
            supportID.Add("87028C");
            supportID.Add("87028U");
            supportID.Add("87037");
            supportID.Add("87040");
            supportID.Add("87041");
            supportID.Add("87042");
            supportID.Add("87046");
            supportID.Add("87046W");
            supportID.Add("87051");
            supportID.Add("87052");
            supportID.Add("87053");
            supportID.Add("87053ML");
            supportID.Add("87053A5");
            supportID.Add("87053E5");
            supportID.Add("87054");
            supportID.Add("87055");
            supportID.Add("87057");
            supportID.Add("87057P");
            supportID.Add("87058");
            supportID.Add("87059");
            supportID.Add("87061");
            supportID.Add("87063");
            supportID.Add("87064");
            supportID.Add("87065");
            supportID.Add("87066");
            supportID.Add("87068");
            supportID.Add("87069");
            supportID.Add("87082");
            supportID.Add("87084");
            supportID.Add("87088");
            supportID.Add("87089");
            supportID.Add("87211");
            supportID.Add("87H17");

            // Callers get the static list itself, not a copy; changes they make to it change
            // supportID.
            return supportID;
        }
    }
}
