/*
 * Exposes a cropping source property's CroppingState and its OriginalSourceName to the view as
 * read-only values taken straight from the wrapped model. The class has no setters and raises no
 * change notifications.
 */
using Client.Mvvm.Commands;
using Core.Utility;
using Server.WebAPI.Interface.Models.Enums;
using Server.WebAPI.Interface.Models.SourceProperties;

namespace Client.Shell.SourceProperties.ViewModels
{
    public class SourcePropertyCroppingInfoViewModel : SourcePropertyInfoViewModelBase<SourcePropertyCroppingInfo>
    {

        public SourcePropertyCroppingInfoViewModel()
        {
        }

        public CroppingState PropertyValue
        {
            get { return this.SourcePropertyInfo.PropertyValue; }
        }

        public string OriginalName
        {
            get { return this.SourcePropertyInfo.OriginalSourceName; }
        }
    }
}
