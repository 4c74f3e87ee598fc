/*
 * Parses a fixed-width IXRONEX text file into a list of Document entities, one entry per line.
 * ReadDocument reads the whole file and picks the record type from the first two characters of
 * each line: EH, EI, EA or ER. It copies fixed-column substrings into the matching Document
 * properties, and numeric columns are rebuilt by joining an integer part and a decimal part with a
 * comma. After each recognised record is filled, the matching Mensajes validator runs, and any
 * message it returns is shown in a dialog and makes the whole read return null. Exceptions are
 * logged through Utilidades.setError and also give null.
 */
using Alpha.Proceso.IXRONEX.DA;
using Alpha.Proceso.IXRONEX.DA.Entidades;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace Alpha.ProcesoIXRONEX
{
    /// <summary>
    /// Holds no state between calls that ReadDocument uses, so each call parses its file
    /// independently.
    /// </summary>
    public class DocumentManager
    {
        private string internoActual = null;
        /// <summary>
        /// Returns the parsed list, or null if any record fails validation or any step throws.
        /// Callers must check for null before using the result, since a partial list is never
        /// returned.
        /// </summary>
        public List<Document> ReadDocument(string path)
        {
            try
            {
                // Collects one Document per input line, in file order.
                List<Document> documents = new List<Document>();
                // Reads the whole file into memory at once. A missing or unreadable file throws,
                // and the catch turns that into a null result.
                string[] linesDocument = File.ReadAllLines(path);
                // Zero-based index of the current line, used only in the error dialogs, so the
                // first line of the file is reported as 0.
                int linePosition = 0;

                Document document = new Document();

                // The four prefix checks are separate ifs rather than else-ifs, but a
                // two-character prefix can match only one of them. A line with any other prefix is
                // still added as an empty Document. A line shorter than two characters makes
                // Substring throw, which ends the whole read with null.
                foreach (string line in linesDocument)
                {
                    // Contains on a two-character substring only matches when the prefix is
                    // exactly this pair.
                    if (line.Substring(0, 2).Contains("EH"))
                    {
                        document.EH = true;
                        // EH columns: date in characters 2 to 9 and time in 10 to 13, both kept as
                        // trimmed text.
                        document.EHFecha = line.Substring(2, 8).Trim();
                        document.EHHora = line.Substring(10, 4).Trim();

                        // A non-empty string from the validator is treated as the error text. An
                        // empty or null result means the record is accepted.
                        string messageError = Mensajes.AsignarMensajeErrorEH(document);

                        if (!string.IsNullOrEmpty(messageError))
                        {
                            MessageBox.Show(string.Format("Error en el archivo de IXRONEX. Exactamente en la linea Nº {0} del EH.\n \r{1}", linePosition, messageError), "Archivo con formato incorrecto", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            // Setting the list to null before breaking means the method returns
                            // null rather than the lines parsed so far.
                            documents = null;
                            break;
                        }
                    }

                    // EI lines are read up to column 377, so a shorter EI line throws on a
                    // Substring call and the read returns null.
                    if (line.Substring(0, 2).Contains("EI"))
                    {
                        document.EI = true;
                        document.EIViaje = line.Substring(2, 8).Trim();
                        document.EICodDoc = line.Substring(10, 2).Trim();
                        document.EINroDoc = line.Substring(12, 8).Trim();
                        document.EILinea = line.Substring(20, 6).Trim();
                        // The date is stored as yyyyMMdd starting at column 26 and is reordered to
                        // dd/MM/yyyy. Convert.ToDateTime parses it with the current culture, and a
                        // value it cannot parse throws, ending the read with null.
                        string dateAux = string.Format("{0}/{1}/{2}", line.Substring(32, 2).Trim(), line.Substring(30, 2).Trim(), line.Substring(26, 4).Trim());
                        document.EIFechaPartida = Convert.ToDateTime(dateAux);
                        document.EIProducto = line.Substring(34, 25).Trim();
                        document.EITemp = line.Substring(59, 1).Trim();

                        string splitPuntoComa = line.Substring(60, 8).Trim();
                        string splitPuntoComaDecimal = line.Substring(68, 2).Trim();
                        // Joins the integer part with the decimal part, for example "00001234" and
                        // "56" give "00001234,56". double.TryParse uses the current culture, so
                        // this reads as 1234.56 only where the comma is the decimal separator.
                        string splitConcat =  splitPuntoComa+ "," + splitPuntoComaDecimal;
                        double auxD = 0;
                        // When parsing fails, the property is left unchanged. Because each line
                        // starts from a new Document, that is the property's default value.
                        if(double.TryParse(splitConcat, out auxD))
                        {
                            document.EIInsumoT =  auxD;
                        }

                        // The same integer-plus-decimal join, taken from columns 367 to 376.
                        string splitPuntoComaN = line.Substring(367, 8).Trim();
                        string splitPuntoComaDecimalN = line.Substring(375, 2).Trim();
                        string splitConcatN =  splitPuntoComaN+ "," + splitPuntoComaDecimalN;
                        double auxDN = 0;
                        if(double.TryParse(splitConcatN, out auxDN))
                        {
                            document.EIInsumoN =  auxDN;
                        }

                        document.EIOrigen = line.Substring(80, 2).Trim();
                        document.EIEstado = line.Substring(82, 1).Trim();
                        document.EINADE = line.Substring(83, 15).Trim();
                                                                        
                        // Builds the suffix list by removing all spaces from the 90-character
                        // field, splitting on '/', and ending each piece with '-'. For example "A
                        // / B" becomes "A-B-", and an empty field becomes "-".
                        string fullSufijo = string.Empty;
                        string splitSufijo = line.Substring(98, 90).Trim().Replace(" ", "");
                        string[] sufijos = splitSufijo.Split('/');
                        foreach (string s in sufijos)
                        {
                            fullSufijo += s + "-";
                        }
                        document.EISufijo1 = fullSufijo;

                        // Quantity uses eight integer digits and four decimal digits, columns 188
                        // to 199.
                        double auxQty = 0;
                        string auxQtyPresen = line.Substring(188, 8).Trim();
                        string auxQtyPresenDecimal = line.Substring(196, 4).Trim();
                        string auxQtyFull = auxQtyPresen + "," + auxQtyPresenDecimal;
                        if (double.TryParse(auxQtyFull, out auxQty))
                        {
                            document.EICustomQty = auxQty;
                        }

                        document.EICustomUM = line.Substring(200, 2).Trim();

                        // Precio Unitario EI
                        string auxPrecioUnitS = line.Substring(202, 6).Trim();
                        string auxPrecioUnitDecimal = line.Substring(208, 4).Trim();
                        string auxPrecioUnitFull = auxPrecioUnitS + "," + auxPrecioUnitDecimal;
                        double auxPrecioUnit = 0;
                        // Strips leading and trailing zeros and turns any dot into a comma before
                        // parsing. For example "000012,3400" becomes "12,34". An all-zero value is
                        // trimmed down to the comma alone.
                        if (double.TryParse(auxPrecioUnitFull.TrimStart('0').TrimEnd('0').Replace(".", ","), out auxPrecioUnit))
                        {
                            document.EIPrecioUnit = auxPrecioUnit;
                        }
                        // FOB EI
                        string auxFobS = line.Substring(212, 8).Trim();
                        string auxFobD = line.Substring(220, 2);
                        string auxFobFull = auxFobS + "," + auxFobD;
                        double auxFob = 0;
                        // Same zero-trimming parse as the unit price. Unlike the other parts, the
                        // two FOB decimal digits are not trimmed of spaces.
                        if (double.TryParse(auxFobFull.TrimStart('0').TrimEnd('0').Replace(".", ","), out auxFob))
                        {
                            document.EIFob = auxFob;
                        }

                        string auxPrBruto = line.Substring(222, 9).Trim();
                        string auxPrBrutoD = line.Substring(231, 3).Trim();
                        string auxPrBrutoS = auxPrBruto + "," + auxPrBrutoD;
                        double auxPrBrutoSf = 0;
                        // Gross weight uses nine integer digits and three decimal digits, columns
                        // 222 to 233, trimmed and parsed the same way.
                        if (double.TryParse(auxPrBrutoS.TrimStart('0').TrimEnd('0').Replace(".", ","), out auxPrBrutoSf))
                        {
                            document.EIPresoBruto = auxPrBrutoSf;
                        }

                        string auxPPesoneto = line.Substring(234, 9).Trim();
                        string auxPPesonetoD = line.Substring(243, 3).Trim();
                        string auxPPesonetoS = auxPPesoneto + "," + auxPPesonetoD;
                        double auxPPesonetoSf = 0;
                        if (double.TryParse(auxPPesonetoS.TrimStart('0').TrimEnd('0').Replace(".", ","), out auxPPesonetoSf))
                        {
                            document.EIPresoNeto = auxPPesonetoSf;
                        }

                        //Pkg
                        double auxQtyPackage = 0;
                        // Package count is a five-digit integer with leading zeros removed, so
                        // "00012" gives 12. An all-zero field becomes an empty string, and the
                        // property keeps its default.
                        if (double.TryParse(line.Substring(246, 5).TrimStart('0').Replace(".", ","), out auxQtyPackage))
                        {
                            document.EIQryPackage = auxQtyPackage;
                        }

                        // The remaining EI fields are kept as trimmed text without numeric
                        // parsing.
                        document.EIMarcas = line.Substring(251, 50).Trim();
                        document.EIInvoice = line.Substring(301, 8).Trim();
                        document.EIProcentajeCom = line.Substring(314, 10).Trim();
                        document.EIIntereses = line.Substring(324, 10).Trim();
                        document.EICalidad = line.Substring(334, 5).Trim();
                        document.EIMtoSinGiroDivisas = line.Substring(339, 10).Trim();
                        document.EIMtoConGiroDivisas = line.Substring(349, 10).Trim();
                        document.EIK02Item = line.Substring(359, 12).Trim();
                        document.EIK03Item = line.Substring(349, 4).Trim();
                        document.EIImporteC = line.Substring(367, 10).Trim();

                        //Validamos
                        string messageError = Mensajes.AsignarMensajeErrorEI(document);

                        // Validation runs only after every EI field has been read, so the
                        // validator sees the complete record.
                        if (!string.IsNullOrEmpty(messageError))
                        {
                            MessageBox.Show(string.Format("Error en el archivo de IXRONEX. Exactamente en la linea Nº {0} del EI.\n \r{1}", linePosition, messageError), "Archivo con formato incorrecto", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            documents = null;
                            break;
                        }
                    }

                    // EA lines reuse the EI layout for columns 2 to 33: trip, document code and
                    // number, line, and date.
                    if (line.Substring(0, 2).Contains("EA"))
                    {
                        document.EA = true;
                        document.EAViaje = line.Substring(2, 8).Trim();
                        document.EACodDoc = line.Substring(10, 2).Trim();
                        document.EANroDoc = line.Substring(12, 8).Trim();
                        document.EALinea = line.Substring(20, 6).Trim();
                        // Same yyyyMMdd-to-dd/MM/yyyy conversion as the EI date, with the same
                        // throw-on-failure behaviour.
                        document.EAFechaPartida = Convert.ToDateTime(String.Format("{0}/{1}/{2}", line.Substring(32, 2).Trim(), line.Substring(30, 2).Trim(), line.Substring(26, 4).Trim()));
                        document.EAProducto = line.Substring(34, 25).Trim();
                        document.EANroDIT = line.Substring(59, 16).Trim();
                        document.EAItem = line.Substring(75, 4).Trim();
                        document.EASubItem = line.Substring(79, 4).Trim();

                        // Applied quantity uses twelve integer digits and six decimal digits,
                        // columns 83 to 100, without zero trimming.
                        double auxPPQtyEA = 0;
                        string auxPPQtyEAS = line.Substring(83, 12).Trim();
                        string auxPPQtyEAD = line.Substring(95, 6).Trim();
                        string auxPPQtyEAFull = auxPPQtyEAS + "," + auxPPQtyEAD;
                        if (double.TryParse(auxPPQtyEAFull, out auxPPQtyEA))
                        {
                            document.EAQtyAplicada = auxPPQtyEA;
                        }

                        // The remaining EA fields are plain trimmed text, ending at column 142, so
                        // an EA line needs at least 143 characters.
                        document.EAExpediente = line.Substring(101, 14).Trim();
                        document.EAOrden = line.Substring(115, 2).Trim();
                        document.EANADE = line.Substring(117, 15).Trim();
                        document.EACTC = line.Substring(132, 10).Trim();
                        document.EAHechura = line.Substring(142, 1).Trim();

                        //Validamos
                        string messageError = Mensajes.AsignarMensajeErrorEA(document);

                        // An EA validation error aborts the read exactly as an EI error does.
                        if (!string.IsNullOrEmpty(messageError))
                        {
                            MessageBox.Show(string.Format("Error en el archivo de IXRONEX. Exactamente en la linea Nº {0} del EA.\n \r{1}", linePosition, messageError), "Archivo con formato incorrecto", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            documents = null;
                            break;
                        }
                    }

                    // Most ER fields need the line to reach column 277. The subregime field at
                    // columns 277 to 280 is optional.
                    if (line.Substring(0, 2).Contains("ER"))
                    {
                        document.ER = true;
                        document.ERViaje = line.Substring(2, 8).Trim();
                        document.ERVia = line.Substring(22, 1).Trim();
                        document.ERSAD_CSL = line.Substring(10, 3).Trim();
                        document.ERPaisDestino = line.Substring(13, 3).Trim();
                        document.ERAnaSalida = line.Substring(16, 3).Trim();
                        document.ERAnaCons = line.Substring(19, 3).Trim();
                        document.EIViaje = line.Substring(22, 1).Trim();
                        document.ERAgenTransp = line.Substring(23, 30).Trim();
                        document.ERCuitTransp = line.Substring(53, 11).Trim();
                        document.ERNombrTransp = line.Substring(64, 20).Trim();
                        document.ERBandera = line.Substring(84, 3).Trim();
                        document.ERBanco = line.Substring(87, 3).Trim();
                        document.ERCodBultos = line.Substring(90, 2).Trim();

                        // Reads the subregime only when the line is long enough, so shorter ER
                        // lines leave it unset instead of throwing.
                        if (line.Length >= 281)
                        {
                            document.ERSubregimen = line.Substring(277, 4).Trim();
                        }

                        // Package count is a four-digit integer at columns 93 to 96, parsed after
                        // removing leading zeros.
                        double auxQtyBuls = 0;
                        if (double.TryParse(line.Substring(93, 4).TrimStart('0').Replace(".", ","), out auxQtyBuls))
                        {
                            document.ERQtyBultos = auxQtyBuls;
                        }

                        //Cuantit Customs
                        string customQtyS = line.Substring(97, 9).Trim();
                        // Customs quantity uses nine integer digits and three decimal digits,
                        // parsed with the same zero-trimming as the EI amounts.
                        string customQtyC = line.Substring(106, 3).Trim();
                        string customsTotalQty = customQtyS + "," + customQtyC;
                        double customsTotalQtyD = 0;
                        if (double.TryParse(customsTotalQty.TrimStart('0').TrimEnd('0').Replace(".", ","), out customsTotalQtyD))
                        {
                            document.ERCustomQty = customsTotalQtyD;
                        }


                        //FOB TOTAL
                        string fobS = line.Substring(109, 8).Trim();
                        string fobC = line.Substring(117, 2).Trim();
                        string fobCompleto = fobS + "," + fobC;
                        double fobFinal = 0;
                        // Total FOB uses eight integer digits and two decimal digits, columns 109
                        // to 118.
                        if (double.TryParse(fobCompleto.TrimStart('0').TrimEnd('0').Replace(".", ","), out fobFinal))
                        {
                            document.ERFOB = fobFinal;
                        }

                        //Pesoo Boruto
                        string pBruto = line.Substring(119, 9).Trim();
                        string pBrutoD = line.Substring(128, 3).Trim();
                        string pBrutoCompleto = pBruto + "," + pBrutoD;
                        double pBrutoFinal = 0;
                        // Gross weight uses columns 119 to 130, split as nine integer digits and
                        // three decimal digits.
                        if (double.TryParse(pBrutoCompleto.TrimStart('0').TrimEnd('0').Replace(".", ","), out pBrutoFinal))
                        {
                            document.ERPesoBruto = pBrutoFinal;
                        }

                        //Peso Neto
                        string pNeto = line.Substring(131, 9).Trim();
                        string pNetoD = line.Substring(140, 3).Trim();
                        string pNetoCompleto = pNeto + "," + pNetoD;
                        double pNetoFinal = 0;
                        // Net weight uses columns 131 to 142, with the same nine-plus-three split.
                        if (double.TryParse(pNetoCompleto.TrimStart('0').TrimEnd('0').Replace(".", ","), out pNetoFinal))
                        {
                            document.ERPesoNeto = pNetoFinal;
                        }

                        // Commission, currency, marks, remarks and the remaining ER codes are
                        // stored as trimmed text.
                        document.ERComision = line.Substring(143, 10).Trim();
                        document.ERMoneda = line.Substring(153, 3).Trim();
                        document.ERMarcas = line.Substring(156, 35).Trim();
                        document.ERObservaciones = line.Substring(191, 69).Trim();
                        document.ERProrrateo = line.Substring(260, 1).Trim();
                        document.ERCVta = line.Substring(261, 3).Trim();
                        document.ERPuertoVia = line.Substring(264, 3).Trim();

                        //Flete Total
                        string fleteS = line.Substring(267, 8).Trim();
                        string fleteD = line.Substring(275, 2).Trim();
                        string fleteCompleto = fleteS + "," + fleteD;
                        double fleteFinal = 0;
                        // Freight is parsed without trimming zeros or replacing dots, unlike the
                        // other ER amounts.
                        if (double.TryParse(fleteCompleto, out fleteFinal))
                        {
                            document.ERFlete = fleteFinal;
                        }


                        //Antes de Agregar validamos los campos obligatorios ER
                        // Required ER fields are checked only after every field has been read.
                        string messageError = Mensajes.AsignarMensajeErrorER(document);

                        // An ER validation error aborts the read like the other record types.
                        if (!string.IsNullOrEmpty(messageError))
                        {
                            MessageBox.Show(string.Format("Error en el archivo de IXRONEX. Exactamente en la linea Nº {0} del ER.\n \r{1}", linePosition, messageError), "Archivo con formato incorrecto", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
                            documents = null;
                            break;
                        }
                    }

                    // Reached only when no validator has failed for this line, so every line that
                    // gets here is kept, whatever its type.
                    documents.Add(document);
                    // A fresh Document for the next line keeps fields from one record from leaking
                    // into the next.
                    document = new Document();
                    // Incremented only after a successful add, so the error dialogs report the
                    // index of the failing line.
                    linePosition++;
                }

                // Null here means a validation failure that has already been shown to the user.
                return documents;
            }
            catch (Exception ex)
            {
                // Any exception, such as a line too short for its columns, is logged with a fixed
                // description. The method then returns null instead of rethrowing.
                Utilidades.setError(ex, "Error al leer el documento");
                return null;
            }
        }
    }
}
