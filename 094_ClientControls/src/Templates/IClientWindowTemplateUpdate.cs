namespace Client.Controls.Templates
{
  using Client.Domain.Models;
  using Core.Utility;

  /// <summary>
  /// An interface to update the window template values.
  /// </summary>
  public interface IClientWindowTemplateUpdate
  {
    /// <summary>
    /// Switch to new template and update the client, for use with templates with more than 1 display region.
    /// </summary>
    void SwitchTemplate(Client.Domain.Models.IDisplayRegion region, ClientTemplate template);

    /// <summary>
    /// Add the template from null and update the client, for use with templates with more than 1 display region only.
    /// </summary>
    void AddFirstTemplate(Domain.Models.IDisplayRegion region, ClientTemplate template);
  }
}
