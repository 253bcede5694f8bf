#!/usr/bin/env bash
# Starts the game server stand-in and the host example on a scene, e.g.: bash start.sh main
# Commands are read from stdin (see host/Program.cs). Prefs are kept in $UNITY_PREFS_FILE (prefs.txt).
set -e
cd "$(dirname "$0")"
for project in host stubs/GameServer; do
	dotnet build "$project" --nologo -v q > /tmp/start-build.log || { cat /tmp/start-build.log >&2; exit 1; }
done
port=${GAME_SERVER_PORT:-8085}
dotnet stubs/GameServer/bin/Debug/net10.0/GameServer.dll "$port" "${GAME_SERVER_DATA:-stubs/GameServer/data}" &
server=$!
trap 'kill $server 2>/dev/null' EXIT
for _ in $(seq 50); do (echo > /dev/tcp/127.0.0.1/$port) 2>/dev/null && break; sleep 0.1; done
export GAME_SERVER_URL=http://127.0.0.1:$port
export UNITY_PREFS_FILE=${UNITY_PREFS_FILE:-prefs.txt}
dotnet host/bin/Debug/net10.0/Host.dll "${1:-main}"
