#!/usr/bin/env bash
# The README's test command: builds FileUP and its tests, starts the stand-in of the servers for a run folder
# of its own (stubs/ambiente.sh) and runs the tests under Xvfb against it. Arguments go to dotnet test.
set -euo pipefail
raiz=$(cd "$(dirname "$0")/.." && pwd)
dotnet build "$raiz/tests/FileUP.Tests" -nologo -v q
source "$raiz/stubs/ambiente.sh" "$(mktemp -d /tmp/fileup_testes.XXXXXX)"
xvfb-run -a dotnet test "$raiz/tests/FileUP.Tests" --no-build "$@"
