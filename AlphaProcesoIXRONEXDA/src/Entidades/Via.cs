/*
 * Vias.getViasIXRONEX builds a new list on each call holding one Via with ID "8" and Descripcion
 * "M", so a caller may change the returned list without affecting later calls.
 */
using System.Collections.Generic;

namespace Alpha.Proceso.IXRONEX.DA.Entidades
{
    public static class Vias
    {
        public static List<Via> getViasIXRONEX()
        {
            List<Via> vias = new List<Via>();
            Via via = new Via() { ID = "8", Descripcion = "M" };
            vias.Add(via);
            return vias;
        }
    }

    public class Via
    {
        public string ID { get; set; }
        public string Descripcion { get; set; }  
    }
}
