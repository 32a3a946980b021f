-- The MisOperaciones database, for PostgreSQL behind the SQL Server stand-in (stubs/sqlserver):
-- the tables and the view that the data-access procedures in 02_procedimientos.sql read and write.
-- Names are left unquoted (so lower case), as the SQL texts of the data layer name them.

-- Catalogue of dispatch states; Despacho.Estado and EstadoDespacho.estado hold its names.
CREATE TABLE estado (
    id           serial PRIMARY KEY,
    nombre       varchar(15) NOT NULL UNIQUE,
    descripcion  varchar(100),
    actualizable int NOT NULL DEFAULT 0
);

CREATE TABLE despachante (
    cuit_despachante varchar(15) PRIMARY KEY,
    nombre           varchar(100),
    usuarioid        int NOT NULL DEFAULT 0
);

CREATE TABLE impoexpo (
    id            serial PRIMARY KEY,
    cuit_impoexpo varchar(15) NOT NULL,
    nombre        varchar(100),
    usuarioid     int NOT NULL,
    UNIQUE (cuit_impoexpo, usuarioid)
);

CREATE TABLE cuitafip (
    id          serial PRIMARY KEY,
    cuit        varchar(15) NOT NULL,
    descripcion varchar(100),
    usuarioid   int NOT NULL DEFAULT 0
);

CREATE TABLE userprofile (
    userid   serial PRIMARY KEY,
    username varchar(56)
);

CREATE TABLE despacho (
    id                        serial PRIMARY KEY,
    cuit_despachante          varchar(15),
    cuit_impoexpo             varchar(15),
    via                       varchar(2),
    fecha_oficializacion      timestamp,
    nrodespacho               varchar(50) NOT NULL,
    estado                    varchar(15),
    canal                     varchar(10),
    vendedor                  varchar(30),
    condicionventa            varchar(50),
    descripcioncondicionventa varchar(100),
    fob                       real,
    fob_moneda                varchar(5),
    flete                     real,
    flete_moneda              varchar(5),
    seguro                    real,
    seguro_moneda             varchar(5),
    agente_transporte         varchar(250),
    numero_transporte         varchar(30),
    documento_transporte      varchar(30),
    total_bultos              real,
    peso_bruto                real,
    peso_guia                 real,
    usuarioid                 int,
    subregimen                varchar(50),
    destinacion               varchar(4),
    fechaarribo               timestamp,
    manifiesto                varchar(50),
    mediotransporte           varchar(50),
    motivodeanulacion         varchar(50),
    tipo                      int NOT NULL DEFAULT 0,
    vencimientotemporal       timestamp,
    observaciones             text
);

-- The states each despacho went through, with their dates.
CREATE TABLE estadodespacho (
    id         serial PRIMARY KEY,
    fecha      timestamp,
    estado     varchar(15) NOT NULL,
    despachoid int NOT NULL REFERENCES despacho (id) ON DELETE CASCADE
);

CREATE TABLE despachoitems (
    id                  serial PRIMARY KEY,
    nrodespacho         varchar(50),
    nroitem             varchar(50),
    nrosubitem          varchar(50),
    fechaoficializacion timestamp,
    fechavencimiento    timestamp,
    unidadmedida        varchar(50),
    ncm                 varchar(50),
    estado              varchar(50),
    disponible          numeric(18, 2),
    declarado           numeric(18, 2),
    codproducto         varchar(50),
    despacho_id         int,
    usuarioid           int,
    subregimen          varchar(50),
    fechaactualizacion  timestamp
);

-- The main grid's rows, and the fields a custom report may choose from.
CREATE VIEW despachofull AS
SELECT d.id                        AS "ID",
       d.cuit_despachante          AS "CUIT_DESPACHANTE",
       d.cuit_impoexpo             AS "CUIT_IMPOEXPO",
       d.via                       AS "VIA",
       d.fecha_oficializacion      AS "FECHA_OFICIALIZACION",
       d.canal                     AS "CANAL",
       d.vendedor                  AS "VENDEDOR",
       d.fob                       AS "FOB",
       d.fob_moneda                AS "FOB_MONEDA",
       d.flete                     AS "FLETE",
       d.flete_moneda              AS "FLETE_MONEDA",
       d.seguro                    AS "SEGURO",
       d.seguro_moneda             AS "SEGURO_MONEDA",
       d.agente_transporte         AS "AGENTE_TRANSPORTE",
       d.numero_transporte         AS "NUMERO_TRANSPORTE",
       d.documento_transporte      AS "DOCUMENTO_TRANSPORTE",
       d.total_bultos              AS "TOTAL_BULTOS",
       d.peso_bruto                AS "PESO_BRUTO",
       d.peso_guia                 AS "PESO_GUIA",
       d.usuarioid                 AS "UsuarioID",
       d.nrodespacho               AS "NroDespacho",
       d.condicionventa            AS "CondicionVenta",
       d.descripcioncondicionventa AS "DescripcionCondicionVenta",
       d.estado                    AS "Estado",
       d.subregimen                AS "Subregimen",
       (SELECT min(i.fechavencimiento) FROM despachoitems i WHERE i.nrodespacho = d.nrodespacho) AS "FechaVencimiento",
       d.destinacion               AS "Destinacion",
       d.fechaarribo               AS "FechaArribo",
       d.manifiesto                AS "Manifiesto",
       d.mediotransporte           AS "MedioTransporte",
       d.motivodeanulacion         AS "MotivoDeAnulacion",
       d.tipo                      AS "Tipo",
       d.vencimientotemporal       AS "VencimientoTemporal"
  FROM despacho d;

