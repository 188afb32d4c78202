using FluentNHibernate;
using System;
using Core.Utility;
using Core.Utility.Interfaces;

namespace Server.DBConnector
{
    public abstract class DatabaseSessionBase : IDatabaseSessionBase, IDisposable
    {
        /// <summary>
        /// The database connector used to touuch sql
        /// </summary>
        private readonly IDatabaseConnector databaseConnector;

        /// <summary>
        /// Configuration for the base
        /// </summary>
        private readonly IConfig configuration;

        /// <summary>
        /// Helper to put the file in the correct spot
        /// </summary>
        private readonly IProgramDataFileHelper programDataFileHelper;


        /// <summary>
        /// Base constructor
        /// </summary>
        /// <param name="passedDatabaseConnector"></param>
        /// <param name="configuration"></param>
        /// <param name="programDataFileHelper"></param>
        protected DatabaseSessionBase(IDatabaseConnector passedDatabaseConnector, IConfig configuration, IProgramDataFileHelper programDataFileHelper)
        {
            ValueGuard.ThrowIfNull(passedDatabaseConnector, nameof(passedDatabaseConnector));
            ValueGuard.ThrowIfNull(configuration, nameof(configuration));

            databaseConnector = passedDatabaseConnector;
            this.configuration = configuration;
            this.programDataFileHelper = programDataFileHelper;
        }

        /// <summary>
        /// The session source associated with this database.
        /// </summary>
        public ISessionSource SessionSource { get; protected set; }

        /// <summary>
        /// Initialise the database session.
        /// </summary>
        public void Initialise()
        {
            var name = GetDatabaseName(configuration);
            var folderLocation = programDataFileHelper.CombineFileNameWithProgramData(name);
            programDataFileHelper.GenerateFolder(folderLocation);
            databaseConnector.Connect(folderLocation);
            databaseConnector.Open();
            SessionSource = databaseConnector.Session;
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            databaseConnector?.Close();
        }

        /// <summary>
        /// Method to get the database file name.
        /// </summary>
        /// <param name="configuration"></param>
        /// <returns></returns>
        protected abstract string GetDatabaseName(IConfig configuration);
    }
}
