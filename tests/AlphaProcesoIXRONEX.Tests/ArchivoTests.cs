/*
 * Tests how DocumentManager.ReadDocument turns the sample file ixronex_ejemplo.txt into one
 * Document per line, and how the Mensajes checks name a missing field. The first test fixes the
 * layout of the sample: one EH line, two EI lines, one EA line and one ER line, in that order. Two
 * tests write an altered copy of the sample to a temporary file and expect ReadDocument to return
 * null for the whole file. The last test reads the sample again and then clears fields, so each
 * Mensajes check runs on a document the reader has already filled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Alpha.Proceso.IXRONEX.DA.Entidades;
using Xunit;

namespace Alpha.ProcesoIXRONEX.Tests
{
    public class ArchivoTests
    {
        /// <summary>
        /// The sample is looked up next to the test assembly, so it has to be copied to the build
        /// output. DatosTests reads the same file through this path.
        /// </summary>
        public static readonly string Ejemplo = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ixronex_ejemplo.txt");

        [Fact]
        public void CadaLineaDelArchivoEsUnDocumentoConSusCampos()
        {
            List<Document> documentos = new DocumentManager().ReadDocument(Ejemplo);

            // Five lines in the sample: index 0 is EH, 1 and 2 are EI, 3 is EA and 4 is ER. Only
            // index 2's quantity is checked here; DatosTests shows it is the PROD002 article.
            Assert.Equal(5, documentos.Count);
            Assert.True(documentos[0].EH);
            Assert.Equal("1030", documentos[0].EHHora);

            Document ei = documentos[1];
            // A line sets only the flag of its own kind, so an EI line leaves EA and ER false.
            Assert.True(ei.EI && !ei.EA && !ei.ER);
            Assert.Equal("V0000001", ei.EIViaje);
            Assert.Equal(new DateTime(2024, 3, 15), ei.EIFechaPartida);
            Assert.Equal("PROD001", ei.EIProducto);
            Assert.Equal("8471300000", ei.EINADE);
            Assert.Equal("AA-BB-", ei.EISufijo1);
            // The seven numbers are compared as one double array, so a single failure shows every
            // field side by side.
            Assert.Equal(new[] { 12.5, 3.25, 10, 12.5, 125, 50.5, 48 }, new[] { ei.EIInsumoT, ei.EIInsumoN, ei.EICustomQty, ei.EIPrecioUnit, ei.EIFob, ei.EIPresoBruto, ei.EIPresoNeto });
            Assert.Equal(10, ei.EIQryPackage);
            Assert.Equal(new[] { "0000900000", "0001000000" }, new[] { ei.EIMtoSinGiroDivisas, ei.EIMtoConGiroDivisas });
            Assert.Equal(4.5, documentos[2].EICustomQty);

            Document ea = documentos[3];
            Assert.True(ea.EA);
            Assert.Equal(new DateTime(2024, 3, 10), ea.EAFechaPartida);
            Assert.Equal(5.5, ea.EAQtyAplicada);

            Document er = documentos[4];
            Assert.True(er.ER);
            Assert.Equal(new[] { 3, 14.5, 575, 80.5, 76.25, 120.5 }, new[] { er.ERQtyBultos, er.ERCustomQty, er.ERFOB, er.ERPesoBruto, er.ERPesoNeto, er.ERFlete });
            Assert.Equal("EC01", er.ERSubregimen);
        }

        [Fact]
        public void UnArchivoConUnCampoFaltanteMuestraSuLineaYNoSeLee()
        {
            string[] lineas = File.ReadAllLines(Ejemplo);
            // Overwrites 25 characters with spaces, from character 34 up to but not including 59
            // of the first EI line. The assertions below show that this span holds EIProducto.
            // Everything else on the line is left as it was.
            lineas[1] = lineas[1].Substring(0, 34) + new string(' ', 25) + lineas[1].Substring(59);
            string archivo = Path.GetTempFileName();
            File.WriteAllLines(archivo, lineas);

            // The reader reports the bad line in a message box. Respuestas presses its OK button
            // and keeps the text so it can be checked.
            using (Respuestas respuestas = new Respuestas("OK"))
            {
                Assert.Null(new DocumentManager().ReadDocument(archivo));
                // The line is numbered within its kind: the first EI line is "linea Nº 1 del EI",
                // even though it is the second line of the file.
                Assert.Contains("linea Nº 1 del EI", respuestas.Mensajes[0]);
                Assert.Contains("No se encuentra el EIProducto", respuestas.Mensajes[0]);
            }
        }

        [Fact]
        public void UnaLineaCortadaHaceQueElArchivoNoSeLea()
        {
            string archivo = Path.GetTempFileName();
            // The file has a single line: the EI line cut to its first 300 characters.
            File.WriteAllLines(archivo, new[] { File.ReadAllLines(Ejemplo)[1].Substring(0, 300) });

            Assert.Null(new DocumentManager().ReadDocument(archivo));
        }

        [Fact]
        public void LasValidacionesNombranElPrimerCampoQueFaltaONadaSiEstanCompletos()
        {
            List<Document> documentos = new DocumentManager().ReadDocument(Ejemplo);
            Document eh = documentos[0], ei = documentos[1], ea = documentos[3], er = documentos[4];
            // The ?? chain is null only when all four checks return null, so one assertion covers
            // all four complete documents.
            Assert.Null(Mensajes.AsignarMensajeErrorEH(eh) ?? Mensajes.AsignarMensajeErrorEI(ei) ?? Mensajes.AsignarMensajeErrorEA(ea) ?? Mensajes.AsignarMensajeErrorER(er));

            eh.EHHora = "";
            ei.EILinea = "";
            // A null field counts as missing, the same as an empty one.
            ea.EACTC = null;
            er.ERMoneda = "";
            Assert.Equal("No se encuentra EHHora", Mensajes.AsignarMensajeErrorEH(eh));
            Assert.Equal("No se encuentra EILinea", Mensajes.AsignarMensajeErrorEI(ei));
            Assert.Equal("No se encuentra EACTC", Mensajes.AsignarMensajeErrorEA(ea));
            Assert.Equal("No se encuentra ERMoneda", Mensajes.AsignarMensajeErrorER(er));
            // ERMoneda is still empty at this point. The check still names ERViaje, so ERViaje is
            // checked before ERMoneda, and its message has the extra word "el".
            er.ERViaje = "";
            Assert.Equal("No se encuentra el ERViaje", Mensajes.AsignarMensajeErrorER(er));
        }
    }
}
