"""Base commands every module knows (what CommIO's Protocol class sends).

Module keys used here (besides address, id, firmware, baud, format, protocol, checksum):
  type        module type code TT (int, default 0)
  ff          data format byte FF of $AA2 without the checksum bit (int, default 0);
              bit 5 filter, bit 7 fast mode
  supported   1 when the module also speaks Modbus RTU ($AAP), default 1; 3 when it also speaks
              Modbus ASCII (default 3 for a module in ASCII, whose 0x46/05 reply names all three)
  delay       response delay in ms (~AARD), default 0
  channels    channel count (default 8); ch_types: list of channel type codes (default type);
  ch_enable   enabled-channel bits (default all)
  dsub        D-Sub connector status (1 = daughter board disconnected), default 0
  data_format Modbus data format (0 two's complement, 1 engineering), default 0

DCON: $AAM name, $AAF firmware, $AAP / $AAPN protocol (N: 0 DCON, 1 RTU, 3 ASCII), $AA2 / %AANNTTCCFF configuration,
$AA8Ci / $AA7CiRrr channel type, $AA6 / $AA5VV channel enable, ~AARD / ~AARDtt response delay,
$AAS D-Sub status, ~** host OK (no reply).
Modbus function 0x46 sub-functions: 00 name, 04 set address, 05 / 06 communication settings,
07 / 08 type code, 20 firmware, 21 / 22 channel enable, 23 / 24 channel type, 25 / 26 filter
and fast mode, 29 / 2A response delay, 2C D-Sub status, 5B / 5C data format.
"""

BAUD_CODES = {3: 1200, 4: 2400, 5: 4800, 6: 9600, 7: 19200, 8: 38400, 9: 57600, 10: 115200}
FORMATS = ['N81', 'N82', 'E81', 'O81']
PROTOCOLS = {0: 'DCON', 1: 'RTU', 3: 'ASCII'}


def baud_code(m):
    return {v: k for k, v in BAUD_CODES.items()}.get(m['baud'], 6)


def channels(m):
    n = m.get('channels', 8)
    if 'ch_types' not in m:
        m['ch_types'] = [m.get('type', 0)] * n
    if 'ch_enable' not in m:
        m['ch_enable'] = (1 << n) - 1
    return n


def set_comm(m, code, parity, protocol):
    if code not in BAUD_CODES or parity > 3 or protocol not in PROTOCOLS:
        return False
    m['baud'], m['format'], m['protocol'] = BAUD_CODES[code], FORMATS[parity], PROTOCOLS[protocol]
    return True


def dcon(m, cmd):
    aa = cmd[1:3]
    op, rest = cmd[:1], cmd[3:]
    if cmd == '~**':
        return ''                      # host OK: no reply ('' is taken as handled)
    if op == '$':
        if rest == 'M':
            return '!' + aa + m['id']
        if rest == 'F':
            return '!' + aa + m.get('firmware', '')
        if rest == 'P':
            cur = {'DCON': 0, 'RTU': 1, 'ASCII': 3}[m.get('protocol', 'DCON')]
            return '!' + aa + '%d%d' % (m.get('supported', 1), cur)
        if len(rest) == 2 and rest[0] == 'P' and rest[1] in '013':
            m['protocol'] = PROTOCOLS[int(rest[1])]
            return '!' + aa
        if rest == '2':
            cc = baud_code(m) | (FORMATS.index(m.get('format', 'N81')) << 6)
            ff = (m.get('ff', 0) & ~0x40) | (0x40 if m.get('checksum') else 0)
            return '!' + aa + '%02X%02X%02X' % (m.get('type', 0), cc, ff)
        if rest == '6':
            n = channels(m)
            return '!' + aa + ('%04X' if n > 8 else '%02X') % m['ch_enable']
        if rest[:1] == '5' and len(rest) in (3, 5):
            n = channels(m)
            m['ch_enable'] = int(rest[1:], 16) & ((1 << n) - 1)
            return '!' + aa
        if len(rest) == 3 and rest[:2] == '8C':
            n, ch = channels(m), int(rest[2], 16)
            if ch >= n:
                return '?' + aa
            return '!' + aa + 'C%XR%02X' % (ch, m['ch_types'][ch])
        if len(rest) == 6 and rest[:2] == '7C' and rest[3] == 'R':
            n, ch = channels(m), int(rest[2], 16)
            if ch >= n:
                return '?' + aa
            m['ch_types'][ch] = int(rest[4:], 16)
            return '!' + aa
        if rest == 'S':
            return '!' + aa + str(m.get('dsub', 0))
    if op == '%' and len(rest) == 8:
        nn, tt, cc, ff = (int(rest[i:i + 2], 16) for i in range(0, 8, 2))
        if (cc & 0x3F) not in BAUD_CODES:
            return '?' + aa
        m.update(address=nn, type=tt, baud=BAUD_CODES[cc & 0x3F], format=FORMATS[cc >> 6],
                 checksum=bool(ff & 0x40), ff=ff & ~0x40)
        return '!%02X' % nn
    if op == '~' and rest[:2] == 'RD':
        if rest == 'RD':
            return '!' + aa + '%02X' % m.get('delay', 0)
        if len(rest) == 4:
            m['delay'] = int(rest[2:], 16)
            return '!' + aa
    return None


