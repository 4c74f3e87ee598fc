/*
 * Plain data holder with three string auto-properties, ID, Descripcion and Equivalencia, and no
 * logic.
 */
namespace Alpha.Proceso.IXRONEX.DA.Entidades
{
    public class Aduana
    {
        public string ID { get; set; }
        public string Descripcion { get; set; }  
        public string Equivalencia { get; set; }  
    }
}
