using System;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Tower defense counter: the wave info panel showing how many enemy ships have escaped.
    /// A non-player ship that reaches the end of a tower defense path escapes: it is removed
    /// without an explosion and counted.
    /// </summary>
    [Serializable]
    public class TriggerResultDisplayEnemiesEscaped : TriggerResultDisplayWaveInfo
    {
        public float escapeDistance = 20000;

        public override void Init(Game1 game)
        {
            base.Init(game);
            currentEscapes = 0;
            type = "displayEnemiesEscaped";
        }
        public override void Update(Game1 game)
        {
            for (int i = 0; i < game.level1.triggers.Count; i++)
            {
                for (int j = 0; j < game.level1.triggers[i].results.Count; j++)
                {
                    if (game.level1.triggers[i].results[j].type == "TriggerResultTowerDefensePath")
                    {
                        TriggerResultTowerDefensePath path = (TriggerResultTowerDefensePath)game.level1.triggers[i].results[j];
                        if (path.path.Count > 0)
                        {
                            Vector3 pathEnd = path.path[path.path.Count - 1].Position;
                            for (int k = 0; k < game.ActiveObjects.Count; k++)
                            {
                                if (game.ActiveObjects[k].owner != "player" && game.ActiveObjects[k].owner != "neutral" && !game.ActiveObjects[k].isBuilding && !game.ActiveObjects[k].isCelestialBody)
                                {
                                    if (game.ActiveObjects[k].currentHealth > 0 && Vector3.Distance(game.ActiveObjects[k].position, pathEnd) < escapeDistance)
                                    {
                                        game.ActiveObjects[k].causeExplosion = false;
                                        game.ActiveObjects[k].currentHealth = 0;
                                        currentEscapes++;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            base.Update(game);
            int index = game.FindInterfaceWithIndex(textPanelID);
            if (index != -1)
            {
                game.TriggerInterfaceObjects[index].objectText = currentEscapes.ToString() + " / " + maxEscapesAllowed.ToString();
            }
        }
    }
}
