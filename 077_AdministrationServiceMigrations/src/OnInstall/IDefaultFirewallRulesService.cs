/*
 * Adds or removes the default set of firewall port rules.
 */
namespace Administration.Service.Migrations.OnInstall
{
    public interface IDefaultFirewallRulesService
    {
        void AddRules();

        void RemoveRules();
    }
}
