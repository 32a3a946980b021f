#!/bin/bash
# Starts the program as a user runs it here: PostgreSQL with the program's database (created
# with the schema when missing), the SQL Server stand-in on 127.0.0.1:14330, the customs portal's
# stand-in on localhost:50750, the update server's on localhost:50780, an X display (Xvfb when
# DISPLAY is not set) and then the program under Mono, from its own folder, where its Sqls folder
# of database update scripts is. What it started stops when the program closes.
set -e
. "$(dirname "$0")/common.sh"
instalar_faltantes
dotnet build MisOperaciones.sln
iniciar_postgres
trap 'detener_todo 14330 50750 50780' EXIT
existe_base misoperaciones || crear_base misoperaciones
iniciar_standin 14330 misoperaciones
iniciar_portal 50750
iniciar_actualizaciones 50780 stubs/update
iniciar_pantalla
PROGRAMA="$PWD/Mis.Operaciones.Apps/bin/Debug/net48/Mis.Operaciones.Apps.exe"
cd "$(dirname "$PROGRAMA")"
LANG=$IDIOMA MONO_IOMAP=all mono "$PROGRAMA"
