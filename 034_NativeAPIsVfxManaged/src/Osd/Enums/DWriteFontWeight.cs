namespace NativeAPIs.VfxManaged.Osd.Enums
{
    public enum DWriteFontWeight
    {
        Normal = 400,
        Bold = 700
    }
}
