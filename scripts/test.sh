#!/bin/bash
# Installs what is missing, builds everything and runs all tests against a fresh database behind
# the SQL Server stand-in; what it started is stopped at the end.
set -e
. "$(dirname "$0")/common.sh"
instalar_faltantes
dotnet build MisOperaciones.sln
iniciar_postgres
terminar() {
    detener_standin 14331
    [ "$PG_INICIADO" = 1 ] && detener_postgres
    return 0
}
trap terminar EXIT
psql_local -d postgres -c "DROP DATABASE IF EXISTS misoperaciones_test"
crear_base misoperaciones_test
iniciar_standin 14331 misoperaciones_test
dotnet test MisOperaciones.sln --no-build
