#!/usr/bin/env bash
# Installs what pelbetor needs on Debian in place of its Windows host: Debian's libmsi, gcab and
# msitools, the msi.dll stand-in built from stubs/msi, and makecab.exe from stubs/makecab.
set -euo pipefail
here=$(cd "$(dirname "$0")" && pwd)
export DEBIAN_FRONTEND=noninteractive
apt-get update
apt-get install -y --no-install-recommends gcc libc6-dev pkg-config libmsi-dev libglib2.0-dev gcab msitools p7zip-full python3
# .NET looks for [DllImport("msi.dll")] as libmsi.dll.so, among other names, on the library path.
gcc -shared -fPIC -O2 -Wall -o /usr/local/lib/libmsi.dll.so "$here/msi/msi.c" $(pkg-config --cflags --libs libmsi-1.0)
ldconfig
install -m 755 "$here/makecab/makecab.exe" /usr/local/bin/makecab.exe
