/*
 * Plain data holder with a string ID and Descripcion and no logic.
 */
namespace Alpha.Proceso.IXRONEX.DA.Entidades
{
    public class Pais
    {        
        public string ID { get; set; }
        public string Descripcion { get; set; }
    }
}
