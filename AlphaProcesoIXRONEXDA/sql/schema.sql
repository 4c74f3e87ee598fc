-- The tables, views and procedures of the customs system's database that the library uses, in
-- PostgreSQL's dialect. Names are unquoted, so PostgreSQL folds them to lower case.
create schema if not exists dbo;
set search_path = dbo;

-- Internos of the customs system, and what a transfer writes into it.
create table caratula (
    interno text, fechaalta timestamp, idsubreg text, fletedivisas numeric, idaduana text, idaduanasal text,
    cuitcliente text, cuitdespachante text, fobdivisas float8, idpaisdestino text, DCPaisDestino text, via text,
    cuittrans text, trans text, bandera text, bulnro float8, BULDES float8, bulcod text, idcondiciondeventa text,
    bulpes float8, dcbancos text, fobcoddivisas text, fletecoddivisas text, segurocoddivisas text, DCEstMerc text,
    DCForzarEstMerc text, DCForzarPaisOrigen text, MarcaBultos text, DCPaisOrigen text
);

create table subitems (
    interno text, idcatalogo text, idarticulo text, otros text, ncm text, EstadoMerc text, idext integer,
    IdPais text, IdPaisProcedencia text, IdUnidad text, IdUnidadEstadistica text, SUFIJOS text, FOB float8,
    Preciounitario float8, cantidad float8, valorrelacionestadistica float8, KGneto float8, KGBruto float8,
    insumosacons float8, insumostemp float8, Filler text
);

create table descargas (
    interno text, idext text, dit text, item text, subitem text, ncm text, expctit text, cantidad float8,
    factorponderacion float8
);

-- The operations read from the IXRONEX files.
create table caratulaIXRONEX (
    interno text, catalogo text, ERViaje text, ERSAD_CSL text, ERPaisDestino text, ERAnaSalida text, ERAnaCons text,
    ERVia text, ERAgenTransp text, ERCuitTransp text, ERNombrTransp text, ERBandera text, ERBanco text,
    ERCodBultos text, ERQtyBultos float8, ERCustomQty float8, ERFOB float8, ERPesoNeto float8, ERPesoBruto float8,
    ERComision text, ERMoneda text, ERMarcas text, ERObservaciones text, ERProrrateo text, ERCVta text,
    ERPuertoVia text, ERSubregimen text, ERFlete numeric, FechaAlta timestamp, FechaTransferidoSintia timestamp
);

create table articulosIXRONEX (
    interno text, EIViaje text, EICodDoc text, EINroDoc text, EILinea text, EIFechaPartida timestamp,
    EIProducto text, EITemp text, EIInsumoT float8, EIInsumoN float8, EIOrigen text, EIEstado text, EINADE text,
    EISufijo1 text, EICustomQty float8, EICustomUM text, EIPrecioUnit float8, EIFob float8, EIPresoBruto float8,
    EIPresoNeto float8, EIQryPackage float8, EIMarcas text, EIInvoice text, EIProcentajeCom text, EIIntereses text,
    EICalidad text, EIMtoSinGiroDivisas text, EIMtoConGiroDivisas text, EIK02Item text, EIK03Item text,
    EIImporteC text
);

create table cancelacionesIXRONEX (
    interno text, EAViaje text, EACodDoc text, EANroDoc text, EALinea text, EAFechaPartida timestamp,
    EAProducto text, EANroDIT text, EAItem text, EASubItem text, EAQtyAplicada float8, EAExpediente text,
    EAOrden text, EANADE text, EACTC text, EAHechura text
);

create view caratulasadesa as select * from caratulaIXRONEX;
create view articulosIFF as select * from articulosIXRONEX;
create view V_ArticulosIFF_Manual as select * from articulosIXRONEX;

