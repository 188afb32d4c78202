/*
 * Windsor installer for this assembly that includes sub-namespaces and sets an Exclusions
 * predicate that is true for any namespace containing Discovery.
 */
using Core.Utility;
using System;

namespace Shared.Data {
    public class SharedDataWindsorInstaller : BaseWindsorInstaller<SharedDataWindsorInstaller> {
        protected override bool IncludeSubNamespaces { get; set; } = true;
        protected override Predicate<Type> Exclusions { get; set; } = (Type type) => {
            if (type.Namespace.Contains("Discovery")) {
                return true;
            }

            return false;
        };
    }
}
