#!/usr/bin/env bash
# Builds the studio and starts it as a user would (under Xvfb when there is no display).
set -euo pipefail
cd "$(dirname "$0")/.."
bash tools/install.sh
dotnet build 001_Devart/MySqlStudio.csproj
export MONO_IOMAP=all
run=(mono 001_Devart/bin/Debug/MySqlStudio.exe "$@")
if [ -z "${DISPLAY:-}" ]; then run=(xvfb-run -a "${run[@]}"); fi
exec "${run[@]}"
