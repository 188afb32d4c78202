/*
 * Declares OSD variable handling: initialisation, listing the supported variable names,
 * asynchronous variable substitution in text, and synchronous removal of any remaining known
 * variables.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Server.Service.WallController.Operations.OSD
{
  public interface IOsdCommonVariablesService
  {
    void Initialise();

    Task<IReadOnlyList<string>> GetSupportedOsdVariables();

    Task<string> PerformVariableSubstitution(string originalText);

    string RemoveAllRemainingKnownVariables(string originalText);
  }
}
