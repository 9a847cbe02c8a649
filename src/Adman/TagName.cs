/*
 * Lists eight tag names as enum members, numbered from zero in declaration order.
 */
namespace Adman
{
    public enum TagName
    {
        CompanionAds,
        Duration,
        Impression,
        Creative,
        TrackingEvents,
        StaticResource,
        MediaFiles,
        Extensions
    }
}
