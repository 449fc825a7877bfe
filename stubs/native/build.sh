#!/usr/bin/env bash
# Builds the native security stand-in (security_standin.c) with the machine's C compiler into
# stubs/native/bin/libsecurity_standin.so, which ZENRIREN.Utility's csproj copies beside ZENRIREN.Utility.dll.
set -euo pipefail
cd "$(dirname "$0")"
mkdir -p bin
"${CC:-cc}" -shared -fPIC -O2 -Wall -o bin/libsecurity_standin.so security_standin.c
