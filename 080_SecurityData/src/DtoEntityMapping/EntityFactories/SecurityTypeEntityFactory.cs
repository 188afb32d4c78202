/*
 * Creates a SecurityTypeEntity from a name after checking, by reflection, that SecurityEntityTypes
 * has a public string property with exactly that name.
 */
using System;
using Core.Utility;
using Security.Data.Entities;
using SecurityInfrastructure.Entities;

namespace Security.Data.DtoEntityMapping.EntityFactories
{
    public class SecurityTypeEntityFactory
    {
        #region Fields 
        private static readonly string InvalidEntityTypeExceptionString = "Invalid SecurityTypeEntity";
        #endregion

        #region Base Methods

        public SecurityTypeEntity CreateSecurityTypeEntityFrom(string name)
        {
            ValueGuard.ThrowIfNull(name, "name");

            // A name with no such property raises ArgumentException with the name appended,
            // including a name that differs only in case.
            if ( typeof (SecurityEntityTypes).GetProperty(name, typeof(string)) == null)
                throw new ArgumentException(InvalidEntityTypeExceptionString + " " + name);

            return new SecurityTypeEntity(name);
        }
        #endregion
    }
}
