"""Counter/frequency (7080 types), encoder (7083 types) and 8-channel counter (84W types) modules.

Answers only modules whose id holds 7080, 7083 or 84W. Module keys used here (all optional; the
lists are per channel, and every set command keeps its value in the module):
  type        module type code TT (7080: 0x50 counter, 0x51 frequency; kept by h_base's %AANNTTCCFF)
  ff          data format (84W: bits 0-1 = 0 engineering: frequency channels read as decimal Hz)
  channels    channel count (84W, default 8); ch_types per-channel type codes (84W: 0x50 counter,
              0x51 frequency, 0x54-0x56 up/down, pulse/dir, A/B phase; kept by h_base's $AA7CiRrr)
  counts      counter values (default 0); rate: rise per read of a counting channel (default 10+ch)
  freq        frequency of each channel in Hz (default 1000.0 + 100*ch)
  preset, max preset (start) value and maximum counter value (default 0 and 0xFFFFFFFF)
  ovf         overflow bits; enable counter enable bits (default all); stop_ovf, xor, hifreq,
              lpf, battery bit masks; lpf_width per channel; freq_timeout; di input bits
  alarm_mode  7080 module mode 0 (a limit per channel) / 1 (Hi and Hi-Hi of channel 0)
  alarm       alarm state: mode 0 channel bits, mode 1 0 off / 1 momentary / 2 latch
  limits      [limit 0, limit 1]; do DO bits; led_mode, led LED display (D types)
  enc_mode    encoder mode nibble per channel (bits 0-1: 0 stop, 1 CW/CCW, 2 pulse/dir, 3 A/B);
  z           index flags; sync latched values (#**)
Commands: see CommIO/src/CFProtocol.cs.
"""


def family(m):
    i = m.get('id', '')
    if '84W' in i:
        return '84W'
    if '7083' in i:
        return '7083'
    if '7080' in i:
        return '7080'
    return None


def nch(m, fam):
    return {'7080': 2, '7083': 3}.get(fam) or m.get('channels', 8)


def lst(m, key, n, default):
    v = m.setdefault(key, [default(i) for i in range(n)])
    while len(v) < n:
        v.append(default(len(v)))
    return v


def is_freq(m, fam, ch):
    if fam == '7080':
        return m.get('type', 0x50) == 0x51
    if fam == '84W':
        return lst(m, 'ch_types', nch(m, fam), lambda i: m.get('type', 0x50))[ch] == 0x51
    return False


def counting(m, fam, ch):
    if fam == '7083':
        return lst(m, 'enc_mode', 3, lambda i: 3)[ch] & 3 != 0
    return (m.get('enable', 0xFF) >> ch) & 1 == 1


def advance(m, fam, ch):
    """One read of a counting channel: the count rises, wrapping (or stopping) at max."""
    n = nch(m, fam)
    counts = lst(m, 'counts', n, lambda i: 0)
    if is_freq(m, fam, ch) or not counting(m, fam, ch):
        return counts[ch]
    rate = lst(m, 'rate', n, lambda i: 10 + i)[ch]
    mx = lst(m, 'max', n, lambda i: 0xFFFFFFFF)[ch]
    pre = lst(m, 'preset', n, lambda i: 0)[ch]
    v = counts[ch] + rate
    if v > mx:
        m['ovf'] = m.get('ovf', 0) | (1 << ch)
        v = mx if (m.get('stop_ovf', 0) >> ch) & 1 else pre + (v - mx - 1)
    counts[ch] = v & 0xFFFFFFFF
    return counts[ch]


def alarm_do(m):
    """The DO bits with the alarm outputs applied (7080)."""
    counts = lst(m, 'counts', 2, lambda i: 0)
    lim = lst(m, 'limits', 2, lambda i: 0xFFFFFFFF)
    do, st = m.get('do', 0), m.get('alarm', 0)
    if m.get('alarm_mode', 0) == 0:
        for ch in range(2):
            if (st >> ch) & 1:
                do = (do & ~(1 << ch)) | ((1 << ch) if counts[ch] >= lim[ch] else 0)
    elif st:
        hit = (1 if counts[0] >= lim[0] else 0) | (2 if counts[0] >= lim[1] else 0)
        do = (do | hit) if st == 2 else hit
    m['do'] = do
    return do


def hexval(s, digits):
    if len(s) != digits:
        return None
    try:
        return int(s, 16)
    except ValueError:
        return None


BITS = {'E': 'enable', 'A': 'xor', 'H': 'hifreq', '4': 'lpf', 'O': 'stop_ovf', 'K': 'battery'}


