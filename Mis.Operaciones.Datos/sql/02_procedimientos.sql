-- The stored procedures the data layer calls, one PostgreSQL function each, in the form the SQL
-- Server stand-in (stubs/sqlserver/Program.cs) maps them: parameters named as the callers send
-- them (without '@'), result columns named as they read them, "@RETURN_VALUE" for the RETURN
-- status, "@X" for output parameter @X and "@@ROWCOUNT" for the rows affected.

-- Estados ---------------------------------------------------------------------------------------

CREATE FUNCTION sp_estadoloadall()
RETURNS TABLE ("ID" int, "Nombre" varchar, "Descripcion" varchar, "Actualizable" int)
LANGUAGE sql AS $$
    SELECT id, nombre, descripcion, actualizable FROM estado ORDER BY nombre
$$;

-- RETURN 1 when the name is already taken.
CREATE FUNCTION sp_estadoinsert(nombre varchar, descripcion varchar DEFAULT NULL, actualizable int DEFAULT 0)
RETURNS TABLE ("@ID" int, "@RETURN_VALUE" int)
LANGUAGE sql AS $$
    WITH nuevo AS (
        INSERT INTO estado (nombre, descripcion, actualizable)
        VALUES (sp_estadoinsert.nombre, sp_estadoinsert.descripcion, sp_estadoinsert.actualizable)
        ON CONFLICT (nombre) DO NOTHING
        RETURNING id)
    SELECT id, 0 FROM nuevo
    UNION ALL
    SELECT NULL, 1 WHERE NOT EXISTS (SELECT 1 FROM nuevo)
$$;

CREATE FUNCTION sp_estadoupdate(id int, nombre varchar DEFAULT NULL, descripcion varchar DEFAULT NULL, actualizable int DEFAULT 0)
RETURNS TABLE ("@@ROWCOUNT" bigint)
LANGUAGE sql AS $$
    WITH cambiados AS (
        UPDATE estado
           SET nombre = sp_estadoupdate.nombre, descripcion = sp_estadoupdate.descripcion,
               actualizable = sp_estadoupdate.actualizable
         WHERE estado.id = sp_estadoupdate.id
        RETURNING 1)
    SELECT count(*) FROM cambiados
$$;

CREATE FUNCTION sp_estadodelete(id int)
RETURNS TABLE ("@@ROWCOUNT" bigint)
LANGUAGE sql AS $$
    WITH borrados AS (DELETE FROM estado WHERE estado.id = sp_estadodelete.id RETURNING 1)
    SELECT count(*) FROM borrados
$$;

-- Despachantes ----------------------------------------------------------------------------------

CREATE FUNCTION sp_despachanteloadall()
RETURNS TABLE ("CUIT_DESPACHANTE" varchar, "NOMBRE" varchar, "UsuarioID" int)
LANGUAGE sql AS $$
    SELECT cuit_despachante, nombre, usuarioid FROM despachante ORDER BY nombre
$$;

-- RETURN 0 on success, 1 when the CUIT is already there.
CREATE FUNCTION sp_despachanteinsert(cuit_despachante varchar, nombre varchar DEFAULT NULL, usuarioid int DEFAULT 0)
RETURNS TABLE ("@RETURN_VALUE" int)
LANGUAGE sql AS $$
    WITH nuevo AS (
        INSERT INTO despachante (cuit_despachante, nombre, usuarioid)
        VALUES (sp_despachanteinsert.cuit_despachante, sp_despachanteinsert.nombre, sp_despachanteinsert.usuarioid)
        ON CONFLICT (cuit_despachante) DO NOTHING
        RETURNING 1)
    SELECT CASE WHEN EXISTS (SELECT 1 FROM nuevo) THEN 0 ELSE 1 END
$$;

CREATE FUNCTION sp_despachanteupdate(cuit_despachante varchar, nombre varchar DEFAULT NULL, usuarioid int DEFAULT 0)
RETURNS TABLE ("@@ROWCOUNT" bigint)
LANGUAGE sql AS $$
    WITH cambiados AS (
        UPDATE despachante
           SET nombre = sp_despachanteupdate.nombre, usuarioid = sp_despachanteupdate.usuarioid
         WHERE despachante.cuit_despachante = sp_despachanteupdate.cuit_despachante
        RETURNING 1)
    SELECT count(*) FROM cambiados
$$;

CREATE FUNCTION sp_despachantedelete(cuit_despachante varchar)
RETURNS TABLE ("@@ROWCOUNT" bigint)
LANGUAGE sql AS $$
    WITH borrados AS (
        DELETE FROM despachante WHERE despachante.cuit_despachante = sp_despachantedelete.cuit_despachante
        RETURNING 1)
    SELECT count(*) FROM borrados
$$;

-- Importadores / exportadores, one list per user ------------------------------------------------

CREATE FUNCTION sp_impoexpoloadall()
RETURNS TABLE ("CUIT_IMPOEXPO" varchar, "NOMBRE" varchar, "UsuarioID" int, "ID" int)
LANGUAGE sql AS $$
    SELECT cuit_impoexpo, nombre, usuarioid, id FROM impoexpo ORDER BY nombre
$$;

-- RETURN 1 when the user already has that CUIT.
CREATE FUNCTION sp_impoexpoinsert(cuit_impoexpo varchar, nombre varchar DEFAULT NULL, usuarioid int DEFAULT 0)
RETURNS TABLE ("@ID" int, "@RETURN_VALUE" int)
LANGUAGE sql AS $$
    WITH nuevo AS (
        INSERT INTO impoexpo (cuit_impoexpo, nombre, usuarioid)
        VALUES (sp_impoexpoinsert.cuit_impoexpo, sp_impoexpoinsert.nombre, sp_impoexpoinsert.usuarioid)
        ON CONFLICT (cuit_impoexpo, usuarioid) DO NOTHING
        RETURNING id)
    SELECT id, 0 FROM nuevo
    UNION ALL
    SELECT NULL, 1 WHERE NOT EXISTS (SELECT 1 FROM nuevo)
