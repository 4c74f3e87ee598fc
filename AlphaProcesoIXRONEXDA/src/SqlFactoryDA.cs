using Alpha.Proceso.IXRONEX.DA.DA;

namespace Alpha.Proceso.IXRONEX.DA
{
    /// <summary>
    /// Clase para implementar métodos para obtener instancias concretas de Objetos DA
    /// </summary>
    public static class SqlFactoryDA
    {
        #region Fields

        private static CatalogosDA _CatalogosDA;
        private static SintiaDA _SintiaDA;
        private static CaratulaDA _CaratulaDA;
        private static DocumentDA _DocumentDA;
        #endregion Fields

        #region Methods

        /// <summary>
        /// Devuelve la instancia de CatalogosDA.cs
        /// </summary>
        /// <returns>Instancia de la clase CatalogosDA.cs</returns>
        public static CatalogosDA getCatalogosDA()
        {
            if (_CatalogosDA == null)
            {
                _CatalogosDA = new CatalogosDA();
            }
            return _CatalogosDA;
        }

        /// <summary>
        /// Devuelve la instancia de SintiaDA.cs
        /// </summary>
        /// <returns>Instancia de la clase SintiaDA.cs</returns>
        public static SintiaDA getSintiaDA()
        {
            if (_SintiaDA == null)
            {
                _SintiaDA = new SintiaDA();
            }
            return _SintiaDA;
        }
        /// <summary>
        /// Devuelve la instancia de CaratulaDA.cs
        /// </summary>
        /// <returns>Instancia de la clase CaratulaDA.cs</returns>
        public static CaratulaDA getCaratulaDA()
        {
            if (_CaratulaDA == null)
            {
                _CaratulaDA = new CaratulaDA();
            }
            return _CaratulaDA;
        }

        /// <summary>
        /// Devuelve la instancia de DocumentDA.cs
        /// </summary>
        /// <returns>Instancia de la clase DocumentDA.cs</returns>
        public static DocumentDA getDocumentDA()
        {
            if (_DocumentDA == null)
            {
                _DocumentDA = new DocumentDA();
            }
            return _DocumentDA;
        }
        #endregion Methods
    }
}
