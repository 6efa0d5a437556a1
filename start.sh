#!/usr/bin/env bash
# Starts the program under Mono (built first if it is not yet), under xvfb-run when there is no
# display. Arguments go to the program, e.g. a model file to open: bash start.sh model.stl
here="$(cd "$(dirname "$0")" && pwd)"
exe="$here/Cubicreator/bin/Debug/net48/Cubicreator.exe"
[ -f "$exe" ] || dotnet build "$here/Cubicreator/Cubicreator.csproj" -v q -nologo || exit 1
export MONO_IOMAP=all
if [ -z "${DISPLAY:-}" ]; then
  exec xvfb-run -a -s "-screen 0 1280x1024x24" mono "$exe" "$@"
fi
exec mono "$exe" "$@"