def dcon(m, cmd):
    fam = family(m)
    if fam is None:
        return None
    aa, op, rest = cmd[1:3], cmd[:1], cmd[3:]
    n = nch(m, fam)
    ok, bad = '!' + aa, '?' + aa

    def chan(c):
        try:
            ch = int(c, 16)
        except ValueError:
            return None
        return ch if ch < n else None

    if cmd == '#**':
        m['sync'] = [advance(m, fam, ch) for ch in range(n)]
        return ''
    if op == '#' and len(rest) == 1:
        ch = chan(rest)
        if ch is None:
            return bad
        if is_freq(m, fam, ch):
            f = lst(m, 'freq', n, lambda i: 1000.0 + 100 * i)[ch]
            if fam == '84W' and m.get('ff', 0) & 3 == 0:
                return '>%+011.1f' % f
            return '>%08X' % int(f)
        return '>%08X' % advance(m, fam, ch)
    if op == '$':
        if len(rest) == 2 and rest[0] in '673' or (len(rest) == 10 and rest[0] == '3'):
            ch = chan(rest[1])
            if ch is None:
                return bad
            if rest[0] == '6':
                lst(m, 'counts', n, lambda i: 0)[ch] = lst(m, 'preset', n, lambda i: 0)[ch]
                m['ovf'] = m.get('ovf', 0) & ~(1 << ch)
                return ok
            if rest[0] == '7':
                return ok + '%02X' % ((m.get('ovf', 0) >> ch) & 0xFF)
            mx = lst(m, 'max', n, lambda i: 0xFFFFFFFF)
            if len(rest) == 2:
                return ok + '%08X' % mx[ch]
            v = hexval(rest[2:], 8)
            if v is None:
                return bad
            mx[ch] = v
            return ok
        if fam == '84W' and rest[:1] in BITS and len(rest) in (1, 3):
            key = BITS[rest[0]]
            if len(rest) == 1:
                return ok + '%02X' % (m.get(key, 0xFF if key == 'enable' else 0) & 0xFF)
            v = hexval(rest[1:], 2)
            if v is None:
                return bad
            m[key] = v
            return ok
        if fam == '84W' and rest[:1] == '0' and len(rest) in (2, 6):
            ch = chan(rest[1])
            if ch is None:
                return bad
            w = lst(m, 'lpf_width', n, lambda i: 1)
            if len(rest) == 2:
                return ok + '%04X' % w[ch]
            v = hexval(rest[2:], 4)
            if v is None:
                return bad
            w[ch] = v
            return ok
        if fam == '84W' and rest[:1] == 'T' and len(rest) in (1, 3):
            if len(rest) == 1:
                return ok + '%02X' % m.get('freq_timeout', 0)
            v = hexval(rest[1:], 2)
            if v is None:
                return bad
            m['freq_timeout'] = v
            return ok
        if fam == '7080' and rest[:1] == '8' and len(rest) in (1, 2):
            if len(rest) == 1:
                return ok + '%X' % m.get('led_mode', 0)
            m['led_mode'] = int(rest[1], 16)
            return ok
        if fam == '7080' and rest[:1] == '9' and len(rest) > 1:
            m['led'] = rest[1:]
            return ok
        if fam == '7083' and rest[:1] == '1' and len(rest) in (2, 3):
            ch = chan(rest[1])
            if ch is None:
                return bad
            modes = lst(m, 'enc_mode', n, lambda i: 3)
            if len(rest) == 2:
                return ok + '%X%d' % (modes[ch], lst(m, 'z', n, lambda i: 0)[ch])
            modes[ch] = int(rest[2], 16)
            return ok
        if fam == '7083' and rest[:1] == '4' and len(rest) == 2:
            ch = chan(rest[1])
            if ch is None:
                return bad
            return ok + '%08X' % lst(m, 'sync', n, lambda i: 0)[ch]
    if op == '@':
        if rest[:1] in 'GP' and len(rest) in (2, 10) and rest[1:2] not in ('A', ''):
            ch = chan(rest[1])
            if ch is None:
                return bad
            pre = lst(m, 'preset', n, lambda i: 0)
            if rest[0] == 'G' and len(rest) == 2:
                return ok + '%08X' % pre[ch]
            v = hexval(rest[2:], 8)
            if rest[0] != 'P' or v is None:
                return bad
            pre[ch] = v
            return ok
        if fam == '84W' and rest == 'I':
            di = m.get('di', 0) ^ m.get('xor', 0)
            return ok + '%02X%02X' % (di & 0xFF, di & m.get('lpf', 0xFF) & 0xFF)
        if fam == '7080':
            if rest == 'DI':
                return ok + '%X%X00' % (m.get('alarm', 0), alarm_do(m))
            if rest[:3] == 'DO0' and len(rest) == 4:
                v = hexval(rest[3], 1)
                if v is None or v > 3:
                    return bad
                m['do'] = v
                return ok
            if rest == 'DA':
                m['alarm'] = 0
                return ok
            if rest == 'CA':
                m['do'] = 0
                return ok
            if rest[:2] == 'EA' and len(rest) == 3:
                if m.get('alarm_mode', 0) == 0 and rest[2] in '0123':
                    m['alarm'] = int(rest[2])
                elif m.get('alarm_mode', 0) == 1 and rest[2] in 'ML':
                    m['alarm'] = 1 if rest[2] == 'M' else 2
                else:
                    return bad
                return ok
            if rest[:2] in ('PA', 'SA') and len(rest) == 10:
                v = hexval(rest[2:], 8)
                if v is None:
                    return bad
                lst(m, 'limits', 2, lambda i: 0xFFFFFFFF)[0 if rest[0] == 'P' else 1] = v
                return ok
            if rest in ('RP', 'RA'):
                return ok + '%08X' % lst(m, 'limits', 2, lambda i: 0xFFFFFFFF)[0 if rest == 'RP' else 1]
    if op == '~' and fam == '7080' and rest[:1] == 'A' and len(rest) in (1, 2):
        if len(rest) == 1:
            return ok + str(m.get('alarm_mode', 0))
        if rest[1] not in '01':
            return bad
        m['alarm_mode'], m['alarm'] = int(rest[1]), 0
        return ok
    return None


