/*
 * Turns native display group information into a group whose rectangle, name and identifier are
 * fixed at construction. Its screen list stays open so that the desktop can fill it later.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Core.Utility;
using NativeAPIs.SolletroDesktopManaged.Native;

namespace NativeAPIs.SolletroDesktopEasy
{
	public class SolletroDisplayGroup : ISolletroDisplayGroup
	{
		public SolletroDisplayGroup(NativeDisplayGroupInfo nativegroupInfo)
		{
			nativegroupInfo.ThrowIfNull(nameof(nativegroupInfo));

			// The width and height are cast to int to build the rectangle.
			DesktopRectangle = new Rectangle(nativegroupInfo.OffsetX, nativegroupInfo.OffsetY, (int)nativegroupInfo.Width, (int)nativegroupInfo.Height);
			Name = nativegroupInfo.Name;
			Guid = nativegroupInfo.Identifier;
			// Starts empty. SolletroDesktop adds each screen whose desktop rectangle lies wholly
			// inside DesktopRectangle.
			Screens = new List<ISolletroScreen>();
		}

		public string Name { get; }

		public Guid Guid { get; }

		public Rectangle DesktopRectangle { get; }

		public List<ISolletroScreen> Screens { get; }
	}
}
