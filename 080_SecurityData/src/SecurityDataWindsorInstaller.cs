/*
 * Registers this assembly's types with Windsor through the base installer: one explicit transient
 * interface mapping, scanning that takes in sub-namespaces, and a predicate that leaves
 * UserDtoFactory out.
 */
using System;
using System.Collections.Generic;
using Core.Utility;
using Security.Data.DtoEntityMapping.DtoFactories;
using Security.Data.Repositories;

namespace Security.Data
{
    public class SecurityDataWindsorInstaller : BaseWindsorInstaller<SecurityDataWindsorInstaller>
    {
        /// <summary>
        /// Binds IQuerySecurityEntityTypeByName to QuerySecurityEntityTypeByName as a transient.
        /// </summary>
        protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>
        {
            new RegistrationPair(typeof(IQuerySecurityEntityTypeByName), typeof(QuerySecurityEntityTypeByName))
        };

        protected override bool IncludeSubNamespaces { get; set; } = true;

        // DtoFactory makes its UserDtoFactory itself, around the infrastructure's ISecurityUserFactory.
        protected override Predicate<Type> Exclusions { get; set; } = type => type == typeof(UserDtoFactory);
    }
}
