namespace EmpyreanFrontier
{
    /// <summary>
    /// Values of conditionsVictory. 0 is the normal victory, won by defeating all enemies in
    /// enemiesList, which the other node files write as the literal 0.
    /// </summary>
    public enum CONDITIONS_VICTORY
    {
        DESTROY_ALL_ENEMIES = 0
    }
}