def modbus(m, pdu):
    fam = family(m)
    if fam is None or len(pdu) < 5:
        return None
    n = nch(m, fam)
    fc, off, cnt = pdu[0], (pdu[1] << 8) | pdu[2], (pdu[3] << 8) | pdu[4]

    def regs32(vals):
        out = []
        for v in vals:
            out += [(v >> 24) & 0xFF, (v >> 16) & 0xFF, (v >> 8) & 0xFF, v & 0xFF]
        return out

    if fc in (3, 4) and cnt % 2 == 0:
        if fc == 4:
            base, vals = 0, [advance(m, fam, ch) for ch in range(n)]
        elif 0x100 <= off < 0x100 + 2 * n:
            base, vals = 0x100, lst(m, 'preset', n, lambda i: 0)
        elif 0x140 <= off < 0x140 + 2 * n:
            base, vals = 0x140, lst(m, 'max', n, lambda i: 0xFFFFFFFF)
        else:
            return bytes([fc | 0x80, 0x02])
        first = (off - base) // 2
        if (off - base) % 2 or first + cnt // 2 > n:
            return bytes([fc | 0x80, 0x02])
        data = regs32(vals[first:first + cnt // 2])
        return bytes([fc, len(data)] + data)
    if fc == 16 and len(pdu) >= 6 + 2 * cnt and cnt % 2 == 0:
        for base, key, d in ((0x100, 'preset', 0), (0x140, 'max', 0xFFFFFFFF)):
            if base <= off < base + 2 * n and (off - base) % 2 == 0:
                vals = lst(m, key, n, lambda i: d)
                for k in range(cnt // 2):
                    b = pdu[6 + 4 * k:10 + 4 * k]
                    vals[(off - base) // 2 + k] = (b[0] << 24) | (b[1] << 16) | (b[2] << 8) | b[3]
                return pdu[:5]
        return bytes([0x90, 0x02])
    if fc == 1 and off == 0 and fam == '7080':
        do = alarm_do(m)
        return bytes([1, 1, do & ((1 << cnt) - 1)])
    if fc == 15 and len(pdu) >= 6:
        bits = [(pdu[6 + i // 8] >> (i % 8)) & 1 for i in range(cnt)]
        if off == 0 and fam == '7080':
            do = m.get('do', 0)
            for i, b in enumerate(bits):
                do = (do & ~(1 << i)) | (b << i)
            m['do'] = do & 3
            return pdu[:5]
        if 0x200 <= off < 0x200 + n:
            for i, b in enumerate(bits):
                ch = off - 0x200 + i
                if b and ch < n:
                    lst(m, 'counts', n, lambda j: 0)[ch] = lst(m, 'preset', n, lambda j: 0)[ch]
                    m['ovf'] = m.get('ovf', 0) & ~(1 << ch)
            return pdu[:5]
        return bytes([0x8F, 0x02])
    return None