-- Replies downloaded from the customs portal, waiting to be processed (type 1 declarations,
-- type 4 DJAI follow-up).
CREATE TABLE consultaafip (
    id                  serial PRIMARY KEY,
    usuarioid           int NOT NULL DEFAULT 0,
    empresaid           int,
    xml                 text,
    tipoconsultaafip_id int NOT NULL,
    fecha               timestamp DEFAULT now(),
    fechadesde          timestamp,
    fechahasta          timestamp,
    cuitdespachante     varchar(15),
    cuitimpoexpo        varchar(15),
    procesado           boolean NOT NULL DEFAULT false
);

-- Declarations read from the replies, before they are applied to despacho.
CREATE TABLE historialdespachos (
    id                        serial PRIMARY KEY,
    cuit_despachante          varchar(15),
    cuit_impoexpo             varchar(15),
    descripciondespachante    varchar(100),
    descripcionimpoexpo       varchar(100),
    via                       varchar(2),
    fecha_oficializacion      timestamp,
    fechaestado               timestamp,
    nrodespacho               varchar(50),
    estado                    varchar(15),
    canal                     varchar(10),
    vendedor                  varchar(30),
    condicionventa            varchar(50),
    descripcioncondicionventa varchar(100),
    fob                       real,
    fob_moneda                varchar(5),
    flete                     real,
    flete_moneda              varchar(5),
    seguro                    real,
    seguro_moneda             varchar(5),
    agente_transporte         varchar(250),
    numero_transporte         varchar(30),
    documento_transporte      varchar(30),
    total_bultos              real,
    peso_bruto                real,
    peso_guia                 real,
    consultaid                int NOT NULL REFERENCES consultaafip (id) ON DELETE CASCADE,
    procesado                 boolean NOT NULL DEFAULT false,
    destinacion               varchar(4),
    fechaarribo               timestamp,
    manifiesto                varchar(50),
    mediotransporte           varchar(50),
    motivodeanulacion         varchar(50),
    tipo                      int NOT NULL DEFAULT 0,
    vencimientotemporal       timestamp
);

-- DJAI items read from the replies, before they are applied to despachoitems.
CREATE TABLE historialdespachositems (
    id                  serial PRIMARY KEY,
    nrodespacho         varchar(50),
    nroitem             varchar(50),
    nrosubitem          varchar(50),
    fechaoficializacion timestamp NOT NULL,
    fechavencimiento    timestamp NOT NULL,
    unidadmedida        varchar(50),
    ncm                 varchar(50),
    estado              varchar(50),
    disponible          numeric(18, 2),
    declarado           numeric(18, 2),
    codproducto         varchar(50),
    consultaid          int NOT NULL REFERENCES consultaafip (id) ON DELETE CASCADE,
    procesado           boolean NOT NULL DEFAULT false
);

-- Replies that could not be processed; 0 in the history ids means none.
CREATE TABLE errorservicio (
    id                  serial PRIMARY KEY,
    descripcion         text,
    detalle             text,
    fecha               timestamp,
    consultaid          int,
    historialdespachoid int,
    historialitemid     int
);

CREATE TABLE reportespersonalizados (
    id            serial PRIMARY KEY,
    creadopor     int,
    creadoel      timestamp,
    modificadopor int,
    modificadoel  timestamp,
    nombre        varchar(100) NOT NULL,
    campos        text,
    notas         text
);

-- The database's version as VersionBD gives it, "N.NN" for update script NNN (UpdateSql.getVersion
-- drops the dot); each script of the Sqls folder that is applied raises it.
CREATE TABLE versionbasedatos (
    version varchar(10) NOT NULL
);
INSERT INTO versionbasedatos (version) VALUES ('1.00');
