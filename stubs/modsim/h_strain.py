"""Stand-in handler: the strain-gauge module's bridge and linear-mapping commands
(CommIO AIProtocol.GetAI_Bridge/SetAI_Bridge, Get/SetLinearModeStatus, Get/SetLinearMapConfig).
The channel readings (#AA...) and the other AI commands are answered by h_ai.py.

A module answers here when its profile dict has a "strain" key:
    "strain": {"bridge": 0,        # bit n set: channel n is a half bridge; an 87016 has it, a
                                   # module without it answers the bridge query as unknown (?AA)
               "linear": 0,        # linear mapping 1 enabled, 0 disabled
               "map": [[a, b, c, d], ...]}   # per channel: source low/high, target low/high
DCON (reply after !AA):
    $AAHB -> VV (hex)        $AAHBVV -> set
    $AAMS -> V               $AAMSV  -> set (V 0 or 1)
    $AAMVck -> value as +ddd.ddd     $AAMVck(value) -> set   (c channel, k 0..3 = a, b, c, d)
Modbus holding registers (0x03 read, 0x06 / 0x10 write): 480 bridge, 481 linear status,
    482 + 4*ch + k the mapping values as signed 16-bit integers.
"""

REG_BRIDGE, REG_LINEAR, REG_MAP = 480, 481, 482


def _s(m):
    s = m["strain"]
    s.setdefault("linear", 0)
    s.setdefault("map", [[0.0, 0.0, 0.0, 0.0], [0.0, 0.0, 0.0, 0.0]])
    return s


def dcon(m, cmd):
    if "strain" not in m or len(cmd) < 4 or cmd[0] != "$":
        return None
    s = _s(m)
    aa, body = cmd[1:3], cmd[3:]
    ok = "!" + aa
    if body.startswith("HB") and "bridge" not in s:
        return None
    if body == "HB":
        return ok + "%02X" % (s["bridge"] & 0xFF)
    if body.startswith("HB") and len(body) == 4:
        try:
            s["bridge"] = int(body[2:], 16)
        except ValueError:
            return "?" + aa
        return ok
    if body == "MS":
        return ok + ("1" if s["linear"] else "0")
    if body in ("MS0", "MS1"):
        s["linear"] = int(body[2])
        return ok
    if body.startswith("MV") and len(body) >= 4 and body[2].isdigit() and body[3] in "0123":
        ch, k = int(body[2]), int(body[3])
        if ch >= len(s["map"]):
            return "?" + aa
        if len(body) == 4:
            return ok + "%+08.3f" % float(s["map"][ch][k])
        try:
            s["map"][ch][k] = float(body[4:])
        except ValueError:
            return "?" + aa
        return ok
    return None


def _regs(s):
    r = [s.get("bridge", 0) & 0xFFFF, 1 if s["linear"] else 0]
    for ch in s["map"]:
        r += [int(round(v)) & 0xFFFF for v in ch]
    return r


def _store(s, reg, value):
    if reg == REG_BRIDGE:
        s["bridge"] = value
    elif reg == REG_LINEAR:
        s["linear"] = 1 if value else 0
    else:
        i = reg - REG_MAP
        s["map"][i // 4][i % 4] = float(value - 0x10000 if value & 0x8000 else value)


def modbus(m, pdu):
    if "strain" not in m or len(pdu) < 5:
        return None
    s = _s(m)
    f = pdu[0]
    start = (pdu[1] << 8) | pdu[2]
    end = REG_MAP + 4 * len(s["map"])
    first = REG_BRIDGE if "bridge" in s else REG_LINEAR
    if f == 0x03:
        count = (pdu[3] << 8) | pdu[4]
        if start < first or start + count > end:
            return None
        regs = _regs(s)[start - REG_BRIDGE:start - REG_BRIDGE + count]
        return bytes([0x03, count * 2]) + b"".join(bytes([v >> 8, v & 0xFF]) for v in regs)
    if f == 0x06:
        if not first <= start < end:
            return None
        _store(s, start, (pdu[3] << 8) | pdu[4])
        return bytes(pdu[:5])
    if f == 0x10 and len(pdu) >= 6:
        count = (pdu[3] << 8) | pdu[4]
        if start < first or start + count > end or len(pdu) < 6 + count * 2:
            return None
        for i in range(count):
            _store(s, start + i, (pdu[6 + i * 2] << 8) | pdu[7 + i * 2])
        return bytes(pdu[:5])
    return None
