namespace Server.Service.WallController.Interface.Authorisation.Authorisers.Providers
{
    public static class ProviderActivity
    {
        public const string View = "View";
        public const string AddSource = "AddSource";
        public const string EditSource = "EditSource";
    }
}