def modbus(m, pdu):
    if pdu[:1] != b'\x46' or len(pdu) < 2:
        return None
    sub, d = pdu[1], pdu[2:]
    head = bytes([0x46, sub])
    if sub == 0x00:
        return head + m['id'].encode('ascii')
    if sub == 0x20:
        return head + m.get('firmware', '').encode('ascii')
    if sub == 0x04 and len(d) >= 1 and 1 <= d[0] <= 247:
        m['address'] = d[0]
        return head + b'\x00'
    if sub == 0x05:
        cur = {'DCON': 0, 'RTU': 1, 'ASCII': 3}[m.get('protocol', 'RTU')]
        return head + bytes([m['address'], baud_code(m), cur, m.get('supported', 3 if cur == 3 else 1),
                             FORMATS.index(m.get('format', 'N81'))])
    if sub == 0x06 and len(d) >= 3:
        if not set_comm(m, d[0], d[1], d[2]):
            return bytes([0xC6, 0x03])
        return head + b'\x00'
    if sub == 0x07:
        return head + bytes([m.get('type', 0)])
    if sub == 0x08 and len(d) >= 1:
        m['type'] = d[0]
        return head + b'\x00'
    if sub == 0x21:
        channels(m)
        return head + bytes([m['ch_enable'] & 0xFF, (m['ch_enable'] >> 8) & 0xFF])
    if sub == 0x22 and len(d) >= 2:
        m['ch_enable'] = (d[0] | (d[1] << 8)) & ((1 << channels(m)) - 1)
        return head + b'\x00'
    if sub in (0x23, 0x24) and len(d) >= 1:
        if d[0] >= channels(m):
            return bytes([0xC6, 0x02])
        if sub == 0x24 and len(d) >= 2:
            m['ch_types'][d[0]] = d[1]
        return head + bytes([d[0], m['ch_types'][d[0]]])
    if sub == 0x25:
        return head + bytes([m.get('ff', 0) & 0xA0])
    if sub == 0x26 and len(d) >= 1:
        m['ff'] = (m.get('ff', 0) & 0x5F) | (d[0] & 0xA0)
        return head + b'\x00'
    if sub == 0x29:
        return head + bytes([m.get('delay', 0)])
    if sub == 0x2A and len(d) >= 1:
        m['delay'] = d[0]
        return head + b'\x00'
    if sub == 0x2C:
        return head + bytes([m.get('dsub', 0)])
    if sub == 0x5B:
        return head + bytes([m.get('data_format', 0)])
    if sub == 0x5C and len(d) >= 1:
        m['data_format'] = d[0]
        return head + b'\x00'
    return None
