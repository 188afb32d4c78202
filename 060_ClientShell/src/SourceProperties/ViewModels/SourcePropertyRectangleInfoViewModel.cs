/*
 * Exposes the rectangle value for display only; the view model has no setter and raises no change
 * notification.
 */
using System.Drawing;
using Server.WebAPI.Interface.Models.SourceProperties;

namespace Client.Shell.SourceProperties.ViewModels
{
    public class SourcePropertyRectangleInfoViewModel : SourcePropertyInfoViewModelBase<SourcePropertyRectangleInfo>
    {
        public Rectangle PropertyValue => SourcePropertyInfo.PropertyValue;
    }
}
