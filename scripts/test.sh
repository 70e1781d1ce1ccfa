#!/usr/bin/env bash
# Starts what the tests need (scripts/start.sh), then runs the tests.
set -eu
cd "$(dirname "$0")/.."
bash scripts/start.sh
dotnet test tests/TestOnline.Tests
