using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Fills level.triggers when a level starts: tutorials and tower defense build theirs in code,
    /// campaign and boss rush battles take the triggers of the current map node whose triggerSets
    /// hold the node's triggerSet. Other modes get none.
    /// </summary>
    public class TriggerLoader
    {
        public void LoadFromCode(Level level, int levelType, string levelTypeString)
        {
            if (levelTypeString == "tutorial")
            {
                if (levelType == 1)
                {
                    new TriggerLoaderTutorial1().LoadTutorial1(level);
                }
                else if (levelType == 2)
                {
                    new TriggerLoaderTutorial2().LoadTutorial2(level);
                }
                else if (levelType == 3)
                {
                    new TriggerLoaderTutorial3().LoadTutorial3(level);
                }
                else if (levelType == 4)
                {
                    new TriggerLoaderTutorial4().LoadTutorial4(level);
                }
                else if (levelType == 5)
                {
                    new TriggerLoaderTutorial5().LoadTutorial5(level);
                }
            }
            else if (levelTypeString == "tower defense")
            {
                if (levelType == 1)
                {
                    new TriggerLoaderTowerDefense().LoadTowerDefense(level);
                }
                else if (levelType == 2)
                {
                    new TriggerLoaderTowerDefense2().LoadTowerDefense2(level);
                }
                else if (levelType == 3)
                {
                    new TriggerLoaderTowerDefense3().LoadTowerDefense3(level);
                }
            }
            else if (levelTypeString == "campaignSkirmish" || levelTypeString == "campaignSkirmishBase" || levelTypeString == "bossRushSkirmish")
            {
                Game1 game = level.levelGame;
                CampaignNodeData node = game.campaignData.campaignMapData.mapNodes[game.campaignData.currentNode];
                if (node.triggers != null)
                {
                    for (int i = 0; i < node.triggers.Count; i++)
                    {
                        if (node.triggers[i].triggerSets.Contains(node.triggerSet))
                        {
                            level.triggers.Add(node.triggers[i]);
                        }
                    }
                }
                // conditionsVictory/conditionsDefeat 1 (the battle option's default) is the standard
                // end: every owner in enemiesList has no units left, or the player has none. Nodes
                // with their own chain set 0 and bring their "victoryConditions" trigger.
                if (node.conditionsVictory == 1 && node.enemiesList.Count > 0)
                {
                    Trigger victory = new Trigger();
                    victory.idString = "victoryConditions";
                    for (int i = 0; i < node.enemiesList.Count; i++)
                    {
                        TriggerConditionPlayerHasNoUnits noUnits = new TriggerConditionPlayerHasNoUnits();
                        noUnits.playerName = node.enemiesList[i];
                        victory.conditions.Add(noUnits);
                    }
                    node.AddVictoryTriggerResults(game, victory);
                    level.triggers.Add(victory);
                }
                if (node.conditionsDefeat == 1)
                {
                    Trigger defeat = new Trigger();
                    defeat.idString = "defeatConditions";
                    TriggerConditionPlayerHasNoUnits noUnits = new TriggerConditionPlayerHasNoUnits();
                    noUnits.playerName = "player";
                    defeat.conditions.Add(noUnits);
                    node.AddDefeatTriggerResults(game, defeat);
                    level.triggers.Add(defeat);
                }
            }
            // The loaders set a display result's fields after its Init, and the node's panels were
            // built on the map screen (or not at all after the campaign was read from disk), so the
            // display results build theirs again here, as loading a saved battle does.
            for (int i = 0; i < level.triggers.Count; i++)
            {
                for (int j = 0; j < level.triggers[i].results.Count; j++)
                {
                    if (level.triggers[i].results[j].type == "displayWaveInfo"
                        || level.triggers[i].results[j].type == "displayEnemiesEscaped"
                        || level.triggers[i].results[j].type == "displayEnemyCount"
                        || level.triggers[i].results[j].type == "displayMessage"
                        || level.triggers[i].results[j].type == "displayMessagePanel"
                        || level.triggers[i].results[j].type == "fadeScreen"
                        || level.triggers[i].results[j].type == "dDisplayBossHP")
                    {
                        level.triggers[i].results[j].Init(level.levelGame);
                    }
                }
            }
        }
    }
}
