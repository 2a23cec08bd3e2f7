#!/usr/bin/env bash
# Builds the program, the stand-ins under stubs/ and the tests, then runs the tests under Mono inside Xvfb.
set -euo pipefail
cd "$(dirname "$0")"
dotnet build PDFConvert.sln
cd tests/bin/Debug/net48
MONO_IOMAP=all MONO_REGISTRY_PATH="$PWD/registry" LANG=en_US.UTF-8 xvfb-run -a sh -c "openbox & mono xunit.console.exe PDFConvert.Tests.exe -parallel none -noappdomain"
