using System.Runtime.Serialization;
using Core.Utility;

namespace SecurityInfrastructure.Entities
{
    /// <summary>
    /// DTO that encapsulates a security permission group applied to a role.
    /// </summary>
    public class RolePermissionGroup
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RolePermissionGroup"/> class.
        /// </summary>
        /// <param name="name">The name of the group</param>
        /// <param name="group">The actual group.</param>
        public RolePermissionGroup(string name, SecurityPermissionGroup group)
        {
            ValueGuard.ThrowIfNull(name, nameof(name));
            ValueGuard.ThrowIfNull(group, nameof(group));

            Group = group;
            Name = name;
        }

        /// <summary>
        /// Gets or sets database Id of the entry.
        /// </summary>
        [DataMember]
        public int Id { get; set; }

        /// <summary>
        /// Gets or sets the name of the group.
        /// </summary>
        [DataMember]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the entity group containing the permissions and activities.
        /// </summary>
        [DataMember]
        public SecurityPermissionGroup Group { get; set; }

        /// <summary>
        /// Gets or sets the translation id.
        /// </summary>
        [DataMember]
        public string TranslationId { get; set; }
    }
}
