/*
 * Serializable initialiser for the QuantProvider that carries a ready-made IQuantSourceDefinition
 * in QuantSourceInfo instead of separate fields.
 */
namespace Server.Domain.Models.Sources.SourceInitialisers
{
    using System;
    using Definitions;

    [Serializable]
    public class QuantSourceInitialiser : SourceInitialiser, IQuantSourceInitialiser
    {
        public override string ProviderName => "QuantProvider";

        public IQuantSourceDefinition QuantSourceInfo { get; set; }

        public override ISourceDefinition ToSourceDefinition(Guid wallId)
        {
            throw new NotImplementedException();
        }
    }
}
