namespace Server.Core.Services
{
    public interface IConditionalSecurityRegistrationService
    {
        bool PerformConditionalSecurityRegistrations();
    }
}
