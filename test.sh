#!/bin/sh
# Builds everything and runs the tests on a display of its own (Xvfb with openbox), with HOME and
# TMPDIR in a scratch folder: Mono keeps the registry under $HOME/.mono/registry and the privacy
# clean-up deletes the temp folder, named the Windows way (Local\Temp) so the code finds the
# browser cache beside it.
set -e
cd "$(dirname "$0")"
./build.sh
RUNNER="${NUGET_PACKAGES:-$HOME/.nuget/packages}/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe"
SCRATCH=$(mktemp -d)
export HOME="$SCRATCH/home" TMPDIR="$SCRATCH/Local\\Temp" MONO_IOMAP=all
mkdir -p "$HOME" "$SCRATCH/Local/Temp" "$TMPDIR"
D=90
while [ -e /tmp/.X11-unix/X$D ] || [ -e /tmp/.X$D-lock ]; do D=$((D + 1)); done
Xvfb :$D -screen 0 1280x1024x24 -nolisten tcp >/dev/null 2>&1 &
XVFB=$!
export DISPLAY=:$D
sleep 1
openbox >/dev/null 2>&1 &
OPENBOX=$!
trap 'kill $OPENBOX $XVFB 2>/dev/null; rm -rf "$SCRATCH"' EXIT
sleep 1
mono "$RUNNER" build/RIPPopUps.Tests.dll -noshadow -noappdomain -parallel none "$@"
