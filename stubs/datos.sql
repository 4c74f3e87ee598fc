-- Stand-in data of the customs system, so that the program can be started and tried: a few internos,
-- two catalogues with some articles, and the lookup rows that a transfer maps through.
set search_path = dbo;

insert into caratula (interno, fechaalta) values
    ('24001EC01000101A', '2024-03-01 09:30'),
    ('24001EC01000102B', '2024-03-08 11:00'),
    ('24001EC01000103C', '2024-03-15 16:45'),
    ('24073EC01000104D', '2024-03-20 10:15');

insert into catalogo (idcatalogo, descripcion) values
    ('CAT01', 'Catalogo general'),
    ('CAT02', 'Catalogo repuestos');

insert into catarticulos (idcatalogo, idarticulo, ncm, sufijos) values
    ('CAT01', 'PROD001', '8471300000', 'AA-BB-'),
    ('CAT01', 'PROD002', '8471500000', 'CD-'),
    ('CAT02', 'REP001', '8473300000', 'AA-');

insert into AduanasIxronex (ID, Descripcion, Equivalencia) values
    ('001', 'BUENOS AIRES', '001'),
    ('073', 'EZEIZA', '073');

insert into PaisesIxronex (ID, Descripcion, Equivalencia) values
    ('200', 'ARGENTINA', 'AR'),
    ('203', 'BRASIL', 'BRA'),
    ('212', 'ESTADOS UNIDOS', 'USA');

insert into Pais_Clasifica (ID, Nombre, NombreSIM, CodigoNumericoSIM, CodigoNumericoISO, CodigoAlfa2ISO, CodigoAlfa3ISO, Grupo) values
    (1, 'Argentina', 'ARGENTINA', '200', '032', 'AR', 'ARG', 1),
    (2, 'Brasil', 'BRASIL', '203', '076', 'BR', 'BRA', 1),
    (3, 'Estados Unidos', 'ESTADOS UNIDOS', '212', '840', 'US', 'USA', 2);

insert into pais (ID, Descripcion) values
    ('200', 'ARGENTINA'),
    ('203', 'BRASIL'),
    ('212', 'ESTADOS UNIDOS');

insert into MonedasIxronex (ID, Descripcion, Equivalencia) values
    ('DOL', 'DOLAR ESTADOUNIDENSE', 'USD'),
    ('060', 'EURO', 'EUR');

insert into UnidadesIxroNex (ID, Descripcion, Equivalencia) values
    ('01', 'KILOGRAMO', 'KG'),
    ('07', 'UNIDAD', 'UN'),
    ('10', 'METRO CUADRADO', 'SM');
