#!/bin/bash
# Installs what is missing, builds everything and runs all tests.
set -e
. "$(dirname "$0")/common.sh"
instalar_faltantes
dotnet test MisOperaciones.sln
