#!/usr/bin/env bash
# Builds every part into out/, in the layout the parts expect of an install:
#   out/                 starthikstorage.exe and the main client (here its stand-in DorderixStorage.exe)
#   out/app/bin/         WindowsAssitant.exe, IxreTia.dll, the native stand-ins lib*.so, the tests
set -euo pipefail
cd "$(dirname "$0")"
if [ -f stubs/native/Makefile ]; then make -s -C stubs/native OUT="$PWD/out/app/bin"; fi
dotnet build All.slnx -nologo -v q -clp:ErrorsOnly
