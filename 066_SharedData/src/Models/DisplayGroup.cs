/*
 * A named group of screens with an id and its rectangle relative to the desktop.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Shared.Data.Models
{
    public class DisplayGroup
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public Rectangle RelativeDesktopLocation { get; set; }
        public List<Screen> Screens { get; set; }
    }
}
