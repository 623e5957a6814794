namespace GoogleMobileAds.Api
{
    // Define where an ad will be placed on the screen.
    public enum AdPosition
    {
        // Places an ad at the top of the screen.
        Top,
        // Places an ad at the bottom of the screen.
        Bottom,
        // Places an ad in the top-left corner of the screen.
        TopLeft,
        // Places an ad in the top-right corner of the screen.
        TopRight,
        // Places an ad in the bottom-left corner of the screen.
        BottomLeft,
        // Places an ad in the bottom-right corner of the screen.
        BottomRight,
        // Places an ad in the center of the screen.
        Center,
    }
}
