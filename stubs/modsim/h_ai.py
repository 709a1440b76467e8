"""Stand-in handler for analog-input modules (the AI screen 043, the thermocouple screen 042 and
their controls AICtrl, aiAlarmCtrl, DOAlarmCtrl, LEDCtrl, mCJCCtrl, ChCJCCtrl, TemperOffsetCtrl):
answers the commands that CommIO's AIProtocol sends. Type codes, channel count and enable, and
the configuration ($AA2, %AANNTTCCFF) are h_base's (keys "type", "channels", "ch_types",
"ch_enable", "ff").

A module is an AI module for this handler when its dict has "ai". Keys (all optional but "ai"):
  "ai": list of channel values in the units of the channel's range (V, mV, mA or degrees C)
  "alarm_mode": 0 off, 1 momentary, 2 latch (simple alarm)   "alarm_do", "alarm_di": int bits
  "alarm": {"H": {"ch": [limit, "D"|"M"|"L", do]}, "L": {...}}  high/low limits; channel key
           "-1" is the module's single (simple) limit; do 255 = no DO
  "power_on", "safe": int bits of the alarm DO's power-on / safe values
  "cjc": CJC temperature (degrees)   "cjc_enable": 0/1   "cjc_offset": counts of 0.01 degree
  "ch_cjc": list of per-channel CJC offset counts   "temp_offset": list of counts of 0.1 degree
  "led_mode", "led_data", "sample", "single_ended", "soft_wdt", "display" ("C"/"F"), "user_types"
A channel's reading is its "ai" value plus its temperature offset, clipped to the range of its
type code and given in the data format of FF bits 0..1 (0 engineering, 1 % of FSR, 2 hex).
A command for a channel the module lacks gets "?AA", the module's refusal.

DCON: #AA / #AAN, $AAA[N], ~AAZ[N], ~AAW[N], $AA8[V], $AA9(data) (LED; CJC offset on a module
with "cjc"), ~AAU[F], ~AAK.., ~AA4P/S, ~AA5P/S(hex), @AADI, @AADO(hex), @AAEAT, @AADA, @AACA,
@AAHI(data)[Ci[TDdd]], @AALO(..), @AARH[Ci], @AARL[Ci], @AADHCi, @AADLCi, @AACHCi, @AACLCi,
@AARMd, @AARA[d], $AA3, ~AAE[V], $AA9[Ci][SNNNN], $AAXCi[SNNNN].
Modbus: input registers 0.. readings (two's complement of full scale, or value * engineering
size with data format 1); coils 0.. alarm DO, 256.. power-on, 288.. safe.
"""

# type code: (full scale in the range's units, decimals of the engineering format)
RANGES = {0: (15, 3), 1: (50, 2), 2: (100, 2), 3: (500, 1), 4: (1, 4), 5: (2.5, 4), 6: (20, 3),
          7: (20, 3), 8: (10, 3), 9: (5, 3), 10: (1, 4), 11: (500, 1), 12: (150, 2), 13: (20, 3),
          14: (760, 1), 15: (1372, 1), 16: (400, 1), 17: (1000, 1), 18: (1768, 1), 19: (1768, 1),
          20: (1820, 1), 21: (1300, 1), 22: (2320, 1), 23: (800, 1), 24: (100, 2), 25: (900, 1),
          26: (20, 3), 27: (150, 2), 28: (50, 2)}
# RTD (0x20..0x2F) and thermistor (0x60..0x6C, 0x70..0x77) ranges, in degrees, as 013's Var names them.
RANGES.update({t: (fs, 1 if fs > 200 else 2) for t, fs in zip(range(0x20, 0x30),
               (100, 100, 200, 600, 100, 100, 200, 600, 100, 100, 600, 150, 200, 150, 200, 200))})
RANGES.update({t: (240 if t == 0x60 else 200 if t == 0x6C else 100 if 0x63 <= t <= 0x65 else 150, 2)
               for t in list(range(0x60, 0x6D)) + list(range(0x70, 0x78))})


def _is_ai(m):
    return "ai" in m


def _n(m):
    return int(m.get("channels", len(m["ai"])))


def _type(m, ch):
    t = m.get("ch_types")
    return t[ch] if t and 0 <= ch < len(t) else m.get("type", 8)


def _eng(v, t):
    fs, dec = RANGES.get(t, (10, 3))
    width = 6 if dec else 5
    return ("-" if v < 0 else "+") + ("%.*f" % (dec, abs(v))).rjust(width, "0")


def _value(m, ch):
    v = m["ai"][ch] if ch < len(m["ai"]) else 0.0
    off = m.get("temp_offset")
    if off and ch < len(off):
        v += off[ch] / 10.0
    fs = RANGES.get(_type(m, ch), (10, 3))[0]
    return max(-fs, min(fs, v))


def _reading(m, ch):
    v, t = _value(m, ch), _type(m, ch)
    fs = RANGES.get(t, (10, 3))[0]
    fmt = m.get("ff", 0) & 3
    if fmt == 2:
        return "%04X" % (int(round(v / fs * (32768 if v < 0 else 32767))) & 0xFFFF)
    if fmt == 1:
        return ("-" if v < 0 else "+") + ("%.2f" % abs(v / fs * 100)).rjust(6, "0")
    return _eng(v, t)


