#!/usr/bin/env bash
# Builds the solution and runs every test under Mono. The tests open forms: DISPLAY must name an
# X display (e.g. Xvfb).
set -eo pipefail
cd "$(dirname "$0")/.."
dotnet build SpielzeitManager.slnx
packages=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
MONO_IOMAP=all mono "$packages/xunit.runner.console/2.9.3/tools/net48/xunit.console.exe" tests/SpielzeitManager.Tests/bin/Debug/SpielzeitManager.Tests.dll -noshadow
