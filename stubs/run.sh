#!/bin/bash
# The start command: the program with the controller stand-in on /dev/ttyUSB0.
#   stubs/run.sh [DEVICE-NUMBER ...]                        (default: device 1)
# Installs missing Debian packages (as root), builds when needed and starts socat + the stand-in
# (stubs/controller.sh), then the program with LD_PRELOAD=stubs/ptyshim.so, MONO_IOMAP=all,
# MONO_HELP_VIEWER=xchm and stubs/ first on the PATH (devmgmt.msc), on the present display or
# under xvfb-run when DISPLAY is unset. Ends what it started when the program exits.
# In the program, pick /dev/ttyUSB0 in the communication settings. Print goes to a CUPS PDF printer
# (Debian's cups and printer-driver-cups-pdf, set up here when missing): the pages land in ~/PDF.
set -e
cd "$(dirname "$0")/.."
missing=
for p in xvfb-run:xvfb xchm:xchm xmessage:x11-utils cupsd:cups /usr/lib/cups/backend/cups-pdf:printer-driver-cups-pdf; do command -v "${p%%:*}" >/dev/null || missing="$missing ${p#*:}"; done
if [ -n "$missing" ]; then
    apt-get update -qq >&2 && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq $missing >&2
fi
lpstat -r >/dev/null 2>&1 || cupsd
lpstat -d 2>/dev/null | grep -q PDF ||
    { lpadmin -p PDF -v cups-pdf:/ -E -m lsb/usr/cups-pdf/CUPS-PDF_opt.ppd 2>/dev/null && lpadmin -d PDF; } || true

# A second start while the first runs finds the stand-in there already and starts only the program.
if ! pgrep -f "Controller.exe /tmp/controller0" >/dev/null; then
    exec 3< <(exec stubs/controller.sh /dev/ttyUSB0 "$@")
    controller=$!
    trap 'kill $controller 2>/dev/null; wait $controller 2>/dev/null' EXIT
    while read -r line <&3 && [ "${line%% *}" != READY ]; do :; done
    [ "${line%% *}" = READY ] || { echo "the controller stand-in did not start" >&2; exit 1; }
fi

# Mono names a process after its binary: a copy of the runtime named after the program lets the
# program's single-instance check (same name, same executable) see a second copy.
host=stubs/bin/NORDATRO
[ -x "$host" ] || { mkdir -p stubs/bin && cp "$(readlink -f "$(command -v mono)")" "$host"; }
run=(env LD_PRELOAD="$PWD/stubs/ptyshim.so" MONO_IOMAP=all MONO_HELP_VIEWER=xchm PATH="$PWD/stubs:$PATH"
     "$PWD/$host" "$PWD/src/bin/Debug/net48/NORDATRO.exe")
rc=0
if [ -n "$DISPLAY" ]; then "${run[@]}" || rc=$?; else xvfb-run -a "${run[@]}" || rc=$?; fi
exit $rc
