namespace GoogleMobileAds.Api
{
    /// <summary>
    /// The possible genders used for demographic targeting.
    /// </summary>
    public enum Gender
    {
        /// <summary>
        /// Implicit values 0, 1 and 2.
        /// </summary>
        Unknown,
        Male,
        Female
    }
}
