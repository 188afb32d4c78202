/*
 * Exposes the size value for display only; the view model has no setter and raises no change
 * notification.
 */
using System.Drawing;
using Server.WebAPI.Interface.Models.SourceProperties;

namespace Client.Shell.SourceProperties.ViewModels
{
    public class SourcePropertySizeInfoViewModel : SourcePropertyInfoViewModelBase<SourcePropertySizeInfo>
    {
        public Size PropertyValue => SourcePropertyInfo.PropertyValue;
    }
}
