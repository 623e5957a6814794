namespace GoogleMobileAds.Api
{
    // Used to set the gender with the AdRequest class.
    public enum Gender
    {
        // Gender will be unknown.
        Unknown,
        // Gender will be to male.
        Male,
        // Gender will be to female.
        Female
    }
}
