namespace NativeAPIs.VfxManaged.Osd.Enums
{
    public enum DWriteFontStretch
    {
        Normal = 5
    }
}
