#!/bin/bash
# Builds the launcher and its tests, then runs them under Mono with Xvfb and the licensing stand-in.
set -e
cd "$(dirname "$0")"
command -v mono >/dev/null && command -v Xvfb >/dev/null ||
    { apt-get update -qq && DEBIAN_FRONTEND=noninteractive apt-get install -y -qq mono-complete xvfb; }
dotnet build tests
Xvfb :99 -nolisten tcp & xvfb=$!
python3 stubs/licence_server.py & licence=$!
trap 'kill $xvfb $licence' EXIT
sleep 2
DISPLAY=:99 MONO_IOMAP=all http_proxy=http://127.0.0.1:8765 dotnet test tests --no-build
