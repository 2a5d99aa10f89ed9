#!/bin/sh
# Stand-in for the kiosk's serial roll printer, a device. `printer.sh NAME FILE` starts a
# pseudo-terminal at NAME (a path, or a name such as COM3 in the working directory) and keeps
# every byte written to it in FILE (read it with `iconv -f CP949 FILE`) until the script is
# stopped. Each call first builds ptymodem.so beside this file: the program that opens the port
# needs it in LD_PRELOAD, or Mono's SerialPort can't open a pseudo-terminal.
here=$(dirname "$(readlink -f "$0")")
[ "$here/ptymodem.so" -nt "$here/ptymodem.c" ] ||
    gcc -shared -fPIC -O2 -o "$here/ptymodem.so" "$here/ptymodem.c" -ldl || exit 1
[ $# -eq 0 ] || exec socat -u pty,raw,echo=0,link="$1" OPEN:"$2",creat,trunc
