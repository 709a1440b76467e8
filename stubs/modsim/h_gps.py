"""Stand-in handler: the GPS module's position report (CommIO Protocol.Get_GPS_Data).

A module answers here when its profile dict has a "gps" key:
    "gps": {"utc": "083015.000", "latitude": "2503.6319", "ns": "N",
            "longitude": "12136.0099", "ew": "E", "fix": 1, "satellites": 8}
DCON   $AAGGA -> !AA<utc>,<latitude>,<ns>,<longitude>,<ew>,<fix>,<satellites>
Modbus function 0x04 (input registers) from 0x0100, up to 24 registers: the same text, two ASCII
       characters a register (high byte first), padded with NULs.
"""

GGA_REG, GGA_REGS = 0x0100, 24


def _gga(m):
    g = m["gps"]
    return "%s,%s,%s,%s,%s,%d,%02d" % (g.get("utc", ""), g.get("latitude", ""), g.get("ns", "N"),
                                        g.get("longitude", ""), g.get("ew", "E"),
                                        int(g.get("fix", 0)), int(g.get("satellites", 0)))


def dcon(m, cmd):
    if "gps" not in m or len(cmd) < 3:
        return None
    aa = cmd[1:3]
    if cmd[0] == "$" and cmd[3:] == "GGA":
        return "!" + aa + _gga(m)
    return None


def modbus(m, pdu):
    if "gps" not in m or len(pdu) < 5 or pdu[0] != 0x04:
        return None
    start = (pdu[1] << 8) | pdu[2]
    count = (pdu[3] << 8) | pdu[4]
    if start < GGA_REG or start + count > GGA_REG + GGA_REGS:
        return None
    text = _gga(m).encode("ascii")[:GGA_REGS * 2].ljust(GGA_REGS * 2, b"\0")
    off = (start - GGA_REG) * 2
    data = text[off:off + count * 2]
    return bytes([0x04, len(data)]) + data
