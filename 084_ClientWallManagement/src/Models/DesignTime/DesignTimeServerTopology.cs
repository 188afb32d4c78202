/*
 * Supplies a sample ServerTopology. It is an 11520x3240 desktop split left to right into three
 * named display groups, 1920 + 5760 + 3840 = 11520 wide, with twelve screens and one wall. The
 * screens fill the groups: two stacked 1920x1080 screens for Reception, a 3x3 grid of 1920x1080
 * screens for Security Room, and one 3840x2160 screen for Boardroom.
 */
using Client.Domain.Models;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace Client.WallManagement.Models.DesignTime
{
    public static class DesignTimeServerTopology
    {
        public static ServerTopology ServerTopology
        {
            get
            {
                // A fresh object graph is built on each read, so changing one result does not
                // affect the next.
                return new ServerTopology
                {
                    DesktopSize = new Size(11520, 3240),
                    DisplayGroups = new List<DisplayGroup>
                    {
                        new DisplayGroup
                        {
                            // New Guids are made on each read, so group ids differ between reads.
                            Id = Guid.NewGuid(),
                            Name = "Reception",
                            RelativeDesktopLocation = new Rectangle(0, 0, 1920, 2160)
                        },
                        new DisplayGroup
                        {
                            Id = Guid.NewGuid(),
                            Name = "Security Room",
                            RelativeDesktopLocation = new Rectangle(1920, 0, 5760, 3240)
                        },
                        new DisplayGroup
                        {
                            Id = Guid.NewGuid(),
                            Name = "Boardroom",
                            RelativeDesktopLocation = new Rectangle(7680, 0, 3840, 2160)
                        }
                    },
                    Screens = new List<Screen>
                    {
                        new Screen {RelativeDesktopLocation = new Rectangle(0, 0, 1920, 1080)},
                        new Screen {RelativeDesktopLocation = new Rectangle(0, 1080, 1920, 1080)},
                        new Screen {RelativeDesktopLocation = new Rectangle(1920, 0, 1920, 1080)},
                        new Screen {RelativeDesktopLocation = new Rectangle(3840, 0, 1920, 1080)},
                        new Screen {RelativeDesktopLocation = new Rectangle(5760, 0, 1920, 1080)},
                        new Screen {RelativeDesktopLocation = new Rectangle(1920, 1080, 1920, 1080)},
                        new Screen {RelativeDesktopLocation = new Rectangle(3840, 1080, 1920, 1080)},
                        new Screen {RelativeDesktopLocation = new Rectangle(5760, 1080, 1920, 1080)},
                        new Screen {RelativeDesktopLocation = new Rectangle(1920, 2160, 1920, 1080)},
                        new Screen {RelativeDesktopLocation = new Rectangle(3840, 2160, 1920, 1080)},
                        new Screen {RelativeDesktopLocation = new Rectangle(5760, 2160, 1920, 1080)},
                        new Screen {RelativeDesktopLocation = new Rectangle(7680, 0, 3840, 2160)}
                    },
                    Walls = new List<Wall>
                    {
                        new Wall
                        {
                            // Lies inside the Security Room group, starting at the top-left corner
                            // of its middle-left screen and ending inside that screen.
                            DesktopRelativeBounds =  new Rectangle(1920, 1080, 1400, 900),
                            WallColorName = "Light Blue"
                        }
                    }
                };
            }
        }
    }
}
