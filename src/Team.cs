namespace EmpyreanFrontier
{
    /// <summary>
    /// Team numbers for CampaignFleetData.team. The player's side is team 1; enemy fleets are
    /// team 2, as the other node files write it.
    /// </summary>
    public static class Team
    {
        public const int EnemyFaction = 2;
        public const int Enemy2 = 2;
    }
}
