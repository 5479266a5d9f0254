#!/usr/bin/env bash
# Stand-in for the update server, which cannot be had here: serves www/ over HTTP on 127.0.0.1
# under the server's paths (/downloads/spielzeitmanager/serverversions.info and
# SpielzeitManagerSetup.exe, the setup stand-in built from stubs/StandIn). Port: $1, default 8765.
exec python3 -m http.server "${1:-8765}" --bind 127.0.0.1 --directory "$(dirname "$0")/www"
