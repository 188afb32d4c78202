using Client.WallManagement.Models;

namespace Client.WallManagement.Factory
{
    public interface IDesignModeWallFactory
    {
        /// <summary>
        /// Create a new instance of IDesignModeWall
        /// </summary>
        /// <returns>A new instance of IDesignModeWall</returns>
        IDesignModeWall Create();

        /// <summary>
        /// Releases the held instance of the IDesignModeWall
        /// </summary>
        /// <param name="designModeWall">The instance of IDesignModeWall to release</param>
        void Release(IDesignModeWall designModeWall);
    }
}
