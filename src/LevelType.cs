namespace EmpyreanFrontier
{
    /// <summary>
    /// Level numbers for levelType. The number is read together with levelTypeString: every
    /// campaign battle node ("campaignSkirmish", "campaignSkirmishBase") uses 1, as the other
    /// node files write it.
    /// </summary>
    public enum LevelType
    {
        CampaignSkirmish = 1,
        skirmishType = 1,
        CorporateConflict = 1
    }
}
