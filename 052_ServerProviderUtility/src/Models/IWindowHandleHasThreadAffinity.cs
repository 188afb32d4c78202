namespace Server.Provider.Utility.Models;

/// <summary>
/// Marks a source instance whose window handle belongs to the UI thread, so that its window handle
/// content stream is applied on that thread.
/// </summary>
public interface IWindowHandleHasThreadAffinity
{
}
