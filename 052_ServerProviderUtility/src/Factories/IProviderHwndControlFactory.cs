namespace Server.Provider.Utility.Factories;

/// <summary>
/// Provides a single factory service for creating instances of objects of this type,
/// and a method of releasing those instances when they are no longer needed so that
/// they can be safely implemented as object pools if desired.
/// </summary>
public interface IProviderHwndControlFactory {
	/// <summary>
	/// Create -- returns a provider HWnd control
	/// </summary>
	IProviderHWndControl Create ();

	/// <summary>
	/// Releases a provider HWnd control which has been created by this object, so that it
	/// may be reused to preserve cycles and memory.
	/// </summary>
	/// <param name="providerHWndControl">the provider HWnd control to release</param>
	void Release (IProviderHWndControl providerHWndControl);
}
