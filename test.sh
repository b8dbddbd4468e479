#!/usr/bin/env bash
# Builds the four projects and runs the tests under mono, on Xvfb when no display is set.
set -euo pipefail
cd "$(dirname "$0")"
if ! command -v mono >/dev/null || ! command -v Xvfb >/dev/null; then
    apt-get update -q
    DEBIAN_FRONTEND=noninteractive apt-get install -y -q mono-complete xvfb
fi
if [ -z "${DISPLAY:-}" ]; then
    Xvfb :97 -screen 0 1280x1024x24 >/dev/null 2>&1 &
    trap 'kill $! 2>/dev/null || true' EXIT
    export DISPLAY=:97
    sleep 2
fi
export MONO_IOMAP=all
dotnet build PernEdit.sln
dotnet test tests/PernEdit.Tests/PernEdit.Tests.csproj --no-build
