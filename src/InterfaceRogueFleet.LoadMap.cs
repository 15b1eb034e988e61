/*
 * Builds the fleet map screen from the saved campaign data and grants one campaign tech after boss
 * progress. SetupUnlockedTechs copies the bosses fought into the meta-campaign save and picks a
 * tier from the number cleared. It then builds a weighted pool of techs, drops anything already
 * owned, and appends one draw to the fleet's unlockedTechs using a Random seeded from the campaign
 * seed. LoadMap turns the campaign map's nodes and lines into panels, toggle buttons and line
 * sprites, then restores the selected node and the dialogue state. Both methods read and write
 * controller.controllerGame.campaignData. Inside LoadMap the node buttons must be built before the
 * lines, because each line looks up its end nodes by index in mapPanel.toggleButtons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public partial class InterfaceRogueFleet : InterfaceObject
    {
        /// <summary>
        /// Records boss progress into the meta-campaign save, then adds exactly one new tech to the
        /// fleet's unlocked list when the weighted pool is not empty. Because the Random is
        /// reseeded from campaignData.randomSeed, the same seed and the same owned techs always
        /// give the same pick.
        /// </summary>
        public void SetupUnlockedTechs()
        {
            // The literal string "null" matches neither faction name tested below, so no faction
            // weight bonus applies until at least one boss has been fought.
            string starterFaction = "null";

            // The last entry of bossFoughtOrder is taken as the faction whose techs get double
            // weight.
            if(controller.controllerGame.campaignData.bossFoughtOrder.Count > 0)
            {
                starterFaction = controller.controllerGame.campaignData.bossFoughtOrder.Last();
                // The list is emptied before it is refilled, so bossesCleared ends up as an exact
                // copy of bossFoughtOrder, in the same order, with no repeats from earlier calls.
                controller.controllerGame.metaCampaignData.bossesCleared.Clear();
                for (int b = 0; b < controller.controllerGame.campaignData.bossFoughtOrder.Count; b++)
                {
                    controller.controllerGame.metaCampaignData.bossesCleared.Add(controller.controllerGame.campaignData.bossFoughtOrder[b]);
                }
                // zonesCleared is the boss count, and it drives the tier window computed below.
                controller.controllerGame.metaCampaignData.zonesCleared = controller.controllerGame.campaignData.bossFoughtOrder.Count;
                // The meta save is written here, before any tech is rolled, so the cleared-boss
                // record is saved even if no tech is granted.
                controller.controllerGame.SaveMetaCampaign(1);
            }


            // The window always spans exactly one value, so the loop below runs once. With no
            // bosses it is 0..1. With 2 bosses fought, zonesCleared is 2, the end becomes 3 and
            // the start becomes 2, which selects the third tier of base techs.
            int zoneDialogueStart = 0;
            int zoneDialogueEnd = 1;
            if (controller.controllerGame.campaignData.bossFoughtOrder.Count > 0)
            {
                zoneDialogueEnd = controller.controllerGame.metaCampaignData.zonesCleared + 1;
                zoneDialogueStart = zoneDialogueEnd - 1;
            }
            // Set when a T2, T3 or T4 is drawn, so those entries are offered at most once across
            // iterations of the loop.
            bool tier2Found = false;

            for (int g = zoneDialogueStart; g < zoneDialogueEnd; g++)
            {
                // A new Random with the campaign seed is created for each pass, so the roll
                // depends only on the seed and the pool contents.
                Random randomGen = new Random(controller.controllerGame.campaignData.randomSeed);
                List<TechDataStruct> availableTechs = new List<TechDataStruct>();

                TechDataStruct buffData;
                TechData techReference;

                // The base pool is chosen by zoneDialogueStart, not by g. Each branch adds four
                // techs at weight 20, and a start value of 4 or more adds no base techs at all.
                if (zoneDialogueStart == 0)
                {
                    techReference = controller.controllerGame.LookupTechData("engines1");
                    buffData = new TechDataStruct();
                    buffData.name = techReference.name;
                    buffData.displayName = techReference.displayName;
                    buffData.description = techReference.description;
                    buffData.imagePath = techReference.imagePath;
                    buffData.chances = 20;
                    availableTechs.Add(buffData);

                    techReference = controller.controllerGame.LookupTechData("fighterDamage1");
                    buffData = new TechDataStruct();
                    buffData.name = techReference.name;
                    buffData.displayName = techReference.displayName;
                    buffData.description = techReference.description;
                    buffData.imagePath = techReference.imagePath;
                    buffData.chances = 20;
                    // A run whose last boss was "fire hawks" doubles the fighter-damage weight to
                    // 40. The cruiser block below does the same for "corsair's bastion".
                    if(starterFaction == "fire hawks")
                    {
                        buffData.chances = 40;
                    }
                    availableTechs.Add(buffData);

                    techReference = controller.controllerGame.LookupTechData("frigateDamage1");
                    buffData = new TechDataStruct();
                    buffData.name = techReference.name;
                    buffData.displayName = techReference.displayName;
                    buffData.description = techReference.description;
                    buffData.imagePath = techReference.imagePath;
                    buffData.chances = 20;
                    availableTechs.Add(buffData);

                    techReference = controller.controllerGame.LookupTechData("cruiserDamage1");
                    buffData = new TechDataStruct();
                    buffData.name = techReference.name;
                    buffData.displayName = techReference.displayName;
                    buffData.description = techReference.description;
                    buffData.imagePath = techReference.imagePath;
                    buffData.chances = 20;
                    if (starterFaction == "corsair's bastion")
                    {
                        buffData.chances = 40;
                    }
                    availableTechs.Add(buffData);
                }
                // Zone 1 offers the level-2 versions of the same four families, with the same
                // faction bonuses.
                if (zoneDialogueStart == 1)
                {
                    techReference = controller.controllerGame.LookupTechData("engines2");
                    buffData = new TechDataStruct();
                    buffData.name = techReference.name;
                    buffData.displayName = techReference.displayName;
                    buffData.description = techReference.description;
                    buffData.imagePath = techReference.imagePath;
                    buffData.chances = 20;
                    availableTechs.Add(buffData);

                    techReference = controller.controllerGame.LookupTechData("fighterDamage2");
                    buffData = new TechDataStruct();
                    buffData.name = techReference.name;
                    buffData.displayName = techReference.displayName;
                    buffData.description = techReference.description;
                    buffData.imagePath = techReference.imagePath;
                    buffData.chances = 20;
                    if (starterFaction == "fire hawks")
                    {
                        buffData.chances = 40;
                    }
                    availableTechs.Add(buffData);

                    techReference = controller.controllerGame.LookupTechData("frigateDamage2");
                    buffData = new TechDataStruct();
                    buffData.name = techReference.name;
                    buffData.displayName = techReference.displayName;
                    buffData.description = techReference.description;
                    buffData.imagePath = techReference.imagePath;
                    buffData.chances = 20;
                    availableTechs.Add(buffData);

                    techReference = controller.controllerGame.LookupTechData("cruiserDamage2");
                    buffData = new TechDataStruct();
                    buffData.name = techReference.name;
                    buffData.displayName = techReference.displayName;
                    buffData.description = techReference.description;
                    buffData.imagePath = techReference.imagePath;
                    buffData.chances = 20;
                    if (starterFaction == "corsair's bastion")
                    {
                        buffData.chances = 40;
                    }
                    availableTechs.Add(buffData);
                }
                // Zone 2 offers the level-3 versions, again with the same faction bonuses.
                if (zoneDialogueStart == 2)
                {
                    techReference = controller.controllerGame.LookupTechData("engines3");
                    buffData = new TechDataStruct();
                    buffData.name = techReference.name;
                    buffData.displayName = techReference.displayName;
                    buffData.description = techReference.description;
                    buffData.imagePath = techReference.imagePath;
                    buffData.chances = 20;
                    availableTechs.Add(buffData);

                    techReference = controller.controllerGame.LookupTechData("fighterDamage3");
                    buffData = new TechDataStruct();
                    buffData.name = techReference.name;
                    buffData.displayName = techReference.displayName;
                    buffData.description = techReference.description;
                    buffData.imagePath = techReference.imagePath;
                    buffData.chances = 20;
                    if (starterFaction == "fire hawks")
                    {
                        buffData.chances = 40;
                    }
                    availableTechs.Add(buffData);

                    techReference = controller.controllerGame.LookupTechData("frigateDamage3");
                    buffData = new TechDataStruct();
                    buffData.name = techReference.name;
                    buffData.displayName = techReference.displayName;
                    buffData.description = techReference.description;
                    buffData.imagePath = techReference.imagePath;
                    buffData.chances = 20;
                    availableTechs.Add(buffData);

                    techReference = controller.controllerGame.LookupTechData("cruiserDamage3");
                    buffData = new TechDataStruct();
                    buffData.name = techReference.name;
                    buffData.displayName = techReference.displayName;
                    buffData.description = techReference.description;
                    buffData.imagePath = techReference.imagePath;
                    buffData.chances = 20;
                    if (starterFaction == "corsair's bastion")
                    {
                        buffData.chances = 40;
                    }
                    availableTechs.Add(buffData);
                }
                // Zone 3 keeps engines3 but swaps the three hull-damage families for level-1 beam,
                // bolt and plasma damage, all at a flat weight of 20 with no faction bonus.
                if (zoneDialogueStart == 3)
                {
                    techReference = controller.controllerGame.LookupTechData("engines3");
                    buffData = new TechDataStruct();
                    buffData.name = techReference.name;
                    buffData.displayName = techReference.displayName;
                    buffData.description = techReference.description;
                    buffData.imagePath = techReference.imagePath;
                    buffData.chances = 20;
                    availableTechs.Add(buffData);

                    techReference = controller.controllerGame.LookupTechData("beamDamage1");
                    buffData = new TechDataStruct();
                    buffData.name = techReference.name;
                    buffData.displayName = techReference.displayName;
                    buffData.description = techReference.description;
                    buffData.imagePath = techReference.imagePath;
                    buffData.chances = 20;
                    availableTechs.Add(buffData);

                    techReference = controller.controllerGame.LookupTechData("boltDamage1");
                    buffData = new TechDataStruct();
                    buffData.name = techReference.name;
                    buffData.displayName = techReference.displayName;
                    buffData.description = techReference.description;
                    buffData.imagePath = techReference.imagePath;
                    buffData.chances = 20;
                    availableTechs.Add(buffData);

                    techReference = controller.controllerGame.LookupTechData("plasmaDamage1");
                    buffData = new TechDataStruct();
                    buffData.name = techReference.name;
                    buffData.displayName = techReference.displayName;
                    buffData.description = techReference.description;
                    buffData.imagePath = techReference.imagePath;
                    buffData.chances = 20;
                    availableTechs.Add(buffData);
                }
                // This pass removes a base tech if any tech of the same family is already owned,
                // whatever its level. It walks backwards so that RemoveAt does not shift the
                // entries still to be checked.
                for (int i = availableTechs.Count - 1; i >= 0; i--)
                {
                    bool alreadyAdded = false;
                    string techName = availableTechs[i].name;
                    string modifiedTechName = techName;
                    // One trailing digit from 1 to 4 is stripped to get the family name, so
                    // "fighterDamage2" and "fighterDamage1" both become "fighterDamage".
                    // Enumerable.Last throws on an empty string, so every tech name must be
                    // non-empty.
                    if (techName.Last() == '1' || techName.Last() == '2' || techName.Last() == '3' || techName.Last() == '4')
                    {
                        modifiedTechName = modifiedTechName.Remove(modifiedTechName.Length - 1);
                    }
                    for (int r = 0; r < controller.controllerGame.campaignData.campaignFleetData.unlockedTechs.Count; r++)
                    {
                        string techNameTwo = controller.controllerGame.campaignData.campaignFleetData.unlockedTechs[r].name;
                        string modifiedTechNameTwo = techNameTwo;
                        // The owned tech's name is reduced the same way, so the match below is on
                        // family name only.
                        if (techNameTwo.Last() == '1' || techNameTwo.Last() == '2' || techNameTwo.Last() == '3' || techNameTwo.Last() == '4')
                        {
                            modifiedTechNameTwo = modifiedTechNameTwo.Remove(modifiedTechNameTwo.Length - 1);
                        }
                        if (modifiedTechName == modifiedTechNameTwo)
                        {
                            alreadyAdded = true;
                        }
                    }
                    // For example, owning "engines1" removes "engines2" from the zone 1 pool, so
                    // each family is granted only once per run.
                    if (alreadyAdded == true)
                    {
                        availableTechs.RemoveAt(i);
                    }
                }

                // The ability techs are added after the family filter, so only the exact-name
                // filter further down can remove them. Each has weight 15.
                techReference = controller.controllerGame.LookupTechData("ability_Snipe1");
                buffData = new TechDataStruct();
                buffData.name = techReference.name;
                buffData.displayName = techReference.displayName;
                buffData.description = techReference.description;
                buffData.imagePath = techReference.imagePath;
                buffData.chances = 15;
                availableTechs.Add(buffData);

                techReference = controller.controllerGame.LookupTechData("ability_Smash1");
                buffData = new TechDataStruct();
                buffData.name = techReference.name;
                buffData.displayName = techReference.displayName;
                buffData.description = techReference.description;
                buffData.imagePath = techReference.imagePath;
                buffData.chances = 15;
                availableTechs.Add(buffData);

                techReference = controller.controllerGame.LookupTechData("ability_EMP1");
                buffData = new TechDataStruct();
                buffData.name = techReference.name;
                buffData.displayName = techReference.displayName;
                buffData.description = techReference.description;
                buffData.imagePath = techReference.imagePath;
                buffData.chances = 15;
                availableTechs.Add(buffData);

                // This is true on the single pass the window allows, so the tier techs are
                // considered there.
                if (tier2Found == false)
                {
                    // T2 is always added at weight 15 here. If it is already owned, the exact-name
                    // filter below takes it out.
                    techReference = controller.controllerGame.LookupTechData("T2");
                    buffData = new TechDataStruct();
                    buffData.name = techReference.name;
                    buffData.displayName = techReference.displayName;
                    buffData.description = techReference.description;
                    buffData.imagePath = techReference.imagePath;
                    buffData.chances = 15;
                    availableTechs.Add(buffData);

                    // One scan of the owned list sets both flags, which decide whether the next
                    // tier is offered.
                    bool tier2Unlocked = false;
                    bool tier3Unlocked = false;
                    for (int t = 0; t < controller.controllerGame.campaignData.campaignFleetData.unlockedTechs.Count; t++)
                    {
                        if (controller.controllerGame.campaignData.campaignFleetData.unlockedTechs[t].name == "T2")
                        {
                            tier2Unlocked = true;
                        }
                        if (controller.controllerGame.campaignData.campaignFleetData.unlockedTechs[t].name == "T3")
                        {
                            tier3Unlocked = true;
                        }
                    }
                    // T3 is offered at weight 10 only once T2 is owned and T3 is not.
                    if (tier2Unlocked == true && tier3Unlocked == false)
                    {
                        techReference = controller.controllerGame.LookupTechData("T3");
                        buffData = new TechDataStruct();
                        buffData.name = techReference.name;
                        buffData.displayName = techReference.displayName;
                        buffData.description = techReference.description;
                        buffData.imagePath = techReference.imagePath;
                        buffData.chances = 10;
                        availableTechs.Add(buffData);
                    }

                    // T4 is offered at weight 5 once both T2 and T3 are owned. If T4 is also
                    // owned, the exact-name filter drops it.
                    if (tier2Unlocked == true)
                    {
                        if (tier3Unlocked == true)
                        {
                            techReference = controller.controllerGame.LookupTechData("T4");
                            buffData = new TechDataStruct();
                            buffData.name = techReference.name;
                            buffData.displayName = techReference.displayName;
                            buffData.description = techReference.description;
                            buffData.imagePath = techReference.imagePath;
                            buffData.chances = 5;
                            availableTechs.Add(buffData);
                        }
                    }
                }

                // The second filter removes any pool entry whose full name is already owned. It
                // walks backwards for the same reason as the first filter.
                for (int i = availableTechs.Count - 1; i >= 0; i--)
                {
                    bool alreadyAdded = false;
                    string techName = availableTechs[i].name;
                    for (int r = 0; r < controller.controllerGame.campaignData.campaignFleetData.unlockedTechs.Count; r++)
                    {
                        string techNameTwo = controller.controllerGame.campaignData.campaignFleetData.unlockedTechs[r].name;
                        if (techName == techNameTwo)
                        {
                            alreadyAdded = true;
                        }
                    }
                    if (alreadyAdded == true)
                    {
                        availableTechs.RemoveAt(i);
                    }
                }

                // The pool's total weight forms the range for the roll. For zone 0 with nothing
                // owned and no faction bonus, it is 4×20 + 3×15 + 15 = 140.
                int spaceUsedOne = 0;
                for (int i = 0; i < availableTechs.Count; i++)
                {
                    spaceUsedOne += availableTechs[i].chances;
                }

                // Random.Next(0, total) returns a value from 0 to total−1. On an empty pool both
                // bounds are 0, so it returns 0 and the loop below never runs, which means nothing
                // is granted.
                int spotRolled = randomGen.Next(0, spaceUsedOne);
                int spaceUsed = 0;

                for (int i = 0; i < availableTechs.Count; i++)
                {
                    spaceUsed += availableTechs[i].chances;
                    // The first entry whose running total reaches the roll wins. Using the weights
                    // above, a roll of 45 passes 20 and 40, then stops at 60 on the third entry,
                    // frigateDamage1. A roll of 20 still picks the first entry because the test is
                    // <=.
                    if (spotRolled <= spaceUsed)
                    {
                        // Drawing any tier tech sets the flag that keeps tier techs out of further
                        // passes.
                        if(availableTechs[i].name == "T2" || availableTechs[i].name == "T3" || availableTechs[i].name == "T4")
                        {
                            tier2Found = true;
                        }

                        // The draw is copied into a new TechData with isTechBuff set. That copy is
                        // the form stored in unlockedTechs and compared by name in later calls.
                        TechData obtainedBuff = new TechData();

                        obtainedBuff.name = availableTechs[i].name;
                        obtainedBuff.displayName = availableTechs[i].displayName;
                        obtainedBuff.description = availableTechs[i].description;
                        obtainedBuff.imagePath = availableTechs[i].imagePath;
                        obtainedBuff.isTechBuff = true;

                        controller.controllerGame.campaignData.campaignFleetData.unlockedTechs.Add(obtainedBuff);
                        // Setting i to Count ends the loop, so only one tech is granted per pass.
                        i = availableTechs.Count;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds every map widget from campaignMapData at screen size Sw by Sh. Positions come
        /// straight from each node's position and mapNodeDimensions. It then restores the current
        /// node and decides whether node dialogue is shown.
        /// </summary>
        public void LoadMap(int Sw, int Sh)
        {
            // mapPanel.toggleButtons must start empty, because the line loop reads
            // toggleButtons[index] as the button of map node index.
            empireFleetsPanel.toggleButtons.Clear();
            empireFleetsWarningPanel.toggleButtons.Clear();
            mapPanel.toggleButtons.Clear();
            mapLinesPanel.toggleButtons.Clear();
            mapLinesPanel2.toggleButtons.Clear();

            // One hidden red fleet marker is added per node, in node order, sized like the node
            // marker.
            for (int i = 0; i < controller.controllerGame.campaignData.campaignMapData.mapNodes.Count; i++)
            {
                InterfacePanel empireFleetPanel = new InterfacePanel();
                empireFleetPanel.Init("NewProfile", "enemyFleetMarker", controller.controllerGame.Content, controller.controllerGame.graphics, Sw, Sh, this.controller.controllerGame.campaignData.campaignMapData.mapNodes[i].position.X, this.controller.controllerGame.campaignData.campaignMapData.mapNodes[i].position.Y, this.mapNodeDimensions.X, this.mapNodeDimensions.Y, "MM\\NodeFleetMarker2", empireFleetsPanel, controller);
                empireFleetPanel.objectColor = Color.Red;
                empireFleetPanel.visible = false;
                empireFleetsPanel.interfaceObjects.Add(empireFleetPanel);
            }
            for (int i = 0; i < controller.controllerGame.campaignData.campaignMapData.mapNodes.Count; i++)
            {
                InterfacePanel empireFleetPanel = new InterfacePanel();
                // The warning ring is 1.15 times the node size and is shifted back by 0.075 of
                // that size on each axis, so its extra 15% is split evenly around the node. For
                // example, a 0.04-wide node gives a ring 0.046 wide that starts 0.003 further
                // left.
                empireFleetPanel.Init("NewProfile", "enemyFleetMarker", controller.controllerGame.Content, controller.controllerGame.graphics, Sw, Sh, this.controller.controllerGame.campaignData.campaignMapData.mapNodes[i].position.X - (this.mapNodeDimensions.X * .075f), this.controller.controllerGame.campaignData.campaignMapData.mapNodes[i].position.Y - (this.mapNodeDimensions.Y * .075f), this.mapNodeDimensions.X * 1.15f, this.mapNodeDimensions.Y * 1.15f, "MM\\ArmadaCircle2", empireFleetsPanel, controller);
                empireFleetPanel.objectColor = Color.FromNonPremultiplied(255, 100, 100, 255);
                empireFleetPanel.visible = false;
                // The ring is created with empireFleetsPanel as its parent but is stored in
                // empireFleetsWarningPanel's object list, hidden, one per node in node order.
                empireFleetsWarningPanel.interfaceObjects.Add(empireFleetPanel);
            }
            // Each node gets one toggle button, and that button's position in toggleButtons equals
            // the node's index.
            for (int i = 0; i < controller.controllerGame.campaignData.campaignMapData.mapNodes.Count; i++)
            {
                InterfaceToggleButton nodeMarker = new InterfaceToggleButton();
                // Node 0 uses the base sprite in aqua. When the map has only one node, this branch
                // wins and the star branch below is never reached.
                if (i == 0)
                {
                    nodeMarker.Init("NewProfile", "easyCampaign", controller.controllerGame.Content, controller.controllerGame.graphics, Sw, Sh, this.controller.controllerGame.campaignData.campaignMapData.mapNodes[i].position.X, this.controller.controllerGame.campaignData.campaignMapData.mapNodes[i].position.Y, this.mapNodeDimensions.X, this.mapNodeDimensions.Y, "MM\\NodeMarkerBaseUp", this.mapPanel, controller);
                    nodeMarker.InitButton("MM\\NodeMarkerBaseDown", controller.controllerGame.Content);

                    nodeMarker.buttonDown = true;
                    // These values are replaced at the end of LoadMap by the saved currentNode.
                    currentNode = i;
                    previousNode = i;
                    nodeMarker.objectColor = Color.Aqua;
                    nodeMarker.hasSeparateDownColor = true;
                    nodeMarker.buttonObjectColor = Color.White;

                    // Each marker gets a hidden QuestGoal child at half alpha. Because it is
                    // placed inside the marker's object list, it is positioned and drawn with that
                    // marker.
                    InterfaceToggleButton nodeMarkerIndicator = new InterfaceToggleButton();
                    nodeMarkerIndicator.Init("NewProfile", "questGoal", controller.controllerGame.Content, controller.controllerGame.graphics, Sw, Sh, 0, 0, 1, 1, "MM\\QuestGoal", nodeMarker, controller);
                    nodeMarkerIndicator.InitButton("MM\\QuestGoal", controller.controllerGame.Content);
                    nodeMarkerIndicator.visible = false;
                    nodeMarkerIndicator.alpha = .5f;
                    nodeMarker.interfaceObjects.Add(nodeMarkerIndicator);
                }
                else
                {
                    // The last node always gets the star sprite, whatever its owner or base flag.
                    if (i == Convert.ToInt32(this.controller.controllerGame.campaignData.campaignMapData.mapNodes.Count) - 1)
                    {
                        nodeMarker.Init("NewProfile", "easyCampaign", controller.controllerGame.Content, controller.controllerGame.graphics, Sw, Sh, this.controller.controllerGame.campaignData.campaignMapData.mapNodes[i].position.X, this.controller.controllerGame.campaignData.campaignMapData.mapNodes[i].position.Y, this.mapNodeDimensions.X, this.mapNodeDimensions.Y, "MM\\NodeMarkerStarUp", this.mapPanel, controller);
                        nodeMarker.InitButton("MM\\NodeMarkerStarDown", controller.controllerGame.Content);

                        nodeMarker.buttonDown = false;
                        nodeMarker.objectColor = Color.Yellow;
                        // Zone 5 is tested first, so it shows red rather than orange. Zones 3 and
                        // 4 show orange, and lower zones keep the yellow.
                        if(controller.controllerGame.campaignData.currentZone == 5)
                        {
                            nodeMarker.objectColor = Color.Red;
                        }
                        else if(controller.controllerGame.campaignData.currentZone >= 3)
                        {
                            nodeMarker.objectColor = Color.Orange;
                        }
                        nodeMarker.hasSeparateDownColor = true;
                        nodeMarker.buttonObjectColor = Color.White;

                        InterfaceToggleButton nodeMarkerIndicator = new InterfaceToggleButton();
                        nodeMarkerIndicator.Init("NewProfile", "questGoal", controller.controllerGame.Content, controller.controllerGame.graphics, Sw, Sh, 0, 0, 1, 1, "MM\\QuestGoal", nodeMarker, controller);
                        nodeMarkerIndicator.InitButton("MM\\QuestGoal", controller.controllerGame.Content);
                        nodeMarkerIndicator.visible = false;
                        nodeMarkerIndicator.alpha = .5f;
                        nodeMarker.interfaceObjects.Add(nodeMarkerIndicator);
                    }
                    else
                    {
                        // Middle nodes use the base sprite when isBase is set and the plain sprite
                        // otherwise.
                        if (this.controller.controllerGame.campaignData.campaignMapData.mapNodes[i].isBase == false)
                        {
                            nodeMarker.Init("NewProfile", "easyCampaign", controller.controllerGame.Content, controller.controllerGame.graphics, Sw, Sh, this.controller.controllerGame.campaignData.campaignMapData.mapNodes[i].position.X, this.controller.controllerGame.campaignData.campaignMapData.mapNodes[i].position.Y, this.mapNodeDimensions.X, this.mapNodeDimensions.Y, "MM\\NodeMarkerUp", this.mapPanel, controller);
                            nodeMarker.InitButton("MM\\NodeMarkerDown", controller.controllerGame.Content);
                        }
                        else
                        {
                            nodeMarker.Init("NewProfile", "easyCampaign", controller.controllerGame.Content, controller.controllerGame.graphics, Sw, Sh, this.controller.controllerGame.campaignData.campaignMapData.mapNodes[i].position.X, this.controller.controllerGame.campaignData.campaignMapData.mapNodes[i].position.Y, this.mapNodeDimensions.X, this.mapNodeDimensions.Y, "MM\\NodeMarkerBaseUp", this.mapPanel, controller);
                            nodeMarker.InitButton("MM\\NodeMarkerBaseDown", controller.controllerGame.Content);
                        }

                        InterfaceToggleButton nodeMarkerIndicator = new InterfaceToggleButton();
                        nodeMarkerIndicator.Init("NewProfile", "questGoal", controller.controllerGame.Content, controller.controllerGame.graphics, Sw, Sh, 0, 0, 1, 1, "MM\\QuestGoal", nodeMarker, controller);
                        nodeMarkerIndicator.InitButton("MM\\QuestGoal", controller.controllerGame.Content);
                        nodeMarkerIndicator.visible = false;
                        nodeMarkerIndicator.alpha = .5f;
                        nodeMarker.interfaceObjects.Add(nodeMarkerIndicator);

                        nodeMarker.buttonDown = false;
                        // The marker colour follows the owner string: neutral is gray, player is
                        // light blue, pirates are yellow and corporation is orange. Any other
                        // owner, including an unknown value, falls through to red.
                        if (this.controller.controllerGame.campaignData.campaignMapData.mapNodes[i].owner == "neutral")
                        {
                            nodeMarker.objectColor = Color.Gray;

                        }
                        else if (this.controller.controllerGame.campaignData.campaignMapData.mapNodes[i].owner == "player")
                        {
                            nodeMarker.objectColor = Color.LightBlue;
                        }
                        else if (this.controller.controllerGame.campaignData.campaignMapData.mapNodes[i].owner == "pirates")
                        {
                            nodeMarker.objectColor = Color.Yellow;
                        }
                        else if (this.controller.controllerGame.campaignData.campaignMapData.mapNodes[i].owner == "corporation")
                        {
                            nodeMarker.objectColor = Color.Orange;
                        }
                        else
                        {
                            nodeMarker.objectColor = Color.Red;
                        }
                        nodeMarker.hasSeparateDownColor = true;
                        nodeMarker.buttonObjectColor = Color.White;
                    }
                }
                // This overrides every buttonDown set above, so only the saved current node shows
                // as pressed, even when that node is not node 0.
                if(i == controller.controllerGame.campaignData.currentNode)
                {
                    nodeMarker.buttonDown = true;
                }
                else
                {
                    nodeMarker.buttonDown = false;
                }
                nodeMarker.fullscreen = false;
                nodeMarker.hasText = true;
                nodeMarker.textCentered = true;
                nodeMarker.textCenteredVert = true;
                nodeMarker.textColor = Color.FromNonPremultiplied(200, 200, 200, 255);
                nodeMarker.fontSize = 0.8f;
                nodeMarker.fontType = 2;
                // The label shows the node's index, which is the same number the map lines use in
                // index1 and index2.
                nodeMarker.objectText = i.ToString();

                nodeMarker.alpha = 0.85f;
                mapPanel.interfaceObjects.Add(nodeMarker);
                // The marker goes into both lists: interfaceObjects for drawing, and toggleButtons
                // for the index lookups done by the line loop.
                mapPanel.toggleButtons.Add(nodeMarker);
            }

            // Each map line gets two sprites: a visible dotted line in mapLinesPanel and a hidden
            // green bar in mapLinesPanel2. Both are added in mapLines order, so index i in either
            // panel's toggleButtons matches mapLines[i].
            for (int i = 0; i < controller.controllerGame.campaignData.campaignMapData.mapLines.Count; i++)
            {
                int nodeOne = controller.controllerGame.campaignData.campaignMapData.mapLines[i].index1;
                int nodeTwo = controller.controllerGame.campaignData.campaignMapData.mapLines[i].index2;
                // Atan2 of the pixel difference from nodeOne to nodeTwo gives the angle in
                // radians, so the sprite laid out along X points at nodeTwo once it is rotated.
                float rotationAmount = (float)Math.Atan2((mapPanel.toggleButtons[nodeTwo].pixelOffset.Y - mapPanel.toggleButtons[nodeOne].pixelOffset.Y), (mapPanel.toggleButtons[nodeTwo].pixelOffset.X - mapPanel.toggleButtons[nodeOne].pixelOffset.X));
                Vector2 offsetAmount = mapPanel.toggleButtons[nodeOne].percentOffset;
                float length = Vector2.Distance(mapPanel.toggleButtons[nodeOne].pixelOffset, mapPanel.toggleButtons[nodeTwo].pixelOffset);
                
                // The pixel distance is divided by nodeOne's pixels per percent unit, which turns
                // it into the same fraction-of-screen units used for positions. For example, a
                // marker 0.04 wide drawn at 76.8 pixels gives a ratio of 1920, so a 211-pixel gap
                // becomes about 0.11.
                length /= mapPanel.toggleButtons[nodeOne].pixelDimensions.X / mapPanel.toggleButtons[nodeOne].percentDimensions.X;

                InterfaceToggleButton newMapLine = new InterfaceToggleButton();
                string dottedLineFile = "Map\\dottedLine2";
                float dottedLineDistance = 0.025f;
                // The texture with more dashes is used for longer lines, with thresholds every
                // 0.025 up to 0.2. A length of 0.11 first passes the 0.1 check and gets
                // dottedLine4. Lengths of 0.05 or less keep the dottedLine2 default.
                if (length > dottedLineDistance * 8)
                {
                    dottedLineFile = "Map\\dottedLine8";
                }
                else if (length > dottedLineDistance * 7)
                {
                    dottedLineFile = "Map\\dottedLine7";
                }
                else if (length > dottedLineDistance * 6)
                {
                    dottedLineFile = "Map\\dottedLine6";
                }
                else if (length > dottedLineDistance * 5)
                {
                    dottedLineFile = "Map\\dottedLine5";
                }
                else if (length > dottedLineDistance * 4)
                {
                    dottedLineFile = "Map\\dottedLine4";
                }
                else if (length > dottedLineDistance * 3)
                {
                    dottedLineFile = "Map\\dottedLine3";
                }
                else if (length > dottedLineDistance * 2)
                {
                    dottedLineFile = "Map\\dottedLine2";
                }

                // The line starts at nodeOne's offset plus half a node's size, which is the node's
                // centre. It is `length` long and 0.0055 high before rotation.
                newMapLine.Init("NewProfile", "easyCampaign", controller.controllerGame.Content, controller.controllerGame.graphics, Sw, Sh, (offsetAmount.X + (this.mapNodeDimensions.X / 2f)), (offsetAmount.Y + (this.mapNodeDimensions.Y / 2f)), length, 0.0055, dottedLineFile, this.mapLinesPanel, controller);
                newMapLine.rotation = rotationAmount;
                newMapLine.InitButton("MM\\BlankPanel", controller.controllerGame.Content);

                newMapLine.fullscreen = false;
                newMapLine.hasText = false;
                newMapLine.textCentered = true;
                newMapLine.textCenteredVert = true;
                newMapLine.textColor = Color.FromNonPremultiplied(200, 200, 200, 255);
                newMapLine.fontSize = 0.9f;
                newMapLine.fontType = 2;
                // The text is hidden, but objectText still holds the "a,b" node pair for this
                // line.
                newMapLine.objectText = nodeOne.ToString() + "," + nodeTwo.ToString();
                newMapLine.buttonDown = false;

                newMapLine.alpha = 0.85f;
                newMapLine.objectColor = Color.FromNonPremultiplied(255, 255, 255, 255);
                mapLinesPanel.interfaceObjects.Add(newMapLine);
                mapLinesPanel.toggleButtons.Add(newMapLine);

                // The second bar has the same start, length and rotation as the dotted line, but
                // uses the plain WhiteBar texture in mapLinesPanel2.
                newMapLine = new InterfaceToggleButton();
                newMapLine.Init("NewProfile", "easyCampaign", controller.controllerGame.Content, controller.controllerGame.graphics, Sw, Sh, (offsetAmount.X + (this.mapNodeDimensions.X / 2f)), (offsetAmount.Y + (this.mapNodeDimensions.Y / 2f)), length, 0.0055, "MM\\WhiteBar", this.mapLinesPanel2, controller);
                newMapLine.rotation = rotationAmount;
                newMapLine.InitButton("MM\\BlankPanel", controller.controllerGame.Content);

                newMapLine.fullscreen = false;
                newMapLine.hasText = false;
                newMapLine.textCentered = true;
                newMapLine.textCenteredVert = true;
                newMapLine.textColor = Color.FromNonPremultiplied(200, 200, 200, 255);
                newMapLine.fontSize = 0.9f;
                newMapLine.fontType = 2;
                newMapLine.objectText = nodeOne.ToString() + "," + nodeTwo.ToString();
                newMapLine.buttonDown = false;

                newMapLine.alpha = 0.95f;
                newMapLine.objectColor = Color.FromNonPremultiplied(64, 255, 64, 255);
                // The green bar starts hidden, so only the dotted line shows until something sets
                // this bar visible.
                newMapLine.visible = false;
                mapLinesPanel2.interfaceObjects.Add(newMapLine);
                mapLinesPanel2.toggleButtons.Add(newMapLine);
            }

            // The saved node becomes both the current and the previous node, replacing the 0 set
            // while node 0 was built.
            currentNode = controller.controllerGame.campaignData.currentNode;
            previousNode = currentNode;

            // An unfinished battle reopens node dialogue with the last saved choice, and clears
            // the option panels so they can be rebuilt.
            if(controller.controllerGame.campaignData.battleFinished == false)
            {
                displayNodeDialogue = true;
                dialogueChoice = controller.controllerGame.campaignData.lastDialogueChoice;
                dialogueOptions.storagePanel.interfaceObjects.Clear();
                dialogueOptions.imageStoragePanel.interfaceObjects.Clear();
            }

            // Outside a battle, the current node's dialogue is shown whenever its
            // currentDialogueScreen holds any value other than -1. This lookup requires the saved
            // currentNode to be a valid index into mapNodes.
            if(controller.controllerGame.campaignData.battleActive == false)
            {
                if(controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].currentDialogueScreen != -1)
                {
                    displayNodeDialogue = true;
                }
            }
        }
    }
}
