#!/usr/bin/env bash
# Builds everything, makes a fresh database with the test data, starts the stand-ins and the site,
# runs the tests, and stops all it started; exits with the tests' result.
set -euo pipefail
. "$(dirname "$0")/scripts/services.sh"
install_packages
build_all
dotnet build "$ROOT/tests/Web.Tests" -nologo -v quiet -clp:NoSummary || die "test build failed"
trap stop_all EXIT
trap 'exit 130' INT TERM
start_all "$ROOT/tests/Web.Tests/Data"
dotnet test "$ROOT/tests/Web.Tests" --no-build "$@"
