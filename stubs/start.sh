#!/bin/sh
# Starts OptiStore V3 together with its stand-ins: the update-service stand-in on localhost:2913
# (stubs/UpdateServer) and the drive network stand-in (stubs/start-drives.sh: Plus drives 1 and 2,
# an E2 drive at 3, on COM3 in the program's folder). The stand-ins stop when the program ends.
#   sh stubs/start.sh [parameter file]
set -e
repo=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$repo/src/OptiStore.csproj" -nologo -v q
exe="$repo/src/bin/Debug/net48"
python3 "$repo/stubs/UpdateServer/update_server.py" &
server=$!
sh "$repo/stubs/start-drives.sh" "$exe" --plus 1,2 --e2 3 &
drives=$!
trap 'pkill -P $drives; kill $server $drives' EXIT
cd "$exe"
LD_PRELOAD="$repo/stubs/ptyshim.so" MONO_IOMAP=all LANG="${LANG:-en_GB.UTF-8}" mono OptiStore.exe "$@"
