#!/usr/bin/env bash
# Builds the program and the services stand-in, starts the stand-in on a loopback port and runs
# the program with its requests sent there, trusting the stand-in's certificate. TRIPLOA_GPS
# ("lat,lng") is the stand-in GPS position.
set -e
cd "$(dirname "$0")"
PORT=${TRIPLOA_PORT:-8731}
dotnet build src/TripLOAMobile.csproj -v q -nologo
dotnet build stubs/TripLOAServer/TripLOAServer.csproj -v q -nologo
TLS=$(mktemp -d)
bash stubs/TripLOAServer/certificate.sh "$TLS"
mono stubs/TripLOAServer/bin/Debug/net48/TripLOAServer.exe "$PORT" "$TLS/cert.pfx" &
SERVER=$!
trap 'kill $SERVER; rm -rf "$TLS"' EXIT
sleep 1
export TRIPLOA_GPS=${TRIPLOA_GPS:-45.4642,9.19}
XDG_CONFIG_HOME=$TLS http_proxy=http://127.0.0.1:$PORT MONO_IOMAP=all mono src/bin/Debug/net48/TripLOAMobile.exe
