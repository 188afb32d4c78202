namespace Server.Service.WallController.Interface.Authorisation.Authorisers.Sources
{
    public static class SourceActivity
    {
        public const string Apply = "Apply";
        public const string View = "View";
        public const string Delete = "Delete";
        public const string Manipulate = "Manipulate";
        public const string Rename = "Rename";
        public const string Search = "Search";
    }
}
