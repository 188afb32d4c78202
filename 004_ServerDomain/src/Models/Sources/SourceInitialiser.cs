  /*
   * Abstract base that holds the shared settings for creating a source; subclasses name their
   * provider and turn these settings into a source definition for a given wall id.
   */
  using System;
  using Server.Domain.Enums;
  using Server.Domain.Models.Sources.Definitions;

  namespace Server.Domain.Models.Sources
  {
    public abstract class SourceInitialiser : ISourceInitialiser
    {
      public string Name { get; set; }

      public bool IsReadOnly { get; set; }

      public MediaLocation SourceMediaLocation { get; set; }

      public bool DeleteOnLastWindowClose { get; set; }

      public abstract string ProviderName { get; }

      public abstract ISourceDefinition ToSourceDefinition(Guid wallId);
    }
  }
