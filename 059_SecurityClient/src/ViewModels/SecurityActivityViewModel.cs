/*
 * Wraps one SecurityActivity entity for binding and works out its display text and tooltip through
 * the translator whenever the entity is replaced. Reads of Id and Name go straight to the current
 * entity. PermissionGranted writes straight into it, so the caller's SecurityActivity object sees
 * the change.
 */
using System.ComponentModel;
using Core.Language.Interface.Language;
using Core.Utility;
using SecurityInfrastructure.Entities;

namespace Security.Client.ViewModels
{
    /// <summary>
    /// Both the Activity and PermissionGranted setters raise PropertyChanged with their own
    /// property name only, through OnPropertyChanged.
    /// </summary>
    public class SecurityActivityViewModel : INotifyPropertyChanged
    {
        /// <summary>
        /// Section name passed to the translator for both the display name and the tooltip lookups.
        /// </summary>
        private static readonly string RoleActivity = @"RoleActivity";
        /// <summary>
        /// Appended to the activity's translation id to form the tooltip id; for example, id "0005"
        /// is looked up as "0005_tt".
        /// </summary>
        private static readonly string TooltipSuffix = @"_tt";
        private SecurityActivity activity;
        private readonly ITranslate translate;

        public SecurityActivityViewModel(SecurityActivity activity, ITranslate translate)
        {
            ValueGuard.ThrowIfNull(activity, nameof(activity));
            ValueGuard.ThrowIfNull(translate, nameof(translate));

            this.translate = translate;
            // Assigned through the property so that DisplayName and Display_Tooltip are filled
            // before the constructor returns.
            Activity = activity;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public SecurityActivity Activity
        {
            get
            {
                return this.activity;
            }
            // A null value throws NullReferenceException at value.ActivityName after the field has
            // already been overwritten. Only "Activity" is raised, so bindings on DisplayName or
            // Display_Tooltip are not told that those values changed.
            set
            {
                this.activity = value;
                // Both lookups pass the activity's plain Name as the last argument.
                DisplayName = this.translate.Element(RoleActivity, value.ActivityName.TranslationId,
                    value.ActivityName.Name);
                Display_Tooltip = this.translate.Element(RoleActivity, value.ActivityName.TranslationId + TooltipSuffix,
                    value.ActivityName.Name);

                OnPropertyChanged();
            }
        }

        public virtual int Id => this.activity.Id;

        public virtual SecurityActivityName Name => this.activity.ActivityName;

        public virtual string DisplayName { get; private set; }

        public virtual string Display_Tooltip { get; private set; }

        public virtual bool PermissionGranted
        {
            get
            {
                return this.activity.PermissionGranted;
            }
            set
            {
                // Writes through to the wrapped entity, which stays the single store of the flag.
                this.activity.PermissionGranted = value;
                OnPropertyChanged();
            }
        }

        protected virtual void OnPropertyChanged(
            [System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