def _alarms(m):
    a = m.setdefault("alarm", {})
    a.setdefault("H", {})
    a.setdefault("L", {})
    return a


def _get(m, hl, ch):
    return _alarms(m)[hl].setdefault(str(ch), [0.0, "D", 255])


def _on(m):
    """Bit masks of the channels whose high / low alarm is on (latch mode keeps it until cleared)."""
    hi = lo = 0
    latch = m.setdefault("latched", {"H": 0, "L": 0})
    for ch in range(_n(m)):
        for hl in "HL":
            lim, mode, _ = _get(m, hl, ch) if str(ch) in _alarms(m)[hl] else _get(m, hl, -1)
            if mode == "D" and m.get("alarm_mode", 0) == 0:
                continue
            v = _value(m, ch)
            if (hl == "H" and v > lim) or (hl == "L" and v < lim):
                if mode == "L" or m.get("alarm_mode", 0) == 2:
                    latch[hl] |= 1 << ch
                if hl == "H":
                    hi |= 1 << ch
                else:
                    lo |= 1 << ch
    return hi | latch["H"], lo | latch["L"]


def _ch(s):
    """'Ci' -> i, else None."""
    if len(s) >= 2 and s[0] == "C":
        try:
            return int(s[1], 16)
        except ValueError:
            return None
    return None


def _split_data(s):
    """Leading engineering data (+dd.ddd) and the rest."""
    i = 1
    while i < len(s) and (s[i].isdigit() or s[i] == "."):
        i += 1
    return float(s[:i]), s[i:]


def _signed(v):
    return ("-" if v < 0 else "+") + "%04X" % abs(v)


def _parse_signed(s):
    n = int(s[1:5], 16)
    return -n if s[0] == "-" else n


def _list(m, key):
    lst = m.setdefault(key, [])
    while len(lst) < _n(m):
        lst.append(0)
    return lst


