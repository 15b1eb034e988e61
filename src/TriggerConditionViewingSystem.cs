/*
 * Satisfies a trigger condition once the level's visible system equals systemID, with an optional
 * check that the main pause flag equals mainPaused. Once the condition is satisfied, Update no
 * longer checks it.
 */
using System;

namespace EmpyreanFrontier
{
    [Serializable]
    public class TriggerConditionViewingSystem : TriggerCondition
    {
        public int systemID;
        public bool checkMainPaused;
        public bool mainPaused;

        public override void Update(Game1 game)
        {

            if (state != "satisfied")
            {
                if (game.level1.visibleSystem == systemID)
                {
                    // This parses as !checkMainPaused || (checkMainPaused && ...), so the pause
                    // flag matters only when checkMainPaused is true.
                    if (!checkMainPaused || checkMainPaused && game.MainPaused == mainPaused)
                    {
                        satisfied = true;
                        state = "satisfied";

                    }
                }
            }
        }
    }
}
