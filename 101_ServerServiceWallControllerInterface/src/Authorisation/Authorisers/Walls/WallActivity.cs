namespace Server.Service.WallController.Interface.Authorisation.Authorisers.Walls
{
    public static class WallActivity
    {
        public const string Create = "Create";
        public const string Connect = "Connect";
        public const string Delete = "Delete";
        public const string DesktopCapture = "DesktopCapture";
        public const string EditSecurity = "EditSecurity";
    }
}
