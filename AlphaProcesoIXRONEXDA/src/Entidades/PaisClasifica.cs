/*
 * Plain data holder with an int ID and Grupo and six string properties for names and codes, all
 * auto-properties with no logic.
 */
namespace Alpha.Proceso.IXRONEX.DA.Entidades
{
    public class PaisClasifica
    {
        public int ID { get; set; }
        public string Nombre { get; set; }
        public string NombreSIM { get; set; }
        public string CodigoNumericoSIM { get; set; }
        public string CodigoNumericoISO { get; set; }
        public string CodigoAlfa2ISO { get; set; }
        public string CodigoAlfa3ISO { get; set; }
        public int Grupo { get; set; }
    }
}