$$;

CREATE FUNCTION sp_impoexpoupdate(cuit_impoexpo varchar, nombre varchar, usuarioid int, id int)
RETURNS TABLE ("@@ROWCOUNT" bigint)
LANGUAGE sql AS $$
    WITH cambiados AS (
        UPDATE impoexpo
           SET cuit_impoexpo = sp_impoexpoupdate.cuit_impoexpo, nombre = sp_impoexpoupdate.nombre,
               usuarioid = sp_impoexpoupdate.usuarioid
         WHERE impoexpo.id = sp_impoexpoupdate.id
        RETURNING 1)
    SELECT count(*) FROM cambiados
$$;

CREATE FUNCTION sp_impoexpodelete(cuit_impoexpo varchar, usuarioid int)
RETURNS TABLE ("@@ROWCOUNT" bigint)
LANGUAGE sql AS $$
    WITH borrados AS (
        DELETE FROM impoexpo
         WHERE impoexpo.cuit_impoexpo = sp_impoexpodelete.cuit_impoexpo
           AND impoexpo.usuarioid = sp_impoexpodelete.usuarioid
        RETURNING 1)
    SELECT count(*) FROM borrados
$$;

-- CUITs de AFIP ----------------------------------------------------------------------------------

CREATE FUNCTION sp_cuitafiploadall()
RETURNS TABLE ("ID" int, "CUIT" varchar, "Descripcion" varchar, "UsuarioID" int)
LANGUAGE sql AS $$
    SELECT id, cuit, descripcion, usuarioid FROM cuitafip ORDER BY cuit
$$;

CREATE FUNCTION sp_cuitafipinsert(cuit varchar, descripcion varchar DEFAULT NULL, usuarioid int DEFAULT 0)
RETURNS TABLE ("@ID" int, "@RETURN_VALUE" int)
LANGUAGE sql AS $$
    INSERT INTO cuitafip (cuit, descripcion, usuarioid) VALUES (cuit, descripcion, usuarioid)
    RETURNING id, 0
$$;

CREATE FUNCTION sp_cuitafipupdate(id int, cuit varchar, descripcion varchar DEFAULT NULL, usuarioid int DEFAULT 0)
RETURNS TABLE ("@@ROWCOUNT" bigint)
LANGUAGE sql AS $$
    WITH cambiados AS (
        UPDATE cuitafip
           SET cuit = sp_cuitafipupdate.cuit, descripcion = sp_cuitafipupdate.descripcion,
               usuarioid = sp_cuitafipupdate.usuarioid
         WHERE cuitafip.id = sp_cuitafipupdate.id
        RETURNING 1)
    SELECT count(*) FROM cambiados
$$;

CREATE FUNCTION sp_cuitafipdelete(id int)
RETURNS TABLE ("@@ROWCOUNT" bigint)
LANGUAGE sql AS $$
    WITH borrados AS (DELETE FROM cuitafip WHERE cuitafip.id = sp_cuitafipdelete.id RETURNING 1)
    SELECT count(*) FROM borrados
$$;

-- Usuarios ---------------------------------------------------------------------------------------

CREATE FUNCTION sp_userprofileloadall()
RETURNS TABLE ("UserId" int, "UserName" varchar)
LANGUAGE sql AS $$
    SELECT userid, username FROM userprofile ORDER BY username
$$;

CREATE FUNCTION sp_userprofileinsert(username varchar DEFAULT NULL)
RETURNS TABLE ("@UserId" int, "@RETURN_VALUE" int)
LANGUAGE sql AS $$
    INSERT INTO userprofile (username) VALUES (username) RETURNING userid, 0
$$;

CREATE FUNCTION sp_userprofileupdate(userid int, username varchar DEFAULT NULL)
RETURNS TABLE ("@@ROWCOUNT" bigint)
LANGUAGE sql AS $$
    WITH cambiados AS (
        UPDATE userprofile SET username = sp_userprofileupdate.username
         WHERE userprofile.userid = sp_userprofileupdate.userid
        RETURNING 1)
    SELECT count(*) FROM cambiados
$$;

CREATE FUNCTION sp_userprofiledelete(userid int)
RETURNS TABLE ("@@ROWCOUNT" bigint)
LANGUAGE sql AS $$
    WITH borrados AS (DELETE FROM userprofile WHERE userprofile.userid = sp_userprofiledelete.userid RETURNING 1)
    SELECT count(*) FROM borrados
$$;

-- Operaciones -----------------------------------------------------------------------------------

-- NULL means no filter; text filters match any part, ignoring case; dates compare by day.
CREATE FUNCTION sp_despachofullloadsearch(
    cuit_despachante varchar DEFAULT NULL, cuit_impoexpo varchar DEFAULT NULL,
    fecha_oficializacion_ini timestamp DEFAULT NULL, fecha_oficializacion_fin timestamp DEFAULT NULL,
    vendedor varchar DEFAULT NULL, agente_transporte varchar DEFAULT NULL,
    numero_transporte varchar DEFAULT NULL, documento_transporte varchar DEFAULT NULL,
    nrodespacho varchar DEFAULT NULL, estado varchar DEFAULT NULL, destinacion varchar DEFAULT NULL,
    fechaarribo timestamp DEFAULT NULL, manifiesto varchar DEFAULT NULL, mediotransporte varchar DEFAULT NULL)
