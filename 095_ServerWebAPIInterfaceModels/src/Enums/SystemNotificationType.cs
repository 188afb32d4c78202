/*
 * Values start at 1, so default(SystemNotificationType), which is 0, matches no declared member.
 */
namespace Server.WebAPI.Interface.Models.Enums
{
    public enum SystemNotificationType
    {
        Information = 1,
        Warning = 2,
        Error = 3,
        Success = 4,
        DiagnosticSuiteAlarm = 5,
        Request = 6,
        TemporaryPopup = 7
    }
}
