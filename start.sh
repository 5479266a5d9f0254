#!/usr/bin/env bash
# Starts SpielzeitManager under Mono against the stand-in update server (stubs/UpdateServer):
# builds, serves the server's folder on 127.0.0.1, points the UpdateServer setting of the built
# program at it, runs the program (arguments are handed on, e.g. a game's ID) and stops the
# server when the program ends.
set -e
cd "$(dirname "$0")"
dotnet build SpielzeitManager.slnx >/dev/null
port=${UPDATE_SERVER_PORT:-8765}
bash stubs/UpdateServer/serve.sh "$port" >/dev/null 2>&1 &
server=$!
trap 'kill $server' EXIT
sleep 1
bin=004_SpielzeitManager/bin/Debug
sed -i "s|key=\"UpdateServer\" value=\"[^\"]*\"|key=\"UpdateServer\" value=\"http://127.0.0.1:$port\"|" $bin/SpielzeitManager.exe.config
# The setup download goes to the Downloads folder, which a new Linux home may lack.
mkdir -p ~/Downloads
cd $bin && MONO_IOMAP=all mono SpielzeitManager.exe "$@"
