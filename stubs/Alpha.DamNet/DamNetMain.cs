// Stand-in for the maker's connection registry (Alpha.DamNet), which is not available here.
// The connection of an entity is read from the program's App.config: the connection string entry
// named after the entity, whose providerName gives its type.
using System.Configuration;

namespace Alpha.DamNet
{
    public enum Tipos
    {
        SQL_SERVER,
        ACCESS
    }

    public class DatosConexionNet
    {
        public Tipos Tipo { get; set; }
        public string ConnectionStringNet { get; set; }
    }

    public class DamNetMain
    {
        /// <summary>
        /// Returns null when the config has no entry for the entity.
        /// </summary>
        public DatosConexionNet getDatosConexion(string entidad)
        {
            ConnectionStringSettings entrada = ConfigurationManager.ConnectionStrings[entidad];
            if (entrada == null)
            {
                return null;
            }
            return new DatosConexionNet
            {
                Tipo = entrada.ProviderName == "System.Data.OleDb" ? Tipos.ACCESS : Tipos.SQL_SERVER,
                ConnectionStringNet = entrada.ConnectionString
            };
        }
    }
}
