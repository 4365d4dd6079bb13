// Stand-in for the ad SDK's event namespace (Wind.Event): the scripts import it and use none of its types;
// this type only makes the namespace exist.
namespace Wind.Event
{
    internal static class WindEvent
    {
    }
}
