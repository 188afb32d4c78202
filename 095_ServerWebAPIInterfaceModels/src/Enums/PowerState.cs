/*
 * Power state values. Mixed is 0, so default(PowerState) reads as Mixed.
 */
namespace Server.WebAPI.Interface.Models.Enums
{
    public enum PowerState
    {
        Mixed,
        Off,
        On
    }
}
