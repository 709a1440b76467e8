"""Remote unit with hot-swap slots (what CommIO's RU87Protocol sends; see the command table at the
top of CommIO/src/RU87Protocol.cs).

Module keys used here (a module is a remote unit when it has "ru_slots"):
  ru_slots       list, one entry per slot: the module scanned there now, {"id": "87017",
                 "firmware": "A302"}, or {} for an empty slot
  ru_eeprom      list, one entry per slot: the unit's configuration record for that slot,
                 {"id": "87017", "firmware": 0xA302, "count": 2, "cmds": ["2511...", ...]};
                 id " " is an empty record (the default for every slot)
  ru_reset_time  hot-swap I/O reset time in seconds (default 5)
  ru_continuous  1 while the unit polls its slots continuously (default 1)
  ru_autoconfig  false: auto-config disabled, statuses 80h and up (default true)
Kept state: ru_writing (slots whose command list is being written), ru_state (per slot, the
execution state of each command of the list last written).
"""


def _eeprom(m, slot):
    eep = m.setdefault('ru_eeprom', [])
    while len(eep) <= slot:
        eep.append({})
    e = eep[slot]
    e.setdefault('id', ' ')
    e.setdefault('firmware', 0)
    e.setdefault('cmds', [])
    e.setdefault('count', len(e['cmds']))
    return e


def _status(m, slot):
    scanned = m['ru_slots'][slot].get('id', '')
    e = _eeprom(m, slot)
    if e['id'].strip() == '':
        st = 1 if scanned else 0
    elif not scanned:
        st = 6
    elif scanned != e['id']:
        st = 7
    elif e['count'] != len(e['cmds']):
        st = 0x0A
    else:
        st = 0
    if not m.get('ru_autoconfig', True):
        st = 0x80 if st in (0, 1) else 0x81
    return st


def _apply(m, slot):
    """The unit sends the slot's list to the module there: executed only when it is the record's module."""
    e = _eeprom(m, slot)
    ok = m['ru_slots'][slot].get('id', '') == e['id']
    m.setdefault('ru_state', {})[str(slot)] = [0 if ok else 3] * len(e['cmds'])


def dcon(m, cmd):
    if 'ru_slots' not in m or cmd[:1] != '~' or len(cmd) < 5:
        return None
    aa, op, rest = cmd[1:3], cmd[3:5], cmd[5:]
    ok = '!' + aa
    if op == 'RT':
        if rest == '':
            return ok + '%04X' % m.get('ru_reset_time', 5)
        m['ru_reset_time'] = int(rest, 16)
        return ok
    if op == 'PC' and rest in ('0', '1'):
        m['ru_continuous'] = int(rest)
        return ok
    if op not in ('SI', 'SF', 'SS', 'ER', 'EW', 'EF', 'CN', 'CF', 'CW', 'CR') or rest == '':
        return None
    try:
        slot = int(rest[0], 16)
    except ValueError:
        return '?' + aa
    if slot >= len(m['ru_slots']):
        return '?' + aa
    arg = rest[1:]
    here = m['ru_slots'][slot]
    e = _eeprom(m, slot)
    try:
        if op == 'SI' and arg == '':
            return ok + here.get('id', '')
        if op == 'SF' and arg == '':
            if not here.get('id'):
                return '?' + aa
            return ok + here.get('firmware', '0').replace('.', '')
        if op == 'SS' and arg == '':
            return ok + '%02X' % _status(m, slot)
        if op == 'ER' and arg == '':
            return ok + e['id']
        if op == 'EW' and arg != '':
            e['id'] = arg
            return ok
        if op == 'EF' and arg != '':
            e['firmware'] = int(arg, 16)
            return ok
        if op == 'CN':
            if arg == '':
                return ok + '%02X' % e['count']
            e['count'] = int(arg, 16)
            return ok
        if op == 'CF' and arg in ('0', '1'):
            writing = m.setdefault('ru_writing', [])
            if arg == '1':
                e['cmds'] = []
                if slot not in writing:
                    writing.append(slot)
            elif slot in writing:
                writing.remove(slot)
                _apply(m, slot)
            return ok
        if op == 'CW' and len(arg) >= 2 and arg[0].isdigit():
            if slot not in m.get('ru_writing', []):
                return '?' + aa
            e['cmds'].append(arg[1:])
            e.setdefault('types', []).append(int(arg[0]))
            return ok
        if op == 'CR' and len(arg) == 2:
            i = int(arg, 16)
            if not 1 <= i <= len(e['cmds']):
                return '?' + aa
            state = m.get('ru_state', {}).get(str(slot), [])
            k = state[i - 1] if i - 1 < len(state) else 3
            types = e.get('types', [])
            t = types[i - 1] if i - 1 < len(types) else 0
            return ok + '%d%02X%d' % (k, 0, t) + e['cmds'][i - 1]
    except ValueError:
        return '?' + aa
    return '?' + aa
