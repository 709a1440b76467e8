#!/bin/bash
# Builds the native stand-ins into out/, one line per library.
set -euo pipefail
cd "$(dirname "$0")/.."
mkdir -p out
