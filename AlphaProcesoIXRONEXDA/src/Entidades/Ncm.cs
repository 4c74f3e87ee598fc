/*
 * Plain data holder of two string auto-properties, Campo12 and posicion_arancelaria, with no
 * logic.
 */
namespace Alpha.Proceso.IXRONEX.DA.Entidades
{
    public class Ncm
    {
        public string Campo12 { get; set; }
        public string posicion_arancelaria { get; set; }  
    }
}
