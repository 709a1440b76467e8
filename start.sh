#!/bin/bash
# Starts the program with the stand-ins from stubs/: the module stand-in on the COM ports of
# stubs/profile.json, the backplane stand-in with stubs/backplane.txt, and the program under Mono
# (on a new Xvfb display when DISPLAY is not set). Run `bash build.sh` first.
set -euo pipefail
cd "$(dirname "$0")"
SIM=$(mktemp -d /tmp/dconsim.XXXX)
export DCON_COM_PATH="$SIM/COM{0}"
export DCON_SLOT_FILE="$SIM/slot"
export DCON_BACKPLANE="$PWD/stubs/backplane.txt"
python3 stubs/modsim/modsim.py stubs/profile.json "$SIM" &
PIDS=$!
if [ -z "${DISPLAY:-}" ]; then
    export DISPLAY=:77
    Xvfb :77 -screen 0 1280x1024x24 -dpi 96 >/dev/null 2>&1 &
    PIDS="$PIDS $!"
    sleep 1
    matchbox-window-manager -use_titlebar no >/dev/null 2>&1 &
    PIDS="$PIDS $!"
fi
trap 'kill $PIDS 2>/dev/null || true; rm -rf "$SIM"' EXIT
sleep 1
cd out
LD_PRELOAD="$PWD/libptymodem.so" MONO_IOMAP=all mono DCON_Utility.exe
