#!/usr/bin/env bash
# Builds EvbeLia.exe and starts it on the sample package (stubs/sample) in a scratch folder,
# $EVBELIA_RUN or /tmp/evbelia-run, with the stand-ins' settings; arguments go to EvbeLia.exe.
# The sample is copied only into a new scratch folder, so the card's VBIOS image and any changes
# made there stay for the next run; delete the folder to start afresh.
set -e
top=$(cd "$(dirname "$0")/.." && pwd)
run=${EVBELIA_RUN:-/tmp/evbelia-run}
dotnet build "$top/src/EvbeLia.csproj" -nologo -v q > /dev/null
[ -e "$run/configs.txt" ] || cp -r "$top/stubs/sample/." "$run"
mkdir -p "$run/C:/Windows/Log"
cp -r "$top/src/bin/Debug/net48/." "$run"
cd "$run"
MONO_IOMAP=all MONO_REGISTRY_PATH="$run/registry" EVBELIA_WMI_DIR="$run/wmi" mono EvbeLia.exe "$@"
