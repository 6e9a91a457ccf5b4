#!/usr/bin/env bash
# Builds everything, then runs all tests under Mono in a virtual X display, from the program's folder.
set -euo pipefail
cd "$(dirname "$0")"
./build.sh
export MONO_IOMAP=all
./stubs/seed-registry.sh
cd out/app/bin
status=0
xvfb-run -a mono xunit.console.exe Tests.dll -noshadow -parallel none -xml results.xml || status=$?
python3 - <<'PY'
import xml.etree.ElementTree as ET
a = ET.parse("results.xml").getroot().find("assembly")
failed = int(a.get("failed")) + int(a.get("errors"))
print(f"Tests: {int(a.get('passed'))} passed, {failed} failed, {int(a.get('skipped'))} skipped")
PY
exit $status