def dcon(m, cmd):
    if not _is_ai(m) or len(cmd) < 3:
        return None
    lead, aa, rest = cmd[0], cmd[1:3], cmd[3:]
    ok, no = "!" + aa, "?" + aa
    n = _n(m)
    try:
        if lead == "#":
            if rest == "":
                return ">" + "".join(_reading(m, c) for c in range(n))
            if len(rest) == 1:
                ch = int(rest, 16)
                return ">" + _reading(m, ch) if ch < n else no
            return None
        if lead == "$":
            if rest == "A":
                return ok + str(m.get("sample", 0))
            if len(rest) == 2 and rest[0] == "A":
                m["sample"] = int(rest[1], 16)
                return ok
            # $AA8 is the LED mode, but the AO read-back on a module with an output (a strain
            # gauge's excitation): that one is h_ao's.
            if rest == "8" and "ao" not in m:
                return ok + "%X" % m.get("led_mode", 1)
            if len(rest) == 2 and rest[0] == "8" and "ao" not in m:
                m["led_mode"] = int(rest[1], 16)
                return ok
            if rest == "3" and "cjc" in m:
                return ">" + _eng(m["cjc"], 14)
            if rest[:1] == "9" and "cjc" in m:
                body, ch = rest[1:], None
                if body[:1] == "C":
                    ch = _ch(body)
                    if ch is None or ch >= n:
                        return no
                    body = body[2:]
                if body == "":
                    v = m.get("cjc_offset", 0) if ch is None else _list(m, "ch_cjc")[ch]
                    return ok + _signed(v)
                if len(body) == 5 and body[0] in "+-":
                    if ch is None:
                        m["cjc_offset"] = _parse_signed(body)
                    else:
                        _list(m, "ch_cjc")[ch] = _parse_signed(body)
                    return ok
                return no
            if rest[:1] == "9":
                m["led_data"] = rest[1:]
                return ok
            if rest[:1] == "X":
                ch = _ch(rest[1:])
                if ch is None or ch >= n:
                    return no
                body = rest[3:]
                if body == "":
                    return ok + _signed(_list(m, "temp_offset")[ch])
                if len(body) == 5 and body[0] in "+-":
                    _list(m, "temp_offset")[ch] = _parse_signed(body)
                    return ok
                return no
            return None
        if lead == "~":
            for key, c in (("single_ended", "Z"), ("soft_wdt", "W"), ("cjc_enable", "E")):
                if rest == c and (c != "E" or "cjc" in m):
                    return ok + str(m.get(key, 1 if c == "E" else 0))
                if len(rest) == 2 and rest[0] == c and rest[1] in "01" and (c != "E" or "cjc" in m):
                    m[key] = int(rest[1])
                    return ok
            if rest == "U":
                return ok + m.get("display", "C")
            if len(rest) == 2 and rest[0] == "U" and rest[1] in "CF":
                m["display"] = rest[1]
                return ok
            if rest[:1] == "K" and len(rest) > 3:
                m.setdefault("user_types", {})[rest[1:3]] = rest[3:]
                return ok
            if rest in ("4P", "4S"):
                return ok + "%02X" % m.get("power_on" if rest[1] == "P" else "safe", 0)
            if rest[:2] in ("5P", "5S") and len(rest) > 2:
                m["power_on" if rest[1] == "P" else "safe"] = int(rest[2:], 16)
                return ok
            return None
        if lead == "@":
            if rest == "DI":
                return ok + "%d%02X%02X" % (m.get("alarm_mode", 0), m.get("alarm_do", 0) & 0xFF,
                                            m.get("alarm_di", 0) & 0xFF)
            if rest[:2] == "DO" and len(rest) == 4:
                m["alarm_do"] = int(rest[2:], 16)
                return ok
            if rest in ("EAM", "EAL"):
                m["alarm_mode"] = 1 if rest[2] == "M" else 2
                return ok
            if rest == "DA":
                m["alarm_mode"] = 0
                return ok
            if rest == "CA":
                m["latched"] = {"H": 0, "L": 0}
                return ok
            if rest[:2] in ("HI", "LO"):
                hl = "H" if rest[0] == "H" else "L"
                lim, tail = _split_data(rest[2:])
                ch = -1
                if tail:
                    ch = _ch(tail)
                    if ch is None or ch >= n:
                        return no
                    tail = tail[2:]
                a = _get(m, hl, ch)
                a[0] = lim
                if tail:
                    if tail[0] not in "ML" or tail[1:2] != "D" or len(tail) != 4:
                        return no
                    a[1], a[2] = tail[0], int(tail[2:], 16)
                return ok
            if rest[:1] == "R" and rest[1:2] in ("H", "L") and len(rest) in (2, 4):
                hl = rest[1]
                ch = -1 if len(rest) == 2 else _ch(rest[2:])
                if ch is None or ch >= n:
                    return no
                lim, mode, do = _get(m, hl, ch)
                t = _type(m, max(ch, 0))
                return ok + _eng(lim, t) + ("" if ch < 0 else "%s%02X" % (mode, do))
            if rest[:1] in "DC" and rest[1:2] in ("H", "L") and len(rest) == 4:
                ch = _ch(rest[2:])
                if ch is None or ch >= n:
                    return no
                if rest[0] == "D":
                    _get(m, rest[1], ch)[1] = "D"
                else:
                    m.setdefault("latched", {"H": 0, "L": 0})[rest[1]] &= ~(1 << ch)
                return ok
            if rest[:2] == "RM" and len(rest) == 3:
                d = int(rest[2], 16)
                hi = lo = 0
                for ch in range(n):
                    if str(ch) in _alarms(m)["H"] and _get(m, "H", ch)[2] == d:
                        hi |= 1 << ch
                    if str(ch) in _alarms(m)["L"] and _get(m, "L", ch)[2] == d:
                        lo |= 1 << ch
                return ok + "%04X%04X" % (hi, lo)
            if rest[:2] == "RA" and len(rest) in (2, 3):
                hi, lo = _on(m)
                if len(rest) == 3:
                    d = int(rest[2], 16)
                    for ch in range(n):
                        if _get(m, "H", ch)[2] != d:
                            hi &= ~(1 << ch)
                        if _get(m, "L", ch)[2] != d:
                            lo &= ~(1 << ch)
                return ok + "%04X%04X" % (hi, lo)
            return None
    except (ValueError, IndexError):
        return no
    return None


def _bits_read(m, key, start, count):
    v = m.get(key, 0) >> start
    data = bytes(((v >> (8 * i)) & 0xFF) for i in range((count + 7) // 8))
    return bytes([len(data)]) + data


def modbus(m, pdu):
    if not _is_ai(m) or len(pdu) < 5:
        return None
    fn = pdu[0]
    off, cnt = (pdu[1] << 8) | pdu[2], (pdu[3] << 8) | pdu[4]
    n = _n(m)
    coil_keys = ((0, "alarm_do"), (256, "power_on"), (288, "safe"))
    if fn == 4:
        if off + cnt > n:
            return bytes([0x84, 0x02])
        out = b""
        for ch in range(off, off + cnt):
            v, t = _value(m, ch), _type(m, ch)
            fs, dec = RANGES.get(t, (10, 3))
            raw = int(round(v * 10 ** dec)) if m.get("data_format", 0) == 1 else \
                int(round(v / fs * (32768 if v < 0 else 32767)))
            out += (raw & 0xFFFF).to_bytes(2, "big")
        return bytes([4, len(out)]) + out
    for base, key in coil_keys:
        if base <= off < base + 32:
            if fn == 1:
                return bytes([1]) + _bits_read(m, key, off - base, cnt)
            if fn == 5:
                bit = 1 << (off - base + 0)
                m[key] = (m.get(key, 0) | bit) if pdu[3] == 0xFF else (m.get(key, 0) & ~bit)
                return pdu[:5]
            if fn == 15 and len(pdu) >= 6:
                v = int.from_bytes(pdu[6:6 + pdu[5]], "little")
                mask = ((1 << cnt) - 1) << (off - base)
                m[key] = (m.get(key, 0) & ~mask) | ((v << (off - base)) & mask)
                return pdu[:5]
    return None
