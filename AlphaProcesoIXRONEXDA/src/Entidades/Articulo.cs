/*
 * Holds one article line as plain auto-properties with no logic, so a new instance has null
 * strings, zero numbers, false for ArticuloValido and DateTime.MinValue for EIFechaPartida. Its
 * EI-prefixed properties repeat the EI group of Document, while IDCatalogo, ValorRelacion,
 * UnidadEstadistica, the two _Catalogo properties, ArticuloValido, Idext and Filler appear only
 * here.
 */
using System;

namespace Alpha.Proceso.IXRONEX.DA.Entidades
{
	/// <summary>
	/// Descripción breve de Articulos.
	/// </summary>
	public class Articulo
	{
        #region Campos EXPORT INDIRECTA

        public string IDCatalogo { get; set; }
        public string EIViaje { get; set; }
        public string EICodDoc { get; set; }
        public string EINroDoc { get; set; }
        public string EILinea { get; set; }
        public DateTime EIFechaPartida { get; set; }
        public double ValorRelacion { get; set; }
        public string EIProducto { get; set; }
        public string UnidadEstadistica { get; set; } 
        public string EITemp { get; set; }
        public double EIInsumoT { get; set; }
        public double EIInsumoN { get; set; }
        public string EIOrigen { get; set; }
        public string EIEstado { get; set; }
        public string EINADE { get; set; }
        /// <summary>
        /// EINADE_Catalogo and EISufijo1_Catalogo sit beside EINADE and EISufijo1 as separate
        /// values; nothing in this class links or converts them.
        /// </summary>
        public string EINADE_Catalogo { get; set; }
        public string EISufijo1 { get; set; }
        public string EISufijo1_Catalogo { get; set; } 
        public double EICustomQty { get; set; }
        public string EICustomUM { get; set; }
        public double EIPrecioUnit { get; set; }
        public double EIFob { get; set; }
        public double EIPresoBruto { get; set; }
        public double EIPresoNeto { get; set; }
        public double EIQryPackage { get; set; }
        public string EIMarcas { get; set; }
        public string EIInvoice { get; set; }
        public string EIProcentajeCom { get; set; }
        public string EIIntereses { get; set; }
        public string EICalidad { get; set; }
        public string EIMtoSinGiroDivisas { get; set; }
        public string EIMtoConGiroDivisas { get; set; }
        public string EIK02Item { get; set; }
        public string EIK03Item { get; set; }
        public string EIImporteC { get; set; }
        public bool ArticuloValido { get; set; }
        /// <summary>
        /// Idext is an int here and in Cancelacion but a string in Descargas, so matching across
        /// them needs a conversion.
        /// </summary>
        public int Idext { get; set; }
        public string Filler { get; set; }

        #endregion Campos EXPORT INDIRECTA

    }
}
