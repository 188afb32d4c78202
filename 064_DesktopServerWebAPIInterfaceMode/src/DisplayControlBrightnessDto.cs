/*
 * Reports one wall's display brightness as a float, with a flag for whether brightness control is
 * supported.
 */
using System;

namespace DesktopServer.WebAPI.Interface.Models
{
	public class DisplayControlBrightnessDto
	{
		public Guid WallId { get; set; }
		public bool IsDisplayBrightnessSupported { get; set; }
		public float Brightness { get; set; }
	}
}
