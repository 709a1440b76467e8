"""Stand-in handler for digital I/O modules (the DIO screen 036, DICtrl, DILatchCtrl, DICntCtrl,
DOCtrl, WDTCtrl, Config_DIO): answers the commands that CommIO's DIOProtocol sends.

A module is a DIO module for this handler when its dict has "di" or "do", or its id starts with one
of the DIO ids below. Keys of the module dict (all optional):
  "di": int bitmask of the DI inputs          "do": int bitmask of the DO outputs
  "di_ch", "do_ch": channel counts (default: the id's counts below, as in 036_LANNOTRA/DIO.ini)
  "counters": list of DI counter values, one per DI channel
  "latch_hi", "latch_lo": int bitmasks of the DI high/low latches
  "power_on", "safe": int bitmasks of the DO power-on and safe values
  "event_counter": int, a module's single event counter ($AAE; any module, also AI ones)
  "wdt_enable" (0/1), "wdt_timeout" (0.1 s units), "wdt_status" (module status byte; 0x04 = the
  host watchdog timed out). The watchdog commands are answered for any module.

DCON:  @AA -> >(DO hex)(DI hex)   @AA(hex) -> > sets all DO   #AA1n0D -> > sets DO bit n
       $AAL1 / $AAL0 -> !(latch hex)00   $AAC -> !AA clears the latches
       #AAN -> !AA(5 decimals) counter N   $AACN -> !AA clears it   $AAE / $AACE event counter
       ~AA4P / ~AA4S -> !AA(hex)   ~AA5P(hex) / ~AA5S(hex) -> !AA
       ~AA0 -> !AASS   ~AA1 -> !AA (status 0)   ~AA2 -> !AAEVV   ~AA3EVV -> !AA
A hex field has two digits per 8 channels. DI, latches and counters come from the profile (the
inputs are wired outside the module; no edges are simulated) and change only by the clear commands.
The watchdog status changes only by the profile and ~AA1 (no host-OK timing is simulated).
Modbus (0-based): coils 0.. DO, 256.. power-on, 288.. safe, 320 watchdog status, 416 clear latch,
512+n clear counter n; discrete inputs 0.. DI, 64.. high latch, 96.. low latch; input registers
0.. counters; holding registers 488 watchdog timeout, 489 watchdog enable.
"""

DIO_IDS = {  # id prefix: (DI, DO)
    "7041": (14, 0), "7042": (0, 13), "7043": (0, 16), "7044": (4, 8), "7045": (0, 16),
    "7050": (7, 8), "7051": (16, 0), "7052": (8, 0), "7053": (16, 0), "7055": (8, 8),
    "7058": (8, 0), "7059": (8, 0), "7060": (4, 4), "7061": (0, 12), "7063": (8, 3),
    "7065": (4, 5), "7066": (0, 7), "7067": (0, 7),
}


def _is_dio(m):
    return "di" in m or "do" in m or str(m.get("id", ""))[:4] in DIO_IDS


def _counts(m):
    di, do = DIO_IDS.get(str(m.get("id", ""))[:4], (8, 8) if _is_dio(m) else (0, 0))
    return int(m.get("di_ch", di)), int(m.get("do_ch", do))


def _width(ch):
    return 0 if ch <= 0 else (ch + 7) // 8 * 2


def _hex(v, ch):
    w = max(2, _width(ch))
    return "%0*X" % (w, v & ((1 << (w * 4)) - 1))


def _mask(ch):
    return (1 << ch) - 1


def _counters(m, di_ch):
    c = m.setdefault("counters", [])
    while len(c) < max(di_ch, 1):
        c.append(0)
    return c


def dcon(m, cmd):
    if len(cmd) < 3:
        return None
    lead, aa, rest = cmd[0], cmd[1:3], cmd[3:]
    di_ch, do_ch = _counts(m)

    # Host watchdog and event counter: any module.
    if lead == "~" and rest == "0":
        return "!%s%02X" % (aa, m.get("wdt_status", 0) & 0xFF)
    if lead == "~" and rest == "1":
        m["wdt_status"] = 0
        return "!" + aa
    if lead == "~" and rest == "2":
        return "!%s%d%02X" % (aa, 1 if m.get("wdt_enable", 0) else 0, m.get("wdt_timeout", 0) & 0xFF)
    if lead == "~" and rest[:1] == "3" and len(rest) == 4 and rest[1] in "01":
        try:
            m["wdt_timeout"] = int(rest[2:4], 16)
        except ValueError:
            return None
        m["wdt_enable"] = int(rest[1])
        return "!" + aa
    if lead == "$" and rest == "E":
        return "!%s%05d" % (aa, m.get("event_counter", 0) % 100000)
    if lead == "$" and rest == "CE":
        m["event_counter"] = 0
        return "!" + aa

    if not _is_dio(m):
        return None

    if lead == "@":
        if rest == "":
            out = ""
            if do_ch > 0:
                out += _hex(m.get("do", 0), do_ch)
            if di_ch > 0:
                out += _hex(m.get("di", 0), di_ch)
            return ">" + out
        try:
            v = int(rest, 16)
        except ValueError:
            return None
        if do_ch <= 0 or len(rest) != max(2, _width(do_ch)) or v & ~_mask(do_ch):
            return "?" + aa
        m["do"] = v
        return ">"
    if lead == "#" and len(rest) == 4 and rest[0] == "1" and rest[2] == "0":
        try:
            n, bit = int(rest[1], 16), int(rest[3])
        except ValueError:
            return None
        if n >= do_ch or bit > 1:
            return "?" + aa
        m["do"] = (m.get("do", 0) & ~(1 << n)) | (bit << n)
        return ">"
    if lead == "#" and len(rest) == 1 and di_ch > 0:
        n = int(rest, 16)
        if n >= di_ch:
            return "?" + aa
        return "!%s%05d" % (aa, _counters(m, di_ch)[n] % 100000)
    if lead == "$" and rest in ("L0", "L1") and di_ch > 0:
        v = m.get("latch_hi" if rest == "L1" else "latch_lo", 0)
        return "!" + _hex(v, di_ch) + "00"
    if lead == "$" and rest == "C":
        m["latch_hi"] = 0
        m["latch_lo"] = 0
        return "!" + aa
    if lead == "$" and len(rest) == 2 and rest[0] == "C" and di_ch > 0:
        n = int(rest[1], 16)
        if n >= di_ch:
            return "?" + aa
        _counters(m, di_ch)[n] = 0
        return "!" + aa
    if lead == "~" and rest in ("4P", "4S") and do_ch > 0:
        return "!" + aa + _hex(m.get("power_on" if rest == "4P" else "safe", 0), do_ch)
    if lead == "~" and rest[:2] in ("5P", "5S") and do_ch > 0:
        try:
            v = int(rest[2:], 16)
        except ValueError:
            return None
        if len(rest) - 2 != max(2, _width(do_ch)) or v & ~_mask(do_ch):
            return "?" + aa
        m["power_on" if rest[1] == "P" else "safe"] = v
        return "!" + aa
    return None


