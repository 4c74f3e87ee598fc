/*
 * Plain data holder of two strings, NombreSIM and CodigoNumericoSIM, which PaisClasifica also
 * carries.
 */
namespace Alpha.Proceso.IXRONEX.DA.Entidades
{
    public class PaisesLNA
    {
        public string NombreSIM { get; set; }
        public string CodigoNumericoSIM { get; set; }
    }
}
