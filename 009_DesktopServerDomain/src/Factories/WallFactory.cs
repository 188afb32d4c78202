/*
 * Produces walls by calling an injected delegate and then initialising the result with the given
 * config, so callers never get a wall whose WallConfig is unset.
 */
using System;
using DesktopServer.Domain.Models;

namespace DesktopServer.Domain.Factories
{
    public class WallFactory : IWallFactory
    {
        private readonly Func<IWall> wallFunc;

        public WallFactory(Func<IWall> wallFunc)
        {
            this.wallFunc = wallFunc;
        }

        public IWall GetWallForConfig(WallConfig wallConfig)
        {
            var wall = wallFunc();
            // Initialise has to run before the wall is handed out, because Wall reads WallConfig
            // for its Id, name and port.
            wall.Initialise(wallConfig);

            return wall;
        }
    }
}