RETURNS SETOF despachofull
LANGUAGE sql AS $$
    SELECT * FROM despachofull f
     WHERE (cuit_despachante IS NULL OR f."CUIT_DESPACHANTE" ILIKE '%' || cuit_despachante || '%')
       AND (cuit_impoexpo IS NULL OR f."CUIT_IMPOEXPO" ILIKE '%' || cuit_impoexpo || '%')
       AND (fecha_oficializacion_ini IS NULL OR f."FECHA_OFICIALIZACION" >= fecha_oficializacion_ini::date)
       AND (fecha_oficializacion_fin IS NULL OR f."FECHA_OFICIALIZACION" < fecha_oficializacion_fin::date + 1)
       AND (vendedor IS NULL OR f."VENDEDOR" ILIKE '%' || vendedor || '%')
       AND (agente_transporte IS NULL OR f."AGENTE_TRANSPORTE" ILIKE '%' || agente_transporte || '%')
       AND (numero_transporte IS NULL OR f."NUMERO_TRANSPORTE" ILIKE '%' || numero_transporte || '%')
       AND (documento_transporte IS NULL OR f."DOCUMENTO_TRANSPORTE" ILIKE '%' || documento_transporte || '%')
       AND (nrodespacho IS NULL OR f."NroDespacho" ILIKE '%' || nrodespacho || '%')
       AND (estado IS NULL OR f."Estado" ILIKE '%' || estado || '%')
       AND (destinacion IS NULL OR f."Destinacion" ILIKE '%' || destinacion || '%')
       AND (fechaarribo IS NULL OR f."FechaArribo"::date = fechaarribo::date)
       AND (manifiesto IS NULL OR f."Manifiesto" ILIKE '%' || manifiesto || '%')
       AND (mediotransporte IS NULL OR f."MedioTransporte" ILIKE '%' || mediotransporte || '%')
     ORDER BY f."FECHA_OFICIALIZACION" DESC, f."NroDespacho"
$$;

-- The items of a despacho; each NULL parameter is no filter.
CREATE FUNCTION sp_despachoitemsloaddynamically(
    id int DEFAULT NULL, nrodespacho varchar DEFAULT NULL, nroitem varchar DEFAULT NULL,
    nrosubitem varchar DEFAULT NULL, fechaoficializacion timestamp DEFAULT NULL,
    fechavencimiento timestamp DEFAULT NULL, unidadmedida varchar DEFAULT NULL, ncm varchar DEFAULT NULL,
    estado varchar DEFAULT NULL, disponible numeric DEFAULT NULL, declarado numeric DEFAULT NULL,
    codproducto varchar DEFAULT NULL, despacho_id int DEFAULT NULL, usuarioid int DEFAULT NULL,
    subregimen varchar DEFAULT NULL, fechaactualizacion timestamp DEFAULT NULL)
RETURNS TABLE ("ID" int, "NroDespacho" varchar, "NroItem" varchar, "NroSubItem" varchar,
               "FechaOficializacion" timestamp, "FechaVencimiento" timestamp, "UnidadMedida" varchar,
               "NCM" varchar, "Estado" varchar, "Disponible" numeric, "Declarado" numeric, "CodProducto" varchar,
               "Despacho_ID" int, "UsuarioID" int, "Subregimen" varchar, "FechaActualizacion" timestamp)
LANGUAGE sql AS $$
    SELECT i.id, i.nrodespacho, i.nroitem, i.nrosubitem, i.fechaoficializacion, i.fechavencimiento,
           i.unidadmedida, i.ncm, i.estado, i.disponible, i.declarado, i.codproducto, i.despacho_id,
           i.usuarioid, i.subregimen, i.fechaactualizacion
      FROM despachoitems i
     WHERE ($1 IS NULL OR i.id = $1) AND ($2 IS NULL OR i.nrodespacho = $2)
       AND ($3 IS NULL OR i.nroitem = $3) AND ($4 IS NULL OR i.nrosubitem = $4)
       AND ($5 IS NULL OR i.fechaoficializacion = $5) AND ($6 IS NULL OR i.fechavencimiento = $6)
       AND ($7 IS NULL OR i.unidadmedida = $7) AND ($8 IS NULL OR i.ncm = $8)
       AND ($9 IS NULL OR i.estado = $9) AND ($10 IS NULL OR i.disponible = $10)
       AND ($11 IS NULL OR i.declarado = $11) AND ($12 IS NULL OR i.codproducto = $12)
       AND ($13 IS NULL OR i.despacho_id = $13) AND ($14 IS NULL OR i.usuarioid = $14)
       AND ($15 IS NULL OR i.subregimen = $15) AND ($16 IS NULL OR i.fechaactualizacion = $16)
     ORDER BY i.nroitem, i.nrosubitem
$$;

-- Items whose officialisation day falls in the range.
CREATE FUNCTION seleccionardespachoitemsxfecha(fechadesde timestamp, fechahasta timestamp)
RETURNS TABLE ("ID" int, "NroDespacho" varchar, "NroItem" varchar, "NroSubItem" varchar,
               "FechaOficializacion" timestamp, "FechaVencimiento" timestamp, "UnidadMedida" varchar,
               "NCM" varchar, "Estado" varchar, "Disponible" numeric, "Declarado" numeric, "CodProducto" varchar)
LANGUAGE sql AS $$
    SELECT id, nrodespacho, nroitem, nrosubitem, fechaoficializacion, fechavencimiento, unidadmedida,
           ncm, estado, disponible, declarado, codproducto
      FROM despachoitems
     WHERE fechaoficializacion >= fechadesde::date AND fechaoficializacion < fechahasta::date + 1
     ORDER BY nrodespacho, nroitem, nrosubitem
$$;

