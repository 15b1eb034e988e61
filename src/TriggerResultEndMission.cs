using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Ends a campaign battle as won (playerWon) or lost. The sector is marked fought, the fleet
    /// keeps the state of its surviving ships and loses the destroyed ones, the sector's
    /// dialogue moves on to the screens of the first battle outcome of its trigger set whose
    /// triggers have fired (the battle results), and the game returns to the campaign map.
    /// </summary>
    [Serializable]
    public class TriggerResultEndMission : TriggerResult
    {
        public bool playerWon;

        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                state = "satisfied";
                finished = true;
                CampaignNodeData node = game.campaignData.campaignMapData.mapNodes[game.campaignData.currentNode];
                node.battleOver = true;
                node.playerWon = playerWon;

                CampaignFleetData fleet = game.campaignData.campaignFleetData;
                for (int i = fleet.fleetUnits.Count - 1; i >= 0; i--)
                {
                    CampaignFleetUnit unit = fleet.fleetUnits[i];
                    // Planet buildings are rebuilt on their planet each battle; their spawned
                    // stand-ins are removed at once, so they are not counted as lost.
                    if (unit.type == "planetCannon" || unit.type == "mine" || unit.type == "atmosphereFactory" || unit.type == "tradeStation"
                        || unit.type == "planetCannonU" || unit.type == "mineU" || unit.type == "atmosphereFactoryU" || unit.type == "tradeStationU")
                    {
                        continue;
                    }
                    int index = game.FindObjectWithIndex(unit.id);
                    bool alive = false;
                    if (index != -1)
                    {
                        GameObject battleUnit = game.ActiveObjects[index];
                        alive = battleUnit.currentHealth > 0;
                        for (int j = 0; j < battleUnit.selectionObjects.Count; j++)
                        {
                            if (battleUnit.selectionObjects[j].currentHealth > 0)
                            {
                                alive = true;
                            }
                        }
                        if (alive)
                        {
                            if (!battleUnit.isGroup)
                            {
                                unit.currentHealth = battleUnit.currentHealth;
                                unit.currentShields = battleUnit.currentShields;
                                unit.fullHealth = battleUnit.currentHealth >= battleUnit.maxHealth;
                            }
                            unit.veterancyExp = battleUnit.veterancyExp;
                        }
                    }
                    if (!alive)
                    {
                        fleet.fleetUnits.RemoveAt(i);
                    }
                }
                int flagshipIndex = game.FindObjectWithIndex(fleet.flagship.id);
                if (flagshipIndex != -1)
                {
                    fleet.flagship.currentHealth = Math.Max(0, game.ActiveObjects[flagshipIndex].currentHealth);
                    fleet.flagship.veterancyExp = game.ActiveObjects[flagshipIndex].veterancyExp;
                }

                if (node.currentDialogueScreen >= 0 && node.currentDialogueScreen < node.dialogueScreens.Count)
                {
                    List<CampaignBattleOutcome> outcomes = node.dialogueScreens[node.currentDialogueScreen].battleOutcomes;
                    for (int i = 0; i < outcomes.Count; i++)
                    {
                        if (outcomes[i].triggerSet == node.triggerSet && outcomes[i].CheckIfSatisfied(game))
                        {
                            node.reconDescription = outcomes[i].reconDescription;
                            if (outcomes[i].resultDialogueData.Count > 0)
                            {
                                node.currentDialogueScreen = node.dialogueScreens.Count;
                                node.dialogueScreens.AddRange(outcomes[i].resultDialogueData);
                            }
                            i = outcomes.Count;
                        }
                    }
                }

                // The battle is over, so the campaign map shows the results instead of starting
                // the battle again.
                game.campaignData.battleFinished = true;
                game.campaignData.battleActive = false;
                game.MainPaused = false;
                game.mainInterface.hideInterface = false;
                game.allowInput = true;
                // A boss rush has no campaign map to return to (the campaign screen would replace
                // its one-node map by a new 30-node one), so it goes back to the boss rush menu,
                // where the campaign screen's Back leads for a boss rush.
                if (game.campaignData.zoneType == "bossRush")
                {
                    game.ResetGamePartial();
                    game.mainInterface.ChangeScreen(30);
                }
                else
                {
                    game.mainInterface.ChangeScreen(12);
                }
            }
            base.Update(game);
        }
    }
}
