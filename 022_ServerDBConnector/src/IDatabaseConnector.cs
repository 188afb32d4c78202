using FluentNHibernate;
using FluentNHibernate.Cfg.Db;


namespace Server.DBConnector
{
    /// <summary>
    /// interface for dabatase connectors
    /// </summary>
    public interface IDatabaseConnector
    {
        /// <summary>
        /// the session associated with this database connector
        /// </summary>
        ISessionSource Session { get; }


        /// <summary>
        /// Connect to the database
        /// </summary>
        /// <param name="dbFileName"></param>
        void Connect(string dbFileName);

        /// <summary>
        /// Connect to the database
        /// </summary>
        /// <param name="configuration"></param>
        void Connect(IPersistenceConfigurer configuration);
        /// <summary>
        /// Open the database
        /// </summary>
        void Open();
        /// <summary>
        /// Close the database
        /// </summary>
        void Close();
    }
}
