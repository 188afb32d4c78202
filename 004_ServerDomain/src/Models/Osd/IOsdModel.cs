/*
 * Models an on-screen display overlay: its id, the native instance behind it, and its text, font
 * and background-position settings. It also offers hooks for updating from another model,
 * rescaling to a reference size, removal from a repository and disposal. IsTextBasedOsd is
 * read-only.
 */
namespace Server.Domain.Models.Osd
{
	using System;
	using NativeAPIs.Shared.Vfx.Interfaces;

	public interface IOsdModel
	{
		Guid OsdId { get; set; }
		IOsd OsdInstance { get; set; }
		bool IsTextBasedOsd { get; }
		OsdText TextSettings { get; set; }
		object SynchronisationObject { get; set; }
		OsdFont FontSettings { get; set; }
		OsdBackgroundPosition BackgroundPositionSettings { get; set; }
		Action RemoveFromRepository { get; set; }
		void UpdateFrom(IOsdModel newModel);
		void UpdateScalingReferenceSize(NordeviaSize referenceSize);
		void Dispose();
	}
}
