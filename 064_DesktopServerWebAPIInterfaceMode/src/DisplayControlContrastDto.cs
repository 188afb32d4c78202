/*
 * Reports one wall's display contrast as a float, with a flag for whether contrast control is
 * supported.
 */
using System;

namespace DesktopServer.WebAPI.Interface.Models
{
	public class DisplayControlContrastDto
	{
		public Guid WallId { get; set; }
		public bool IsDisplayContrastSupported { get; set; }
		public float Contrast { get; set; }
	}
}
