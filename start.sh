#!/usr/bin/env bash
# Starts the program on http://127.0.0.1:8080/ with a fresh database (plus the .sql files of each
# data folder given, as test.sh loads tests/Web.Tests/Data), and keeps it running until Ctrl-C (or
# TERM); then stops everything it started.
set -euo pipefail
. "$(dirname "$0")/scripts/services.sh"
install_packages
build_all
trap stop_all EXIT
trap 'exit 130' INT TERM
start_all "$@"
echo "Sign in at http://127.0.0.1:8080/Index.aspx   (Ctrl-C stops)"
wait
