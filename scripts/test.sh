#!/bin/bash
# Installs what is missing, builds everything and runs all tests against a fresh database behind
# the SQL Server stand-in, with the customs portal's and the update server's stand-ins, on an X
# display (Xvfb when DISPLAY is not set); what it started is stopped at the end.
set -e
. "$(dirname "$0")/common.sh"
instalar_faltantes
dotnet build MisOperaciones.sln
iniciar_postgres
trap 'detener_todo 14331 50751 50781' EXIT
psql_local -d postgres -c "DROP DATABASE IF EXISTS misoperaciones_test"
crear_base misoperaciones_test
iniciar_standin 14331 misoperaciones_test
iniciar_portal 50751
# The tests publish their own manifests there.
export MISOP_ACTUALIZACIONES="$RUN/actualizaciones"
mkdir -p "$MISOP_ACTUALIZACIONES"
iniciar_actualizaciones 50781 "$MISOP_ACTUALIZACIONES"
iniciar_pantalla
LANG=$IDIOMA MONO_IOMAP=all dotnet test MisOperaciones.sln --no-build
