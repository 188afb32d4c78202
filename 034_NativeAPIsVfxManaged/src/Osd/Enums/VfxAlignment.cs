namespace NativeAPIs.VfxManaged.Osd.Enums
{
    public enum VfxAlignment
    {
        TopLeft = 0,
        TopCentre = 1,
        TopRight = 2,
        CentreLeft = 3,
        Centre = 4,
        CentreRight = 5,
        BottomLeft = 6,
        BottomCentre = 7,
        BottomRight = 8
    }
}
