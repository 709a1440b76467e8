"""Analog-output commands for the module stand-in (CommIO AOProtocol).

Answers only for a module whose profile dict has "ao". Profile keys (all optional but "ao"):
  "ao":          [float, ...]  present output of each channel, in engineering units (V or mA)
  "ao_type":     [int, ...]    range type code of each channel (default: h_base's module "type"):
                               0/0x30 0..20 mA, 1/0x31 4..20 mA, 2/0x32 0..10 V, 3/0x33 -10..10 V,
                               4/0x34 0..5 V, 5/0x35 -5..5 V
  "ao_slew":     [int, ...]    slew-rate code of each channel (default 0)
  "ao_poweron":  [float, ...]  power-on value of each channel (default 0)
  "ao_safe":     [float, ...]  safe value of each channel (default 0)
  "ao_openwire": int           open-wire bit mask of the current outputs (default 0)
  "ao_hexspan":  int           full-scale raw count of the hex format (default 16383)
Shared with h_base: "type" (module type code, default 0x30 here), "ff" (bits 0..1: DCON data
format 0 engineering, 1 percent of span, 2 hex), "data_format" (Modbus: 0 raw two's complement,
1 engineering x1000).
A module with one output ("ao" of length 1) takes its commands without a channel digit.

DCON:  #AA[N](data) -> ">"      $AA8[N], $AA6[N] -> !AA(data)   $AA4[N] -> !AA   $AA7[N] -> !AA(data)
       ~AA5S|~AA5N -> !AA        ~AA4S|~AA4N -> !AA(data)        $AAB -> !AAhh
       $AA9NTS -> !AA (one output: $AA9TTS)   $AA9[N] -> !AATS (one output: !AATTS)
Modbus holding registers: 0+N output, 64+N power-on, 96+N safe, 256+N type, 288+N slew;
       input registers 0+N readback; discrete inputs 128+N open wire.
"""

RANGES = {0: (0.0, 20.0), 1: (4.0, 20.0), 2: (0.0, 10.0), 3: (-10.0, 10.0), 4: (0.0, 5.0), 5: (-5.0, 5.0)}


def _n(m):
    return len(m["ao"])


def _list(m, key, default):
    v = m.setdefault(key, [])
    while len(v) < _n(m):
        v.append(default)
    return v


def _types(m):
    return _list(m, "ao_type", m.get("type", 0x30)) if "ao_type" in m or _n(m) > 1 else None


def _get_type(m, ch):
    t = _types(m)
    return t[ch] if t else m.get("type", 0x30)


def _set_type(m, ch, value):
    t = _types(m)
    if t:
        t[ch] = value
    else:
        m["type"] = value


def _range(m, ch):
    return RANGES.get(_get_type(m, ch) & 0x0F, (0.0, 20.0))


def _span(m):
    return m.get("ao_hexspan", 16383)


def _to_raw(m, ch, v):
    lo, hi = _range(m, ch)
    if lo < 0:
        raw = int(round(v / hi * _span(m)))
    else:
        raw = int(round((v - lo) / (hi - lo) * _span(m)))
    return raw & 0xFFFF


def _from_raw(m, ch, raw):
    lo, hi = _range(m, ch)
    if raw >= 0x8000:
        raw -= 0x10000
    if lo < 0:
        return raw * hi / _span(m)
    return lo + raw * (hi - lo) / _span(m)


def _fmt(m, ch, v):
    f = (m.get("ff", 0) & 3)
    lo, hi = _range(m, ch)
    if f == 1:
        pct = v / hi * 100 if lo < 0 else (v - lo) / (hi - lo) * 100
        return "%+07.2f" % pct
    if f == 2:
        return "%04X" % _to_raw(m, ch, v)
    return "%+07.3f" % v


def _parse(m, ch, data):
    f = (m.get("ff", 0) & 3)
    lo, hi = _range(m, ch)
    if f == 2:
        return _from_raw(m, ch, int(data, 16))
    x = float(data)
    if f == 1:
        return x / 100 * hi if lo < 0 else lo + x / 100 * (hi - lo)
    return x


def _channel(m, rest):
    """Splits an optional channel digit off rest; None when the channel is out of range."""
    if _n(m) == 1:
        return 0, rest
    if not rest:
        return None, rest
    if rest[0] not in "0123456789ABCDEF":
        return None, rest
    ch = int(rest[0], 16)
    return (ch if ch < _n(m) else None), rest[1:]


