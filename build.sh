#!/bin/sh
# Builds everything into build/ (the install folder): the program, the stand-ins and the tests.
set -e
cd "$(dirname "$0")"
mkdir -p build
gcc -shared -fPIC -O2 -Wall -o build/libwin32stub.so stubs/native/win32stub.c -lX11 -lpthread
dotnet build RIPPopUps.slnx -nologo -v q -clp:ErrorsOnly
