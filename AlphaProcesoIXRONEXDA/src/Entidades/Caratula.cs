/*
 * Holds one caratula record as plain auto-properties with no logic; its ER-prefixed properties
 * follow the ER group of Document, with Interno, Catalogo, FechaAlta and FechaTransferidoSintia
 * added.
 */
using System;

namespace Alpha.Proceso.IXRONEX.DA.Entidades
{
	/// <summary>
	/// Descripción breve de Caratula.
	/// </summary>
	public class Caratula
	{
		#region Campos EXPORT INDIRECTA
        /// <summary>
        /// CaratulaDA.loadInternos fills only Interno and FechaAlta; every other property stays at
        /// its default on the objects it returns.
        /// </summary>
        public string Interno { get; set; }
        public string Catalogo { get; set; }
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
		public string ERPuertoVia {get;set;}
		/// <summary>
		/// ERFlete is decimal here but double in Document, so copying between them needs an
		/// explicit cast.
		/// </summary>
		public decimal ERFlete { get; set; }
        public DateTime FechaAlta { get; set; }
        public DateTime FechaTransferidoSintia { get; set; }
        public string ERSubregimen { get; set; }
        #endregion

    }
}
