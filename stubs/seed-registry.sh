#!/usr/bin/env bash
# Stand-in for what Windows and the product's installer leave in the registry before WindowsAssitant runs:
# the parent keys its registry commands open without creating them. Mono keeps the registry in files
# (HKCU in ~/.mono/registry/CurrentUser, HKLM in /etc/mono/registry/LocalMachine; one folder a key, lower case).
# Run before the program starts; what is already there stays.
set -eu
hkcu="$HOME/.mono/registry/CurrentUser/software"
hklm="/etc/mono/registry/LocalMachine/software"
cv="microsoft/windows/currentversion"
mkdir -p "$hkcu/classes/clsid" \
         "$hkcu/$cv/explorer/hidedesktopicons/newstartpanel" \
         "$hkcu/$cv/explorer/desktop/namespace" \
         "$hkcu/$cv/explorer/mycomputer/namespace" \
         "$hkcu/$cv/uninstall/velvitra client" \
         "$hklm/$cv/policies/system"
# Windows' default: user account control on.
lua="$hklm/$cv/policies/system/values.xml"
[ -f "$lua" ] || printf '<values>\n<value name="EnableLUA"\ntype="int">1</value>\n</values>\n' > "$lua"
