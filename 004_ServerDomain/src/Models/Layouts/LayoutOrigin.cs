/*
 * Serializable description of a layout's wall: host, wall id and name, port string, size, frame
 * settings.
 */
namespace Server.Domain.Models.Layouts
{
    using System;

    [Serializable]
    public class LayoutOrigin
    {
        public string Host;

        public Guid WallId;

        public string WallName;

        public string Port;

        public int Height;
        
        public int Width;

        public LayoutWallFrameModel FrameModel;
    }
}
