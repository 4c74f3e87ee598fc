/*
 * Holds one discharge row as plain lowercase auto-properties with no logic; every value is a
 * string except cantidad and factorponderacion, which are doubles defaulting to 0.
 */
namespace Alpha.Proceso.IXRONEX.DA.Entidades
{
	/// <summary>
	/// Descripción breve de Descargas.
	/// </summary>
	public class Descargas
	{
		#region Campos EXPORT_INDIRECTA

        public string interno { get; set; }
        public string idext { get; set; }
		public string dit {get;set;}
		public string item {get;set;}		
		public string subitem {get;set;}
		public string ncm {get;set;}		
		public string expctit {get;set;}
		public double cantidad {get;set;}
		public double factorponderacion {get;set;}

		#endregion
	}
}
