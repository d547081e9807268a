#!/usr/bin/env bash
# Part of the TripLOA web services stand-in: makes, in the folder $1, the TLS certificate that the
# stand-in answers the program's https requests with (cert.pfx), for the services' host names,
# and makes Mono programs run with XDG_CONFIG_HOME=$1 trust it (their user certificate store).
set -e
openssl req -x509 -newkey rsa:2048 -nodes -days 2 -subj /CN=triploa.example \
    -addext "subjectAltName=DNS:triploa.example,DNS:service.triploa.example" \
    -keyout "$1/key.pem" -out "$1/cert.pem" 2> /dev/null
openssl pkcs12 -export -passout pass: -keypbe PBE-SHA1-3DES -certpbe PBE-SHA1-3DES -macalg sha1 \
    -inkey "$1/key.pem" -in "$1/cert.pem" -out "$1/cert.pfx"
XDG_CONFIG_HOME=$1 cert-sync --quiet --user "$1/cert.pem"