-- Lookups.
create table AduanasIxronex (ID text, Descripcion text, Equivalencia text);
create table PaisesIxronex (ID text, Descripcion text, Equivalencia text);
create table MonedasIxronex (ID text, Descripcion text, Equivalencia text);
create table UnidadesIxroNex (ID text, Descripcion text, Equivalencia text);
create table Pais_Clasifica (
    ID integer, Nombre text, NombreSIM text, CodigoNumericoSIM text, CodigoNumericoISO text, CodigoAlfa2ISO text,
    CodigoAlfa3ISO text, Grupo integer
);
create table pais (ID text, Descripcion text);
create table catalogo (idcatalogo text, descripcion text);
create table catarticulos (idcatalogo text, idarticulo text, ncm text, sufijos text);

-- Procedures. A parameter that a caller may leave null (and so not send) defaults to null.
create procedure SP_INSERT_CARATULA_IXRONEX(
    Interno text, Catalogo text default null, ER boolean default null, ERViaje text default null,
    ERSAD_CSL text default null, ERPaisDestino text default null, ERAnaSalida text default null,
    ERAnaCons text default null, ERSubregimen text default null, ERVia text default null,
    ERAgenTransp text default null, ERCuitTransp text default null, ERNombrTransp text default null,
    ERBandera text default null, ERBanco text default null, ERCodBultos text default null,
    ERQtyBultos float8 default null, ERCustomQty float8 default null, ERFOB float8 default null,
    ERPesoNeto float8 default null, ERPesoBruto float8 default null, ERComision text default null,
    ERMoneda text default null, ERMarcas text default null, ERObservaciones text default null,
    ERProrrateo text default null, ERCVta text default null, ERPuertoVia text default null,
    FechaAlta timestamp default null, ERFlete float8 default null)
language sql as $$
    insert into dbo.caratulaIXRONEX (interno, catalogo, ERViaje, ERSAD_CSL, ERPaisDestino, ERAnaSalida, ERAnaCons,
        ERVia, ERAgenTransp, ERCuitTransp, ERNombrTransp, ERBandera, ERBanco, ERCodBultos, ERQtyBultos, ERCustomQty,
        ERFOB, ERPesoNeto, ERPesoBruto, ERComision, ERMoneda, ERMarcas, ERObservaciones, ERProrrateo, ERCVta,
        ERPuertoVia, ERSubregimen, ERFlete, FechaAlta)
    values (Interno, Catalogo, ERViaje, ERSAD_CSL, ERPaisDestino, ERAnaSalida, ERAnaCons, ERVia, ERAgenTransp,
        ERCuitTransp, ERNombrTransp, ERBandera, ERBanco, ERCodBultos, ERQtyBultos, ERCustomQty, ERFOB, ERPesoNeto,
        ERPesoBruto, ERComision, ERMoneda, ERMarcas, ERObservaciones, ERProrrateo, ERCVta, ERPuertoVia,
        ERSubregimen, ERFlete, FechaAlta);
$$;

create procedure SP_INSERT_ARTICULOS_IXRONEX(
    Interno text, EIViaje text default null, EICodDoc text default null, EINroDoc text default null,
    EILinea text default null, EIFechaPartida timestamp default null, EIProducto text default null,
    EITemp text default null, EIInsumoT float8 default null, EIInsumoN float8 default null,
    EIOrigen text default null, EIEstado text default null, EINADE text default null, EISufijo1 text default null,
    EICustomQty float8 default null, EICustomUM text default null, EIPrecioUnit float8 default null,
    EIFob float8 default null, EIPresoBruto float8 default null, EIPresoNeto float8 default null,
    EIQryPackage float8 default null, EIMarcas text default null, EIInvoice text default null,
    EIProcentajeCom text default null, EIIntereses text default null, EICalidad text default null,
    EIMtoSinGiroDivisas text default null, EIMtoConGiroDivisas text default null, EIK02Item text default null,
    EIK03Item text default null, EIImporteC text default null)
language sql as $$
    insert into dbo.articulosIXRONEX values (Interno, EIViaje, EICodDoc, EINroDoc, EILinea, EIFechaPartida,
        EIProducto, EITemp, EIInsumoT, EIInsumoN, EIOrigen, EIEstado, EINADE, EISufijo1, EICustomQty, EICustomUM,
        EIPrecioUnit, EIFob, EIPresoBruto, EIPresoNeto, EIQryPackage, EIMarcas, EIInvoice, EIProcentajeCom,
        EIIntereses, EICalidad, EIMtoSinGiroDivisas, EIMtoConGiroDivisas, EIK02Item, EIK03Item, EIImporteC);
