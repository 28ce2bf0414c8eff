#!/usr/bin/env bash
# Starts the game: the score server stand-in on this machine, then the game reading commands.
set -eu
cd "$(dirname "$0")"
port="${SCORE_PORT:-8085}"
dotnet build CarGame.sln -v q -nologo >/dev/null
dotnet stubs/ScoreServer/bin/Debug/net10.0/ScoreServer.dll "$port" >/dev/null &
server=$!
trap 'kill $server' EXIT
sleep 1
dotnet host/bin/Debug/net10.0/Host.dll "http://127.0.0.1:$port/velrinor"
