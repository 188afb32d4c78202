/*
 * Supplies concrete branding values by overriding the members of BrandingSpecificationBase. Each
 * getter is expression-bodied, so every read builds a new result and no state is kept between
 * calls.
 */
using System.Collections.Generic;
using System.Reflection;

using Shared.Branding.Infrastructure.Models;

namespace Shared.Branding.Models
{
    public sealed class BrandingSpecification : BrandingSpecificationBase
    {
        /// <summary>
        /// Matches the first entry of SwatchOrderDefinition.
        /// </summary>
        public override string DefaultColourName => "dplight";
        public override InstallerSpecificationBase InstallerSpecification => new InstallerSpecification();
        public override BuildSpecificationBase BuildSpecification => new BuildSpecification();
        public override string NameOfOEMAssembly => Assembly.GetExecutingAssembly().FullName;
        /// <summary>
        /// A new list is built on every read, so a caller that sorts or edits it changes only its
        /// own copy. The three brand names come before the swatch colours.
        /// </summary>
        public override List<string> SwatchOrderDefinition => new List<string>()
        {
            // brand names
            "dplight",
            "dpdark",
            "indigo",

            // swatches
            "blue",
            "lightblue",
            "cyan",
            "teal",
            "green",
            "lightgreen",
            "lime",
            "yellow",
            "amber",
            "orange",
            "deeporange",
            "pink",
            "red",
            "purple",
            "deeppurple",
            "bluegrey",
            "grey",
            "brown"
        };

        protected override ReplacementStringsSpecificationBase ReplacementStringsSpecification => new ReplacementStringsSpecification();
    }
}
