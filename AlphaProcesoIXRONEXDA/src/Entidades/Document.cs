/*
 * Carries one record as a flat set of plain auto-properties with no logic, grouped by prefix: EH
 * under Encabezado, then EI, EA, ER under Caratula and ET under Trailer, plus InternoSintia. Each
 * group starts with a bool property named by the bare prefix, followed by its values. The EA group
 * matches Cancelacion one for one, while the EI and ER groups are, by name, subsets of Articulo
 * and Caratula.
 */
using System;

namespace Alpha.Proceso.IXRONEX.DA.Entidades
{
	/// <summary>
	/// Descripción breve de Document.
	/// </summary>
	public class Document
	{
        /// <summary>
        /// InternoSintia belongs to no prefix group and is the only property outside them.
        /// </summary>
        public string InternoSintia { get; set; }

		#region Encabezado
		public bool EH {get;set;}
		/// <summary>
		/// EHFecha and EHHora are strings, so no date or time parsing or checking happens in this
		/// class.
		/// </summary>
		public string EHFecha {get;set;}
		public string EHHora {get;set;}
		#endregion
		#region Campos EXPORT INDIRECTA
		public bool EI {get;set;}
		public string EIViaje {get;set;}
		public string EICodDoc {get;set;}
		public string EINroDoc {get;set;}
		public string EILinea {get;set;}
		/// <summary>
		/// Like EAFechaPartida, this DateTime is non-nullable and reads as DateTime.MinValue until
		/// assigned.
		/// </summary>
		public DateTime EIFechaPartida {get;set;}
		public string EIProducto {get;set;}
		public string EITemp {get;set;}
		public double EIInsumoT {get;set;}
		public double EIInsumoN {get;set;}
		public string EIOrigen {get;set;}
		public string EIEstado {get;set;}
		public string EINADE {get;set;}
		public string EISufijo1 { get; set; }
		public double EICustomQty { get; set; }
		public string EICustomUM { get; set; }
		public double EIPrecioUnit { get; set; }
		public double EIFob { get; set; }
		public double EIPresoBruto { get; set; }
		public double EIPresoNeto { get; set; }
		public double EIQryPackage { get; set; }
		public string EIMarcas { get; set; }
		public string EIInvoice { get;set;}
		public string EIProcentajeCom { get; set; }
		public string EIIntereses { get;set; }
		public string EICalidad { get; set; }
		public string EIMtoSinGiroDivisas { get; set; }
		public string EIMtoConGiroDivisas { get; set; }
		public string EIK02Item { get; set; }
		public string EIK03Item { get; set; }
		public string EIImporteC { get; set; }
		#endregion
		#region Campos EXPORT_INDIRECTA
		public bool EA {get;set;}
		public string EAViaje {get;set;}
		public string EACodDoc {get;set;}
		public string EANroDoc {get;set;}
		public string EALinea {get;set;}
		public DateTime EAFechaPartida {get;set;}
		public string EAProducto {get;set;}
		public string EANroDIT {get;set;}
		public string EAItem {get;set;}
		public string EASubItem {get;set;}
		public double EAQtyAplicada {get;set;}
		public string EAExpediente {get;set;}
		public string EAOrden {get;set;}
		public string EANADE {get;set;}
		public string EACTC {get;set;}
		public string EAHechura {get;set;}
		#endregion
		#region Campos CARATULA
		public bool ER {get;set;}
		public string ERViaje {get;set;}
		public string ERSAD_CSL {get;set;}
		public string ERPaisDestino {get;set;}
		public string ERAnaSalida {get;set;}
		public string ERAnaCons {get;set;}
		public string ERVia {get;set;}
		public string ERAgenTransp {get;set;}
		public string ERCuitTransp {get;set;}
		public string ERNombrTransp {get;set;}
		public string ERBandera {get;set;}
		public string ERBanco {get;set;}
		public string ERCodBultos {get;set;}
		public double ERQtyBultos {get;set;}
		public double ERCustomQty {get;set;}
		public double ERFOB {get;set;}
		public double ERPesoNeto {get;set;}
		public double ERPesoBruto {get;set;}
		public string ERComision {get;set;}
		public string ERMoneda {get;set;}
		public string ERMarcas {get;set;}
		public string ERObservaciones {get;set;}
		public string ERProrrateo {get;set;}
		public string ERCVta {get;set;}
		public string ERPuertoVia { get; set; }
        public string ERSubregimen { get; set; }
        /// <summary>
        /// ERFlete is a double here while Caratula declares it decimal, so a copy between them
        /// needs an explicit cast; it is the one ER property whose type differs.
        /// </summary>
        public double ERFlete {get;set;}
        #endregion
		#region Campos TRAILER
		public bool ET {get;set;}
		/// <summary>
		/// ETCantRegistros is an int that stays 0 unless set.
		/// </summary>
		public int ETCantRegistros {get;set;}
		#endregion
	}
}