-- One row per despacho with the first date it reached each state.
CREATE FUNCTION sp_despachofechasloadsearch()
RETURNS TABLE ("ID" int, "NroDespacho" varchar, "CANAL" varchar, "CUIT_DESPACHANTE" varchar,
               "VENDEDOR" varchar, "FOB" real, "FOB_MONEDA" varchar, "DOCUMENTO_TRANSPORTE" varchar,
               "PESO_BRUTO" real, "Destinacion" varchar, "Estado" varchar, "FechaArribo" timestamp,
               "FechaOficializado" timestamp, "FechaPresentado" timestamp, "FechaAutorizado" timestamp,
               "FechaCancelado" timestamp, "FechaSalida" timestamp, "FechaBloqueado" timestamp,
               "FechaDenunciado" timestamp)
LANGUAGE sql AS $$
    SELECT d.id, d.nrodespacho, d.canal, d.cuit_despachante, d.vendedor, d.fob, d.fob_moneda,
           d.documento_transporte, d.peso_bruto, d.destinacion, d.estado, d.fechaarribo,
           min(e.fecha) FILTER (WHERE upper(e.estado) = 'OFICIALIZADO'),
           min(e.fecha) FILTER (WHERE upper(e.estado) = 'PRESENTADO'),
           min(e.fecha) FILTER (WHERE upper(e.estado) = 'AUTORIZADO'),
           min(e.fecha) FILTER (WHERE upper(e.estado) = 'CANCELADO'),
           min(e.fecha) FILTER (WHERE upper(e.estado) = 'SALIDA'),
           min(e.fecha) FILTER (WHERE upper(e.estado) = 'BLOQUEADO'),
           min(e.fecha) FILTER (WHERE upper(e.estado) = 'DENUNCIADO')
      FROM despacho d
      LEFT JOIN estadodespacho e ON e.despachoid = d.id
     GROUP BY d.id
     ORDER BY d.id
$$;

-- The despacho with that id, as it is stored.
CREATE FUNCTION seleccionardespacho(id int)
RETURNS SETOF despacho
LANGUAGE sql AS $$
    SELECT * FROM despacho d WHERE d.id = seleccionardespacho.id
$$;

