/*
 * Property-change arguments that also carry an activity name and whether its permission was
 * granted; a null activity name is rejected at construction.
 */
using System.ComponentModel;
using Core.Utility;

namespace Security.Client.ViewModels
{
    public class AccessPropertyChangedEventArgs : PropertyChangedEventArgs
    {

        public AccessPropertyChangedEventArgs(string propertyName, bool permissionGranted, string activityName) : base(propertyName)
        {
            ValueGuard.ThrowIfNull(activityName, nameof(activityName));
            ActivityName = activityName;
            PermissionGranted = permissionGranted;
        }
        public string ActivityName { get; set; }
        public bool PermissionGranted { get; set; }
    }
}
