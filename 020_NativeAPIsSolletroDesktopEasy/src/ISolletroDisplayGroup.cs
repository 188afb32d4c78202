/*
 * Describes a named, identified display group with its desktop rectangle and the screens found
 * within it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace NativeAPIs.SolletroDesktopEasy
{
	public interface ISolletroDisplayGroup
	{
		string Name { get; }

		Guid Guid { get; }

		Rectangle DesktopRectangle { get; }

		List<ISolletroScreen> Screens { get; }
	}
}
