/*
 * Marks the trigger satisfied when the faction named playerName has a techLevel exactly equal to
 * techLevelReached; after that, or while playerName is null, Update checks nothing.
 */
namespace EmpyreanFrontier
{
    using Microsoft.Xna.Framework;

    [System.Serializable]
    public class TriggerConditionTechLevelReached : TriggerCondition
    {
        public int techLevelReached = 1;
        public string playerName;
        public override void Update(Game1 game)
        {
            if (this.state != "satisfied")
            {
                if (this.playerName != null)
                {
                    for (int i = 0; i < game.level1.players.Count; i++)
                    {
                        if (game.level1.players[i].factionName == this.playerName)
                        {                           
                            // The test is equality, not at-least, so it fires only on an update
                            // where the level equals the target.
                            if (game.level1.players[i].techLevel == this.techLevelReached)
                            {
                                this.satisfied = true;
                                this.state = "satisfied";
                            }
                        }
                    }
                }
            }
        }
    }
}
