/*
 * Checks a Document for required fields one group at a time and turns the first gap into a Spanish
 * error message. Each AsignarMensajeError method tests its group's fields in a fixed order with
 * string.IsNullOrEmpty. It returns the message for the first empty field, or null when all of them
 * pass, so callers treat null as valid and any other string as the reason to reject. Once a field
 * fails, the later fields are not examined, so filling one gap may expose the next missing field
 * only on a later call. ValidarSubitem does not inspect its argument.
 */
using Alpha.Proceso.IXRONEX.DA.Entidades;

namespace Alpha.ProcesoIXRONEX
{
    public class Mensajes
    {

        /// <summary>
        /// Returns true for any sub, null included, because the parameter is never read.
        /// </summary>
        public static bool ValidarSubitem(Document sub)
        {
            bool valor = true;

         
            return valor;
        }

        /// <summary>
        /// Validates the EA fields from EAViaje through EACTC, and a null art throws
        /// NullReferenceException at the first property read. For example, EAViaje "V1" with both
        /// EACodDoc and EANroDoc empty returns "No se encuentra EACodDoc", and EANroDoc is not
        /// reported until EACodDoc is filled.
        /// </summary>
        public static string AsignarMensajeErrorEA(Document art)
        {
            // This stays null unless one of the branches below fires, and null is the result that
            // means no error.
            string mensajes = null;

            if (string.IsNullOrEmpty(art.EAViaje))
            {
                mensajes = "No se encuentra el EAViaje";
            }
            else if (string.IsNullOrEmpty(art.EACodDoc))
            {
                mensajes = "No se encuentra EACodDoc";
            }
            else if (string.IsNullOrEmpty(art.EANroDoc))
            {
                mensajes = "No se encuentra EANroDoc";
            }
            else if (string.IsNullOrEmpty(art.EALinea))
            {
                mensajes = "No se encuentra EALinea";
            }
            else if (string.IsNullOrEmpty(art.EAProducto))
            {
                mensajes = "No se encuentra EAProducto";
            }
            else if (string.IsNullOrEmpty(art.EANroDIT))
            {
                mensajes = "No se encuentra EANroDIT";
            }
            else if (string.IsNullOrEmpty(art.EAItem))
            {
                mensajes = "No se encuentra EAItem";
            }
            else if (string.IsNullOrEmpty(art.EASubItem))
            {
                mensajes = "No se encuentra EASubItem";
            }
            else if (string.IsNullOrEmpty(art.EAQtyAplicada.ToString()))
            {
                mensajes = "No se encuentra EAQtyAplicada";
            }
            else if (string.IsNullOrEmpty(art.EANADE))
            {
                mensajes = "No se encuentra EANADE";
            }
            else if (string.IsNullOrEmpty(art.EACTC))
            {
                mensajes = "No se encuentra EACTC";
            }

            return mensajes;
        }

        /// <summary>
        /// Checks only that the EH date and time strings are non-empty, without checking their
        /// format.
        /// </summary>
        public static string AsignarMensajeErrorEH(Document art)
        {
            string mensajes = null;

            // EHFecha is checked before EHHora, so a record missing both reports only the date.
            if (string.IsNullOrEmpty(art.EHFecha))
            {
                mensajes = "No se encuentra el EHFecha";
            }
            else if (string.IsNullOrEmpty(art.EHHora))
            {
                mensajes = "No se encuentra EHHora";
            }

            return mensajes;
        }

        /// <summary>
        /// Validates the ER group in the order written below, from ERViaje to ERPuertoVia, and
        /// reports only the first empty field, as the EA check does.
        /// </summary>
        public static string AsignarMensajeErrorER(Document art)
        {
            string mensajes = null;

            if (string.IsNullOrEmpty(art.ERViaje))
            {
                mensajes = "No se encuentra el ERViaje";
            }
            else if (string.IsNullOrEmpty(art.ERSAD_CSL))
            {
                mensajes = "No se encuentra ERSAD_CSL";
            }
            else if (string.IsNullOrEmpty(art.ERPaisDestino))
            {
                mensajes = "No se encuentra ERPaisDestino";
            }
            else if (string.IsNullOrEmpty(art.ERAnaSalida))
            {
                mensajes = "No se encuentra ERAnaSalida";
            }
            else if (string.IsNullOrEmpty(art.ERAnaCons))
            {
                mensajes = "No se encuentra ERAnaCons";
            }
            else if (string.IsNullOrEmpty(art.ERAgenTransp))
            {
                mensajes = "No se encuentra ERAgenTransp";
            }
            else if (string.IsNullOrEmpty(art.ERCuitTransp))
            {
                mensajes = "No se encuentra ERCuitTransp";
            }
            else if (string.IsNullOrEmpty(art.ERNombrTransp))
            {
                mensajes = "No se encuentra ERNombrTransp";
            }
            else if (string.IsNullOrEmpty(art.ERBandera))
            {
                mensajes = "No se encuentra ERBandera";
            }
            else if (string.IsNullOrEmpty(art.ERBanco))
            {
                mensajes = "No se encuentra ERBanco";
            }
            else if (string.IsNullOrEmpty(art.ERCodBultos))
            {
                mensajes = "No se encuentra ERCodBultos";
            }
            else if (string.IsNullOrEmpty(art.ERQtyBultos.ToString()))
            {
                mensajes = "No se encuentra ERQtyBultos";
            }
            else if (string.IsNullOrEmpty(art.ERCustomQty.ToString()))
            {
                mensajes = "No se encuentra ERCustomQty";
            }
            else if (string.IsNullOrEmpty(art.ERFOB.ToString()))
            {
                mensajes = "No se encuentra ERFOB";
            }
            else if (string.IsNullOrEmpty(art.ERPesoNeto.ToString()))
            {
                mensajes = "No se encuentra ERPesoNeto";
            }
            else if (string.IsNullOrEmpty(art.ERPesoBruto.ToString()))
            {
                mensajes = "No se encuentra ERPesoBruto";
            }
            else if (string.IsNullOrEmpty(art.ERComision))
            {
                mensajes = "No se encuentra ERComision";
            }
            else if (string.IsNullOrEmpty(art.ERMoneda))
            {
                mensajes = "No se encuentra ERMoneda";
            }
            else if (string.IsNullOrEmpty(art.ERMarcas))
            {
                mensajes = "No se encuentra ERMarcas";
            }
            else if (string.IsNullOrEmpty(art.ERProrrateo))
            {
                mensajes = "No se encuentra ERProrrateo";
            }
            else if (string.IsNullOrEmpty(art.ERCVta))
            {
                mensajes = "No se encuentra ERCVta";
            }
            else if (string.IsNullOrEmpty(art.ERPuertoVia))
            {
                mensajes = "No se encuentra ERPuertoVia";
            }

            return mensajes;
        }

