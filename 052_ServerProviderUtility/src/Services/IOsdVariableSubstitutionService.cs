using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Server.Provider.Utility.Services;

/// <summary>
/// A service designed to handle OSD variable substitution once the provider has set up
/// variable-method pairs.
/// </summary>
/// <typeparam name="T"></typeparam>
public interface IOsdVariableSubstitutionService<T> {
	void Initialise (Dictionary<string, Func<T, string>> variableConversionOperations);

	/// <summary>
	/// Performs the variable substitution for a single variable and returns the resulting variable.
	/// Uses the conversion operations passed to <see cref="Initialise"/> to convert the variable into the specific type.
	/// If the substitution fails, an empty variable is returned.
	/// </summary>
	Task<string> PerformVariableSubstitution (string variable, T sourceInstance);


	/// <summary>
	/// set all known variables to empty
	/// </summary>
	string RemoveAllRemainingKnownVariables(string originalText);
}
