#!/usr/bin/env bash
# Starts everything on a fresh database, then runs the HTTP tests.
set -euo pipefail
cd "$(dirname "$0")"
export PORT=${PORT:-8080}
FRESH=1 bash start.sh
SITE_URL="http://127.0.0.1:$PORT/" dotnet test tests/CallcentermaskeCY.Tests.csproj --logger "console;verbosity=normal"
