/*
 * Pairs a screen's integer id with its display control state.
 */
namespace Client.Domain.Models
{
	using Shared.Data.Enums;

	public class DisplayControlScreenInfo
    {
        public int Id { get; set; }
        public DisplayControlState DisplayControlState { get; set; }
    }
}
