namespace Administration.Service.Wcf.Interface.Interface
{
    /// <summary>
    /// Opens and closes the firewall ports of the wall control applications
    /// </summary>
    public interface IWallControlFirewallService
    {
        bool CreateOrUpdatePortRule(int portNumber, string portType, string name, string id, string wallPath, bool isUdp = false, bool isOutbound = false);

        bool RemovePortRule(string portType, string name, string id);
    }
}