        /// <summary>
        /// Validates the EI group from EIViaje to EIK03Item. Most of these messages read "No se
        /// encuentra el", but the EA and ER ones mostly drop "el", so code that matches on message
        /// text must use the exact wording of each branch.
        /// </summary>
        public static string AsignarMensajeErrorEI(Document art)
        {
            string mensajes = null;

            if (string.IsNullOrEmpty(art.EIViaje))
            {
                mensajes = "No se encuentra el EIViaje";
            }
            else if (string.IsNullOrEmpty(art.EICodDoc))
            {
                mensajes = "No se encuentra el EICodDoc";
            }
            else if (string.IsNullOrEmpty(art.EINroDoc))
            {
                mensajes = "No se encuentra el EINroDoc";
            }          
            else if (string.IsNullOrEmpty(art.EILinea))
            {
                mensajes = "No se encuentra EILinea";
            }
            else if (string.IsNullOrEmpty(art.EIProducto))
            {
                mensajes = "No se encuentra el EIProducto";
            }
            else if (string.IsNullOrEmpty(art.EITemp))
            {
                mensajes = "No se encuentra el EITemp";
            }
            else if (string.IsNullOrEmpty(art.EIOrigen))
            {
                mensajes = "No se encuentra el EIOrigen";
            }
            else if (string.IsNullOrEmpty(art.EIEstado))
            {
                mensajes = "No se encuentra el EIEstado";
            }
            else if (string.IsNullOrEmpty(art.EINADE))
            {
                mensajes = "No se encuentra el EINADE";
            }       
            else if (string.IsNullOrEmpty(art.EISufijo1))
            {
                mensajes = "No se encuentra el EISufijo1";
            }
            else if (string.IsNullOrEmpty(art.EICustomQty.ToString()))
            {
                mensajes = "No se encuentra el EICustomQty";
            }
            else if (string.IsNullOrEmpty(art.EIPrecioUnit.ToString()))
            {
                mensajes = "No se encuentra el EIPrecioUnit";
            }
            else if (string.IsNullOrEmpty(art.EIFob.ToString()))
            {
                mensajes = "No se encuentra el EIFob";
            }
            else if (string.IsNullOrEmpty(art.EIPresoBruto.ToString()))
            {
                mensajes = "No se encuentra el EIPresoBruto";
            }
            else if (string.IsNullOrEmpty(art.EIPresoNeto.ToString()))
            {
                mensajes = "No se encuentra el EIPresoNeto";
            }
            else if (string.IsNullOrEmpty(art.EIQryPackage.ToString()))
            {
                mensajes = "No se encuentra el EIQryPackage";
            }
            else if (string.IsNullOrEmpty(art.EIMarcas))
            {
                mensajes = "No se encuentra el EIMarcas";
            }
            else if (string.IsNullOrEmpty(art.EIProcentajeCom))
            {
                mensajes = "No se encuentra el EIProcentajeCom";
            }
            else if (string.IsNullOrEmpty(art.EIIntereses))
            {
                mensajes = "No se encuentra el EIIntereses";
            }
            else if (string.IsNullOrEmpty(art.EIMtoSinGiroDivisas))
            {
                mensajes = "No se encuentra el EIMtoSinGiroDivisas";
            }
            else if (string.IsNullOrEmpty(art.EIMtoConGiroDivisas))
            {
                mensajes = "No se encuentra el EIMtoConGiroDivisas";
            }
            else if (string.IsNullOrEmpty(art.EIK02Item))
            {
                mensajes = "No se encuentra el EIK02Item";
            }
            else if (string.IsNullOrEmpty(art.EIK03Item))
            {
                mensajes = "No se encuentra el EIK03Item";
            }

            // Null here means every EI field above was non-empty. A caller receives at most one
            // message per call.
            return mensajes;
        }
    }
}
