/*
 * The remote unit's own commands (a unit with hot-swap slots for 87K modules, each slot module
 * answering at the unit's address + slot + 1). The unit keeps, for every slot, a configuration
 * record in its EEPROM (the module ID and firmware it expects there, and the list of commands it
 * sends to a module put into that slot) and reports what it scans in the slot now.
 *
 * These are DCON commands of this project's own design (the unit is reached by DCON only; a
 * Modbus io gets the same DCON commands). AA is the unit's address (2 hex), s the slot (1 hex
 * digit), replies are given without checksum and CR:
 *
 *   ~AASIs            -> !AA<id>        ID of the module scanned in slot s now (empty: !AA)
 *   ~AASFs            -> !AAhhhh        firmware of the module scanned in slot s (hex)
 *   ~AASSs            -> !AAhh          slot status (00 OK, 01 module in empty slot, 06 module
 *                                       missing, 07 wrong module ID, 0A command count differs;
 *                                       80 and up: auto-config disabled)
 *   ~AAERs            -> !AA<id>        the slot's EEPROM ID (one space: empty record)
 *   ~AAEWs<id>        -> !AA            writes the slot's EEPROM ID (one space clears it)
 *   ~AAEFs<hhhh>      -> !AA            writes the slot's EEPROM firmware (hex)
 *   ~AACNs            -> !AAnn          number of configuration commands of slot s (hex)
 *   ~AACNs<nn>        -> !AA            sets that number (hex)
 *   ~AACFs<f>         -> !AA            f=1 starts writing the slot's command list (clears it),
 *                                       f=0 ends it (the unit keeps the list and applies it)
 *   ~AACWs<t><cmd>    -> !AA            adds a command of type t (1 digit) to the list being written
 *   ~AACRs<ii>        -> !AA<k><mm><t><cmd>
 *                                       command ii (1-based, 2 hex) of slot s: k its execution state
 *                                       (0 OK, 1 failed, 2 no response, 3 not executed, 4 not
 *                                       supported, 5 checksum error), mm its mode/response byte (hex),
 *                                       t its type, then the command
 *   ~AART             -> !AAhhhh        hot-swap I/O reset time in seconds (hex)
 *   ~AARThhhh         -> !AA            sets it
 *   ~AAPCn            -> !AA            continuous slot polling off (0) or on (1)
 *
 * Every member returns 0 or an ErrorCode and parses the reply into the caller's ref parameters.
 */
using System;

namespace LANNOTRA
{
    public static class RU87Protocol
    {
        private static string S(short slot)
        {
            return slot.ToString("X1");
        }

        private static short Send(CIO io, ref CmdDebug cmd, string body, ref string reply)
        {
            return Protocol.DconBody(io, ref cmd, "~" + Protocol.AA(io) + body, ref reply);
        }

        private static short Set(CIO io, ref CmdDebug cmd, string body)
        {
            string reply = string.Empty;
            return Send(io, ref cmd, body, ref reply);
        }

        private static short Hex(string s, ref uint value)
        {
            try { value = Convert.ToUInt32(s.Trim(), 16); return 0; }
            catch (Exception) { return (short)ErrorCode.DataError; }
        }

        public static short GetHotSwapSlotID(CIO io, ref CmdDebug cmd, short slot, ref string id)
        {
            return Send(io, ref cmd, "SI" + S(slot), ref id);
        }

        public static short GetHotSwapSlotFirm(CIO io, ref CmdDebug cmd, short slot, ref uint firm)
        {
            string body = string.Empty;
            short err = Send(io, ref cmd, "SF" + S(slot), ref body);
            if (err != 0) return err;
            return Hex(body, ref firm);
        }

        public static short GetHotSwapSlotStatus(CIO io, ref CmdDebug cmd, short slot, ref short status)
        {
            string body = string.Empty;
            uint v = 0;
            short err = Send(io, ref cmd, "SS" + S(slot), ref body);
            if (err == 0) err = Hex(body, ref v);
            if (err == 0) status = (short)v;
            return err;
        }

        public static short GetSlotEEPID(CIO io, ref CmdDebug cmd, short slot, ref string id)
        {
            return Send(io, ref cmd, "ER" + S(slot), ref id);
        }

        public static short WriteSlotEEPID(CIO io, ref CmdDebug cmd, short slot, string id)
        {
            return Set(io, ref cmd, "EW" + S(slot) + id);
        }

        public static short SetEEPSlotFirm(CIO io, ref CmdDebug cmd, short slot, uint firm)
        {
            return Set(io, ref cmd, "EF" + S(slot) + firm.ToString("X4"));
        }

        public static short GetHotSwapSlotCmdCnt(CIO io, ref CmdDebug cmd, short slot, ref ushort count)
        {
            string body = string.Empty;
            uint v = 0;
            short err = Send(io, ref cmd, "CN" + S(slot), ref body);
            if (err == 0) err = Hex(body, ref v);
            if (err == 0) count = (ushort)v;
            return err;
        }

        public static short SetHotSwapSlotCmdCnt(CIO io, ref CmdDebug cmd, short slot, ushort count)
        {
            return Set(io, ref cmd, "CN" + S(slot) + count.ToString("X2"));
        }

        public static short SetHotSwapSlotCmdFlag(CIO io, ref CmdDebug cmd, short slot, short flag)
        {
            return Set(io, ref cmd, "CF" + S(slot) + (flag != 0 ? "1" : "0"));
        }

        public static short SetHotSwapSlotCmd(CIO io, ref CmdDebug cmd, short slot, short type, string command)
        {
            return Set(io, ref cmd, "CW" + S(slot) + (type % 10).ToString() + command);
        }

        public static short GetHotSwapSlotCMD(CIO io, ref CmdDebug cmd, short slot, short index, ref short ok, ref string command, ref byte modeCmdRsp, ref short type)
        {
            string body = string.Empty;
            short err = Send(io, ref cmd, "CR" + S(slot) + index.ToString("X2"), ref body);
            if (err != 0) return err;
            if (body.Length < 4 || !char.IsDigit(body[0]) || !char.IsDigit(body[3])) return (short)ErrorCode.DataError;
            if (Protocol.HexByte(body, 1, ref modeCmdRsp) != 0) return (short)ErrorCode.DataError;
            ok = (short)(body[0] - '0');
            type = (short)(body[3] - '0');
            command = body.Substring(4);
            return 0;
        }

        public static short GetHotSwapIOResetTime(CIO io, ref CmdDebug cmd, ref short seconds)
        {
            string body = string.Empty;
            uint v = 0;
            short err = Send(io, ref cmd, "RT", ref body);
            if (err == 0) err = Hex(body, ref v);
            if (err == 0) seconds = (short)v;
            return err;
        }

        public static short SetHotSwapIOResetTime(CIO io, ref CmdDebug cmd, short seconds)
        {
            return Set(io, ref cmd, "RT" + seconds.ToString("X4"));
        }

        public static short Set87PContinous(CIO io, ref CmdDebug cmd, short on)
        {
            return Set(io, ref cmd, "PC" + (on != 0 ? "1" : "0"));
        }
    }
}
