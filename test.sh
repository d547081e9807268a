#!/usr/bin/env bash
# Builds the program and the tests, starts the services stand-in on a loopback port and runs
# every test through it, trusting the stand-in's certificate, under Xvfb with the xunit console
# runner.
set -e
cd "$(dirname "$0")"
PORT=${TRIPLOA_PORT:-8732}
dotnet build tests/TripLOAMobile.Tests.csproj -v q -nologo
dotnet build stubs/TripLOAServer/TripLOAServer.csproj -v q -nologo
TLS=$(mktemp -d)
bash stubs/TripLOAServer/certificate.sh "$TLS"
mono stubs/TripLOAServer/bin/Debug/net48/TripLOAServer.exe "$PORT" "$TLS/cert.pfx" &
SERVER=$!
trap 'kill $SERVER; rm -rf "$TLS"' EXIT
sleep 1
RUNNER=$(ls -d ~/.nuget/packages/xunit.runner.console/2.9.3/tools/net472)/xunit.console.exe
XDG_CONFIG_HOME=$TLS http_proxy=http://127.0.0.1:$PORT TRIPLOA_GPS=45.4859,9.2035 MONO_IOMAP=all \
    xvfb-run -a mono "$RUNNER" tests/bin/Debug/net48/TripLOAMobile.Tests.dll -parallel none -noshadow
