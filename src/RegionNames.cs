/*
 * Names of the UI regions, shared so each lookup uses the same text.
 */
namespace ObnoNix
{
    public static class RegionNames
    {
        public static readonly string MainRegion = "MainRegion";
        public static readonly string ContentRegion = "ContentRegion";
        public static readonly string SnapViewContentRegion = "SnapViewContentRegion";
    }
}
