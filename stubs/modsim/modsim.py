#!/usr/bin/env python3
"""Module stand-in: serial I/O modules on pseudo-terminals, for tests and trials without hardware.

    python3 stubs/modsim/modsim.py PROFILE.json DIR

opens one pty per COM port of the profile and links DIR/COM<n> to its slave side (point the
program at it with DCON_COM_PATH=DIR/COM{0}). It writes DIR/ready when every link is made.

A request is answered only by a module whose address, protocol (DCON, Modbus RTU, Modbus ASCII),
checksum setting and the port's current baud rate and data format (read from the slave side with
tcgetattr, as the program set it) are the module's. A module with "slot" answers on the backplane
port only while the slot named in the file $DCON_SLOT_FILE is its slot.

Framing: a request is taken when the line has been silent for a few ms. ':' ... LRC CR LF is
Modbus ASCII; a frame whose last two bytes are its CRC16 is Modbus RTU; one ending in CR is DCON
(its last two characters before the CR are the checksum when the module uses one).

Command handlers are the files h_*.py beside this one (loaded in name order), each with
    dcon(m, cmd)   -> reply string without checksum/CR, or None when not its command
    modbus(m, pdu) -> reply pdu bytes, or None
where m is the module's dict from the profile (its state: set commands change it).
Unknown DCON command: "?AA"; unknown Modbus function: exception 01.
"""
import glob, importlib.util, json, os, pty, select, sys, termios, time, tty

HERE = os.path.dirname(os.path.abspath(__file__))
SILENCE = 0.008

BAUDS = {getattr(termios, 'B%d' % b): b for b in
         (300, 600, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200, 230400) if hasattr(termios, 'B%d' % b)}


def load_handlers():
    hs = []
    for path in sorted(glob.glob(os.path.join(HERE, 'h_*.py'))):
        name = os.path.splitext(os.path.basename(path))[0]
        spec = importlib.util.spec_from_file_location(name, path)
        mod = importlib.util.module_from_spec(spec)
        spec.loader.exec_module(mod)
        hs.append(mod)
    return hs


def checksum(s):
    return '%02X' % (sum(s.encode('latin-1')) & 0xFF)


def crc16(data):
    crc = 0xFFFF
    for b in data:
        crc ^= b
        for _ in range(8):
            crc = (crc >> 1) ^ 0xA001 if crc & 1 else crc >> 1
    return crc


def lrc(data):
    return (-sum(data)) & 0xFF


def line_settings(fd):
    """(baud, format) the program set on the slave side, e.g. (9600, "N81")."""
    iflag, oflag, cflag, lflag, ispeed, ospeed, cc = termios.tcgetattr(fd)
    bits = {termios.CS5: 5, termios.CS6: 6, termios.CS7: 7, termios.CS8: 8}[cflag & termios.CSIZE]
    parity = ('O' if cflag & termios.PARODD else 'E') if cflag & termios.PARENB else 'N'
    stop = 2 if cflag & termios.CSTOPB else 1
    return BAUDS.get(ospeed, 0), '%s%d%d' % (parity, bits, stop)


class Port:
    def __init__(self, number, modules, link, backplane):
        self.number, self.modules, self.backplane = number, modules, backplane
        self.master, self.slave = pty.openpty()
        tty.setraw(self.slave)          # no echo, no CR/NL mapping until the program sets its own
        if os.path.lexists(link):
            os.remove(link)
        os.symlink(os.ttyname(self.slave), link)
        self.buf, self.last = b'', 0.0

    def live(self):
        """The modules that hear the line now: baud rate, format and slot match."""
        baud, fmt = line_settings(self.slave)
        slot = None
        if self.backplane and os.environ.get('DCON_SLOT_FILE'):
            try:
                slot = int(open(os.environ['DCON_SLOT_FILE']).read().strip() or -1)
            except (OSError, ValueError):
                slot = None
        return [m for m in self.modules
                if m.get('baud') == baud and m.get('format', 'N81') == fmt
                and ('slot' not in m or (self.backplane and m['slot'] == slot))]

    def request(self, frame):
        out = b''
        mods = self.live()
        if frame.startswith(b':') and frame.endswith(b'\r\n'):
            try:
                raw = bytes.fromhex(frame[1:-2].decode('ascii'))
            except ValueError:
                return
            if len(raw) < 3 or lrc(raw[:-1]) != raw[-1]:
                return
            out = self.modbus([m for m in mods if m.get('protocol') == 'ASCII'], raw[:-1])
            if out:
                out = (':' + out.hex().upper() + '%02X' % lrc(out) + '\r\n').encode('ascii')
        elif len(frame) >= 4 and crc16(frame[:-2]) == frame[-2] | (frame[-1] << 8):
            out = self.modbus([m for m in mods if m.get('protocol') == 'RTU'], frame[:-2])
            if out:
                c = crc16(out)
                out += bytes([c & 0xFF, c >> 8])
        elif frame.endswith(b'\r'):
            text = frame[:-1].decode('latin-1')
            reply, sums = self.dcon([m for m in mods if m.get('protocol', 'DCON') == 'DCON'], text)
            if reply:
                out = ((reply + checksum(reply)) if sums else reply).encode('latin-1') + b'\r'
        if out:
            os.write(self.master, out)

    def dcon(self, mods, text):
        """The first reply of a module that takes text; (reply, with checksum)."""
        for m in mods:
            sums = bool(m.get('checksum'))
            cmd = text
            if sums:
                if len(text) < 3 or checksum(text[:-2]) != text[-2:].upper():
                    continue
                cmd = text[:-2]
            addr = cmd[1:3]
            if addr == '**':
                for h in HANDLERS:
                    if hasattr(h, 'dcon') and h.dcon(m, cmd) is not None:
                        break
                continue
            try:
                if int(addr, 16) != m['address']:
                    continue
            except ValueError:
                continue
            for h in HANDLERS:
                if hasattr(h, 'dcon'):
                    r = h.dcon(m, cmd)
                    if r is not None:
                        return r, sums
            if not sums and len(text) >= 5 and checksum(text[:-2]) == text[-2:].upper():
                continue    # a request with a checksum, to a module that uses none: no reply
            return '?' + addr, sums
        return None, False

    def modbus(self, mods, adu):
        for m in mods:
            if adu[0] != m['address']:
                continue
            pdu = adu[1:]
            for h in HANDLERS:
                if hasattr(h, 'modbus'):
                    r = h.modbus(m, pdu)
                    if r is not None:
                        return bytes([adu[0]]) + bytes(r)
            return bytes([adu[0], pdu[0] | 0x80, 0x01])
        return b''


def main():
    profile_path, folder = sys.argv[1], sys.argv[2]
    profile = json.load(open(profile_path))
    os.makedirs(folder, exist_ok=True)
    backplane = str(profile.get('backplane_port', ''))
    ports = [Port(int(n), mods, os.path.join(folder, 'COM%s' % n), str(n) == backplane)
             for n, mods in profile['ports'].items()]
    open(os.path.join(folder, 'ready'), 'w').close()
    by_fd = {p.master: p for p in ports}
    while True:
        pending = [p for p in ports if p.buf]
        r, _, _ = select.select(list(by_fd), [], [], SILENCE / 2 if pending else 1.0)
        now = time.monotonic()
        for fd in r:
            p = by_fd[fd]
            p.buf += os.read(fd, 4096)
            p.last = now
        for p in pending:
            if p.master not in r and now - p.last >= SILENCE:
                frame, p.buf = p.buf, b''
                p.request(frame)


HANDLERS = load_handlers()

if __name__ == '__main__':
    main()
