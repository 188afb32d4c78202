/*
 * Contract for applying a jiggle operation to a WPF dependency object.
 */
using System.Windows;

namespace Server.Provider.Utility.Interfaces;

public interface IWindowJiggleService {
	void PerformJiggle (DependencyObject target);
}