$$;

create procedure SP_INSERT_CANCELACIONES_IXRONEX(
    Interno text, EAViaje text default null, EACodDoc text default null, EANroDoc text default null,
    EALinea text default null, EAFechaPartida timestamp default null, EAProducto text default null,
    EANroDIT text default null, EAItem text default null, EASubItem text default null,
    EAQtyAplicada float8 default null, EAExpediente text default null, EAOrden text default null,
    EANADE text default null, EACTC text default null, EAHechura text default null)
language sql as $$
    insert into dbo.cancelacionesIXRONEX values (Interno, EAViaje, EACodDoc, EANroDoc, EALinea, EAFechaPartida,
        EAProducto, EANroDIT, EAItem, EASubItem, EAQtyAplicada, EAExpediente, EAOrden, EANADE, EACTC, EAHechura);
$$;

create procedure sp_transferirCaratulaProcesoIXRONEX(
    interno text, idsubreg text default null, fletedivisas numeric default null, idaduana text default null,
    idaduanasal text default null, cuitcliente text default null, cuitdespachante text default null,
    fobdivisas float8 default null, idpaisdestino text default null, DCPaisDestino text default null,
    via text default null, cuittrans text default null, trans text default null, bandera text default null,
    bulnro float8 default null, BULDES float8 default null, bulcod text default null,
    idcondiciondeventa text default null, bulpes float8 default null, dcbancos text default null,
    fobcoddivisas text default null, fletecoddivisas text default null, segurocoddivisas text default null,
    DCEstMerc text default null, DCForzarEstMerc text default null, DCForzarPaisOrigen text default null,
    MarcaBultos text default null, DCPaisOrigen text default null)
language sql as $$
    insert into dbo.caratula values (interno, localtimestamp, idsubreg, fletedivisas, idaduana, idaduanasal,
        cuitcliente, cuitdespachante, fobdivisas, idpaisdestino, DCPaisDestino, via, cuittrans, trans, bandera,
        bulnro, BULDES, bulcod, idcondiciondeventa, bulpes, dcbancos, fobcoddivisas, fletecoddivisas,
        segurocoddivisas, DCEstMerc, DCForzarEstMerc, DCForzarPaisOrigen, MarcaBultos, DCPaisOrigen);
$$;

create procedure sp_transferir_articulos_ixronex(
    interno text, idcatalogo text default null, idarticulo text default null, otros text default null,
    ncm text default null, EstadoMerc text default null, idext integer default null, IdPais text default null,
    IdPaisProcedencia text default null, IdUnidad text default null, IdUnidadEstadistica text default null,
    SUFIJOS text default null, FOB float8 default null, Preciounitario float8 default null,
    cantidad float8 default null, valorrelacionestadistica float8 default null, KGneto float8 default null,
    KGBruto float8 default null, insumosacons float8 default null, insumostemp float8 default null,
    Filler text default null)
language sql as $$
    insert into dbo.subitems values (interno, idcatalogo, idarticulo, otros, ncm, EstadoMerc, idext, IdPais,
        IdPaisProcedencia, IdUnidad, IdUnidadEstadistica, SUFIJOS, FOB, Preciounitario, cantidad,
        valorrelacionestadistica, KGneto, KGBruto, insumosacons, insumostemp, Filler);
$$;

create procedure sp_insert_DescargaSintia_ixronex(
    interno text, idreg integer default null, idext integer default null, dit text default null,
    item text default null, subitem text default null, ncm text default null, expctit text default null,
    cantidad float8 default null, factorponderacion integer default null, cif float8 default null,
    idexportacion integer default null, CERTIFICADO_ORIGEN text default null, iditem integer default null,
    factura_nro text default null)
language sql as $$
    insert into dbo.descargas values (interno, idext::text, dit, item, subitem, ncm, expctit, cantidad,
        factorponderacion);
$$;
