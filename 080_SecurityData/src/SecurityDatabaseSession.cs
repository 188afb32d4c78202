/*
 * Gives the base session its database name: the "SecurityDBName" setting, or db\security.db when
 * that setting is not present.
 */
using Core.Utility.Interfaces;
using Server.DBConnector;

namespace Security.Data
{
    public class SecurityDatabaseSession : DatabaseSessionBase, ISecurityDatabaseSession
    {
        public SecurityDatabaseSession(ISecurityDatabaseConnector passedDatabaseConnector, IConfig configuration, IProgramDataFileHelper programDataFileHelper) 
            : base(passedDatabaseConnector, configuration, programDataFileHelper)
        {
        }

        protected override string GetDatabaseName(IConfig configuration)
        {
            var defaultSecurityDbName = @"db\security.db";
            return configuration.GetSetting("SecurityDBName", defaultSecurityDbName);
        }
    }
}
