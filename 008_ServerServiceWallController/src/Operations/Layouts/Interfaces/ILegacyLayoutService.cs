/*
 * Declares deserialising a Layout from legacy XML text and a name, and asynchronously migrating
 * the server layouts.
 */
using Server.Domain.Models.Layouts;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.Layouts.Interfaces
{
  public interface ILegacyLayoutService
  {
    Layout TryDeserialiseLegacyLayout(string xml, string layoutName);

    Task MigrateServerLayouts();
  }
}
