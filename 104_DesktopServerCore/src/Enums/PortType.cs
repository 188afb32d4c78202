namespace DesktopServer.Core.Enums
{
    public enum PortType
    {
        Wall,
        Collaboration
    }
}
