/*
 * Names the screen anchors a banner can be placed at, numbered zero to five.
 */
namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Top = 0,

        Bottom = 1,

        TopLeft = 2,

        TopRight = 3,

        BottomLeft = 4,

        BottomRight = 5
    }
}