-- The despacho takes the state, and the change is kept in its history (dated now when no date
-- is given).
CREATE FUNCTION insertarcambioestado(estado varchar, despachoid int, fecha timestamp DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
    INSERT INTO estadodespacho (fecha, estado, despachoid) VALUES (coalesce(fecha, now()), estado, despachoid);
    UPDATE despacho SET estado = insertarcambioestado.estado WHERE despacho.id = insertarcambioestado.despachoid;
$$;

CREATE FUNCTION modificarobservaciones(id int, observaciones text DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
    UPDATE despacho SET observaciones = modificarobservaciones.observaciones WHERE despacho.id = modificarobservaciones.id
$$;

-- The states list: ID first and Nombre second, as both readers expect.
CREATE FUNCTION seleccionarestados()
RETURNS TABLE ("ID" int, "Nombre" varchar, "Descripcion" varchar, "Actualizable" int)
LANGUAGE sql AS $$
    SELECT id, nombre, descripcion, actualizable FROM estado ORDER BY nombre
$$;

-- How many despachos of the user are in the state; user 0 counts every user's.
CREATE FUNCTION cantidadestado(estado varchar, usuarioid int DEFAULT 0)
RETURNS TABLE ("Cantidad" bigint)
LANGUAGE sql AS $$
    SELECT count(*) FROM despacho d
     WHERE d.estado = cantidadestado.estado AND (cantidadestado.usuarioid = 0 OR d.usuarioid = cantidadestado.usuarioid)
$$;

-- Reportes personalizados -----------------------------------------------------------------------

CREATE FUNCTION reportespersonalizadosloadall()
RETURNS TABLE ("ID" int, "CreadoPor" int, "Creadoel" timestamp, "ModificadoPor" int,
               "ModificadoEl" timestamp, "Nombre" varchar, "Campos" text, "Notas" text)
LANGUAGE sql AS $$
    SELECT id, creadopor, creadoel, modificadopor, modificadoel, nombre, campos, notas
      FROM reportespersonalizados ORDER BY nombre
$$;

CREATE FUNCTION loaddynamicallyreportespersonalizados(
    id int DEFAULT NULL, creadopor int DEFAULT NULL, creadoel timestamp DEFAULT NULL,
    modificadopor int DEFAULT NULL, modificadoel timestamp DEFAULT NULL, nombre varchar DEFAULT NULL,
    campos text DEFAULT NULL, notas text DEFAULT NULL)
RETURNS TABLE ("ID" int, "CreadoPor" int, "Creadoel" timestamp, "ModificadoPor" int,
               "ModificadoEl" timestamp, "Nombre" varchar, "Campos" text, "Notas" text)
LANGUAGE sql AS $$
    SELECT r.id, r.creadopor, r.creadoel, r.modificadopor, r.modificadoel, r.nombre, r.campos, r.notas
      FROM reportespersonalizados r
     WHERE (loaddynamicallyreportespersonalizados.id IS NULL OR r.id = loaddynamicallyreportespersonalizados.id)
       AND (loaddynamicallyreportespersonalizados.creadopor IS NULL OR r.creadopor = loaddynamicallyreportespersonalizados.creadopor)
       AND (loaddynamicallyreportespersonalizados.creadoel IS NULL OR r.creadoel = loaddynamicallyreportespersonalizados.creadoel)
       AND (loaddynamicallyreportespersonalizados.modificadopor IS NULL OR r.modificadopor = loaddynamicallyreportespersonalizados.modificadopor)
       AND (loaddynamicallyreportespersonalizados.modificadoel IS NULL OR r.modificadoel = loaddynamicallyreportespersonalizados.modificadoel)
       AND (loaddynamicallyreportespersonalizados.nombre IS NULL OR r.nombre = loaddynamicallyreportespersonalizados.nombre)
       AND (loaddynamicallyreportespersonalizados.campos IS NULL OR r.campos = loaddynamicallyreportespersonalizados.campos)
       AND (loaddynamicallyreportespersonalizados.notas IS NULL OR r.notas = loaddynamicallyreportespersonalizados.notas)
     ORDER BY r.id
$$;

CREATE FUNCTION insertreportespersonalizados(
    creadopor int DEFAULT NULL, creadoel timestamp DEFAULT NULL, modificadopor int DEFAULT NULL,
    modificadoel timestamp DEFAULT NULL, nombre varchar DEFAULT NULL, campos text DEFAULT NULL,
    notas text DEFAULT NULL)
RETURNS TABLE ("@ID" int, "@RETURN_VALUE" int)
LANGUAGE sql AS $$
    INSERT INTO reportespersonalizados (creadopor, creadoel, modificadopor, modificadoel, nombre, campos, notas)
    VALUES (creadopor, creadoel, modificadopor, modificadoel, nombre, campos, notas)
    RETURNING id, 0
$$;

CREATE FUNCTION updatereportespersonalizados(
    id int, creadopor int DEFAULT NULL, creadoel timestamp DEFAULT NULL, modificadopor int DEFAULT NULL,
    modificadoel timestamp DEFAULT NULL, nombre varchar DEFAULT NULL, campos text DEFAULT NULL,
    notas text DEFAULT NULL)
RETURNS TABLE ("@@ROWCOUNT" bigint)
LANGUAGE sql AS $$
    WITH cambiados AS (
        UPDATE reportespersonalizados r
           SET creadopor = updatereportespersonalizados.creadopor, creadoel = updatereportespersonalizados.creadoel,
               modificadopor = updatereportespersonalizados.modificadopor,
               modificadoel = updatereportespersonalizados.modificadoel,
               nombre = updatereportespersonalizados.nombre, campos = updatereportespersonalizados.campos,
               notas = updatereportespersonalizados.notas
         WHERE r.id = updatereportespersonalizados.id
        RETURNING 1)
    SELECT count(*) FROM cambiados
$$;

-- The fields a report may choose: the columns of despachofull.
CREATE FUNCTION seleccionarcamposreportespersonalizados()
RETURNS TABLE ("COLUMN_NAME" varchar)
LANGUAGE sql AS $$
    SELECT column_name::varchar FROM information_schema.columns
     WHERE table_schema = current_schema() AND table_name = 'despachofull'
     ORDER BY ordinal_position
$$;

-- Runs report id: its chosen columns of despachofull, in their order, for the despachos
-- officialised in the date range. Only names that are columns of despachofull are used.
CREATE FUNCTION selectdespachosreportespersonalizadosncargar(id int, fechadesde timestamp, fechahasta timestamp)
RETURNS refcursor
LANGUAGE plpgsql AS $$
DECLARE
    columnas  text;
    resultado refcursor := 'reporte';
BEGIN
    SELECT string_agg(format('%I', c.column_name), ', ' ORDER BY campo.orden)
      INTO columnas
      FROM reportespersonalizados r
     CROSS JOIN LATERAL regexp_split_to_table(r.campos, ',') WITH ORDINALITY AS campo (nombre, orden)
      JOIN information_schema.columns c
        ON c.table_schema = current_schema() AND c.table_name = 'despachofull' AND c.column_name = trim(campo.nombre)
     WHERE r.id = selectdespachosreportespersonalizadosncargar.id;
    IF columnas IS NULL THEN
        RAISE EXCEPTION 'El reporte % no existe o no tiene campos', selectdespachosreportespersonalizadosncargar.id;
    END IF;
    OPEN resultado FOR EXECUTE
        'SELECT ' || columnas || ' FROM despachofull WHERE "FECHA_OFICIALIZACION" >= $1::date'
        || ' AND "FECHA_OFICIALIZACION" < $2::date + 1 ORDER BY "FECHA_OFICIALIZACION"'
        USING fechadesde, fechahasta;
    RETURN resultado;
END
$$;

-- Respuestas de la aduana -----------------------------------------------------------------------

-- A reply downloaded from the portal (Sincronizar), pending until Procesar; returns its id.
CREATE FUNCTION insertarconsultaafip(usuarioid int, empresaid int, xml text, tipo int,
    fechadesde timestamp DEFAULT NULL, fechahasta timestamp DEFAULT NULL,
    cuitdespachante varchar DEFAULT NULL, cuitimpoexpo varchar DEFAULT NULL)
RETURNS TABLE ("ID" int)
LANGUAGE sql AS $$
    INSERT INTO consultaafip (usuarioid, empresaid, xml, tipoconsultaafip_id, fechadesde, fechahasta, cuitdespachante, cuitimpoexpo)
    VALUES (usuarioid, empresaid, xml, tipo, fechadesde, fechahasta, cuitdespachante, cuitimpoexpo)
    RETURNING id
$$;

CREATE FUNCTION seleccionarconsultasafippendientes(tipo int DEFAULT NULL)
RETURNS TABLE ("ID" int, "UsuarioID" int, "XML" text, "TipoConsultaAFIP_ID" int, "Fecha" timestamp,
               "FechaDesde" timestamp, "FechaHasta" timestamp, "CuitDespachante" varchar,
               "CuitImpoExpo" varchar, "Procesado" boolean)
LANGUAGE sql AS $$
    SELECT id, usuarioid, xml, tipoconsultaafip_id, fecha, fechadesde, fechahasta, cuitdespachante,
           cuitimpoexpo, procesado
      FROM consultaafip
     WHERE NOT procesado AND (tipo IS NULL OR tipoconsultaafip_id = tipo)
     ORDER BY id
$$;

CREATE FUNCTION seleccionarconsultaafip(id int)
RETURNS TABLE ("ID" int, "UsuarioID" int, "XML" text, "TipoConsultaAFIP_ID" int, "Fecha" timestamp,
               "FechaDesde" timestamp, "FechaHasta" timestamp, "CuitDespachante" varchar,
               "CuitImpoExpo" varchar, "Procesado" boolean)
LANGUAGE sql AS $$
    SELECT c.id, c.usuarioid, c.xml, c.tipoconsultaafip_id, c.fecha, c.fechadesde, c.fechahasta, c.cuitdespachante,
           c.cuitimpoexpo, c.procesado
      FROM consultaafip c
     WHERE c.id = seleccionarconsultaafip.id
$$;

CREATE FUNCTION consultaafipprocesada(id int)
RETURNS void
LANGUAGE sql AS $$
    UPDATE consultaafip SET procesado = true WHERE consultaafip.id = consultaafipprocesada.id
$$;

CREATE FUNCTION borrarhistorialconsultaafip(consultaid int)
RETURNS void
LANGUAGE sql AS $$
    DELETE FROM historialdespachos WHERE historialdespachos.consultaid = borrarhistorialconsultaafip.consultaid;
    DELETE FROM historialdespachositems WHERE historialdespachositems.consultaid = borrarhistorialconsultaafip.consultaid
$$;

CREATE FUNCTION insertarhistorialdespachos(
    consultaid int, cuit_despachante varchar DEFAULT NULL, nrodespacho varchar DEFAULT NULL,
    cuit_impoexpo varchar DEFAULT NULL, via varchar DEFAULT NULL,
    fecha_oficializacion timestamp DEFAULT NULL, fechaestado timestamp DEFAULT NULL,
    estado varchar DEFAULT NULL, canal varchar DEFAULT NULL, vendedor varchar DEFAULT NULL,
    condicionventa varchar DEFAULT NULL, descripcioncondicionventa varchar DEFAULT NULL,
    fob real DEFAULT NULL, fob_moneda varchar DEFAULT NULL, flete real DEFAULT NULL,
    flete_moneda varchar DEFAULT NULL, seguro real DEFAULT NULL, seguro_moneda varchar DEFAULT NULL,
    agente_transporte varchar DEFAULT NULL, numero_transporte varchar DEFAULT NULL,
    documento_transporte varchar DEFAULT NULL, total_bultos real DEFAULT NULL,
    peso_bruto real DEFAULT NULL, peso_guia real DEFAULT NULL, procesado boolean DEFAULT false,
    descripciondespachante varchar DEFAULT NULL, descripcionimpoexpo varchar DEFAULT NULL,
    destinacion varchar DEFAULT NULL, fechaarribo timestamp DEFAULT NULL,
    mediotransporte varchar DEFAULT NULL, tipo int DEFAULT 0,
    vencimientotemporal timestamp DEFAULT NULL, motivodeanulacion varchar DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
    INSERT INTO historialdespachos (
        consultaid, cuit_despachante, nrodespacho, cuit_impoexpo, via, fecha_oficializacion, fechaestado,
        estado, canal, vendedor, condicionventa, descripcioncondicionventa, fob, fob_moneda, flete,
        flete_moneda, seguro, seguro_moneda, agente_transporte, numero_transporte, documento_transporte,
        total_bultos, peso_bruto, peso_guia, procesado, descripciondespachante, descripcionimpoexpo,
        destinacion, fechaarribo, mediotransporte, tipo, vencimientotemporal, motivodeanulacion)
    VALUES (
        consultaid, cuit_despachante, nrodespacho, cuit_impoexpo, via, fecha_oficializacion, fechaestado,
        estado, canal, vendedor, condicionventa, descripcioncondicionventa, fob, fob_moneda, flete,
        flete_moneda, seguro, seguro_moneda, agente_transporte, numero_transporte, documento_transporte,
        total_bultos, peso_bruto, peso_guia, procesado, descripciondespachante, descripcionimpoexpo,
        destinacion, fechaarribo, mediotransporte, tipo, vencimientotemporal, motivodeanulacion)
$$;

CREATE FUNCTION insertarhistorialdespachoitem(
    consultaid int, fechaoficializacion timestamp, fechavencimiento timestamp,
    nrodespacho varchar DEFAULT NULL, nroitem varchar DEFAULT NULL, nrosubitem varchar DEFAULT NULL,
    unidadmedida varchar DEFAULT NULL, ncm varchar DEFAULT NULL, estado varchar DEFAULT NULL,
    disponible numeric DEFAULT NULL, declarado numeric DEFAULT NULL, codproducto varchar DEFAULT NULL)
RETURNS void
LANGUAGE sql AS $$
    INSERT INTO historialdespachositems (
        consultaid, fechaoficializacion, fechavencimiento, nrodespacho, nroitem, nrosubitem,
        unidadmedida, ncm, estado, disponible, declarado, codproducto)
    VALUES (
        consultaid, fechaoficializacion, fechavencimiento, nrodespacho, nroitem, nrosubitem,
        unidadmedida, ncm, estado, disponible, declarado, codproducto)
$$;

CREATE FUNCTION insertarerrorservicio(
    descripcion text DEFAULT NULL, detalle text DEFAULT NULL, fecha timestamp DEFAULT NULL,
    consultaid int DEFAULT 0, historialdespachoid int DEFAULT 0, historialitemid int DEFAULT 0)
RETURNS void
LANGUAGE sql AS $$
    INSERT INTO errorservicio (descripcion, detalle, fecha, consultaid, historialdespachoid, historialitemid)
    VALUES (descripcion, detalle, coalesce(fecha, now()), consultaid, historialdespachoid, historialitemid)
$$;

-- Procesar: the declarations and items read from the replies go into the operations ------------

CREATE FUNCTION seleccionarhistorialdespachospendientes()
RETURNS SETOF historialdespachos
LANGUAGE sql AS $$
    SELECT * FROM historialdespachos WHERE NOT procesado ORDER BY id
$$;

CREATE FUNCTION actualizarestadohistorialdespacho(id int)
RETURNS void
LANGUAGE sql AS $$
    UPDATE historialdespachos SET procesado = true WHERE historialdespachos.id = actualizarestadohistorialdespacho.id
$$;

-- The despacho of that number for that user takes the values the declaration brings (those it
-- lacks stay as they were), or is made from them. Gives the despacho's id. The desktop database
-- keeps no companies, so empresaid is not stored.
CREATE FUNCTION insertaractualizardespacho(
    nrodespacho varchar, usuarioid int DEFAULT 0, empresaid int DEFAULT 0,
    cuit_despachante varchar DEFAULT NULL, cuit_impoexpo varchar DEFAULT NULL, via varchar DEFAULT NULL,
    fecha_oficializacion timestamp DEFAULT NULL, canal varchar DEFAULT NULL, estado varchar DEFAULT NULL,
    vendedor varchar DEFAULT NULL, descripcioncondicionventa varchar DEFAULT NULL,
    condicionventa varchar DEFAULT NULL, fob real DEFAULT NULL, fob_moneda varchar DEFAULT NULL,
    flete real DEFAULT NULL, flete_moneda varchar DEFAULT NULL, seguro real DEFAULT NULL,
    seguro_moneda varchar DEFAULT NULL, agente_transporte varchar DEFAULT NULL,
    numero_transporte varchar DEFAULT NULL, documento_transporte varchar DEFAULT NULL,
    total_bultos real DEFAULT NULL, peso_bruto real DEFAULT NULL, peso_guia real DEFAULT NULL,
    descripciondespachante varchar DEFAULT NULL, descripcionimpoexpo varchar DEFAULT NULL,
    destinacion varchar DEFAULT NULL, fechaarribo timestamp DEFAULT NULL, manifiesto varchar DEFAULT NULL,
    mediotransporte varchar DEFAULT NULL, motivodeanulacion varchar DEFAULT NULL, tipo int DEFAULT 0,
    vencimientotemporal timestamp DEFAULT NULL)
RETURNS TABLE ("ID" int)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    despacho_id int;
BEGIN
    UPDATE despacho d
       SET cuit_despachante = coalesce(cuit_despachante, d.cuit_despachante),
           cuit_impoexpo = coalesce(cuit_impoexpo, d.cuit_impoexpo), via = coalesce(via, d.via),
           fecha_oficializacion = coalesce(fecha_oficializacion, d.fecha_oficializacion),
           canal = coalesce(canal, d.canal), estado = coalesce(estado, d.estado),
           vendedor = coalesce(vendedor, d.vendedor), condicionventa = coalesce(condicionventa, d.condicionventa),
           descripcioncondicionventa = coalesce(descripcioncondicionventa, d.descripcioncondicionventa),
           fob = coalesce(fob, d.fob), fob_moneda = coalesce(fob_moneda, d.fob_moneda),
           flete = coalesce(flete, d.flete), flete_moneda = coalesce(flete_moneda, d.flete_moneda),
           seguro = coalesce(seguro, d.seguro), seguro_moneda = coalesce(seguro_moneda, d.seguro_moneda),
           agente_transporte = coalesce(agente_transporte, d.agente_transporte),
           numero_transporte = coalesce(numero_transporte, d.numero_transporte),
           documento_transporte = coalesce(documento_transporte, d.documento_transporte),
           total_bultos = coalesce(total_bultos, d.total_bultos), peso_bruto = coalesce(peso_bruto, d.peso_bruto),
           peso_guia = coalesce(peso_guia, d.peso_guia), destinacion = coalesce(destinacion, d.destinacion),
           fechaarribo = coalesce(fechaarribo, d.fechaarribo), manifiesto = coalesce(manifiesto, d.manifiesto),
           mediotransporte = coalesce(mediotransporte, d.mediotransporte),
           motivodeanulacion = coalesce(motivodeanulacion, d.motivodeanulacion), tipo = coalesce(tipo, d.tipo),
           vencimientotemporal = coalesce(vencimientotemporal, d.vencimientotemporal)
     WHERE d.nrodespacho = nrodespacho AND d.usuarioid IS NOT DISTINCT FROM usuarioid
    RETURNING d.id INTO despacho_id;
    IF despacho_id IS NULL THEN
        INSERT INTO despacho (nrodespacho, usuarioid, cuit_despachante, cuit_impoexpo, via, fecha_oficializacion,
                              canal, estado, vendedor, condicionventa, descripcioncondicionventa, fob, fob_moneda,
                              flete, flete_moneda, seguro, seguro_moneda, agente_transporte, numero_transporte,
                              documento_transporte, total_bultos, peso_bruto, peso_guia, destinacion, fechaarribo,
                              manifiesto, mediotransporte, motivodeanulacion, tipo, vencimientotemporal)
        VALUES (nrodespacho, usuarioid, cuit_despachante, cuit_impoexpo, via, fecha_oficializacion, canal, estado,
                vendedor, condicionventa, descripcioncondicionventa, fob, fob_moneda, flete, flete_moneda, seguro,
                seguro_moneda, agente_transporte, numero_transporte, documento_transporte, total_bultos, peso_bruto,
                peso_guia, destinacion, fechaarribo, manifiesto, mediotransporte, motivodeanulacion,
                coalesce(tipo, 0), vencimientotemporal)
        RETURNING despacho.id INTO despacho_id;
    END IF;
    RETURN QUERY SELECT despacho_id;
END
$$;

-- The states a despacho went through, oldest first.
CREATE FUNCTION seleccionarcambiosestadodespacho(id int)
RETURNS TABLE ("ESTADO" varchar, "FECHA" timestamp)
LANGUAGE sql AS $$
    SELECT e.estado, e.fecha FROM estadodespacho e WHERE e.despachoid = seleccionarcambiosestadodespacho.id ORDER BY e.fecha
$$;

CREATE FUNCTION seleccionarhistorialdespachoitemspendientes()
RETURNS SETOF historialdespachositems
LANGUAGE sql AS $$
    SELECT * FROM historialdespachositems WHERE NOT procesado ORDER BY id
$$;

CREATE FUNCTION actualizarestadohistorialdespachoitem(id int)
RETURNS void
LANGUAGE sql AS $$
    UPDATE historialdespachositems SET procesado = true WHERE historialdespachositems.id = actualizarestadohistorialdespachoitem.id
$$;

-- The item of that despacho, item and subitem for that user takes the item's values, or is made
-- from them, tied to the despacho of that number. Gives the item's id.
CREATE FUNCTION insertaractualizardespachoitem(
    nrodespacho varchar DEFAULT NULL, nroitem varchar DEFAULT NULL, nrosubitem varchar DEFAULT NULL,
    fechaoficializacion timestamp DEFAULT NULL, fechavencimiento timestamp DEFAULT NULL,
    unidadmedida varchar DEFAULT NULL, ncm varchar DEFAULT NULL, estado varchar DEFAULT NULL,
    disponible real DEFAULT NULL, declarado real DEFAULT NULL, codproducto varchar DEFAULT NULL,
    usuarioid int DEFAULT 0, empresaid int DEFAULT 0)
RETURNS TABLE ("ID" int)
LANGUAGE plpgsql AS $$
#variable_conflict use_variable
DECLARE
    item_id int;
BEGIN
    UPDATE despachoitems i
       SET fechaoficializacion = fechaoficializacion, fechavencimiento = fechavencimiento,
           unidadmedida = unidadmedida, ncm = ncm, estado = estado, disponible = disponible,
           declarado = declarado, codproducto = codproducto, fechaactualizacion = now()
     WHERE i.nrodespacho IS NOT DISTINCT FROM nrodespacho AND i.nroitem IS NOT DISTINCT FROM nroitem
       AND i.nrosubitem IS NOT DISTINCT FROM nrosubitem AND i.usuarioid IS NOT DISTINCT FROM usuarioid
    RETURNING i.id INTO item_id;
    IF item_id IS NULL THEN
        INSERT INTO despachoitems (nrodespacho, nroitem, nrosubitem, fechaoficializacion, fechavencimiento,
                                   unidadmedida, ncm, estado, disponible, declarado, codproducto, usuarioid,
                                   despacho_id, fechaactualizacion)
        VALUES (nrodespacho, nroitem, nrosubitem, fechaoficializacion, fechavencimiento, unidadmedida, ncm, estado,
                disponible, declarado, codproducto, usuarioid,
                (SELECT d.id FROM despacho d WHERE d.nrodespacho = nrodespacho AND d.usuarioid IS NOT DISTINCT FROM usuarioid LIMIT 1),
                now())
        RETURNING despachoitems.id INTO item_id;
    END IF;
    RETURN QUERY SELECT item_id;
END
$$;

-- Mantenimiento ----------------------------------------------------------------------------------

-- With the confirmation key, the DJAI items read from the replies are marked unprocessed again.
CREATE FUNCTION reprocesaritems(clave varchar)
RETURNS void
LANGUAGE sql AS $$
    UPDATE historialdespachositems SET procesado = false WHERE reprocesaritems.clave = 'CLAVE_CONFIRMACION'
$$;

-- With the confirmation key, deletes the operations and the replies; the catalogues stay.
CREATE FUNCTION vaciarbasededatos(clave varchar)
RETURNS void
LANGUAGE plpgsql AS $$
BEGIN
    IF vaciarbasededatos.clave = 'CLAVE_CONFIRMACION' THEN
        DELETE FROM estadodespacho;
        DELETE FROM despachoitems;
        DELETE FROM despacho;
        DELETE FROM historialdespachositems;
        DELETE FROM historialdespachos;
        DELETE FROM errorservicio;
        DELETE FROM consultaafip;
    END IF;
END
$$;

-- Writes every table of the database to a file in the server's backup folder (the setting
-- misoperaciones.directorio_backup, else the data folder) and returns that folder.
CREATE FUNCTION sp_backup_base()
RETURNS TABLE ("@Directorio" varchar, "@RETURN_VALUE" int)
LANGUAGE plpgsql AS $$
DECLARE
    directorio text := coalesce(nullif(current_setting('misoperaciones.directorio_backup', true), ''),
                                current_setting('data_directory'));
    contenido  oid;
BEGIN
    contenido := lo_from_bytea(0, convert_to(schema_to_xml(current_schema(), true, false, '')::text, 'UTF8'));
    PERFORM lo_export(contenido, directorio || '/MisOperaciones_' || to_char(clock_timestamp(), 'YYYYMMDD_HH24MISS_MS') || '.xml');
    PERFORM lo_unlink(contenido);
    RETURN QUERY SELECT directorio::varchar, 0;
END
$$;

-- Versión de la base ----------------------------------------------------------------------------

CREATE FUNCTION versionbd()
RETURNS TABLE ("Version" varchar)
LANGUAGE sql AS $$
    SELECT version FROM versionbasedatos
$$;

-- An applied update script's number, e.g. 106, becomes the version "1.06".
CREATE FUNCTION actualizarversionbd(version int)
RETURNS void
LANGUAGE sql AS $$
    UPDATE versionbasedatos
       SET version = (actualizarversionbd.version / 100) || '.' || lpad((actualizarversionbd.version % 100)::text, 2, '0')
$$;
