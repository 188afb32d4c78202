/*
 * Lists a wall's display memory slot names and the current slot, plus whether display memory is
 * supported.
 */
using System;
using System.Collections.Generic;

namespace DesktopServer.WebAPI.Interface.Models
{
	public class DisplayMemorySlotsDto
	{
		public Guid WallId { get; set; }
		public List<string> MemorySlots { get; set; }
		public string CurrentMemorySlot { get; set; }
		public bool IsDisplayMemorySupported { get; set; }
	}
}
