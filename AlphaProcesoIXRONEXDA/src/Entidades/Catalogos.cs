/*
 * Pairs a catalog identifier with its description through properties backed by explicit fields.
 */
namespace Alpha.Proceso.IXRONEX.DA.Entidades
{
    /// <summary>
    /// Clase para implementar los Catalogos
    /// </summary>
    public class Catalogos
    {
        #region Attributes

        /// <summary>
        /// Both fields start as empty strings, so the getters return "" rather than null until a
        /// value is set.
        /// </summary>
        string catalogoDescripcion = "";
        string idcatalogo = "";

        #endregion

        #region Properties

        public string CatalogoDescripcion
        {
            get { return catalogoDescripcion; }
            set { catalogoDescripcion = value; }
        }

        public string Idcatalogo
        {
            get { return idcatalogo; }
            set { idcatalogo = value; }
        }
        #endregion
    }
}
