#!/bin/sh
# Builds the native stand-ins into out/ (one line per library). Run from the repository root.
set -e
mkdir -p out
gcc -shared -fPIC -o out/libptymodem.so stubs/preload/ptymodem.c -ldl
