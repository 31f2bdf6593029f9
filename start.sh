#!/usr/bin/env bash
# Starts the program here with the device stand-in on /dev/ttyUSB0 (needs root for the link).
# Usage: bash start.sh [records.json]   (default: the sample in stubs/Device)
set -eu
cd "$(dirname "$0")"
dotnet build MELRELIX.slnx -v q -nologo
out=bin/Debug/net48
records=$(readlink -f "${1:-stubs/Device/records.json}")
if [ -z "${DISPLAY:-}" ]; then
  Xvfb :99 >/dev/null 2>&1 &
  export DISPLAY=:99
fi
socat pty,raw,echo=0,link=/dev/ttyUSB0 EXEC:"mono stubs/Device/$out/Device.exe $records" &
device=$!
trap 'kill $device 2>/dev/null; rm -f /dev/ttyUSB0' EXIT
sleep 1
LD_PRELOAD=$PWD/stubs/SerialHost/$out/libptyioctl.so mono stubs/SerialHost/$out/SerialHost.exe src/$out/MELRELIX.exe
