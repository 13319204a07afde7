namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Ad Position.
    /// </summary>
    public enum AdPosition
    {
        /** Top of the screen. */
        Top,

        /** Bottom of the screen. */
        Bottom,

        /** Top left of the screen. */
        TopLeft,

        /** Top right of the screen. */
        TopRight,

        /** Bottom left of the screen. */
        BottomLeft,

        /** Bottom right of the screen. */
        BottomRight
    }
}
