#!/bin/bash
# Starts the controller stand-in on a virtual serial port; used by stubs/run.sh and by the tests.
#   stubs/controller.sh [PORT] [DEVICE-NUMBER ...]          (default: /dev/ttyUSB0 1)
# socat joins PORT (the program's end, listed by SerialPort.GetPortNames) to /tmp/controller<N>
# (N = the digits at the end of PORT), where stubs/controller (Program.cs) answers as the given
# device numbers. Prints "READY PORT" once it answers, then runs until stopped (SIGTERM, SIGINT)
# and ends socat and the stand-in. First it installs missing Debian packages (as root), builds the
# program and the stand-in when a source is newer, and builds stubs/ptyshim.so, the LD_PRELOAD
# library that the program needs for Mono's SerialPort on a pty.
set -e
cd "$(dirname "$0")/.."
port=/dev/ttyUSB0
case "$1" in /*) port=$1; shift ;; esac
devend=/tmp/controller${port##*[!0-9]}

missing=
for p in mono:mono-devel socat:socat gcc:gcc; do command -v "${p%%:*}" >/dev/null || missing="$missing ${p#*:}"; done
if [ -n "$missing" ]; then
    apt-get update -qq >&2 && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >&2
fi

ctl=stubs/controller/bin/Debug/net48/Controller.exe
if [ ! -f "$ctl" ] || [ -n "$(find src stubs \( -name bin -o -name obj \) -prune -o -type f ! -name '*.so' -newer "$ctl" -print -quit)" ]; then
    dotnet build stubs/controller/Controller.csproj -nologo -v q >&2
    touch "$ctl"
fi
[ stubs/ptyshim.so -nt stubs/ptyshim.c ] || gcc -shared -fPIC -o stubs/ptyshim.so stubs/ptyshim.c -ldl

if [ -e "$port" ] && [ ! -L "$port" ]; then echo "$port is a real device: left alone" >&2; exit 1; fi
trap 'kill $stand_in $socat 2>/dev/null; wait' EXIT
trap 'exit 0' TERM INT
socat pty,raw,echo=0,link="$port" pty,raw,echo=0,link="$devend" & socat=$!
for i in $(seq 50); do [ -e "$devend" ] && break; sleep 0.1; done
log=$(mktemp)
mono "$ctl" "$devend" "$@" > "$log" 2>&1 & stand_in=$!
until grep -q "^controller stand-in" "$log"; do
    kill -0 $stand_in 2>/dev/null || { cat "$log" >&2; exit 1; }
    sleep 0.1
done
rm -f "$log"
echo "READY $port"
wait $stand_in
