namespace Client.Shell.Enums
{
    /// <summary>
    /// Used to determine which controls should be shown within the wall tab.
    /// </summary>
    public enum ActiveWallViewControlType
    {
        WallRep,

        CroppingEditControl,

        CroppingSplashScreen,
    }
}
