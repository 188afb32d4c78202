using System.Drawing;
using Server.Domain.Models.Sources.Definitions;

namespace Server.Provider.Utility.Helpers;

public interface ICroppingService {
	/// <summary>
	/// calculates new viewport according to scale mode and new nativ size (aspectRation must be preserved before)
	/// </summary>
	Rectangle GetScaleCrop (Size currentSourceSize, ICroppedSourceDefinition croppedSourceDefinition, Size stepSize);

	Rectangle ClipCropToSourceBounds (Rectangle cropRectangle, Size currentSourceSize);

	Rectangle CorrectRectToStepSize (Rectangle rectangle, Size stepSize);
}