def _bits_reply(value, count):
    n = (count + 7) // 8
    return bytes([n]) + bytes((value >> (8 * i)) & 0xFF for i in range(n))


def _get_bits(value, offset, start, count):
    return (value >> (start - offset)) & _mask(count)


def modbus(m, pdu):
    if len(pdu) < 1:
        return None
    fn = pdu[0]
    di_ch, do_ch = _counts(m)
    if not _is_dio(m) and fn in (1, 2, 4, 15):
        return None
    if fn in (1, 2, 3, 4) and len(pdu) == 5:
        start = (pdu[1] << 8) | pdu[2]
        count = (pdu[3] << 8) | pdu[4]
        if fn == 1:
            areas = [(0, do_ch, m.get("do", 0)), (256, do_ch, m.get("power_on", 0)),
                     (288, do_ch, m.get("safe", 0)), (320, 1, 1 if m.get("wdt_status", 0) & 0x04 else 0)]
        elif fn == 2:
            areas = [(0, di_ch, m.get("di", 0)), (64, di_ch, m.get("latch_hi", 0)),
                     (96, di_ch, m.get("latch_lo", 0))]
        elif fn == 4:
            if not (0 <= start and start + count <= di_ch):
                return bytes([fn | 0x80, 2])
            c = _counters(m, di_ch)
            return bytes([fn, count * 2]) + b"".join(((c[start + i] & 0xFFFF).to_bytes(2, "big")) for i in range(count))
        else:
            if start != 488 or count < 1 or count > 2:
                return None
            regs = [m.get("wdt_timeout", 0), 1 if m.get("wdt_enable", 0) else 0][:count]
            return bytes([fn, count * 2]) + b"".join(r.to_bytes(2, "big") for r in regs)
        for off, ch, val in areas:
            if ch > 0 and off <= start and start + count <= off + ch:
                return bytes([fn]) + _bits_reply(_get_bits(val, off, start, count), count)
        return bytes([fn | 0x80, 2])
    if fn == 5 and len(pdu) == 5:
        addr = (pdu[1] << 8) | pdu[2]
        on = pdu[3] == 0xFF
        if addr < do_ch:
            m["do"] = (m.get("do", 0) & ~(1 << addr)) | (int(on) << addr)
        elif addr == 320 and not on:
            m["wdt_status"] = m.get("wdt_status", 0) & ~0x04
        elif addr == 416 and on and _is_dio(m):
            m["latch_hi"] = 0
            m["latch_lo"] = 0
        elif 512 <= addr < 512 + di_ch and on:
            _counters(m, di_ch)[addr - 512] = 0
        else:
            return bytes([fn | 0x80, 2])
        return bytes(pdu)
    if fn == 15 and len(pdu) >= 6:
        start = (pdu[1] << 8) | pdu[2]
        count = (pdu[3] << 8) | pdu[4]
        data = pdu[6:6 + pdu[5]]
        v = int.from_bytes(data, "little") & _mask(count)
        for off, key in ((0, "do"), (256, "power_on"), (288, "safe")):
            if do_ch > 0 and off <= start and start + count <= off + do_ch:
                sh = start - off
                m[key] = (m.get(key, 0) & ~(_mask(count) << sh)) | (v << sh)
                return bytes(pdu[:5])
        return bytes([fn | 0x80, 2])
    if fn == 16 and len(pdu) >= 6:
        start = (pdu[1] << 8) | pdu[2]
        count = (pdu[3] << 8) | pdu[4]
        if start != 488 or count < 1 or count > 2:
            return None
        regs = [int.from_bytes(pdu[6 + 2 * i:8 + 2 * i], "big") for i in range(count)]
        m["wdt_timeout"] = regs[0]
        if count > 1:
            m["wdt_enable"] = 1 if regs[1] else 0
        return bytes(pdu[:5])
    return None
