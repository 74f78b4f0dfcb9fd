#!/usr/bin/env bash
# Builds and starts the example host program (needs a display; under Xvfb: xvfb-run -a bash start.sh).
set -e
cd "$(dirname "$0")"
dotnet build example/Example.csproj -nologo -v q
FONTCONFIG_FILE="$PWD/fonts.conf" MONO_IOMAP=all exec mono bin/ApplicationTestExample.exe
