namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Represents the possible screen positions of an ad view.
    /// </summary>
    public enum AdPosition
    {
        /// <summary>
        /// Top of the screen.
        /// </summary>
        Top,

        /// <summary>
        /// Bottom of the screen.
        /// </summary>
        Bottom,

        /// <summary>
        /// Center of the screen.
        /// </summary>
        Center
    }
}
