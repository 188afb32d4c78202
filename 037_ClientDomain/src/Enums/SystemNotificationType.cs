/*
 * Notification kinds numbered 1 to 13; no member has value 0, so a default-initialised field
 * matches none of them.
 */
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
        DuplicateClientId = 8,
        ApplicationError = 9,
        Alarm = 10,
        Default = 11,
        WallConnectionClosed = 12,
        ApiCallError = 13
    }
}
