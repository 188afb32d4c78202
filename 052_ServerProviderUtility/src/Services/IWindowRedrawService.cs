using System;

namespace Server.Provider.Utility.Services;

/// <summary>
/// Manages closed windows to prepare removing cached content for source released hwnds.
/// </summary>
public interface IWindowRedrawService {
	/// <summary>
	/// The window handle for the window managed by the composition object.
	/// </summary>
	/// <param name="windowHandle">windowHandle to add to the window handles this windows keeps track of.</param>
	void AddWindowHandle (IntPtr windowHandle);

	/// <summary>
	/// Removes HWND handles for provider interop.
	/// </summary>
	/// <param name="windowHandle">Window handle to remove from our tracking list.</param>
	void RemoveWindowHandle (IntPtr windowHandle);
}
