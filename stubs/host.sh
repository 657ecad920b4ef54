#!/usr/bin/env bash
# Host setup for BrimeRo under Mono on Debian, and the stand-ins for what these machines lack:
# - a serial device: a pseudo-terminal at /tmp/BrimeRo/ttyS0 that echoes every byte (socat),
#   with modemlines.c preloaded so that Mono's SerialPort can open it;
# - a printer: the CUPS queue BrimeRo, whose jobs a socat listener appends to /tmp/BrimeRo/printer.prn;
# - the Windows print spooler: winspool.c, built as libwinspool.drv.so.
# Runs the command given with them, then stops what it started.
# Usage: stubs/host.sh COMMAND [ARGUMENTS...]
set -e
Stubs=$(cd "$(dirname "$0")" && pwd)
Build="$Stubs/build"
Devices=/tmp/BrimeRo
PrinterPort=9100
mkdir -p "$Build" "$Devices"

# cConfig and cServer build Windows paths with "\"
export MONO_IOMAP=all

# on Windows the Run key always exists, and cConfig opens it without a null check
mkdir -p ~/.mono/registry/CurrentUser/software/microsoft/windows/currentversion/run

gcc -shared -fPIC -O2 -o "$Build/libmodemlines.so" "$Stubs/modemlines.c" -ldl
gcc -shared -fPIC -O2 -o "$Build/libwinspool.drv.so" "$Stubs/winspool.c" -lcups

Started=()
trap 'kill "${Started[@]}" 2>/dev/null || true' EXIT

socat pty,raw,echo=0,link="$Devices/ttyS0" exec:cat &
Started+=($!)
socat -u tcp-listen:$PrinterPort,bind=127.0.0.1,reuseaddr,fork open:"$Devices/printer.prn",creat,append &
Started+=($!)

if lpstat -r | grep -q "not running"; then
    cupsd -f &
    Started+=($!)
fi
for Try in $(seq 50); do
    lpstat -r | grep -q "not running" || [ ! -e "$Devices/ttyS0" ] || break
    sleep 0.2
done
lpadmin -p BrimeRo -E -v socket://127.0.0.1:$PrinterPort

LD_PRELOAD="$Build/libmodemlines.so" LD_LIBRARY_PATH="$Build${LD_LIBRARY_PATH:+:$LD_LIBRARY_PATH}" "$@"
