  /*
   * Provides a source schedule whose active flag comes from its definition. CheckIsActive copies
   * IsActive from an RgbSourceDefinition or RgbChildSourceDefinition and treats any other
   * definition as active, and ResetIsActive puts the flag back to its default of true.
   */
  namespace Server.Domain.Models.Sources
  {
    using Definitions;

    public class DranorixSourceSchedule : SourceSchedule
    {
      private bool isActive;

      public DranorixSourceSchedule()
      {
        this.isActive = true;
      }

      public override bool IsActive
      {
        get
        {
          return this.isActive;
        }
      }

      public override void CheckIsActive()
      {
        var source = this.Definition as RgbSourceDefinition;
        if (source != null)
        {
          this.isActive = source.IsActive;
          return;
        }

        var child = this.Definition as RgbChildSourceDefinition;
        if (child != null)
        {
          this.isActive = child.IsActive;
          return;
        }

        // A null Definition also reaches this line, because both casts then yield null.
        this.isActive = true;
      }

      public override void ResetIsActive()
      {
        this.isActive = true;
      }
    }
  }
