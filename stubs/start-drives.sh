#!/bin/sh
# Starts the drive stand-in: a socat pty pair whose near end is COM3 in the given directory (the
# program's working directory) and DriveSim (stubs/DriveSim, plays the drives) on its far end.
# Also builds stubs/ptyshim.so, the LD_PRELOAD library Mono needs to open COM3 (see ptyshim.c).
#   stubs/start-drives.sh WORKDIR [--plus 1,2] [--e2 3] [--enabled 2] [--master]
# Runs until stopped (Ctrl-C or kill); socat is stopped with it.
set -e
stubs=$(cd "$(dirname "$0")" && pwd)
workdir=$(cd "${1:?usage: start-drives.sh WORKDIR [DriveSim options]}" && pwd)
shift
[ -f "$stubs/ptyshim.so" ] || gcc -shared -fPIC -o "$stubs/ptyshim.so" "$stubs/ptyshim.c" -ldl
sim="$stubs/DriveSim/bin/Debug/net48/DriveSim.exe"
dotnet build "$stubs/DriveSim/DriveSim.csproj" -nologo -v q >/dev/null
cd "$workdir"
rm -f COM3 drive-end
socat pty,link=COM3,raw,echo=0 pty,link=drive-end,raw,echo=0 &
socat_pid=$!
trap 'kill $socat_pid 2>/dev/null' EXIT INT TERM
while [ ! -e drive-end ]; do sleep 0.1; done
mono "$sim" --port drive-end "$@"
