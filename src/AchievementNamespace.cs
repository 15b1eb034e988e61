namespace EmpyreanFrontier
{
    /// <summary>
    /// Achievement names for AchievementData.type. They are the same strings the other node files
    /// write in full.
    /// </summary>
    public static class AchievementNamespace
    {
        public const string Achievement_Tech_Boss = "Achievement_Tech_Boss";
        public const string Achievement_Campaign_Zone_Complete = "Achievement_Campaign_Zone_Complete";
    }
}
