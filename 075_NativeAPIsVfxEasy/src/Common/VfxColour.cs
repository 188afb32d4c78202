/*
 * Holds one colour as four normalised floats and a nine-cell colour map filled with that colour.
 * OSD text uses the map to create native colour maps.
 */
using System.Drawing;
using NativeAPIs.VfxEasy.Common;
using NativeAPIs.VfxManaged.Common.Structs;
using NativeAPIs.VfxManaged.Osd.Structs;

namespace NativeAPIs.VfxEasy.Common
{
	public class VfxColour : IVfxColour
	{
		#region Private Members

		private readonly VfxManagedColour colour;
		private VfxColourMap colourMap;

		#endregion

		#region Ctors

		/// <summary>
		/// Defaults to opaque black: Color.Black gives red, green and blue 0 and alpha 1.
		/// </summary>
		public VfxColour()
			: this(Color.Black)
		{
		}
		public VfxColour(Color colour)
		{
            // Scales each 0–255 channel into the 0–1 range. For example, a channel of 128 becomes
            // about 0.502, and 255 becomes 1.
            this.colour = new VfxManagedColour
                              {
                                  Red = colour.R * (1.0f / 255.0f),
                                  Green = colour.G * (1.0f / 255.0f),
                                  Blue = colour.B * (1.0f / 255.0f),
                                  Alpha = colour.A * (1.0f / 255.0f)
                              };
			SetupColourMap();
		}
		/// <summary>
		/// The floats are stored as given, with no clamping to 0–1.
		/// </summary>
		public VfxColour(float red, float green, float blue, float alpha)
		{
			colour = new VfxManagedColour
			                {
			                    Red = red,
							    Green = green,
							    Blue = blue,
							    Alpha = alpha
			                };
			SetupColourMap();
		}

		#endregion

		#region Public Properties
		public VfxManagedColour Colour => colour;
        public VfxColourMap ColourMap => colourMap;

		#endregion

		#region Private Methods

		/// <summary>
		/// All nine cells get the same colour, so the map paints one flat colour.
		/// </summary>
		private void SetupColourMap()
		{
		    colourMap.TopLeft = colour;
		    colourMap.TopCentre = colour;
		    colourMap.TopRight = colour;
		    colourMap.BottomCentre = colour;
		    colourMap.BottomLeft = colour;
		    colourMap.BottomRight = colour;
		    colourMap.Centre = colour;
		    colourMap.CentreLeft = colour;
		    colourMap.CentreRight = colour;
		}

		#endregion

	}
}
