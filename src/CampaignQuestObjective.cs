/*
 * Tracks one campaign quest objective by moving its state string from "executing" to "completed"
 * or "failed" each time Update runs against the shared CampaignData. Update first checks whether
 * the escort has been lost, finding the parent quest by matching its title. It then branches on
 * type. "moveToNode" and "beatNode" remove targets from goToNodes as they are reached or fought,
 * and finish when the list is empty. "underTurnCount" finishes once the parent quest's turn count
 * passes a limit.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    [Serializable()]
    public class CampaignQuestObjective
    {
        /// <summary>
        /// When false, a lost battle at a target node fails the objective. When true, only a won
        /// battle removes the node, so a loss can be retried.
        /// </summary>
        public bool allowMultipleTries = false;

        /// <summary>
        /// Compared with each quest's title in Update to find the owning quest.
        /// </summary>
        public string parentQuest;

        /// <summary>
        /// Chooses the branch in Update; any value other than the three handled there leaves state
        /// untouched apart from the escort check.
        /// </summary>
        public string type = "moveToNode";

        public string state = "executing";

        /// <summary>
        /// Outstanding target nodes. Update removes entries, so the list only shrinks.
        /// </summary>
        public List<int> goToNodes = new List<int>();
        public List<int> completeEventAtNodes = new List<int>();

        /// <summary>
        /// Limit for "underTurnCount". The check is strictly greater, so a limit of 5 completes on
        /// the quest's sixth turn.
        /// </summary>
        public int turnCount = 0;
        public bool failIfFleetDestroyed = false;

        public void Update(CampaignData campaignData)
        {
            // Runs before the type branch and applies to every objective type, whenever the parent
            // quest has no escorting players left.
            if (failIfFleetDestroyed)
            {
                for (int i = 0; i < campaignData.quests.Count; i++)
                {
                    if (campaignData.quests[i].title == parentQuest)
                    {
                        if (campaignData.quests[i].escortingPlayers.Count == 0)
                        {
                            state = "failed";
                        }
                    }
                }
            }

            if (type == "moveToNode")
            {
                // Walks backwards so RemoveAt never skips the element that shifts into the freed
                // slot. Duplicate entries for the current node are all removed.
                for (int i = goToNodes.Count-1; i >= 0; i--)
                {
                    if (campaignData.currentNode == goToNodes[i])
                    {
                        goToNodes.RemoveAt(i);
                    }
                }

                // A list that starts empty completes on the first Update.
                if (goToNodes.Count == 0)
                {
                    state = "completed";
                }

            }
            else if (type == "beatNode")
            {
                for (int i = goToNodes.Count - 1; i >= 0; i--)
                {
                    // A node counts only once the player is on it and its battle has ended.
                    if (campaignData.currentNode == goToNodes[i] && campaignData.campaignMapData.mapNodes[campaignData.currentNode].battleOver)
                    {
                        if (!allowMultipleTries)
                        {
                            if (!campaignData.campaignMapData.mapNodes[campaignData.currentNode].playerWon)
                            {
                                state = "failed";
                            }
                            // Removed whether the battle was won or lost, so a loss both fails the
                            // objective and uses up the node.
                            goToNodes.RemoveAt(i);
                        }
                        else
                        {
                            if (campaignData.campaignMapData.mapNodes[campaignData.currentNode].playerWon)
                            {
                                goToNodes.RemoveAt(i);
                            }
                        }

                    }
                }

                if (goToNodes.Count == 0)
                {
                    // Keeps a failure from the loop above from being turned into a completion when
                    // the last node was removed by a loss.
                    if (state != "failed")
                    {
                        state = "completed";
                    }
                }

            }
            else if (type == "underTurnCount")
            {
                for (int i = 0; i < campaignData.quests.Count; i++)
                {
                    if (campaignData.quests[i].title == parentQuest)
                    {
                        if (campaignData.quests[i].turnCount > turnCount)
                        {
                            state = "completed";
                        }
                    }
                }
            }
        }


    }
}
