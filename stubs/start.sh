#!/bin/sh
# Starts OptiStore V3 together with its stand-ins: the update-service stand-in on localhost:2913
# (stubs/UpdateServer) and the drive network stand-in (stubs/start-drives.sh: Plus drives 1 and 2,
# drive 2 with its hardware enable closed, on COM3 in the program's folder). They stop with the program.
#   sh stubs/start.sh [parameter file]
set -e
repo=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$repo/src/OptiStore.csproj" -nologo -v q
exe="$repo/src/bin/Debug/net48"
python3 "$repo/stubs/UpdateServer/update_server.py" &
server=$!
sh "$repo/stubs/start-drives.sh" "$exe" --plus 1,2 --enabled 2 &
drives=$!
trap 'pkill -P $drives; kill $server $drives' EXIT
# The program opens the first port it finds at start: wait until the drive stand-in's COM3 is there
while [ ! -e "$exe/COM3" ] && kill -0 $drives 2>/dev/null; do sleep 0.1; done
# The About data needs a culture name, which the C locale lacks
case "${LANG:-C}" in C|C.*|POSIX) LANG=en_GB.UTF-8 ;; esac
cd "$exe"
LD_PRELOAD="$repo/stubs/ptyshim.so" MONO_IOMAP=all LANG="$LANG" mono OptiStore.exe "$@"
