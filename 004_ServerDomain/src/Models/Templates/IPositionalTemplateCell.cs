/*
 * Describes a template cell that also carries an explicit window rectangle.
 */
namespace Server.Domain.Models.Templates
{
	public interface IPositionalTemplateCell : ITemplateCell
	{
		NordeviaRect WindowRect { get; set; }
	}
}
