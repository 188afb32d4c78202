using SecurityInfrastructure.Entities;

namespace SecurityInfrastructure.Factories
{
    /// <summary>
    /// Provides a standardised mechanism for creating new instances of SecurityActivity.
    /// </summary>
    public class SecurityActivityFactory
    {
        /// <summary>
        /// Creates a new instance of SecurityActivity.
        /// </summary>
        /// <param name="name">Name of the security role.</param>
        /// <returns>A new instance of Security Activity.</returns>
        public SecurityActivity Create(SecurityActivityName name)
        {
            return new SecurityActivity(name);
        }

        /// <summary>
        /// Creates a new instance of SecurityActivity.
        /// </summary>
        /// <param name="name">Name of the security role.</param>
        /// <param name="id">Activity Id.</param>
        /// <param name="permissionGranted">Permission has been granted.</param>
        /// <returns>A new instance of Security Activity.</returns>
        public SecurityActivity Create(SecurityActivityName name, int id, bool permissionGranted)
        {
            var activity = Create(name);
            activity.Id = id;
            activity.PermissionGranted = permissionGranted;
            return activity;
        }
    }
}
