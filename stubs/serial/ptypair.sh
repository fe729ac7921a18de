#!/bin/sh
# Stand-in for a serial cable, part 1 of 2: a pair of linked pseudo-terminals, /tmp/ttyA and
# /tmp/ttyB (or the two paths given), made by socat; it runs until stopped. It also builds
# ptyioctl.so beside this script (part 2), which every program that opens one end must load:
#   LD_PRELOAD=stubs/serial/ptyioctl.so mono X.exe
here=$(cd "$(dirname "$0")" && pwd)
[ -f "$here/ptyioctl.so" ] || gcc -shared -fPIC -O2 -o "$here/ptyioctl.so" "$here/ptyioctl.c" -ldl || exit 1
exec socat pty,raw,echo=0,link=${1:-/tmp/ttyA} pty,raw,echo=0,link=${2:-/tmp/ttyB}
