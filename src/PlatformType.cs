namespace EmpyreanFrontier
{
    /// <summary>
    /// Platform model ids for BackgroundPlane.AddPlatform's inID; the other systems pass 1 and 2.
    /// </summary>
    public static class PlatformType
    {
        public const int Startpoint = 1;
        public const int Medium = 2;
    }
}
