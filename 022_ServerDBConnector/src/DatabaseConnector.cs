using System;
using System.IO.Abstractions;
using System.Linq;
using System.Reflection;
using Core.Utility;
using Core.Utility.Interfaces;
using FluentNHibernate;
using FluentNHibernate.Cfg;
using FluentNHibernate.Cfg.Db;
using NHibernate.Tool.hbm2ddl;

namespace Server.DBConnector
{

    /// <summary>
    /// The class responsible for taking the database.
    /// This class is marked, as not serialisable in wall control 9 (it used to do this in older version
    /// somewhere between version 8 and 9 this was changed and the actual client no longer uses this class
    /// through remoting, however i would prefer to keep i.e. marked as not serializable
    /// 
    /// When you need to talk to the database through a remote object. Pkase create one of these in the server and return this wrapped in a 
    /// remote database connector.
    /// 
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable"), System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    public class DatabaseConnector : IDatabaseConnector
    {
        /// <summary>
        /// Session object responsible for taking the specified database.
        /// </summary>
        private SessionSource sessionSource;

        /// <summary>
        /// The configuration that registers all the mapping files.
        /// </summary>
        private FluentConfiguration fluentConfiguration;

        private SchemaUpdate databaseSchema;

        /// <summary>
        /// Gets the session associated with the database connector object.
        /// </summary>
        public ISessionSource Session
        {
            get
            {
                return sessionSource;
            }
        }


        /// <summary>
        /// Connect to the passed database.
        /// </summary>
        /// <param name="dbFileName"></param>
        public virtual void Connect(string dbFileName)
        {
            ValueGuard.ThrowIfNullOrEmpty(dbFileName, nameof(dbFileName));
            var assemblyMapping = ResolveMappingAssembly();
            fluentConfiguration = Fluently.Configure()
                .Database(SQLiteConfiguration.Standard.UsingFile(dbFileName))
                .Mappings(mappings => { mappings.FluentMappings.AddFromAssembly(assemblyMapping); })
                .ExposeConfiguration(BuildSchema);
        }

        /// <summary>
        /// Connect using the passed configuration
        /// </summary>
        /// <param name="configuration"></param>
        public virtual void Connect(IPersistenceConfigurer configuration)
        {
            ValueGuard.ThrowIfNull(configuration, nameof(configuration));
            var assemblyMapping = ResolveMappingAssembly();
            fluentConfiguration = Fluently.Configure()
                .Database(configuration)
                .Mappings(mappings => { mappings.FluentMappings.AddFromAssembly(assemblyMapping); })
                .ExposeConfiguration(BuildSchema);
        }

        /// <summary>
        /// Close the database connection.
        /// </summary>
        public void Close()
        {
            ValueGuard.ThrowIfNull(sessionSource, nameof(sessionSource));
            sessionSource.SessionFactory.Close();
        }

        /// <summary>
        /// Open the database using the passed connection settings.
        /// </summary>
        [System.Diagnostics.DebuggerNonUserCode]
        public void Open()
        {
            ValueGuard.ThrowIfNull(fluentConfiguration, nameof(fluentConfiguration));
            // open a connection to the database
            sessionSource = new SessionSource(fluentConfiguration);
        }

        /// <summary>
        /// Method to override when wanting a custom Build schema, e.g. for security we want to build a time only index
        /// on a string column. However mappings are done in the assemblies, so it becomes difficult to override and sort
        /// this customisation out
        /// </summary>
        /// <param name="configuration"></param>
        public virtual void BuildSchemeOverride(NHibernate.Cfg.Configuration configuration)
        { }


        /// <summary>
        /// Method that works out which assembly the mapping is in, default is the local assembly.
        /// Can be overridden in derived classes.
        /// </summary>
        /// <returns></returns>
        public virtual Assembly ResolveMappingAssembly()
        {
            return Assembly.GetExecutingAssembly();
        }

        /// <summary>
        /// Update the database schema from the fluent mappings.
        /// </summary>
        /// <param name="configuration"></param>
        private void BuildSchema(NHibernate.Cfg.Configuration configuration)
        {
            configuration.SetProperty(NHibernate.Cfg.Environment.Hbm2ddlAuto, "update");
            databaseSchema = new SchemaUpdate(configuration);
            BuildSchemeOverride(configuration);
            databaseSchema.Execute(false, true);
            var ex = databaseSchema.Exceptions.FirstOrDefault(e => !e.Message.Contains("there is already a table"));
            if (ex != null)
            {
                throw ex.InnerException ?? ex;
            }
        }
    }
}
