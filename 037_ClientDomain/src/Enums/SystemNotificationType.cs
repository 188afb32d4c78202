namespace Client.Domain.Enums
{
    public enum SystemNotificationType
    {
        Information = 1,
        Warning = 2,
        Error = 3,
        Success = 4,
        DiagnosticSuiteAlarm = 5,
        Collaboration = 6,
        TerminalWallDisconnect = 7,
        DuplicateClientId = 8
    }
}
