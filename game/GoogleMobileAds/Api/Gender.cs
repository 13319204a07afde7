namespace GoogleMobileAds.Api
{
    /// <summary>
    /// Gender.
    /// </summary>
    public enum Gender
    {
        /** Gender is unknown. */
        Unknown,
        
        /** Gender is male. */
        Male,

        /** Gender is female. */
        Female
    }
}