def dcon(m, cmd):
    if "ao" not in m or len(cmd) < 3:
        return None
    aa = "%02X" % m["address"]
    lead, body = cmd[0], cmd[3:]
    ok = "!" + aa
    try:
        if lead == "#":
            if not body:
                return None
            ch, data = _channel(m, body)
            if ch is None or not data:
                return "?" + aa
            v = _parse(m, ch, data)
            lo, hi = _range(m, ch)
            if v < lo or v > hi:
                return "?" + aa
            m["ao"][ch] = v
            return ">"
        if lead == "$" and body and body[0] in "86479B":
            op, rest = body[0], body[1:]
            if op == "B":
                return ok + "%02X" % m.get("ao_openwire", 0) if not rest else None
            if op == "9":
                if len(rest) == 3:
                    if _n(m) == 1:
                        t, s = int(rest[:2], 16), int(rest[2], 16)
                        ch = 0
                    else:
                        ch, t, s = int(rest[0], 16), int(rest[1], 16), int(rest[2], 16)
                        if ch >= _n(m):
                            return "?" + aa
                    if (t & 0x0F) not in RANGES:
                        return "?" + aa
                    _set_type(m, ch, t)
                    _list(m, "ao_slew", 0)[ch] = s
                    return ok
                ch, rest = _channel(m, rest)
                if ch is None or rest:
                    return None
                t = _get_type(m, ch)
                s = _list(m, "ao_slew", 0)[ch]
                return ok + ("%02X" % t if _n(m) == 1 else "%X" % (t & 0x0F)) + "%X" % s
            if op == "6" and "ai" in m:
                return None             # an AI module's $AA6 is its channel enable (h_base)
            ch, rest = _channel(m, rest)
            if ch is None or rest:
                return None
            if op in "86":
                return ok + _fmt(m, ch, m["ao"][ch])
            if op == "4":
                _list(m, "ao_poweron", 0.0)[ch] = m["ao"][ch]
                return ok
            if op == "7":
                return ok + _fmt(m, ch, _list(m, "ao_poweron", 0.0)[ch])
        if lead == "~" and body and body[0] in "45":
            rest = body[1:]
            if _n(m) == 1:
                if rest != "S":
                    return None
                ch = 0
            else:
                ch, rest = _channel(m, rest)
                if ch is None or rest:
                    return None
            safe = _list(m, "ao_safe", 0.0)
            if body[0] == "5":
                safe[ch] = m["ao"][ch]
                return ok
            return ok + _fmt(m, ch, safe[ch])
    except ValueError:
        return "?" + aa
    return None


def _reg_get(m, addr, fc):
    n = _n(m)
    eng = m.get("data_format", 0) == 1

    def val(ch, v):
        return int(round(v * 1000)) & 0xFFFF if eng else _to_raw(m, ch, v)

    if addr < n:
        return val(addr, m["ao"][addr])
    if fc == 4:
        return None
    if 64 <= addr < 64 + n:
        return val(addr - 64, _list(m, "ao_poweron", 0.0)[addr - 64])
    if 96 <= addr < 96 + n:
        return val(addr - 96, _list(m, "ao_safe", 0.0)[addr - 96])
    if 256 <= addr < 256 + n:
        return _get_type(m, addr - 256)
    if 288 <= addr < 288 + n:
        return _list(m, "ao_slew", 0)[addr - 288]
    return None


def _reg_set(m, addr, value):
    n = _n(m)
    eng = m.get("data_format", 0) == 1

    def v(ch):
        if eng:
            return (value - 0x10000 if value >= 0x8000 else value) / 1000.0
        return _from_raw(m, ch, value)

    if addr < n:
        m["ao"][addr] = v(addr)
    elif 64 <= addr < 64 + n:
        _list(m, "ao_poweron", 0.0)[addr - 64] = v(addr - 64)
    elif 96 <= addr < 96 + n:
        _list(m, "ao_safe", 0.0)[addr - 96] = v(addr - 96)
    elif 256 <= addr < 256 + n:
        _set_type(m, addr - 256, value)
    elif 288 <= addr < 288 + n:
        _list(m, "ao_slew", 0)[addr - 288] = value
    else:
        return False
    return True


def modbus(m, pdu):
    if "ao" not in m or len(pdu) < 5:
        return None
    fc = pdu[0]
    addr = (pdu[1] << 8) | pdu[2]
    if fc in (3, 4):
        count = (pdu[3] << 8) | pdu[4]
        vals = [_reg_get(m, addr + i, fc) for i in range(count)]
        if None in vals:
            return None
        out = bytearray([fc, count * 2])
        for x in vals:
            out += bytes([(x >> 8) & 0xFF, x & 0xFF])
        return bytes(out)
    if fc == 2:
        count = (pdu[3] << 8) | pdu[4]
        if addr < 128 or addr + count > 128 + _n(m):
            return None
        mask = m.get("ao_openwire", 0) >> (addr - 128)
        nbytes = (count + 7) // 8
        data = bytes([(mask >> (8 * i)) & 0xFF for i in range(nbytes)])
        return bytes([fc, nbytes]) + data
    if fc == 6:
        value = (pdu[3] << 8) | pdu[4]
        if _reg_get(m, addr, 3) is None:
            return None
        _reg_set(m, addr, value)
        return bytes(pdu[:5])
    if fc == 16 and len(pdu) >= 6:
        count = (pdu[3] << 8) | pdu[4]
        if any(_reg_get(m, addr + i, 3) is None for i in range(count)):
            return None
        for i in range(count):
            _reg_set(m, addr + i, (pdu[6 + 2 * i] << 8) | pdu[7 + 2 * i])
        return bytes(pdu[:5])
    return None
