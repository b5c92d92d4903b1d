#!/usr/bin/env bash
# The test command: builds, serves the update servers' stand-in and runs the xunit tests under
# mono and Xvfb. Each test makes its own scratch folder as the machine's disk.
set -euo pipefail
raiz=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$raiz/BelsaTec.sln" -c Release -nologo -v q
pacotes=$(dotnet nuget locals global-packages -l | sed 's/^global-packages: //')
source "$raiz/stubs/servidor/servir.sh" "${TMPDIR:-/tmp}/belsatec-servido" "${PORTA:-8766}"
export windir="$raiz/stubs/Windows"
xvfb-run -a mono "$pacotes/xunit.runner.console/2.9.3/tools/net472/xunit.console.exe" \
    "$raiz/tests/BelsaTec.Tests/bin/Release/net48/BelsaTec.Tests.dll" -noshadow "$@"
