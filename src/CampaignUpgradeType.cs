namespace EmpyreanFrontier
{
    /// <summary>
    /// Module numbers for CampaignUnitUpgrade.upgradeType. They become the unit's upgradeWith,
    /// which GameObject.UpgradeWeaponNode looks up per hull and node type: 1 to 3 fit nodes of
    /// type 0, 4 to 6 type 1 and 7 to 9 type 2. The cruiser1 and uCruiser1 upgrade lists give
    /// node 0 a 4, node 1 a 7 and the other nodes 1, 2 or 3, as the other node files write them.
    /// </summary>
    public static class CampaignUpgradeType
    {
        public const int ENGINE = 1;
        public const int Level1 = 1;
        public const int EXT = 2;
        public const int Mark2 = 2;
        public const int HULL = 3;
        public const int Mark3 = 3;
        public const int CDR = 4;
        public const int Level4 = 4;
        public const int PLD = 7;
        public const int Dwarf = 7;
    }
}
