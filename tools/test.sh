#!/usr/bin/env bash
# Installs what is missing, builds everything and runs the tests (windows under Xvfb).
set -euo pipefail
cd "$(dirname "$0")/.."
bash tools/install.sh
export MONO_IOMAP=all
xvfb-run -a dotnet test Studio.slnx
