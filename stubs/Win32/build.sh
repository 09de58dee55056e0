#!/bin/bash
# Builds the Win32 stand-in (libWin32.so) into each folder given: beside the program or the tests,
# where App.config's <dllmap> entries find it.
src="$(cd "$(dirname "$0")" && pwd)/Win32.c"
for dir in "$@"; do
    [ "$dir/libWin32.so" -nt "$src" ] || gcc -shared -fPIC -O2 -o "$dir/libWin32.so" "$src" -ldl || exit 1
done
