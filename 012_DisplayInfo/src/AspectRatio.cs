namespace DisplayInfo
{
    /// <summary>
    /// Defines the display aspect ratios.
    /// </summary>
    public enum AspectRatio
    {
        Four_Three = 1,
        Sixteen_Nine = 2,
        Zoom = 4,
        AutoRatio = 6,

        Original = 9,

        CinemaZoom1 = 16,
        CinemaZoom2 = 17,
        CinemaZoom3 = 18,
        CinemaZoom4 = 19,
        CinemaZoom5 = 20,
        CinemaZoom6 = 21,
        CinemaZoom7 = 22,
        CinemaZoom8 = 23,
        CinemaZoom9 = 24,
        CinemaZoom10 = 25,
        CinemaZoom11 = 26,
        CinemaZoom12 = 27,
        CinemaZoom13 = 28,
        CinemaZoom14 = 29,
        CinemaZoom15 = 30,
        CinemaZoom16 = 31,
    }
}
