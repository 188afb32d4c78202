/*
 * Event arguments that carry the updated wall to the handlers of a wall update.
 */
using System;

namespace Client.WallController
{
    public class WallUpdateArgs : EventArgs
    {
        public WallUpdateArgs(IWall wall)
        {
            Wall = wall;
        }

        public IWall Wall { get; set; }
    }
}
