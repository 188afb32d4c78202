/*
 * Describes a desktop model whose Initialise call fills the screen lists, display groups, bounds
 * and flags; read these members only after calling it.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace NativeAPIs.SolletroDesktopEasy
{
	public interface ISolletroDesktop
	{
		List<ISolletroScreen> NordeviaScreens { get; set; }

		List<Screen> ControlScreens { get; set; }

		Rectangle NordeviaBounds { get; set; }

		List<ISolletroDisplayGroup> DisplayGroups { get; set; }

		bool DisplayGroupsSupported { get; }

		bool IsWddm { get; }

		void Initialise();
	}
}
