/*
 * Holds one cancellation line as plain auto-properties with no logic; its EA-prefixed properties
 * match the EA group of Document one for one, and Idext is the only addition.
 */
using System;

namespace Alpha.Proceso.IXRONEX.DA.Entidades
{
	/// <summary>
	/// Descripción breve de Cancelacion.
	/// </summary>
	public class Cancelacion
	{
		#region Campos EXPORT_INDIRECTA
		public string EAViaje {get;set;}
		public string EACodDoc {get;set;}
		public string EANroDoc {get;set;}
		public string EALinea {get;set;}
		/// <summary>
		/// EAFechaPartida is a non-nullable DateTime, so an unset value reads as DateTime.MinValue.
		/// </summary>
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
        public int Idext { get; set; }
		#endregion
	}
}
