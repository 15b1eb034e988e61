/*
 * Runs one frame of the campaign map screen. It reads mouse and number-key input, updates campaign
 * state in controller.controllerGame.campaignData, and sizes, moves or shows the map, dialogue,
 * store and battle panels held in this partial class's fields. In frontier zones a growing armada
 * ellipse takes over map nodes. A clicked node is checked against the map lines from the current
 * node, and the fleet marker then travels there; on arrival the turn advances and the node is set
 * up. Node and quest dialogues take keys 1 to 9, battle panels show cost-weighted strengths and
 * unit limits, and a zone exit switches screens at the end. Many steps read flags written earlier
 * in the same frame or in the previous frame, so the order of the sections matters.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public partial class InterfaceRogueFleet : InterfaceObject
    {
        /// <summary>
        /// Called once per frame with the mouse position (mX, mY) and the left and right button
        /// flags (mL, mR). These four values are passed unchanged to base.Update part way through.
        /// Of the four, only mL is read directly here, and only for the flagship setup button.
        /// Everything else comes from fields of this class, from campaignData, and from XNA's
        /// Keyboard and Mouse state.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            // Cleared at the start of every frame. Only the node-dialogue choice handling further
            // down can set it again, and the zone switch at the end of the method acts on it. A
            // zone change therefore needs the request and the switch to happen within the same
            // Update call.
            moveToNewZone = false;
            // Folds the zone into the turn number, ten turns per zone. For example, turn 3 in zone
            // 2 gives 23. The value is recomputed every frame, so it picks up turn and zone
            // changes made in earlier frames.
            controller.controllerGame.campaignData.modifiedCurrentTurn = controller.controllerGame.campaignData.currentTurn + 10 * controller.controllerGame.campaignData.currentZone;

            // Toggles the flagship panel on a frame where the setup button is flagged pressed and
            // the left mouse flag passed in is clear. A button that is still being held does not
            // flip the panel.
            if (flagshipSetupButton.pressed && !mL)
            {
                if (!displayFlagshipPanel)  { displayFlagshipPanel = true; }
                else                        { displayFlagshipPanel = false; }
            }

            // The close button is tested against XNA's live Mouse state rather than the mL
            // argument. It closes the panel when the left button is up and the store close button
            // is flagged pressed. Because it runs after the toggle above, a close in the same
            // frame wins.
            if (Mouse.GetState().LeftButton == ButtonState.Released && flagshipPanel.storeCloseButton.pressed) { displayFlagshipPanel = false; }

            // While the panel is shown, the following steps run each frame; its visibility and its
            // counters are refreshed here.
            if (displayFlagshipPanel)
            {
                // ReInitButtons runs only when the panel goes from hidden to shown. The next line
                // marks it visible, so its buttons are rebuilt once per opening, not every frame.
                if (!flagshipPanel.visible) { flagshipPanel.ReInitButtons(controller.controllerGame.Content, controller.controllerGame.graphics, controller); }
                flagshipPanel.visible = true;

                // Sorts the current flagship's active nodes into two groups. A node with
                // isWeaponNode counts as a weapon; any other node counts as a building. For
                // example, five active nodes with two weapon nodes show "2" weapons and "3"
                // buildings.
                int flagshipBuildingsCount = 0;
                int flagshipWeaponCount = 0;
                for (int i = 0; i < controller.controllerGame.currentFlagShip1.activeNodes.Count; i++)
                {
                    if (controller.controllerGame.currentFlagShip1.activeNodes[i].isWeaponNode) { flagshipWeaponCount++; }
                    else { flagshipBuildingsCount++; }
                }

                flagshipBuildings.objectText = flagshipBuildingsCount.ToString();
                flagshipWeapons.objectText = flagshipWeaponCount.ToString();
            }
            else
            {
                // Hiding the panel also clears the game-level displayFlagships flag, so both stay
                // in step while the panel is closed.
                flagshipPanel.visible = false;
                controller.controllerGame.displayFlagships = false;
            }

            // The armada runs only in "frontier" zones and only once currentTurn has reached
            // armadaStartTurn. In every other case the else branch resets empireArmadaStartNode to
            // -1. That hides the armada circles further down, and a new start node is drawn the
            // next time this branch is entered.
            if (controller.controllerGame.campaignData.currentTurn >= armadaStartTurn && controller.controllerGame.campaignData.zoneType == "frontier")
            {
                // The values below are fractions of the map panel ("percent" units), not pixels.
                Vector2 nodeCenterModifier = new Vector2(0.5f, 0.5f);
                // Base ellipse size for the armada circles: the map node size times
                // alliedFleetNodeScale, with the height cut to 90%. The circle sizes below
                // multiply this by a growth amount and by 3.
                Vector2 armadaCircleDimensions = new Vector2(mapNodeDimensions.X * alliedFleetNodeScale, mapNodeDimensions.Y * alliedFleetNodeScale * 0.9f);
                // Centering correction: X is scaled by 1.1111 and Y by 1. Half of this vector is
                // added to the chosen node's offset further down.
                Vector2 armarCenterModifier = new Vector2(mapNodeDimensions.X * alliedFleetNodeScale * 1.1111f, mapNodeDimensions.Y * alliedFleetNodeScale * 1f);
                // The start node is drawn only while it is -1. After that it stays fixed in
                // campaignData until the armada phase ends and the else branch resets it.
                if (controller.controllerGame.campaignData.empireArmadaStartNode == -1)
                {
                    // Candidates come from the visited-nodes history, not from the whole map.
                    List<int> unexploredCentralNodes = new List<int>();
                    // Takes the second quarter of the visit history: indices from Count/4 up to,
                    // but not including, Count/2, using integer division. Ten entries give indices
                    // 2, 3 and 4; three entries give only index 0; one entry gives none. A node
                    // visited twice within that window appears twice and is twice as likely to be
                    // drawn.
                    for (int i = controller.controllerGame.campaignData.campaignMapData.visitedNodes.Count/4; i < controller.controllerGame.campaignData.campaignMapData.visitedNodes.Count/2; i++)
                    {
                        unexploredCentralNodes.Add(controller.controllerGame.campaignData.campaignMapData.visitedNodes[i]);
                    }
                    // If the window is empty, node 0 is the fallback. This keeps the list
                    // non-empty, so the Random.Next call below always has a range to draw from.
                    if(unexploredCentralNodes.Count == 0) { unexploredCentralNodes.Add(0); }
                    // Seeded from the campaign's randomSeed plus the zone number. The same
                    // campaign seed and zone therefore give the same draw, even when the start
                    // node is re-chosen after loading.
                    Random tmpRand = new Random(controller.controllerGame.campaignData.randomSeed + controller.controllerGame.campaignData.currentZone);
                    // Random.Next(0, Count) returns an index from 0 to Count - 1. The chosen list
                    // entry, itself a node index, becomes the armada's start node.
                    controller.controllerGame.campaignData.empireArmadaStartNode = unexploredCentralNodes[tmpRand.Next(0, unexploredCentralNodes.Count)];
                }
                nodeCenterModifier = mapPanel.toggleButtons[controller.controllerGame.campaignData.empireArmadaStartNode].percentOffset;

                nodeCenterModifier = controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.empireArmadaStartNode].position;
                // The circle center is taken from the percentOffset of the warning-panel object at
                // the start node's index. That panel must hold at least as many objects as the
                // start node index, or this lookup fails.
                nodeCenterModifier = empireFleetsWarningPanel.interfaceObjects[controller.controllerGame.campaignData.empireArmadaStartNode].percentOffset;
                // Squeezes the Y offset into the lower 90% of the panel, together with the next
                // line. For example, 0.5 becomes 0.5 × 0.9 + 0.1 = 0.55, and 0 becomes 0.1.
                nodeCenterModifier.Y *= 0.9f;
                nodeCenterModifier.Y += 0.1f;
                // Adds half of the centering correction, moving the point from the node's top-left
                // offset toward its middle. All four circles are centered on this point.
                nodeCenterModifier += armarCenterModifier/2;

                // Per-turn growth increment by difficulty: 0.025 for easy, 0.05 for normal, 0.075
                // for hard. Any other difficulty string leaves armadaGrowthIncrease at whatever
                // value it already had.
                if (controller.controllerGame.campaignData.difficulty == "easy")        { armadaGrowthIncrease = 0.025f; }
                else if (controller.controllerGame.campaignData.difficulty == "normal") { armadaGrowthIncrease = 0.05f; }
                else if (controller.controllerGame.campaignData.difficulty == "hard")   { armadaGrowthIncrease = 0.075f; }
                // The amount the armada will grow on its next turn. If n = currentTurn -
                // armadaStartTurn, this is base + n × increment. On normal with n = 4, it is base
                // + 0.2. It sets the width of the ring between the inner and outer circles.
                armadaGrowthAmount = baseArmadaGrowthAmount + ((controller.controllerGame.campaignData.currentTurn - armadaStartTurn) * armadaGrowthIncrease);

                // Triangle-wave pulse between 0 and armadaGrowthAmount. The direction turns to +1
                // once the pulse drops below 0, and to -1 once it rises above the growth amount.
                if (armadaPulseDir < 0)  { if (armadaPulse < 0f) { armadaPulseDir = 1; } }
                else                    { if (armadaPulse > armadaGrowthAmount) { armadaPulseDir = -1; } }
                // The pulse moves at growthAmount / 1500 per millisecond (elapsed/3000 ×
                // growth/0.5). Each sweep from 0 to growthAmount therefore takes about 1.5
                // seconds, however large the armada has grown.
                armadaPulse += (float)((float)(armadaPulseDir) * (controller.controllerGame.time.ElapsedGameTime.TotalMilliseconds / (3f*1000)))*(armadaGrowthAmount/0.5f);

                // Inner circle: the area already held, armadaCircleSize × 3 times the base
                // ellipse. Subtracting half its size from the center point puts the ellipse's
                // middle on the armada center. armadaCircleSize is only recomputed at the end of
                // this block, so these sizes use the value from the previous frame.
                empireArmadaCircleInner.percentDimensions = armadaCircleDimensions * (armadaCircleSize) * 3;
                empireArmadaCircleInner.percentOffset = nodeCenterModifier - (empireArmadaCircleInner.percentDimensions/2);
                empireArmadaCircleInner.posNeedsUpdate = true;

                // Outer circle: armadaCircleSize plus armadaGrowthAmount. Since armadaGrowthAmount
                // is the next turn's growth, this is the area the armada will hold after one more
                // turn.
                empireArmadaCircleOuter.percentDimensions =armadaCircleDimensions * (armadaCircleSize + armadaGrowthAmount) * 3;
                empireArmadaCircleOuter.percentOffset = nodeCenterModifier - (empireArmadaCircleOuter.percentDimensions / 2);
                empireArmadaCircleOuter.posNeedsUpdate = true;

                // While the pulse rises, the animated ring grows from the inner circle toward the
                // outer one at a fixed alpha of 0.45 (0.6 × 0.75).
                if (armadaPulseDir == 1)
                {
                    empireArmadaCircleOuter2.percentDimensions = armadaCircleDimensions * (armadaCircleSize + armadaPulse) * 3;
                    empireArmadaCircleOuter2.alpha = 0.6f * 0.75f;
                }
                else
                {
                    // While the pulse falls, the ring stays at the outer size and fades with the
                    // pulse. At half of armadaGrowthAmount the alpha is 0.5 × 0.45 = 0.225.
                    empireArmadaCircleOuter2.percentDimensions = armadaCircleDimensions * (armadaCircleSize + armadaGrowthAmount) * 3;
                    empireArmadaCircleOuter2.alpha = (float)((armadaPulse / armadaGrowthAmount) * 1) * 0.6f * 0.75f;
                }
                empireArmadaCircleOuter2.percentOffset = nodeCenterModifier - (empireArmadaCircleOuter2.percentDimensions / 2);
                empireArmadaCircleOuter2.posNeedsUpdate = true;

                empireArmadaCircleInner2.percentDimensions = armadaCircleDimensions * (armadaCircleSize) * 3;
                empireArmadaCircleInner2.percentOffset = nodeCenterModifier - (empireArmadaCircleInner2.percentDimensions / 2);
                empireArmadaCircleInner2.posNeedsUpdate = true;
                // The second inner ring gets whatever alpha the animated outer ring does not use.
                // Their two alphas always sum to 0.45, so the pair cross-fades during the falling
                // half of the pulse.
                empireArmadaCircleInner2.alpha = 0.6f * 0.75f - empireArmadaCircleOuter2.alpha;

                // While a move is in progress, the turn about to be taken is counted in advance.
                // The inner circle then already shows the size it will have on arrival.
                if(moveFleet)
                {
                    armadaCircleSize = (controller.controllerGame.campaignData.currentTurn + 1 - armadaStartTurn) * 0.5f;
                    // armadaCircleSize is built up from zero by the loop that follows.
                    armadaCircleSize = 0f;
                    // Adds one turn of growth per elapsed turn: base plus i × increment for turn
                    // i. After n turns this is n × base + increment × n(n-1)/2. For example, with
                    // n = 3 and increment 0.05 the size is 3 × base + 0.15. The outer circle, size
                    // + armadaGrowthAmount, is exactly the value one step further on.
                    for(int i = 0;i < (controller.controllerGame.campaignData.currentTurn + 1 - armadaStartTurn); i++)
                    {
                        armadaCircleSize += baseArmadaGrowthAmount;
                        armadaCircleSize += i * armadaGrowthIncrease;
                    }
                }
                else
                {
                    armadaCircleSize = (controller.controllerGame.campaignData.currentTurn - armadaStartTurn) * 0.5f;
                    // Same sum as above, but counted up to the current turn only, since no move is
                    // pending.
                    armadaCircleSize = 0f;
                    for (int i = 0; i < (controller.controllerGame.campaignData.currentTurn - armadaStartTurn); i++)
                    {
                        armadaCircleSize += baseArmadaGrowthAmount;
                        armadaCircleSize += i * armadaGrowthIncrease;
                    }
                }
            }
            else
            {
                // Outside the armada phase the start node returns to -1. That both hides the
                // circles and forces a new draw the next time the phase begins.
                controller.controllerGame.campaignData.empireArmadaStartNode = -1;
            }

            // The three continue-save controls show only when an active save exists and its zone
            // and turn equal the current ones. Once a move advances the turn, or activeSaveFile is
            // cleared, they are hidden.
            if (controller.controllerGame.campaignData.activeSaveFile)
            {
                if (controller.controllerGame.campaignData.saveZoneNum == controller.controllerGame.campaignData.currentZone && controller.controllerGame.campaignData.saveTurnNum == controller.controllerGame.campaignData.currentTurn)
                {
                    continueSBack.visible = true;
                    continueSBack2.visible = true;
                    continueSButton.visible = true;
                }
                else
                {
                    continueSBack.visible = false;
                    continueSBack2.visible = false;
                    continueSButton.visible = false;
                }
            }
            else
            {
                // With no active save, all three continue controls are hidden as well.
                continueSBack.visible = false;
                continueSBack2.visible = false;
                continueSButton.visible = false;
            }

            // The inherited update runs at this point. It comes after this frame's visibility has
            // been set for the flagship panel, armada circles and continue controls. It comes
            // before the steps below that read button flags such as buttonDown and pressed.
            base.Update(mX, mY, mL, mR);

            // Defeat check: the fleet has no units left and neither ship store is showing. Store
            // visibility here is still the previous frame's, because the stores are hidden and
            // re-shown further down. Checking it stops the defeat message from appearing while the
            // player can still buy ships.
            if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count == 0 && !shipStore.visible && !shipStore2.visible)
            {
                defeatMessage.visible = true;

                // On defeat every map node button is disabled, so no further moves can be picked.
                // Nothing in this method re-enables them.
                for(int i = 0; i < mapPanel.toggleButtons.Count; i++)
                {
                    mapPanel.toggleButtons[i].buttonDisabled = true;
                }
            }
            

            // Fleet marker animation runs only while the fleet sits on a node; -1 means it has
            // none.
            if (currentNode != -1)
            {
                // Pulse between 0 and 0.5 that changes by 1 per 2000 ms. Each sweep takes about a
                // second. The armada warning markers further down reuse this value.
                if (fleetNodePulseDir < 0) { if (fleetNodePulse < 0f) { fleetNodePulseDir = 1; } }
                else { if (fleetNodePulse > 0.5) { fleetNodePulseDir = -1; } }
                // The (float) cast around the direction times elapsed milliseconds keeps the pulse
                // step in single precision before it is added.
                fleetNodePulse += (float)((float)(fleetNodePulseDir) * controller.controllerGame.time.ElapsedGameTime.TotalMilliseconds / 2000);

                // The fleet pulse grows with the pulse value. At pulse 0 it is 0.9 times the
                // scaled node size; at 0.5 it is 1.35 times.
                fleetPulse.percentDimensions = mapNodeDimensions * fleetNodeScale * (1 + fleetNodePulse) * 0.9f;
                // Centers the pulse on the fleet marker by adding half of the current node
                // button's size and subtracting half of the pulse's own size.
                fleetPulse.percentOffset = fleetMarkerPos + (mapPanel.toggleButtons[currentNode].percentDimensions / 2) - (fleetPulse.percentDimensions / 2);
                fleetPulse.posNeedsUpdate = true;
                // Fades as the pulse grows: alpha 0.5 at pulse 0, 0.25 at pulse 0.5.
                fleetPulse.alpha = (1f - fleetNodePulse) * 0.5f;

                // While the fleet is idle, the marker position snaps to the current node's button.
                // During a move the movement step further down advances fleetMarkerPos instead, so
                // this line must not run while startedMoving is set.
                if (!startedMoving) { fleetMarkerPos = mapPanel.toggleButtons[currentNode].percentOffset; }
                fleetMarker.percentOffset = fleetMarkerPos + (mapPanel.toggleButtons[currentNode].percentDimensions / 2) - (fleetMarker.percentDimensions / 2);
                fleetMarker.posNeedsUpdate = true;

                // The armada circles and warning text show only when a start node exists, that is,
                // in the active frontier phase. The enemy-fleet section below keys off the inner
                // circle's visibility, so it follows this choice too.
                if (controller.controllerGame.campaignData.empireArmadaStartNode >= 0)
                {
                    empireArmadaCircleInner.visible = true;
                    empireArmadaCircleInner2.visible = true;
                    empireArmadaCircleOuter.visible = true;
                    empireArmadaCircleOuter2.visible = true;
                    armadaWarningText.visible = true;
                }
                else
                {
                    empireArmadaCircleInner.visible = false;
                    empireArmadaCircleInner2.visible = false;
                    empireArmadaCircleOuter.visible = false;
                    empireArmadaCircleOuter2.visible = false;
                    armadaWarningText.visible = false;
                }
            }



            // Quest pass. It first drops escorting fleets that have no units, then updates each
            // objective and decides whether the quest has finished.
            for (int i = controller.controllerGame.campaignData.quests.Count - 1; i >= 0; i--)
            {
                bool questComplete = true;
                bool questFailed = false;
                // Escorts are removed while walking backwards, so RemoveAt does not shift entries
                // that have not been checked yet.
                for (int k = controller.controllerGame.campaignData.quests[i].escortingPlayers.Count - 1; k >= 0; k--)
                {
                    if (controller.controllerGame.campaignData.quests[i].escortingPlayers[k].fleetUnits.Count == 0) { controller.controllerGame.campaignData.quests[i].escortingPlayers.RemoveAt(k); }
                }
                // A quest counts as complete when none of its objectives is still "executing". A
                // quest with no objectives is complete at once.
                for (int j = 0; j < controller.controllerGame.campaignData.quests[i].objectives.Count; j++)
                {
                    controller.controllerGame.campaignData.quests[i].objectives[j].Update(controller.controllerGame.campaignData);
                    // Each objective is updated with the campaign data before its state is read,
                    // so the states used here are the fresh ones from this frame.
                    if (controller.controllerGame.campaignData.quests[i].objectives[j].state == "executing")
                    {
                        questComplete = false;
                    }
                    else if (controller.controllerGame.campaignData.quests[i].objectives[j].state == "failed")
                    {
                        // A "failed" objective makes the quest complete and failed. For example,
                        // states [executing, failed] first set complete to false and then back to
                        // true. Objectives after the failed one are not updated this frame.
                        questFailed = true;
                        questComplete = true;
                        // Setting j to Count ends the objective loop at once.
                        j = controller.controllerGame.campaignData.quests[i].objectives.Count;
                    }
                }

                // A finished quest is flagged currentlyDisplayed and opens the quest dialogue. The
                // dialogue section further down shows the last quest flagged this way.
                if (questComplete)
                {
                    displayQuestDialogue = true;
                    controller.controllerGame.campaignData.quests[i].currentlyDisplayed = true;

                    // Only a failure writes questWon here; a quest that finishes without failing
                    // keeps its existing questWon value.
                    if (questFailed)
                    {
                        controller.controllerGame.campaignData.quests[i].questWon = false;
                    }
                }
            }

            // Clamps the selected quest into the valid range from 0 to Count - 1. Selected 5 with
            // 3 quests becomes 2.
            if (controller.controllerGame.campaignData.selectedQuest >= controller.controllerGame.campaignData.quests.Count) { controller.controllerGame.campaignData.selectedQuest = controller.controllerGame.campaignData.quests.Count - 1; }
            // With no quests the previous line gives -1, and this line turns it into 0. Later code
            // must not assume quest 0 exists just because selectedQuest is 0.
            if (controller.controllerGame.campaignData.selectedQuest < 0) { controller.controllerGame.campaignData.selectedQuest = 0; }

            // Quest marker pulse between 0 and 0.75 at 1 per second. It drives both the size and
            // the alpha of the markers.
            if (questMarkerPulseDir < 0) { if (questMarkerPulse < 0f) { questMarkerPulseDir = 1; } }
            else { if (questMarkerPulse > 0.75) { questMarkerPulseDir = -1; } }
            questMarkerPulse += (float)((float)(questMarkerPulseDir) * controller.controllerGame.time.ElapsedGameTime.TotalMilliseconds / 1000);


            // Quest markers are the child objects of each map node button. They are hidden first
            // and re-shown below only for nodes that some quest objective targets.
            for (int i = 0; i < mapPanel.toggleButtons.Count; i++)
            {
                for (int k = 0; k < mapPanel.toggleButtons[i].interfaceObjects.Count; k++)
                {
                    mapPanel.toggleButtons[i].interfaceObjects[k].visible = false;
                }

                // Every quest is checked against every button, so a node targeted by several
                // quests shows its markers once. Size and color come from the last matching quest
                // in list order.
                for (int j = 0; j < controller.controllerGame.campaignData.quests.Count; j++)
                {
                    for (int m = 0; m < controller.controllerGame.campaignData.quests[j].objectives.Count; m++)
                    {
                        // Only "moveToNode" and "beatNode" objectives place markers. Their
                        // goToNodes entries are compared with the button index, so button indices
                        // must equal node indices.
                        if (controller.controllerGame.campaignData.quests[j].objectives[m].type == "moveToNode" || controller.controllerGame.campaignData.quests[j].objectives[m].type == "beatNode")
                        {
                            for (int n = 0; n < controller.controllerGame.campaignData.quests[j].objectives[m].goToNodes.Count; n++)
                            {
                                if (controller.controllerGame.campaignData.quests[j].objectives[m].goToNodes[n] == i)
                                {
                                    for (int o = 0; o < mapPanel.toggleButtons[i].interfaceObjects.Count; o++)
                                    {
                                        mapPanel.toggleButtons[i].interfaceObjects[o].visible = true;

                                        // Markers for the selected quest are yellow at 1.25 times
                                        // the pulsed size. Markers for other quests are WhiteSmoke
                                        // at 0.75 times.
                                        if (controller.controllerGame.campaignData.selectedQuest == j)
                                        {
                                            mapPanel.toggleButtons[i].interfaceObjects[o].percentDimensions = questMarkerDimensions * (1 + questMarkerPulse) * 1.25f;
                                            mapPanel.toggleButtons[i].interfaceObjects[o].objectColor = Color.Yellow;
                                        }
                                        else
                                        {
                                            mapPanel.toggleButtons[i].interfaceObjects[o].percentDimensions = questMarkerDimensions * (1 + questMarkerPulse) * 0.75f;
                                            mapPanel.toggleButtons[i].interfaceObjects[o].objectColor = Color.WhiteSmoke;
                                        }
                                        // Centers the marker inside a box of size
                                        // questMarkerDimensions: offset = box/2 - size/2. As the
                                        // marker grows, its offset goes negative and it spreads
                                        // evenly around the box.
                                        mapPanel.toggleButtons[i].interfaceObjects[o].percentOffset = questMarkerDimensions/2 - (mapPanel.toggleButtons[i].interfaceObjects[o].percentDimensions / 2);
                                        mapPanel.toggleButtons[i].interfaceObjects[o].posNeedsUpdate = true;
                                        // Alpha follows the pulse plus 0.25, so it runs from 0.25
                                        // to 1.0.
                                        mapPanel.toggleButtons[i].interfaceObjects[o].alpha = questMarkerPulse + 0.25f;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // Travelled routes are redrawn. For each step from one visited node to the next, the
            // joining map line is hidden in the first line panel and shown in the second. At least
            // two visits are needed to form a step.
            if (controller.controllerGame.campaignData.campaignMapData.visitedNodes.Count > 1)
            {
                // Starts at 1 so that visitedNodes[i - 1] and visitedNodes[i] form each travelled
                // pair.
                for(int i = 1; i < controller.controllerGame.campaignData.campaignMapData.visitedNodes.Count; i++)
                {
                    for(int k = 0; k < controller.controllerGame.campaignData.campaignMapData.mapLines.Count; k++)
                    {
                        // A line matches in either direction. A line from 7 to 3 counts for a step
                        // from 3 to 7. Both line panels must index their buttons the same way as
                        // mapLines.
                        if ((controller.controllerGame.campaignData.campaignMapData.mapLines[k].index1 == controller.controllerGame.campaignData.campaignMapData.visitedNodes[i - 1] && controller.controllerGame.campaignData.campaignMapData.mapLines[k].index2 == controller.controllerGame.campaignData.campaignMapData.visitedNodes[i]) ||
                             (controller.controllerGame.campaignData.campaignMapData.mapLines[k].index2 == controller.controllerGame.campaignData.campaignMapData.visitedNodes[i - 1] && controller.controllerGame.campaignData.campaignMapData.mapLines[k].index1 == controller.controllerGame.campaignData.campaignMapData.visitedNodes[i]))
                        {
                            mapLinesPanel.toggleButtons[k].visible = false;
                            mapLinesPanel2.toggleButtons[k].visible = true;
                        }
                    }
                }
            }

            // Checks new node clicks. A button that is down, and is not the last accepted
            // selection, is kept only if it is the current node or shares a map line with it.
            // Otherwise the previous selection is restored.
            for (int i = 0; i < mapPanel.toggleButtons.Count; i++)
            {
                if (mapPanel.toggleButtons[i].buttonDown && i != lastMapButtonDown)
                {
                    bool connected = false;
                    // Clicking the node the fleet already occupies is always accepted.
                    if(currentNode == i) { connected = true; }

                    // Each line button's objectText holds its node indices separated by commas.
                    // For example, "3,7" joins nodes 3 and 7.
                    for(int k = 0; k < mapLinesPanel.toggleButtons.Count; k++)
                    {
                        // Split(',') yields exact substrings. Matching below is by whole-string
                        // equality, so "3" never matches "13".
                        string[] nodesString = mapLinesPanel.toggleButtons[k].objectText.Split(',');
                        List<string> nodesList = new List<string>();
                        for(int j = 0; j < nodesString.Length; j++) { nodesList.Add(nodesString[j]); }

                        bool linesContainsCurrentNode = false;
                        // The line must contain the current node's index, written as text, before
                        // it can connect anything.
                        for(int j = 0; j < nodesList.Count; j++) { if (nodesList[j] == currentNode.ToString()) { linesContainsCurrentNode = true; } }
                        if (linesContainsCurrentNode)
                        {
                            // If the line also lists the clicked node, the click is accepted. With
                            // "3,7", the current node 3 and a click on 7 connect; a click on 8
                            // does not.
                            for (int j = 0; j < nodesList.Count; j++) { if (nodesList[j] == i.ToString()) { connected = true; } }
                        }
                    }

                    // A click on an unconnected node is undone. The clicked button is released,
                    // and the previously accepted button, if there is one, is pressed again.
                    if (!connected)
                    {
                        mapPanel.toggleButtons[i].buttonDown = false;
                        if (lastMapButtonDown != -1) { mapPanel.toggleButtons[lastMapButtonDown].buttonDown = true; }
                    }
                    else
                    {
                        // Remembers the accepted destination. The movement code uses it as the
                        // target and compares it with currentNode.
                        lastMapButtonDown = i;
                    }
                }
            }
            
            // Every pressed map button refreshes the node info panel when its title or recon text
            // no longer match that node. If several are down, the last one checked is shown.
            for (int i = 0; i < mapPanel.toggleButtons.Count; i++)
            {
                if (mapPanel.toggleButtons[i].buttonDown)
                {

                    // The recon comparison uses originalText. Because the block below sets
                    // originalText to null, this block keeps firing on later frames as long as
                    // originalText differs from the node's reconDescription.
                    if (nodeInfoTitle.objectText != "Sector " + mapPanel.toggleButtons[i].objectText 
                        || nodeInfoRecon.originalText != controller.controllerGame.campaignData.campaignMapData.mapNodes[i].reconDescription)
                    {
                        nodeInfoTitle.objectText = "Sector " + mapPanel.toggleButtons[i].objectText;
                        nodeInfoRecon.objectText = controller.controllerGame.campaignData.campaignMapData.mapNodes[i].reconDescription;
                        // Nulling originalText and clearing both storage panels discards the
                        // previously laid-out recon text and images before the new description is
                        // used.
                        nodeInfoRecon.originalText = null;
                        nodeInfoRecon.storagePanel.interfaceObjects.Clear();
                        nodeInfoRecon.imageStoragePanel.interfaceObjects.Clear();

                        List<Vector3> replacementNums = new List<Vector3>();
                        replacementNums.Add(new Vector3(1f - dialogueMessage.arrowWidth - 0.025f, -1f, 0.025f));


                        // Shows "Visited" or "Unvisited" from the node's visited flag. The flag is
                        // read at the moment the text changes, not on every frame.
                        nodeInfoVisited.visible = true;
                        if (controller.controllerGame.campaignData.campaignMapData.mapNodes[i].visited)    { nodeInfoVisited.objectText = "Visited"; }
                        else                                                                               { nodeInfoVisited.objectText = "Unvisited"; }
                    }
                }
            }

            // The turn counter shifts from green to red as the turn nears idealTurns, which caps
            // the value used.
            float tempTurn = controller.controllerGame.campaignData.currentTurn;
            if (tempTurn > controller.controllerGame.campaignData.campaignMapData.idealTurns)
            {
                tempTurn = controller.controllerGame.campaignData.campaignMapData.idealTurns;
            }
            // The red part is turn / ideal and the green part is (ideal - turn) / ideal. With
            // ideal 20 and turn 5 the color is (0.25, 0.75, 0). From turn 20 on it is pure red.
            turnPanel.textColor = new Color(tempTurn / controller.controllerGame.campaignData.campaignMapData.idealTurns, (controller.controllerGame.campaignData.campaignMapData.idealTurns - tempTurn) / controller.controllerGame.campaignData.campaignMapData.idealTurns, 0f);

            // Turn, ore and credits are written as plain numbers every frame.
            turnPanel.objectText = controller.controllerGame.campaignData.currentTurn.ToString();
            orePanel.objectText = controller.controllerGame.campaignData.campaignFleetData.ore.ToString();
            creditsPanel.objectText = controller.controllerGame.campaignData.campaignFleetData.credits.ToString();
            
            // Counts the allied escort fleets across all quests.
            int numCenterFleets = 0;
            for (int i = 0; i < controller.controllerGame.campaignData.quests.Count; i++)
            {
                for(int j = 0; j < controller.controllerGame.campaignData.quests[i].escortingPlayers.Count; j++)
                {
                    numCenterFleets++;
                }
            }
            // One allied marker stands for every escort fleet. It is hidden unless at least one
            // escort exists below.
            alliedFleetMarker.visible = false;

            int index = 0;
            for (int i = 0; i < controller.controllerGame.campaignData.quests.Count; i++)
            {
                for (int j = 0; j < controller.controllerGame.campaignData.quests[i].escortingPlayers.Count; j++)
                {
                    // The marker shows as soon as any escort is found.
                    alliedFleetMarker.visible = true;
                    index++;
                    float angle = index * MathHelper.TwoPi / numCenterFleets;
                    // The orbit angle advances once per escort in every frame. With two escorts it
                    // turns at 2 radians per second.
                    alliedFleetOrbit += (float)controller.controllerGame.time.ElapsedGameTime.TotalMilliseconds / 1000;
                    angle = alliedFleetOrbit;

                    // Rotates the point (0.05, 0, 0) about the vertical axis by the orbit angle.
                    // Its X and Z components trace a circle of radius 0.05 panel units around the
                    // fleet marker.
                    Matrix world = Matrix.CreateFromYawPitchRoll(angle, 0, 0);
                    Vector3 orbitDir = new Vector3(0.05f, 0f, 0f);
                    Vector3 realResult = new Vector3(0f, 0f, 0f);
                    realResult = Vector3.Transform(orbitDir, world);

                    // X is scaled by the parent's height-to-width ratio so the circle does not
                    // stretch on a wide panel. For a parent 800 by 400 pixels, the X offset is
                    // halved.
                    Vector2 orbitOffset = new Vector2(realResult.X, realResult.Z);
                    orbitOffset.X *= (alliedFleetMarker.parent.pixelDimensions.Y / alliedFleetMarker.parent.pixelDimensions.X);
                    alliedFleetMarker.percentOffset = fleetMarkerPos + (mapPanel.toggleButtons[currentNode].percentDimensions / 2) - (alliedFleetMarker.percentDimensions / 2);
                    // Places the marker on its orbit around the center of the fleet marker. This
                    // uses currentNode as a button index, so currentNode must be a valid node
                    // whenever any escort exists.
                    alliedFleetMarker.percentOffset = orbitOffset + fleetMarkerPos + (mapPanel.toggleButtons[currentNode].percentDimensions / 2) - (alliedFleetMarker.percentDimensions / 2);
                    alliedFleetMarker.posNeedsUpdate = true;
                    // The marker turns yellow when this escort's quest is the selected one. With
                    // several escorts, the last one in the loop decides the color.
                    if (controller.controllerGame.campaignData.selectedQuest == i)
                    {
                        alliedFleetMarker.objectColor = Color.Yellow;
                    }
                    else
                    {
                        alliedFleetMarker.objectColor = Color.White;
                    }
                }
            }

            // Enemy fleet markers and node capture run only while the armada's inner circle is
            // showing.
            if(empireArmadaCircleInner.visible)
            {
                // The enemy orbit angle falls at 1 radian per second, so enemy markers circle the
                // opposite way to the allied one.
                enemyFleetOrbit -= (float)controller.controllerGame.time.ElapsedGameTime.TotalMilliseconds / 1000;
                // Walks the enemy fleet markers by index. Each index is used for the map button,
                // the warning marker and the map node with the same number, so these lists must be
                // at least as long as empireFleetsPanel.
                for(int i = 0; i < empireFleetsPanel.interfaceObjects.Count; i++)
                {
                    // The node center and the armada ellipse are compared in pixel space, using
                    // each object's pixel offset plus half its pixel size.
                    Vector2 nodeCenterModifier = mapPanel.toggleButtons[i].pixelOffset + (mapPanel.toggleButtons[i].pixelDimensions * 0.5f);
                    Vector2 circleCenterModifier = empireArmadaCircleInner.pixelOffset + (empireArmadaCircleInner.pixelDimensions * 0.5f);
                    Vector2 circleRadius = empireArmadaCircleInner.pixelDimensions * 0.5f;
                    bool withinInnerCircle = false;
                    // Standard ellipse test: dx²/rx² + dy²/ry² ≤ 1. With radii 100 and 50 and a
                    // node offset (60, 30) from the center, 0.36 + 0.36 = 0.72, so the node is
                    // inside.
                    if (   (nodeCenterModifier.X - circleCenterModifier.X) * (nodeCenterModifier.X - circleCenterModifier.X) / (circleRadius.X * circleRadius.X)  
                           + (nodeCenterModifier.Y - circleCenterModifier.Y) * (nodeCenterModifier.Y - circleCenterModifier.Y) / (circleRadius.Y * circleRadius.Y) <= 1f) { withinInnerCircle = true; }

                    // The same test against the outer circle tells whether the node lies in next
                    // turn's growth ring.
                    nodeCenterModifier = mapPanel.toggleButtons[i].pixelOffset + (mapPanel.toggleButtons[i].pixelDimensions * 0.5f);
                    circleCenterModifier = empireArmadaCircleOuter.pixelOffset + (empireArmadaCircleOuter.pixelDimensions * 0.5f);
                    circleRadius = empireArmadaCircleOuter.pixelDimensions * 0.5f;
                    bool withinOuterCircle = false;
                    if ((nodeCenterModifier.X - circleCenterModifier.X) * (nodeCenterModifier.X - circleCenterModifier.X) / (circleRadius.X * circleRadius.X)
                           + (nodeCenterModifier.Y - circleCenterModifier.Y) * (nodeCenterModifier.Y - circleCenterModifier.Y) / (circleRadius.Y * circleRadius.Y) <= 1f) { withinOuterCircle = true; }


                    // Nodes inside the armada show an enemy fleet marker that orbits the node.
                    if (withinInnerCircle)
                    {
                        empireFleetsPanel.interfaceObjects[i].visible = true;

                        float firstAngle = index * MathHelper.TwoPi / numCenterFleets;
                        firstAngle = enemyFleetOrbit;

                        Matrix enemyWorld = Matrix.CreateFromYawPitchRoll(firstAngle, 0, 0);
                        // The enemy orbit radius of 0.035 is smaller than the allied 0.05. Its X
                        // is scaled by the allied marker parent's aspect ratio in the same way.
                        Vector3 enemyOrbitDir = new Vector3(0.035f, 0f, 0f);
                        Vector3 enemyRealResult = new Vector3(0f, 0f, 0f);
                        enemyRealResult = Vector3.Transform(enemyOrbitDir, enemyWorld);

                        Vector2 enemyOrbitOffset = new Vector2(enemyRealResult.X, enemyRealResult.Z);
                        enemyOrbitOffset.X *= (alliedFleetMarker.parent.pixelDimensions.Y / alliedFleetMarker.parent.pixelDimensions.X);
                        // The enemy orbit is added to the button's top-left offset, not to its
                        // center.
                        empireFleetsPanel.interfaceObjects[i].percentOffset = enemyOrbitOffset + mapPanel.toggleButtons[i].percentOffset;
                        empireFleetsPanel.interfaceObjects[i].posNeedsUpdate = true;

                        // The last map node is never captured. Every node before it that lies
                        // inside the armada is colored red.
                        if (i < controller.controllerGame.campaignData.campaignMapData.mapNodes.Count-1)
                        {
                            mapPanel.toggleButtons[i].objectColor = Color.Red;
                            // Runs once per node, on the frame it is first captured. After that
                            // its owner is already "armada".
                            if (controller.controllerGame.campaignData.campaignMapData.mapNodes[i].owner != "armada")
                            {
                                controller.controllerGame.campaignData.campaignMapData.mapNodes[i].owner = "armada";
                                // The node the fleet currently occupies keeps its data and only
                                // changes owner. Replacing it would discard the encounter in
                                // progress.
                                if(i != currentNode)
                                {
                                    int previousIndex = controller.controllerGame.campaignData.campaignMapData.mapNodes[i].index;
                                    Vector2 previousPosition = controller.controllerGame.campaignData.campaignMapData.mapNodes[i].position;
                                    int previousSeed = controller.controllerGame.campaignData.campaignMapData.mapNodes[i].seed;
                                    // Any other captured node is rebuilt from scratch. Only its
                                    // index, position and seed carry over, and it is
                                    // re-initialized with the previous seed and owner "armada".
                                    controller.controllerGame.campaignData.campaignMapData.mapNodes[i] = new CampaignNodeData();
                                    controller.controllerGame.campaignData.campaignMapData.mapNodes[i].owner = "armada";
                                    controller.controllerGame.campaignData.campaignMapData.mapNodes[i].index = previousIndex;
                                    controller.controllerGame.campaignData.campaignMapData.mapNodes[i].position = previousPosition;
                                    controller.controllerGame.campaignData.campaignMapData.mapNodes[i].InitCampaignNode(controller.controllerGame, previousSeed, true, null, false, "null", true);
                                }
                            }
                            // Captured nodes are marked unvisited on every frame. On arrival, the
                            // check in the movement code then treats them as needing setup again.
                            controller.controllerGame.campaignData.campaignMapData.mapNodes[i].visited = false;
                        }
                    }
                    else { empireFleetsPanel.interfaceObjects[i].visible = false; }


                    // Nodes in the ring between the inner and outer circles, which the armada will
                    // reach next turn, show a warning marker.
                    if (withinOuterCircle && !withinInnerCircle)
                    {
                        empireFleetsWarningPanel.interfaceObjects[i].visible = true;
                        // The warning alpha follows the fleet pulse. It is 0.65 at pulse 0 and
                        // 0.65 × 0.25 = 0.1625 at pulse 0.5.
                        empireFleetsWarningPanel.interfaceObjects[i].alpha = 0.65f * (1f - fleetNodePulse * 1.5f);
                    }
                    else { empireFleetsWarningPanel.interfaceObjects[i].visible = false; }
                }
            }
            else
            {
                // Without the armada, every enemy marker and warning marker is hidden. Both panels
                // are walked with the first panel's count.
                for (int i = 0; i < empireFleetsPanel.interfaceObjects.Count; i++)
                {
                    empireFleetsPanel.interfaceObjects[i].visible = false;
                    empireFleetsWarningPanel.interfaceObjects[i].visible = false;
                }
            }

            // A selection equal to the current node is not a move, so any pending move is
            // cancelled.
            if (currentNode == lastMapButtonDown)
            {
                moveFleet = false;
            }

            // The move runs while the battle panel is closed. The warning about having no units is
            // hidden for the whole trip.
            if (moveFleet && !displayBattlePanel)
            {
                noUnitsWarningPanel.visible = false;
                // The route is set up only on the first frame of a move.
                if (!startedMoving)
                {
                    // The direction comes from the node positions. moveSpeed is the full distance,
                    // so moving at moveSpeed per second covers the whole route in one second of
                    // motion.
                    moveDirection = controller.controllerGame.campaignData.campaignMapData.mapNodes[lastMapButtonDown].position - controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].position;
                    moveSpeed = moveDirection.Length();
                    moveDirection.Normalize();
                    startedMoving = true;
                }

                // The marker advances only while moveTimer is at least 0.5. For example, a timer
                // starting at 1.5 gives one second of motion, the full distance, and then half a
                // second of standing before arrival.
                if (moveTimer >= 0.5f)
                {
                    // Advances the marker by direction × speed × elapsed seconds.
                    fleetMarkerPos += Vector2.Multiply(moveDirection, ((float)(moveSpeed * (controller.controllerGame.time.ElapsedGameTime.TotalMilliseconds / 1000))));

                    // Leaves a trail dot when trailTimer runs out. The timer is reset to 0.01
                    // seconds, so a dot appears on nearly every frame of motion.
                    if (trailTimer <= 0f)
                    {
                        InterfacePanel tempPanel = new InterfacePanel();
                        tempPanel.Init(interfaceName, "tempTrail", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight,
                            (fleetMarkerPos + (mapPanel.toggleButtons[currentNode].percentDimensions / 2) - ((mapNodeDimensions*fleetNodeScale)/2)).X,
                            (fleetMarkerPos + (mapPanel.toggleButtons[currentNode].percentDimensions / 2) - ((mapNodeDimensions*fleetNodeScale)/2)).Y,
                             mapNodeDimensions.X*fleetNodeScale, mapNodeDimensions.Y*fleetNodeScale, "MM\\NodeMarkerUp",
                             trailPanel, controller);
                        // Trail dots are lime at alpha 0.25 and sit on the marker's center, using
                        // the same centering as the fleet marker.
                        tempPanel.objectColor = Color.Lime;
                        tempPanel.alpha = 0.25f;

                        tempPanel.percentOffset = fleetMarkerPos + (mapPanel.toggleButtons[currentNode].percentDimensions / 2) - (tempPanel.percentDimensions / 2);
                        tempPanel.posNeedsUpdate = true;
                        trailPanel.interfaceObjects.Add(tempPanel);

                        // The trail timer counts down below, in the same frame.
                        trailTimer = 0.01f;
                    }
                }

                // Every trail dot fades by 0.5 alpha per second. A new dot at 0.25 is transparent
                // after about half a second.
                for(int i = 0; i < trailPanel.interfaceObjects.Count; i++)
                {
                    trailPanel.interfaceObjects[i].alpha -= (float)(0.5 * (controller.controllerGame.time.ElapsedGameTime.TotalMilliseconds / 1000));
                }

                // Both timers count down in real seconds from the frame's elapsed time.
                trailTimer -= (float)(controller.controllerGame.time.ElapsedGameTime.TotalMilliseconds / 1000);
                moveTimer -= (float)(controller.controllerGame.time.ElapsedGameTime.TotalMilliseconds / 1000);
                // Arrival. The selected node becomes the current node, both here and in
                // campaignData, and the campaign is advanced.
                if (moveTimer <= 0f)
                {
                    currentNode = lastMapButtonDown;
                    controller.controllerGame.campaignData.currentNode = currentNode;
                    // The node is set up again if it is unvisited, repeatable, or retriable and
                    // not yet won. The seed is randomSeed + node + zone × 100: seed 1000, node 7,
                    // zone 2 gives 1207. This reads visited before it is set true below, so the
                    // order matters.
                    if (!controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].visited || controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].repeatable
                        || (controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].retriable && !controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].playerWon))
                    {
                        controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].InitCampaignNode(controller.controllerGame, controller.controllerGame.campaignData.randomSeed + currentNode + (controller.controllerGame.campaignData.currentZone * 100), true, null, false, "null", false);
                    }
                    // Repeatable nodes reopen their battle on every visit.
                    if (controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].repeatable) { controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].battleOver = false; }
                    // Every other node gets its dialogue start set for the next visit, using the
                    // same rule as above.
                    for (int i = 0; i < controller.controllerGame.campaignData.campaignMapData.mapNodes.Count; i++)
                    {
                        if (i != currentNode)
                        {
                            // Nodes that would be set up again start at dialogue screen 0.
                            if(!controller.controllerGame.campaignData.campaignMapData.mapNodes[i].visited || controller.controllerGame.campaignData.campaignMapData.mapNodes[i].repeatable 
                                || (controller.controllerGame.campaignData.campaignMapData.mapNodes[i].retriable && !controller.controllerGame.campaignData.campaignMapData.mapNodes[i].playerWon))
                            {
                                controller.controllerGame.campaignData.campaignMapData.mapNodes[i].currentDialogueScreen = 0;
                            }
                            else
                            {
                                // Nodes that would not be set up again jump to their last dialogue
                                // screen. For a node with no screens this gives -1.
                                controller.controllerGame.campaignData.campaignMapData.mapNodes[i].currentDialogueScreen = controller.controllerGame.campaignData.campaignMapData.mapNodes[i].dialogueScreens.Count-1;
                            }
                            
                        }
                    }

                    // Hides the node info "Visited" label until a node button is pressed again.
                    nodeInfoVisited.visible = false;

                    // Sets the node's visited flag only after the set-up check and the dialogue
                    // reset that both read it.
                    controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].visited = true;
                    moveFleet = false;
                    startedMoving = false;
                    trailPanel.interfaceObjects.Clear();
                    // The new visit feeds the armada start-node draw and the travelled-route
                    // highlighting.
                    controller.controllerGame.campaignData.campaignMapData.visitedNodes.Add(currentNode);
                    // Each arrival costs one turn. Every quest's own turn counter advances with
                    // it.
                    controller.controllerGame.campaignData.currentTurn++;
                    for (int i = 0; i < controller.controllerGame.campaignData.quests.Count; i++) { controller.controllerGame.campaignData.quests[i].turnCount++; }
                    // Each store unit on this node gets an id of NextNewCampaignUnitID() plus its
                    // list position. The method is called once per unit.
                    for (int i = 0; i < controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].storeUnitList.Count; i++)
                    {
                        controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].storeUnitList[i].id = controller.controllerGame.NextNewCampaignUnitID() + i;
                    }
                    // The node's enemy fleet is set up with the turn number that already includes
                    // this move.
                    controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].SetupEnemyFleet(controller.controllerGame, controller.controllerGame.campaignData.currentTurn);
                }
            }

            // Once the quest dialogue closes, the flag is cleared, so the next dialogue loads
            // fresh content.
            if (!displayQuestDialogue) { questMenuUpdated = false; }
            // Loads the quest dialogue content once per opening. questMenuUpdated blocks reloads
            // on later frames until a choice clears it.
            if (displayQuestDialogue && !questMenuUpdated)
            {
                int questIndex = -1;
                // Picks the last quest flagged currentlyDisplayed. If none is flagged, nothing
                // loads and this check runs again next frame.
                for (int i = 0; i < controller.controllerGame.campaignData.quests.Count; i++) { if (controller.controllerGame.campaignData.quests[i].currentlyDisplayed) { questIndex = i; } }
                if (questIndex != -1)
                {
                    questMenuUpdated = true;
                    // Quest numbers shown to the player start at 1.
                    questDialogueTitle.objectText = "Quest " + (questIndex + 1);

                    if (controller.controllerGame.campaignData.quests[questIndex].questWon)
                    {

                        // The message comes from the quest's won or lost screen list, at its
                        // currentDialogueScreen. An empty list closes the dialogue.
                        if (controller.controllerGame.campaignData.quests[questIndex].dialogueScreensWon.Count > 0)
                        {
                            questDialogueMessage.imageObjectText = controller.controllerGame.campaignData.quests[questIndex].dialogueScreensWon[controller.controllerGame.campaignData.quests[questIndex].currentDialogueScreen].eventImageDescription;
                            questDialogueMessage.objectText = controller.controllerGame.campaignData.quests[questIndex].dialogueScreensWon[controller.controllerGame.campaignData.quests[questIndex].currentDialogueScreen].eventDescription;
                            questDialogueMessage.originalText = null;
                        }
                        else { displayQuestDialogue = false; }
                    }
                    else
                    {
                        if (controller.controllerGame.campaignData.quests[questIndex].dialogueScreensLost.Count > 0)
                        {
                            questDialogueMessage.imageObjectText = controller.controllerGame.campaignData.quests[questIndex].dialogueScreensLost[controller.controllerGame.campaignData.quests[questIndex].currentDialogueScreen].eventImageDescription;
                            questDialogueMessage.objectText = controller.controllerGame.campaignData.quests[questIndex].dialogueScreensLost[controller.controllerGame.campaignData.quests[questIndex].currentDialogueScreen].eventDescription;
                            questDialogueMessage.originalText = null;
                        }
                        else { displayQuestDialogue = false; }
                    }

                    // Clearing both storage panels discards the previously laid-out text and
                    // images, so the new message replaces them.
                    questDialogueMessage.storagePanel.interfaceObjects.Clear();
                    questDialogueMessage.imageStoragePanel.interfaceObjects.Clear();

                    List<Vector3> replacementNums = new List<Vector3>();
                    replacementNums.Add(new Vector3(1f - questDialogueMessage.arrowWidth - 0.025f, -1f, 0.025f));
                    replacementNums.Add(new Vector3(1f - questDialogueMessage.arrowWidth - 0.5f, -1f, 0.5f));
                    replacementNums.Add(new Vector3(1f, -1f, 0f));
                    replacementNums.Add(new Vector3(0.5f, -1f, 0.5f));
                    replacementNums.Add(new Vector3(0.5f, -1f, 0.5f));
                    replacementNums.Add(new Vector3(0.5f, -1f, 0.5f));
                    replacementNums.Add(new Vector3(0.5f, -1f, 0.5f));
                    replacementNums.Add(new Vector3(0.5f, -1f, 0.5f));
                    replacementNums.Add(new Vector3(0.9f, -1f, 0f));
                    
                    if (controller.controllerGame.campaignData.quests[questIndex].questWon)
                    {
                        if (controller.controllerGame.campaignData.quests[questIndex].dialogueScreensWon.Count > 0)
                        {
                            // The option texts of the current screen are copied into the quest's
                            // currentDialogueOptions, in the same order as the options. An empty
                            // list closes the dialogue here as well.
                            controller.controllerGame.campaignData.quests[questIndex].currentDialogueOptions.Clear();
                            for (int i = 0; i < controller.controllerGame.campaignData.quests[questIndex].dialogueScreensWon[controller.controllerGame.campaignData.quests[questIndex].currentDialogueScreen].dialogueOptions.Count; i++)
                            {
                                controller.controllerGame.campaignData.quests[questIndex].currentDialogueOptions.Add(controller.controllerGame.campaignData.quests[questIndex].dialogueScreensWon[controller.controllerGame.campaignData.quests[questIndex].currentDialogueScreen].dialogueOptions[i].optionText);
                            }
                        }
                        else { displayQuestDialogue = false; }
                    }
                    else
                    {
                        if (controller.controllerGame.campaignData.quests[questIndex].dialogueScreensLost.Count > 0)
                        {
                            controller.controllerGame.campaignData.quests[questIndex].currentDialogueOptions.Clear();
                            for (int i = 0; i < controller.controllerGame.campaignData.quests[questIndex].dialogueScreensLost[controller.controllerGame.campaignData.quests[questIndex].currentDialogueScreen].dialogueOptions.Count; i++)
                            {
                                controller.controllerGame.campaignData.quests[questIndex].currentDialogueOptions.Add(controller.controllerGame.campaignData.quests[questIndex].dialogueScreensLost[controller.controllerGame.campaignData.quests[questIndex].currentDialogueScreen].dialogueOptions[i].optionText);
                            }
                        }
                        else { displayQuestDialogue = false; }
                    }
                    

                    // The option panel's stored objects are cleared too, so the new options
                    // replace the old ones.
                    questDialogueOptions.storagePanel.interfaceObjects.Clear();
                    questDialogueOptions.imageStoragePanel.interfaceObjects.Clear();
                }
            }

            // From here on currentNode is used directly as an index into mapNodes. If the node's
            // dialogue screen points past its list, and is not -1, the node is set up again.
            if (controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].currentDialogueScreen != -1 && controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].currentDialogueScreen >= controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].dialogueScreens.Count)
            {
                controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].InitCampaignNode(controller.controllerGame, controller.controllerGame.campaignData.randomSeed + currentNode + (controller.controllerGame.campaignData.currentZone*100), true, null, false, "null", false);
                // Setting previousNode to a different value makes the next check reopen the node
                // dialogue for the rebuilt node.
                previousNode = currentNode - 1;
            }
            // The node dialogue opens when the current node differs from the node last shown. It
            // also opens when node dialogue is displayed but dialogueTitle still holds the text
            // "Title".
            if ( previousNode != currentNode || (dialogueTitle.objectText == "Title" && displayNodeDialogue))
            {
                displayNodeDialogue = true;
                previousNode = currentNode;
                for(int i = 0; i < mapPanel.toggleButtons.Count; i++)
                {
                    // All map node buttons are disabled while the dialogue opens, so no move can
                    // be picked during it. This method does not re-enable them.
                    mapPanel.toggleButtons[i].buttonDisabled = true;
                }

                // The title uses the raw node index, for example "Sector 7".
                dialogueTitle.objectText = "Sector " + currentNode.ToString();

                // Message text and image come from the node's current dialogue screen, when the
                // node has any screens.
                if (controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].dialogueScreens.Count > 0)
                {
                    dialogueMessage.imageObjectText = controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].dialogueScreens[controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].currentDialogueScreen].eventImageDescription;
                    dialogueMessage.objectText = controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].dialogueScreens[controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].currentDialogueScreen].eventDescription;
                    dialogueMessage.originalText = null;
                }


                // Clearing the message panels discards the old layout, so the new message replaces
                // it.
                dialogueMessage.storagePanel.interfaceObjects.Clear();
                dialogueMessage.imageStoragePanel.interfaceObjects.Clear();

                List<Vector3> replacementNums = new List<Vector3>();
                replacementNums.Add(new Vector3(1f - dialogueMessage.arrowWidth - 0.025f, -1f, 0.025f));
                replacementNums.Add(new Vector3(1f - dialogueMessage.arrowWidth - 0.5f, -1f, 0.5f));
                replacementNums.Add(new Vector3(1f, -1f, 0f));
                replacementNums.Add(new Vector3(0.5f, -1f, 0.5f));
                replacementNums.Add(new Vector3(0.5f, -1f, 0.5f));
                replacementNums.Add(new Vector3(0.5f, -1f, 0.5f));
                replacementNums.Add(new Vector3(0.5f, -1f, 0.5f));
                replacementNums.Add(new Vector3(0.5f, -1f, 0.5f));
                replacementNums.Add(new Vector3(0.9f, -1f, 0f));

                // The option texts are copied into campaignData.currentDialogueOptions.
                if (controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].dialogueScreens.Count > 0)
                {
                    controller.controllerGame.campaignData.currentDialogueOptions.Clear();
                    for (int i = 0; i < controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].dialogueScreens[controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].currentDialogueScreen].dialogueOptions.Count; i++)
                    {
                        controller.controllerGame.campaignData.currentDialogueOptions.Add(controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].dialogueScreens[controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].currentDialogueScreen].dialogueOptions[i].optionText);
                    }
                }

                dialogueOptions.storagePanel.interfaceObjects.Clear();
                dialogueOptions.imageStoragePanel.interfaceObjects.Clear();

                // The campaign is saved each time a node dialogue opens. SaveCampaign gets 0 in
                // tutorial zones and 1 otherwise.
                if (controller.controllerGame.campaignData.zoneType == "tutorial") { controller.controllerGame.SaveCampaign(0); }
                else { controller.controllerGame.SaveCampaign(1); }
            }

            // Finds which enemy faction portrait, if any, is shown in the node message. The string
            // "null" means none was found.
            enemyFactionInfoImageFile = "null";
            // Searches two levels below each object in the message's image panel. The last
            // matching texture found wins.
            for (int i = 0; i < dialogueMessage.imageStoragePanel.interfaceObjects.Count; i++)
            {
                for (int j = 0; j < dialogueMessage.imageStoragePanel.interfaceObjects[i].interfaceObjects.Count; j++)
                {
                    // A match is one of seven texture names, four "TI\\Pirate" and three
                    // "TI\\Corp". The faction info text below is keyed on the same names.
                    if (dialogueMessage.imageStoragePanel.interfaceObjects[i].interfaceObjects[j].textureFileName == "TI\\Pirate1"
                       || dialogueMessage.imageStoragePanel.interfaceObjects[i].interfaceObjects[j].textureFileName == "TI\\Pirate2"
                          || dialogueMessage.imageStoragePanel.interfaceObjects[i].interfaceObjects[j].textureFileName == "TI\\Pirate3"
                          || dialogueMessage.imageStoragePanel.interfaceObjects[i].interfaceObjects[j].textureFileName == "TI\\Pirate4"
                          || dialogueMessage.imageStoragePanel.interfaceObjects[i].interfaceObjects[j].textureFileName == "TI\\Corp1"
                          || dialogueMessage.imageStoragePanel.interfaceObjects[i].interfaceObjects[j].textureFileName == "TI\\Corp2"
                          || dialogueMessage.imageStoragePanel.interfaceObjects[i].interfaceObjects[j].textureFileName == "TI\\Corp3")
                    {
                        enemyFactionInfoImageFile = dialogueMessage.imageStoragePanel.interfaceObjects[i].interfaceObjects[j].textureFileName;
                    }
                    // The same names are also checked one level deeper, on each child's own
                    // children.
                    for (int k = 0; k < dialogueMessage.imageStoragePanel.interfaceObjects[i].interfaceObjects[j].interfaceObjects.Count; k++)
                    {
                        if (dialogueMessage.imageStoragePanel.interfaceObjects[i].interfaceObjects[j].interfaceObjects[k].textureFileName == "TI\\Pirate1"
                          || dialogueMessage.imageStoragePanel.interfaceObjects[i].interfaceObjects[j].interfaceObjects[k].textureFileName == "TI\\Pirate2"
                          || dialogueMessage.imageStoragePanel.interfaceObjects[i].interfaceObjects[j].interfaceObjects[k].textureFileName == "TI\\Pirate3"
                          || dialogueMessage.imageStoragePanel.interfaceObjects[i].interfaceObjects[j].interfaceObjects[k].textureFileName == "TI\\Pirate4"
                          || dialogueMessage.imageStoragePanel.interfaceObjects[i].interfaceObjects[j].interfaceObjects[k].textureFileName == "TI\\Corp1"
                          || dialogueMessage.imageStoragePanel.interfaceObjects[i].interfaceObjects[j].interfaceObjects[k].textureFileName == "TI\\Corp2"
                          || dialogueMessage.imageStoragePanel.interfaceObjects[i].interfaceObjects[j].interfaceObjects[k].textureFileName == "TI\\Corp3")
                        {
                            enemyFactionInfoImageFile = dialogueMessage.imageStoragePanel.interfaceObjects[i].interfaceObjects[j].interfaceObjects[k].textureFileName;

                        }
                    }
                }
            }

            // The faction info control shows only when a portrait was found.
            if (enemyFactionInfoImageFile != "null") { dialogueFactionInfo.visible = true; }
            else { dialogueFactionInfo.visible = false; }
            

            // All four store and result panels are hidden first. At most one is re-shown from the
            // current dialogue screen's specialType.
            shipStore.visible = false;
            shipStore2.visible = false;
            repairStore.visible = false;
            battleResults.visible = false;
            // When the node has no current screen (-1), storeTypeVisible keeps the value from an
            // earlier frame.
            if (controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].currentDialogueScreen != -1)
            {
                storeTypeVisible = controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].dialogueScreens[controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].currentDialogueScreen].specialType;
            }
            // "purchaseShips1" and "purchaseShips2" open the first and second ship stores.
            if (storeTypeVisible == "purchaseShips1")
            {
                shipStore.visible = true;
            }
            if (storeTypeVisible == "purchaseShips2")
            {
                shipStore2.visible = true;
            }
            // The repair store is flagged to reset its repairs only on the frame it appears.
            // tempLastRepairStorVisibility remembers whether it was shown on the previous frame.
            if (storeTypeVisible == "repairShips1")
            {
                // A repair store that stays open does not reset its repairs again on later frames.
                if(!tempLastRepairStorVisibility) { repairStore.resetRepairsAtStart = true; }
                tempLastRepairStorVisibility = true;
                repairStore.visible = true;
            }
            else { tempLastRepairStorVisibility = false; }
            if (storeTypeVisible == "battleResults")
            {
                battleResults.visible = true;
            }


            // Node dialogue keys are read only while the node dialogue is open, the flagship panel
            // is closed, no quest dialogue is shown, and no number key was held at the end of the
            // previous frame.
            if (displayNodeDialogue && !displayFlagshipPanel && !dialogueNumKeyDown && !displayQuestDialogue)
            {
                if(controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].currentDialogueScreen >= 0)
                {
                    // The number of options on the current screen limits which keys count.
                    // Pressing 4 on a three-option screen is ignored.
                    int lastChoice = controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].dialogueScreens[controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].currentDialogueScreen].dialogueOptions.Count;
              
                    // Keys 1 to 9 are tested in order, so if several are held the highest valid
                    // one wins. Setting dialogueNumKeyDown also stops the quest block below from
                    // taking the same press in this frame.
                    if (Keyboard.GetState().IsKeyDown(Keys.D1) && lastChoice >= 1) { dialogueChoice = 1; dialogueNumKeyDown = true; }
                    if (Keyboard.GetState().IsKeyDown(Keys.D2) && lastChoice >= 2) { dialogueChoice = 2; dialogueNumKeyDown = true; }
                    if (Keyboard.GetState().IsKeyDown(Keys.D3) && lastChoice >= 3) { dialogueChoice = 3; dialogueNumKeyDown = true; }
                    if (Keyboard.GetState().IsKeyDown(Keys.D4) && lastChoice >= 4) { dialogueChoice = 4; dialogueNumKeyDown = true; }
                    if (Keyboard.GetState().IsKeyDown(Keys.D5) && lastChoice >= 5) { dialogueChoice = 5; dialogueNumKeyDown = true; }
                    if (Keyboard.GetState().IsKeyDown(Keys.D6) && lastChoice >= 6) { dialogueChoice = 6; dialogueNumKeyDown = true; }
                    if (Keyboard.GetState().IsKeyDown(Keys.D7) && lastChoice >= 7) { dialogueChoice = 7; dialogueNumKeyDown = true; }
                    if (Keyboard.GetState().IsKeyDown(Keys.D8) && lastChoice >= 8) { dialogueChoice = 8; dialogueNumKeyDown = true; }
                    if (Keyboard.GetState().IsKeyDown(Keys.D9) && lastChoice >= 9) { dialogueChoice = 9; dialogueNumKeyDown = true; }

                    // A choice equal to currentKeyDown is dropped. Otherwise it is remembered. The
                    // same number is accepted again only after a frame in which this block ran
                    // with no key chosen.
                    if (currentKeyDown == dialogueChoice) { dialogueChoice = 0; }
                    else { currentKeyDown = dialogueChoice; }
                }

                // Acts on the chosen option, numbered from 1, so option index dialogueChoice - 1.
                if (dialogueChoice != 0)
                {
                    
                    // A zone change needs both the option's nextZone flag and the exact option
                    // text "1. Continue to Next Zone". It only sets moveToNewZone; the switch
                    // happens at the end of the method.
                    if (controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].dialogueScreens.Count > 0 
                        && controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].currentDialogueScreen >= 0
                        && controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].dialogueScreens[controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].currentDialogueScreen].dialogueOptions[dialogueChoice-1].nextZone
                        && controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].dialogueScreens[controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].currentDialogueScreen].dialogueOptions[dialogueChoice-1].optionText == "1. Continue to Next Zone")
                    {
                        moveToNewZone = true;
                    }

                    // The last choice is stored in campaignData.
                    controller.controllerGame.campaignData.lastDialogueChoice = dialogueChoice;
                    string returnType = "null";
                    if (controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].dialogueScreens.Count > 0 && controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].currentDialogueScreen >= 0)
                    {
                        string resultType = controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].dialogueScreens[controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].currentDialogueScreen].dialogueOptions[dialogueChoice-1].resultType;

                        // Every choice in the same turn uses the seed randomSeed + currentTurn.
                        // Repeating a choice within a turn passes the same seed.
                        int seed = controller.controllerGame.campaignData.randomSeed + controller.controllerGame.campaignData.currentTurn;
                        returnType = controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].dialogueScreens[controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].currentDialogueScreen].dialogueOptions[dialogueChoice-1].GetReturnType(this, seed);

                        // Choosing a battle saves the campaign after GetReturnType has run, with
                        // the same 0 or 1 argument as when the dialogue opened.
                        if (resultType == "battle")
                        {
                            if (controller.controllerGame.campaignData.zoneType == "tutorial") { controller.controllerGame.SaveCampaign(0);}
                            else { controller.controllerGame.SaveCampaign(1); }
                        }
                    }

                    // Cleared after use, so the choice is acted on only once.
                    dialogueChoice = 0;
                }
            }

            // Quest dialogue keys use the same held-key gate. This block does not use the
            // currentKeyDown filter.
            if (displayQuestDialogue && !displayFlagshipPanel && !dialogueNumKeyDown)
            {
                int questDis = 0;
                // Uses the last quest flagged currentlyDisplayed, or quest 0 if none is. The quest
                // list must not be empty while displayQuestDialogue is set.
                for (int i = 0; i < controller.controllerGame.campaignData.quests.Count; i++) { if (controller.controllerGame.campaignData.quests[i].currentlyDisplayed) { questDis = i; } }
                // Stays 0 when the won or lost list is empty, so no key is accepted.
                int lastChoice = 0;
                if (controller.controllerGame.campaignData.quests[questDis].questWon)
                {
                    if (controller.controllerGame.campaignData.quests[questDis].dialogueScreensWon.Count > 0) { lastChoice = controller.controllerGame.campaignData.quests[questDis].dialogueScreensWon[controller.controllerGame.campaignData.quests[questDis].currentDialogueScreen].dialogueOptions.Count; }
                }
                else
                {
                    if (controller.controllerGame.campaignData.quests[questDis].dialogueScreensLost.Count > 0) { lastChoice = controller.controllerGame.campaignData.quests[questDis].dialogueScreensLost[controller.controllerGame.campaignData.quests[questDis].currentDialogueScreen].dialogueOptions.Count; }
                }

                // The highest held valid key wins, and it is stored on the quest itself.
                if (Keyboard.GetState().IsKeyDown(Keys.D1) && lastChoice >= 1) { controller.controllerGame.campaignData.quests[questDis].dialogueChoice = 1; dialogueNumKeyDown = true; }
                if (Keyboard.GetState().IsKeyDown(Keys.D2) && lastChoice >= 2) { controller.controllerGame.campaignData.quests[questDis].dialogueChoice = 2; dialogueNumKeyDown = true; }
                if (Keyboard.GetState().IsKeyDown(Keys.D3) && lastChoice >= 3) { controller.controllerGame.campaignData.quests[questDis].dialogueChoice = 3; dialogueNumKeyDown = true; }
                if (Keyboard.GetState().IsKeyDown(Keys.D4) && lastChoice >= 4) { controller.controllerGame.campaignData.quests[questDis].dialogueChoice = 4; dialogueNumKeyDown = true; }
                if (Keyboard.GetState().IsKeyDown(Keys.D5) && lastChoice >= 5) { controller.controllerGame.campaignData.quests[questDis].dialogueChoice = 5; dialogueNumKeyDown = true; }
                if (Keyboard.GetState().IsKeyDown(Keys.D6) && lastChoice >= 6) { controller.controllerGame.campaignData.quests[questDis].dialogueChoice = 6; dialogueNumKeyDown = true; }
                if (Keyboard.GetState().IsKeyDown(Keys.D7) && lastChoice >= 7) { controller.controllerGame.campaignData.quests[questDis].dialogueChoice = 7; dialogueNumKeyDown = true; }
                if (Keyboard.GetState().IsKeyDown(Keys.D8) && lastChoice >= 8) { controller.controllerGame.campaignData.quests[questDis].dialogueChoice = 8; dialogueNumKeyDown = true; }
                if (Keyboard.GetState().IsKeyDown(Keys.D9) && lastChoice >= 9) { controller.controllerGame.campaignData.quests[questDis].dialogueChoice = 9; dialogueNumKeyDown = true; }

                string returnType = "null";
                // A choice runs GetQuestReturnType on the matching won or lost option, with the
                // per-turn seed. Clearing questMenuUpdated makes the quest message reload on the
                // next frame.
                if (controller.controllerGame.campaignData.quests[questDis].dialogueChoice != 0)
                {
                    if (controller.controllerGame.campaignData.quests[questDis].questWon)
                    {
                        if (controller.controllerGame.campaignData.quests[questDis].dialogueScreensWon.Count > 0)
                        {
                            int seed = controller.controllerGame.campaignData.randomSeed + controller.controllerGame.campaignData.currentTurn;
                            returnType = controller.controllerGame.campaignData.quests[questDis].dialogueScreensWon[controller.controllerGame.campaignData.quests[questDis].currentDialogueScreen].dialogueOptions[controller.controllerGame.campaignData.quests[questDis].dialogueChoice - 1].GetQuestReturnType(this, seed);

                            questMenuUpdated = false;
                        }
                        else { displayQuestDialogue = false; returnType = "remove"; }
                    }
                    else
                    {
                        if (controller.controllerGame.campaignData.quests[questDis].dialogueScreensLost.Count > 0)
                        {
                            int seed = controller.controllerGame.campaignData.randomSeed + controller.controllerGame.campaignData.currentTurn;
                            returnType = controller.controllerGame.campaignData.quests[questDis].dialogueScreensLost[controller.controllerGame.campaignData.quests[questDis].currentDialogueScreen].dialogueOptions[controller.controllerGame.campaignData.quests[questDis].dialogueChoice - 1].GetQuestReturnType(this, seed);

                            questMenuUpdated = false;
                        }
                        else { displayQuestDialogue = false; returnType = "remove"; }
                    }
                    
                }
                else
                {
                    // With no choice, a quest whose won or lost list is empty is closed and marked
                    // for removal.
                    if (controller.controllerGame.campaignData.quests[questDis].questWon)
                    {
                        if (controller.controllerGame.campaignData.quests[questDis].dialogueScreensWon.Count <= 0) { displayQuestDialogue = false; returnType = "remove"; }
                    }
                    else
                    {
                        if (controller.controllerGame.campaignData.quests[questDis].dialogueScreensLost.Count <= 0) { displayQuestDialogue = false; returnType = "remove"; }
                    }
                    
                }
                // Cleared so the choice acts only once.
                controller.controllerGame.campaignData.quests[questDis].dialogueChoice = 0;

                // "remove", whether it comes from an empty list or from GetQuestReturnType,
                // deletes the quest and empties the quest scroll list.
                if (returnType == "remove") { controller.controllerGame.campaignData.quests.RemoveAt(questDis); questScroll.storagePanel.interfaceObjects.Clear(); }
            }
            // Recomputed from the live keyboard at the end of each frame. Holding a number key
            // across frames blocks both dialogue blocks on the next frame, so each press acts
            // once.
            dialogueNumKeyDown = false;
            if (Keyboard.GetState().IsKeyDown(Keys.D1)) { dialogueNumKeyDown = true; }
            if (Keyboard.GetState().IsKeyDown(Keys.D2)) { dialogueNumKeyDown = true; }
            if (Keyboard.GetState().IsKeyDown(Keys.D3)) { dialogueNumKeyDown = true; }
            if (Keyboard.GetState().IsKeyDown(Keys.D4)) { dialogueNumKeyDown = true; }
            if (Keyboard.GetState().IsKeyDown(Keys.D5)) { dialogueNumKeyDown = true; }
            if (Keyboard.GetState().IsKeyDown(Keys.D6)) { dialogueNumKeyDown = true; }
            if (Keyboard.GetState().IsKeyDown(Keys.D7)) { dialogueNumKeyDown = true; }
            if (Keyboard.GetState().IsKeyDown(Keys.D8)) { dialogueNumKeyDown = true; }
            if (Keyboard.GetState().IsKeyDown(Keys.D9)) { dialogueNumKeyDown = true; }


            // Enables or disables each option button on the node's current screen according to its
            // conditions.
            if (controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].currentDialogueScreen != -1)
            {
                for (int i = 0; i < controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].dialogueScreens[controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].currentDialogueScreen].dialogueOptions.Count; i++)
                {
                    // An option is allowed only if every condition's CheckIfSatisfied returns
                    // true. An option with no conditions is allowed.
                    bool allow = true;
                    for (int j = 0; j < controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].dialogueScreens[controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].currentDialogueScreen].dialogueOptions[i].conditions.Count; j++)
                    {
                        if (!controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].dialogueScreens[controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].currentDialogueScreen].dialogueOptions[i].conditions[j].CheckIfSatisfied(this))
                        {
                            allow = false;
                        }
                    }

                    // Option buttons are matched to options by objectDataID equal to the option
                    // index.
                    for (int j = 0; j < dialogueOptions.storagePanel.interfaceObjects.Count; j++)
                    {
                        if (dialogueOptions.storagePanel.interfaceObjects[j].objectDataID == i)
                        {
                            // Blocked options are disabled, and their "dialogueOptionText" child
                            // is greyed to (50, 50, 50).
                            if (!allow)
                            {
                                dialogueOptions.storagePanel.interfaceObjects[j].buttonDisabled = true;
                                for (int k = 0; k < dialogueOptions.storagePanel.interfaceObjects[j].interfaceObjects.Count; k++)
                                {
                                    if (dialogueOptions.storagePanel.interfaceObjects[j].interfaceObjects[k].name == "dialogueOptionText") { dialogueOptions.storagePanel.interfaceObjects[j].interfaceObjects[k].textColor = new Color(50,50,50); }
                                }
                            }
                            else
                            {
                                // The text turns white again only when the button goes from
                                // disabled to enabled. Enabled options otherwise keep whatever
                                // text color they already have.
                                if(dialogueOptions.storagePanel.interfaceObjects[j].buttonDisabled)
                                {
                                    for (int k = 0; k < dialogueOptions.storagePanel.interfaceObjects[j].interfaceObjects.Count; k++)
                                    {
                                        if (dialogueOptions.storagePanel.interfaceObjects[j].interfaceObjects[k].name == "dialogueOptionText") { dialogueOptions.storagePanel.interfaceObjects[j].interfaceObjects[k].textColor = new Color(255, 255, 255); }
                                    }
                                }
                                dialogueOptions.storagePanel.interfaceObjects[j].buttonDisabled = false;
                            }
                        }
                    }
                }
            }


            // The quest dialogue, the flagship panel and the faction info all take priority. Any
            // of them hides the node dialogue and the battle panel.
            if (!displayQuestDialogue && !displayFlagshipPanel && !displayFactionInfo)
            {
                nodeDialoguePanel.visible = displayNodeDialogue;
                battlePanel.visible = displayBattlePanel;
            }
            else
            {
                nodeDialoguePanel.visible = false;
                battlePanel.visible = false;
            }

            // The quest dialogue itself gives way to the flagship panel and to faction info.
            if (!displayFlagshipPanel && !displayFactionInfo) { questDialoguePanel.visible = displayQuestDialogue; }
            else { questDialoguePanel.visible = false; }

            // Faction info gives way to the flagship panel.
            if (!displayFlagshipPanel)
            {
                // The faction text is filled only on the frame the panel goes from hidden to
                // shown.
                if (!factionInfoDialoguePanel.visible && displayFactionInfo)
                {
                    // Each of the seven portrait names has its own title, image line and
                    // description. With no match, the previous text stays.
                    if (enemyFactionInfoImageFile == "TI\\Pirate1")
                    {
                        factionInfoDialogueTitle.objectText = "Fire Hawks";
                        factionInfoDialogueMessage.imageObjectText = "[image][6.5][9.5][Pirate1][b][L][.025]\n ";
                        factionInfoDialogueMessage.objectText = "Faction Information: \n"
                            + "A notorious pirate gang operating in the Frontier Zones. They are known to rely primarily on fighters instead of larger ships. Their leader is hotheaded and always eager for a fight.";
                    }

                    if (enemyFactionInfoImageFile == "TI\\Pirate2")
                    {
                        factionInfoDialogueTitle.objectText = "Corsair's Bastion";
                        factionInfoDialogueMessage.imageObjectText = "[image][6.5][9.5][Pirate2][b][L][.025]\n ";
                        factionInfoDialogueMessage.objectText = "Faction Information: \n"
                            + "A pirate faction operating in the Frontier Zones, specializing in defensive tactics. The Corsair's Bastion tend to be cautious when raiding enemy ships but will fanatically defend any sector that the leader considers to be within her territory.";
                    }

                    if (enemyFactionInfoImageFile == "TI\\Pirate3")
                    {
                        factionInfoDialogueTitle.objectText = "Wreckers League";
                        factionInfoDialogueMessage.imageObjectText = "[image][6.5][9.5][Pirate3][b][L][.025]\n ";
                        factionInfoDialogueMessage.objectText = "Faction Information: \n"
                            + "A faction of pirate scavengers, the Wreckers League moves from system to system collecting scrap from destroyed ships. When there are no wrecks to be found, they will blast or shred any ships that would oppose them.";
                    }

                    if (enemyFactionInfoImageFile == "TI\\Pirate4")
                    {
                        factionInfoDialogueTitle.objectText = "Alpha Exiles";
                        factionInfoDialogueMessage.imageObjectText = "[image][6.5][9.5][Pirate4][b][L][.025]\n ";
                        factionInfoDialogueMessage.objectText = "Faction Information: \n"
                            + "A pirate faction originating from the Corporate Zones. The Alpha Exiles were banished to the outer reaches of the frontier. Despite their exile, the pirate faction has managed to maintain financial connections to the core systems and fields high tech weaponry against their enemies.";
                    }

                    if (enemyFactionInfoImageFile == "TI\\Corp1")
                    {
                        factionInfoDialogueTitle.objectText = "Robotic Mining Corp";
                        factionInfoDialogueMessage.imageObjectText = "[image][6.5][9.5][Corp1][b][L][.025]\n ";
                        factionInfoDialogueMessage.objectText = "Faction Information: \n"
                            + "A fully automated corporate faction, controlled by a central computer. The Robotic Mining Corp sends mining stations across the known galaxy and grows its influence by expanding repeatedly and outproducing its rivals.";
                    }

                    if (enemyFactionInfoImageFile == "TI\\Corp2")
                    {
                        factionInfoDialogueTitle.objectText = "Shipyard Corp";
                        factionInfoDialogueMessage.imageObjectText = "[image][6.5][9.5][Corp2][b][L][.025]\n ";
                        factionInfoDialogueMessage.objectText = "Faction Information: \n"
                            + "A ship building corporation that produces civilian and military hardware. Usually willing to deal with any faction for the right price.";
                    }

                    if (enemyFactionInfoImageFile == "TI\\Corp3")
                    {
                        factionInfoDialogueTitle.objectText = "Tech Corp";
                        factionInfoDialogueMessage.imageObjectText = "[image][6.5][9.5][Corp3][b][L][.025]\n ";
                        factionInfoDialogueMessage.objectText = "Faction Information: \n"
                            + "A corporation that deals in technology and advanced ships. Known for using advanced energy weapons, and looking down on other factions.";
                    }

                    // Clearing originalText and both storage panels discards the old faction
                    // layout, so the new text replaces it.
                    factionInfoDialogueMessage.originalText = null;
                    factionInfoDialogueMessage.storagePanel.interfaceObjects.Clear();
                    factionInfoDialogueMessage.imageStoragePanel.interfaceObjects.Clear();
                }

                // The panel is shown whenever displayFactionInfo is set and the flagship panel is
                // closed.
                factionInfoDialoguePanel.visible = displayFactionInfo;

                
            }
            else { factionInfoDialoguePanel.visible = false; }

            // Counts the frames since the battle panel opened, capped at 4, and resets to 0 while
            // it is closed.
            if(!displayBattlePanel) { framesBattlePanelDisplayed = 0; }
            if (displayBattlePanel)
            {
                if(framesBattlePanelDisplayed < 4) { framesBattlePanelDisplayed += 1; }
                // Runs only on the first frame after the battle panel opens.
                if (framesBattlePanelDisplayed == 1)
                {
                    bool containsExcessPanels = false;

                    // If any entry in the right fleet list has a child named "purpleCover", the
                    // whole right list is cleared.
                    if (rightCampaignFleetList.storagePanel.interfaceObjects.Count > 0)
                    {
                        for (int j = 0; j < rightCampaignFleetList.storagePanel.interfaceObjects.Count; j++)
                        {
                            for (int k = 0; k < rightCampaignFleetList.storagePanel.interfaceObjects[j].interfaceObjects.Count; k++)
                            {
                                if (rightCampaignFleetList.storagePanel.interfaceObjects[j].interfaceObjects[k].name == "purpleCover") { containsExcessPanels = true; }
                            }
                        }
                    }

                    if (containsExcessPanels)
                    {
                        rightCampaignFleetList.storagePanel.interfaceObjects.Clear();
                    }

                    // The same check and clear are then done for the left fleet list.
                    containsExcessPanels = false;

                    if (leftCampaignFleetList.storagePanel.interfaceObjects.Count > 0)
                    {
                        for (int j = 0; j < leftCampaignFleetList.storagePanel.interfaceObjects.Count; j++)
                        {
                            for (int k = 0; k < leftCampaignFleetList.storagePanel.interfaceObjects[j].interfaceObjects.Count; k++)
                            {
                                if (leftCampaignFleetList.storagePanel.interfaceObjects[j].interfaceObjects[k].name == "purpleCover") { containsExcessPanels = true; }
                            }
                        }
                    }

                    if (containsExcessPanels)
                    {
                        leftCampaignFleetList.storagePanel.interfaceObjects.Clear();
                    }
                }

                // Title tint: each channel of the fleet color is averaged with 200 using integer
                // division. Red 0 gives 100, and red 255 gives 455 / 2 = 227.
                int tempR = (controller.controllerGame.campaignData.campaignFleetData.color.R + 200) / 2;
                int tempG = (controller.controllerGame.campaignData.campaignFleetData.color.G + 200) / 2;
                int tempB = (controller.controllerGame.campaignData.campaignFleetData.color.B + 200) / 2;

                // The color is assigned only when a channel differs.
                if (leftPlayerTitle.textColor.R != tempR || leftPlayerTitle.textColor.G != tempG || leftPlayerTitle.textColor.B != tempB)
                {
                    leftPlayerTitle.textColor = new Color(tempR, tempG, tempB);
                }

                // The right title takes the same tint from the node's enemy players.
                for (int i = 0; i < controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].enemyPlayers.Count; i++)
                {

                    // Only players whose relationship to "player" is "enemies" tint the title. The
                    // last such player in the list wins.
                    if (controller.controllerGame.level1.getPlayersRelationship("player", controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].enemyPlayers[i].owner) == "enemies")
                    {
                        tempR = (controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].enemyPlayers[i].color.R + 200) / 2;
                        tempG = (controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].enemyPlayers[i].color.G + 200) / 2;
                        tempB = (controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].enemyPlayers[i].color.B + 200) / 2;

                        if (rightPlayerTitle.textColor.R != tempR || rightPlayerTitle.textColor.G != tempG || rightPlayerTitle.textColor.B != tempB)
                        {
                            rightPlayerTitle.textColor = new Color(tempR, tempG, tempB);
                        }
                    }

                }
                
            }

            if (!displayNodeDialogue && !displayBattlePanel && !displayQuestDialogue && currentNode != lastMapButtonDown) { moveFlashingPanel.visible = true; moveFlashingPanel2.visible = true;}
            else { moveFlashingPanel.visible = false; moveFlashingPanel2.visible = false; }


            // Finds the flagship type in use: the last entry of flagshipsList whose type matches
            // the fleet's flagship. If none matches it falls back to 0, so the list must not be
            // empty.
            int tempFlagshipIndex = 0;
            for (int i = 0; i < controller.controllerGame.flagshipsList.Count; i++)
            {
                if (controller.controllerGame.flagshipsList[i].type == controller.controllerGame.campaignData.campaignFleetData.flagship.flagshipType)
                {
                    tempFlagshipIndex = i;
                }
            }
            // Shows the flagship type name, then health, speed and energy.
            flagshipTitle.objectText = controller.controllerGame.flagshipsList[tempFlagshipIndex].type;
            // In the "RogueFleet" interface the health shown is the fleet flagship's current
            // health. Elsewhere it is the type's maximum.
            if (interfaceName == "RogueFleet")
            {
                flagshipHealth.objectText = controller.controllerGame.campaignData.campaignFleetData.flagship.currentHealth.ToString();
            }
            else
            {
                flagshipHealth.objectText = controller.controllerGame.flagshipsList[tempFlagshipIndex].maxHealth.ToString();
            }
            flagshipSpeed.objectText = controller.controllerGame.flagshipsList[tempFlagshipIndex].speed.ToString();
            flagshipEnergy.objectText = controller.controllerGame.flagshipsList[tempFlagshipIndex].maxEnergy.ToString();
            // The health bar compares against this flagship's own maximum health.
            float tempMaxHealth = (float)controller.controllerGame.flagshipsList[tempFlagshipIndex].maxHealth;
            float tempMaxSpeed = 0f;
            float tempMaxEnergy = 0f;
            // Speed and energy bars compare against the highest speed and energy of any flagship
            // type. With speeds 4, 6 and 8 and a selected speed of 6, the bar is 0.75.
            for (int i = 0; i < controller.controllerGame.flagshipsList.Count; i++)
            {
                float tempSpeedComp = controller.controllerGame.flagshipsList[i].speed;
                if(tempSpeedComp > tempMaxSpeed) { tempMaxSpeed = tempSpeedComp; }
                float tempEnergyComp = controller.controllerGame.flagshipsList[i].maxEnergy;
                if (tempEnergyComp > tempMaxEnergy) { tempMaxEnergy = tempEnergyComp; }
            }
            float tempHealthPerc = 1f;
            // In "RogueFleet" the health bar is current over maximum: 300 of 400 gives 0.75.
            // Elsewhere it is the type's maximum over tempMaxHealth, which is that same number, so
            // the bar is 1.
            if(interfaceName == "RogueFleet") { tempHealthPerc = controller.controllerGame.campaignData.campaignFleetData.flagship.currentHealth / (float)controller.controllerGame.flagshipsList[tempFlagshipIndex].maxHealth; }
            else { tempHealthPerc = (float)controller.controllerGame.flagshipsList[tempFlagshipIndex].maxHealth / tempMaxHealth; }
            // Each bar width is written only when it changes, so posNeedsUpdate is raised only
            // then.
            if (flagshipHealthBar.percentDimensions.X != tempHealthPerc) { flagshipHealthBar.percentDimensions.X = tempHealthPerc; flagshipHealthBar.posNeedsUpdate = true; }
            float tempSpeedPerc = (float)controller.controllerGame.flagshipsList[tempFlagshipIndex].speed / tempMaxSpeed;
            if (flagshipSpeedBar.percentDimensions.X != tempSpeedPerc) { flagshipSpeedBar.percentDimensions.X = tempSpeedPerc; flagshipSpeedBar.posNeedsUpdate = true; }
            float tempEnergyPerc = (float)controller.controllerGame.flagshipsList[tempFlagshipIndex].maxEnergy / tempMaxEnergy;
            if (flagshipEnergyBar.percentDimensions.X != tempEnergyPerc) { flagshipEnergyBar.percentDimensions.X = tempEnergyPerc; flagshipEnergyBar.posNeedsUpdate = true; }

            // Battle preview. For each side it sums a health-weighted cost for the total, for the
            // army without buildings, for the fighters, and for cost-weighted multipliers against
            // fighters and frigates.
            if (displayBattlePanel)
            {
                float rightPlayerTotalCost = 0;
                float rightPlayerArmyCost = 0;
                float rightPlayerArmyFightersPerc = 0;
                float rightPlayerArmyVSFighterDamage = 0f;
                float rightPlayerArmyVSFrigateDamage = 0f;

                // The right side takes the node's players that are not in alliesList. Allies are
                // added to the left side further down.
                for (int i = 0; i < controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].enemyPlayers.Count; i++)
                {
                    bool rightPlayerIsAlly = false;
                    for (int j = 0; j < controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].alliesList.Count; j++)
                    {
                        if (controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].enemyPlayers[i].owner == controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].alliesList[j])
                        {
                            rightPlayerIsAlly = true;
                        }
                    }

                    // Each right-side unit is costed and added to the totals.
                    if (!rightPlayerIsAlly)
                    {
                        for (int j = 0; j < controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].enemyPlayers[i].fleetUnits.Count; j++)
                        {
                            // Unit value is its campaign credit cost divided by 10, scaled by its
                            // remaining health fraction. A 300-credit unit at 50 of 100 health
                            // gives 15.
                            float tempCost = 0f;
                            UnitTypeInfo tempUnitInfo = controller.controllerGame.LookupUnitTypeInfo(controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].enemyPlayers[i].fleetUnits[j].type);
                            tempCost = tempUnitInfo.baseCostCreditsCampaign;
                            tempCost /= 10;
                            tempCost *= controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].enemyPlayers[i].fleetUnits[j].currentHealth / tempUnitInfo.maxHealth;
                            rightPlayerTotalCost += tempCost;
                            // Buildings count toward the total only; ships also count toward the
                            // army.
                            if (!tempUnitInfo.isBuilding)
                            {
                                rightPlayerArmyCost += tempCost;
                                if (tempUnitInfo.isFighter)
                                {
                                    rightPlayerArmyFightersPerc += tempCost;
                                }

                                // Multipliers are squared before weighting by cost. A multiplier
                                // of 1.2 adds 1.44 times the unit's cost.
                                rightPlayerArmyVSFighterDamage += (tempUnitInfo.multiplierVSFighters) * (tempUnitInfo.multiplierVSFighters) * tempCost;
                                rightPlayerArmyVSFrigateDamage += (tempUnitInfo.multiplierVSFrigates) * (tempUnitInfo.multiplierVSFrigates) * tempCost;
                            }

                            // Sub-system modules on a unit are costed as units of their own and
                            // added to the same totals.
                            if (controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].enemyPlayers[i].fleetUnits[j].subSystemBuildings.Count > 0)
                            {
                                for (int k = 0; k < controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].enemyPlayers[i].fleetUnits[j].subSystemBuildings.Count; k++)
                                {
                                    // A temporary fleet unit holds the module's type and health.
                                    // Full-health modules use the type's maximum; others use their
                                    // stored health.
                                    CampaignFleetUnit tempFU = new CampaignFleetUnit();
                                    UnitTypeInfo tempUnitType = controller.controllerGame.LookupUnitTypeInfo(controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].enemyPlayers[i].fleetUnits[j].subSystemBuildings[k].type);
                                    tempFU.type = tempUnitType.type;

                                    for (int m = 0; m < controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].enemyPlayers[i].fleetUnits[j].subSystemBuildings[k].fModuleOffsets.Count; m++)
                                    {
                                        tempFU.moduleNodePositions.Add(controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].enemyPlayers[i].fleetUnits[j].subSystemBuildings[k].fModuleOffsets[m]);
                                    }

                                    if (controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].enemyPlayers[i].fleetUnits[j].subSystemBuildings[k].isFullHealth)
                                    {
                                        tempFU.currentHealth = tempUnitType.maxHealth;
                                    }
                                    else
                                    {
                                        tempFU.currentHealth = controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].enemyPlayers[i].fleetUnits[j].subSystemBuildings[k].health;
                                    }

                                    if (controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].enemyPlayers[i].fleetUnits[j].type == "flagship")
                                    {
                                        tempFU.isFlagshipModule = true;
                                    }

                                    tempFU.isWeaponModule = controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].enemyPlayers[i].fleetUnits[j].subSystemBuildings[k].isUnit;

                                    // The module's value uses its own type cost and health
                                    // fraction, in the same way as the units above.
                                    tempCost = 0f;
                                    tempCost = controller.controllerGame.LookupUnitTypeInfo(tempFU.type).baseCostCreditsCampaign;
                                    tempCost /= 10;
                                    tempCost *= tempFU.currentHealth / controller.controllerGame.LookupUnitTypeInfo(tempFU.type).maxHealth;
                                    rightPlayerTotalCost += tempCost;
                                    if (!controller.controllerGame.LookupUnitTypeInfo(tempFU.type).isBuilding)
                                    {
                                        rightPlayerArmyCost += tempCost;

                                        rightPlayerArmyVSFighterDamage += (tempUnitInfo.multiplierVSFighters) * (tempUnitInfo.multiplierVSFighters) * tempCost;
                                        rightPlayerArmyVSFrigateDamage += (tempUnitInfo.multiplierVSFrigates) * (tempUnitInfo.multiplierVSFrigates) * tempCost;
                                    }
                                }
                            }
                        }
                    }
                }
                // Turns the sums into percentages of the army cost. With no army the values stay
                // 0, so fighters show 0% and frigates 100%.
                if (rightPlayerArmyCost > 0f)
                {
                    // For example, fighters worth 50 out of an army of 200 show 25%.
                    rightPlayerArmyFightersPerc = rightPlayerArmyFightersPerc / rightPlayerArmyCost;
                    rightPlayerArmyFightersPerc *= 100;

                    // The multiplier sums become cost-weighted averages of the squared
                    // multipliers, as percentages. An army of only 1.2 multipliers shows 144%.
                    rightPlayerArmyVSFighterDamage = rightPlayerArmyVSFighterDamage / rightPlayerArmyCost;
                    rightPlayerArmyVSFighterDamage *= 100;
                    rightPlayerArmyVSFrigateDamage = rightPlayerArmyVSFrigateDamage / rightPlayerArmyCost;
                    rightPlayerArmyVSFrigateDamage *= 100;
                }
                // The frigate share is 100 minus the truncated fighter share, so the two always
                // add up to 100.
                rightStrengthFighters.objectText = ((int)rightPlayerArmyFightersPerc).ToString() + "%";
                rightStrengthFrigates.objectText = (100 - (int)rightPlayerArmyFightersPerc).ToString() + "%";
                rightStrengthVSFighters.objectText = ((int)rightPlayerArmyVSFighterDamage).ToString() + "%";
                rightStrengthVSFrigates.objectText = ((int)rightPlayerArmyVSFrigateDamage).ToString() + "%";

                float leftPlayerTotalCost = 0f;
                float leftPlayerArmyCost = 0f;
                float leftPlayerArmyFightersPerc = 0;
                float leftPlayerArmyVSFighterDamage = 0f;
                float leftPlayerArmyVSFrigateDamage = 0f;


                // On limited battles the left side counts only the chosen units found in the
                // fleet. Otherwise it counts the units listed in the battle panel's left list.
                if (controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].hasLimitedSupplyAmount
                   || controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].hasLimitedUnitCount)
                {
                    // Each chosen id is matched against fleet unit ids. An id with no fleet unit
                    // adds nothing.
                    for (int i = 0; i < controller.controllerGame.campaignData.chosenUnits.Count; i++)
                    {
                        for (int j = 0; j < controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count; j++)
                        {
                            if (controller.controllerGame.campaignData.chosenUnits[i] == controller.controllerGame.campaignData.campaignFleetData.fleetUnits[j].id)
                            {
                                UnitTypeInfo tempUnitInfo = controller.controllerGame.LookupUnitTypeInfo(controller.controllerGame.campaignData.campaignFleetData.fleetUnits[j].type);
                                // The cost is truncated to a whole number before dividing: 125.7
                                // becomes 125 and then 12.5.
                                float tempCost = (int)tempUnitInfo.baseCostCreditsCampaign;
                                tempCost /= 10;
                                tempCost *= controller.controllerGame.campaignData.campaignFleetData.fleetUnits[j].currentHealth / tempUnitInfo.maxHealth;
                                leftPlayerTotalCost += tempCost;

                                if (!tempUnitInfo.isBuilding)
                                {
                                    leftPlayerArmyCost += tempCost;
                                    if (tempUnitInfo.isFighter)
                                    {
                                        leftPlayerArmyFightersPerc += tempCost;
                                    }
                                    leftPlayerArmyVSFighterDamage += (tempUnitInfo.multiplierVSFighters) * (tempUnitInfo.multiplierVSFighters) * tempCost;
                                    leftPlayerArmyVSFrigateDamage += (tempUnitInfo.multiplierVSFrigates) * (tempUnitInfo.multiplierVSFrigates) * tempCost;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // Without limits, the left fleet list is found by name among the battle
                    // panel's children. Its "campaignUnitButton" entries carry the unit id in
                    // objectDataFloat.
                    for (int j = 0; j < battlePanel.interfaceObjects.Count; j++)
                    {
                        if (battlePanel.interfaceObjects[j].name == "leftCampaignFleetList")
                        {
                            InterfaceScrollPanel tempPanel = (InterfaceScrollPanel)battlePanel.interfaceObjects[j];
                            for (int k = 0; k < tempPanel.storagePanel.interfaceObjects.Count; k++)
                            {
                                if (tempPanel.storagePanel.interfaceObjects[k].name == "campaignUnitButton")
                                {
                                    float tempCostB = 0f;

                                    for (int m = 0; m < controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count; m++)
                                    {
                                        // The id is read by truncating objectDataFloat to int
                                        // before comparing.
                                        if ((int)tempPanel.storagePanel.interfaceObjects[k].objectDataFloat == controller.controllerGame.campaignData.campaignFleetData.fleetUnits[m].id)
                                        {

                                            // Units of type "CommandShip" are left out of the
                                            // left-side strength.
                                            if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[m].type != "CommandShip")
                                            {
                                                UnitTypeInfo tempUnitInfo = controller.controllerGame.LookupUnitTypeInfo(controller.controllerGame.campaignData.campaignFleetData.fleetUnits[m].type);
                                                tempCostB = tempUnitInfo.baseCostCreditsCampaign;
                                                tempCostB /= 10;
                                                tempCostB *= controller.controllerGame.campaignData.campaignFleetData.fleetUnits[m].currentHealth / tempUnitInfo.maxHealth;
                                                leftPlayerTotalCost += tempCostB;
                                                if (!tempUnitInfo.isBuilding)
                                                {
                                                    leftPlayerArmyCost += tempCostB;
                                                    if (tempUnitInfo.isFighter)
                                                    {
                                                        leftPlayerArmyFightersPerc += tempCostB;
                                                    }
                                                    leftPlayerArmyVSFighterDamage += (tempUnitInfo.multiplierVSFighters) * (tempUnitInfo.multiplierVSFighters) * tempCostB;
                                                    leftPlayerArmyVSFrigateDamage += (tempUnitInfo.multiplierVSFrigates) * (tempUnitInfo.multiplierVSFrigates) * tempCostB;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                }

                // Allied players on the node are added to the left side, using the same cost
                // rules.
                for (int i = 0; i < controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].enemyPlayers.Count; i++)
                {
                    bool rightPlayerIsAlly = false;
                    for (int j = 0; j < controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].alliesList.Count; j++)
                    {
                        if (controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].enemyPlayers[i].owner == controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].alliesList[j])
                        {
                            rightPlayerIsAlly = true;
                        }
                    }

                    // Only players found in alliesList count here. The mirror loop above left them
                    // out of the right side.
                    if (rightPlayerIsAlly)
                    {
                        for (int j = 0; j < controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].enemyPlayers[i].fleetUnits.Count; j++)
                        {
                            UnitTypeInfo tempUnitInfo = controller.controllerGame.LookupUnitTypeInfo(controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].enemyPlayers[i].fleetUnits[j].type);
                            float tempCost = 0f;
                            tempCost = tempUnitInfo.baseCostCreditsCampaign;
                            tempCost /= 10;
                            tempCost *= controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].enemyPlayers[i].fleetUnits[j].currentHealth / tempUnitInfo.maxHealth;
                            leftPlayerTotalCost += tempCost;

                            if (!tempUnitInfo.isBuilding)
                            {
                                leftPlayerArmyCost += tempCost;
                                if (tempUnitInfo.isFighter)
                                {
                                    leftPlayerArmyFightersPerc += tempCost;
                                }
                                leftPlayerArmyVSFighterDamage += (tempUnitInfo.multiplierVSFighters) * (tempUnitInfo.multiplierVSFighters) * tempCost;
                                leftPlayerArmyVSFrigateDamage += (tempUnitInfo.multiplierVSFrigates) * (tempUnitInfo.multiplierVSFrigates) * tempCost;
                            }
                        }
                    }
                }
                // Left-side percentages follow the same rules as the right side and stay 0 with no
                // army.
                if (leftPlayerArmyCost > 0f)
                {
                    leftPlayerArmyFightersPerc = leftPlayerArmyFightersPerc / leftPlayerArmyCost;
                    leftPlayerArmyFightersPerc *= 100;

                    leftPlayerArmyVSFighterDamage = leftPlayerArmyVSFighterDamage / leftPlayerArmyCost;
                    leftPlayerArmyVSFighterDamage *= 100;
                    leftPlayerArmyVSFrigateDamage = leftPlayerArmyVSFrigateDamage / leftPlayerArmyCost;
                    leftPlayerArmyVSFrigateDamage *= 100;
                }
                leftStrengthFighters.objectText = ((int)leftPlayerArmyFightersPerc).ToString() + "%";
                leftStrengthFrigates.objectText = (100 - (int)leftPlayerArmyFightersPerc).ToString() + "%";
                leftStrengthVSFighters.objectText = ((int)leftPlayerArmyVSFighterDamage).ToString() + "%";
                leftStrengthVSFrigates.objectText = ((int)leftPlayerArmyVSFrigateDamage).ToString() + "%";

                // Both sides' bars are scaled against the larger total, so the stronger side fills
                // its bar.
                float maxCost = leftPlayerTotalCost;
                if(rightPlayerTotalCost > maxCost) { maxCost = rightPlayerTotalCost; }
                if(maxCost > 0)
                {
                    // Bars grow up from the bottom: offset = 1 - height. Totals of 60 and 120 give
                    // the left bar height 0.5 and offset 0.5. If both totals are 0, the bars keep
                    // their old sizes.
                    leftPlayerTotalBar.percentDimensions.Y = leftPlayerTotalCost / maxCost;
                    leftPlayerTotalBar.percentOffset.Y = 1f - leftPlayerTotalBar.percentDimensions.Y;
                    leftPlayerTotalBar.posNeedsUpdate = true;

                    rightPlayerTotalBar.percentDimensions.Y = rightPlayerTotalCost / maxCost;
                    rightPlayerTotalBar.percentOffset.Y = 1f - rightPlayerTotalBar.percentDimensions.Y;
                    rightPlayerTotalBar.posNeedsUpdate = true;

                    leftPlayerArmyBar.percentDimensions.Y = leftPlayerArmyCost / maxCost;
                    leftPlayerArmyBar.percentOffset.Y = 1f - leftPlayerArmyBar.percentDimensions.Y;
                    leftPlayerArmyBar.posNeedsUpdate = true;

                    rightPlayerArmyBar.percentDimensions.Y = rightPlayerArmyCost / maxCost;
                    rightPlayerArmyBar.percentOffset.Y = 1f - rightPlayerArmyBar.percentDimensions.Y;
                    rightPlayerArmyBar.posNeedsUpdate = true;
                }
            }

            // While the battle panel is open, both strength panels show, and each limit panel
            // follows its node flag.
            if (displayBattlePanel)
            {
                leftFleetStrengthsPanel.visible = true;
                rightFleetStrengthsPanel.visible = true;

                // The supply limit panel shows only on nodes with hasLimitedSupplyAmount; the unit
                // count panel only on nodes with hasLimitedUnitCount.
                if (controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].hasLimitedSupplyAmount) leftUnitLimitPanel.visible = true;
                else leftUnitLimitPanel.visible = false; 
                
                if (controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].hasLimitedUnitCount) leftUnitLimitPanel2.visible = true;
                else leftUnitLimitPanel2.visible = false;
            }

            // Supply-limited battles. Toggled units are added to chosenUnits only while their
            // total cost fits under the node's limit. The supply branch is checked first, so it
            // wins if a node has both limits.
            if (displayBattlePanel && controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].hasLimitedSupplyAmount)
            {
                // The supply limit, in the same cost units as baseCostCreditsCampaign divided by
                // 10.
                int currentLimit = controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].limitedSupplyAmount;
                // The current total counts each chosen unit at full cost, not scaled by health,
                // truncated to an integer. A 125-credit unit adds 12.
                float currentSum = 0f;
                for (int i = 0; i < controller.controllerGame.campaignData.chosenUnits.Count; i++)
                {
                    for (int j = 0; j < controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count; j++)
                    {
                        if (controller.controllerGame.campaignData.chosenUnits[i] == controller.controllerGame.campaignData.campaignFleetData.fleetUnits[j].id)
                        {
                            // The cast truncates each unit's share before it is added.
                            currentSum += (int)(controller.controllerGame.LookupUnitTypeInfo(controller.controllerGame.campaignData.campaignFleetData.fleetUnits[j].type).baseCostCreditsCampaign / 10);
                        }
                    }
                }

                // The cheapest cost among the toggles, or -1 if there are no toggles. It decides
                // below whether any unit could ever fit.
                int minSwitchNumber = -1;
                // Stays true only if every entry in the left list is a unit button with a
                // "Flagship" child. An empty list also leaves it true.
                bool noBlueList = true;
                // Only the panel named "leftCampaignFleetList" is walked.
                for (int j = 0; j < battlePanel.interfaceObjects.Count; j++)
                {
                    if (battlePanel.interfaceObjects[j].name == "leftCampaignFleetList")
                    {
                        InterfaceScrollPanel tempPanel = (InterfaceScrollPanel)battlePanel.interfaceObjects[j];
                        for (int k = 0; k < tempPanel.storagePanel.interfaceObjects.Count; k++)
                        {
                            // Reset for each list entry. Any entry that is not a unit button, or
                            // has no "Flagship" child, sets noBlueList false.
                            bool allowBlueList = false;
                            if (tempPanel.storagePanel.interfaceObjects[k].name == "campaignUnitButton")
                            {
                                for (int m = 0; m < tempPanel.storagePanel.interfaceObjects[k].interfaceObjects.Count; m++)
                                {
                                    // A child whose text is "Flagship" marks the entry as the
                                    // flagship.
                                    if (tempPanel.storagePanel.interfaceObjects[k].interfaceObjects[m].objectText == "Flagship") { allowBlueList = true; }

                                    // The "campaignUnitLimitToggle" child is the per-unit
                                    // selection toggle.
                                    if (tempPanel.storagePanel.interfaceObjects[k].interfaceObjects[m].name == "campaignUnitLimitToggle")
                                    {
                                        InterfaceToggleButton tempButton = (InterfaceToggleButton)tempPanel.storagePanel.interfaceObjects[k].interfaceObjects[m];
                                        // A pressed toggle adds its unit to chosenUnits unless it
                                        // is already there.
                                        if (tempButton.buttonDown)
                                        {
                                            // Set when the unit's id is already in chosenUnits.
                                            bool keeped = false;
                                            for (int n = controller.controllerGame.campaignData.chosenUnits.Count - 1; n >= 0; n--)
                                            {
                                                if (controller.controllerGame.campaignData.chosenUnits[n] == tempPanel.storagePanel.interfaceObjects[k].objectDataFloat) { keeped = true; }
                                            }
                                            // The unit's cost is its credit cost divided by 10,
                                            // without truncation: 125 gives 12.5.
                                            if (!keeped)
                                            {
                                                float extraSum = 0f;
                                                for (int n = 0; n < controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count; n++)
                                                {
                                                    if ((int)tempPanel.storagePanel.interfaceObjects[k].objectDataFloat == controller.controllerGame.campaignData.campaignFleetData.fleetUnits[n].id)
                                                    {
                                                        extraSum = controller.controllerGame.LookupUnitTypeInfo(controller.controllerGame.campaignData.campaignFleetData.fleetUnits[n].type).baseCostCreditsCampaign;
                                                        extraSum /= 10;
                                                    }
                                                }

                                                // The unit is added only if the total stays within
                                                // the limit. Otherwise the toggle is released at
                                                // once.
                                                if (currentSum + extraSum <= currentLimit) { controller.controllerGame.campaignData.chosenUnits.Add((int)tempPanel.storagePanel.interfaceObjects[k].objectDataFloat); currentSum += extraSum; }
                                                else { tempButton.buttonDown = false; }
                                            }
                                        }
                                        else
                                        {
                                            // A released toggle removes every copy of its unit's
                                            // id from chosenUnits.
                                            for (int n = controller.controllerGame.campaignData.chosenUnits.Count - 1; n >= 0; n--)
                                            {
                                                if (controller.controllerGame.campaignData.chosenUnits[n] == tempPanel.storagePanel.interfaceObjects[k].objectDataFloat) { controller.controllerGame.campaignData.chosenUnits.RemoveAt(n); }
                                            }
                                        }

                                        // Finds the toggle's unit in the fleet. If it is not
                                        // found, the cost stays 0.
                                        float cost = 0f;
                                        bool shipExists = false;
                                        for (int n = 0; n < controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count; n++)
                                        {
                                            if ((int)tempPanel.storagePanel.interfaceObjects[k].objectDataFloat == controller.controllerGame.campaignData.campaignFleetData.fleetUnits[n].id)
                                            {
                                                shipExists = true;
                                                cost = controller.controllerGame.LookupUnitTypeInfo(controller.controllerGame.campaignData.campaignFleetData.fleetUnits[n].type).baseCostCreditsCampaign;
                                                cost /= 10;
                                            }
                                        }
                                        // A toggle whose unit is not in the fleet is forced back
                                        // down.
                                        if (!shipExists) { tempButton.buttonDown = true; }


                                        // Keeps the cheapest toggle cost, truncated. A toggle
                                        // whose unit is missing counts 0.
                                        if (cost < minSwitchNumber || minSwitchNumber == -1)
                                        {
                                            minSwitchNumber = (int)cost;
                                        }
                                    }
                                }
                            }

                            // An entry without a "Flagship" child clears noBlueList.
                            if (!allowBlueList)
                            {
                                noBlueList = false;
                            }
                        }
                    }
                }

                // Shows the supply used against the limit, for example "12 / 40".
                unitLimitPanelText.objectText = currentSum.ToString() + " / " + currentLimit.ToString();
                if (currentSum < currentLimit) { unitLimitPanelText.textColor = new Color(0, 200, 255); }
                else { unitLimitPanelText.textColor = new Color(0, 200, 0); }
                // The color runs from (0, 0.78, 1) with nothing chosen to (0, 0.78, 0) at the
                // limit. Half full gives blue 0.5.
                unitLimitPanelText.textColor = new Color(0f, 200 / 255f, 1f - currentSum / currentLimit);

                if (currentSum == 0f)
                {
                    enterButton.visible = false;
                    fakeEnterButton.visible = true;
                }
                else
                {
                    enterButton.visible = true;
                    fakeEnterButton.visible = false;
                }

                // The enter button is enabled, and the flashing cues shown, when something is
                // chosen, when even the cheapest toggle would meet or exceed the limit, when a
                // toggle costs 0, or when the list holds only flagship entries.
                if (currentSum > 0f || minSwitchNumber >= currentLimit || minSwitchNumber == 0 || noBlueList)
                {
                    battleFlashingPanel.visible = true;
                    battleFlashingPanel2.visible = true;
                    battleFlashingPanelS.visible = true;
                    battleFlashingPanelS2.visible = true;
                    enterButton.buttonDisabled = false;
                }
                else
                {
                    battleFlashingPanel.visible = false;
                    battleFlashingPanel2.visible = false;
                    battleFlashingPanelS.visible = false;
                    battleFlashingPanelS2.visible = false;
                    enterButton.buttonDisabled = true;
                }

            }
            else if (displayBattlePanel && controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].hasLimitedUnitCount)
            {
                // Count-limited battles follow the same steps, with every unit counting as 1.
                int currentLimit = controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].limitedUnitCount;
                // The number of chosen ids that match a fleet unit.
                float currentSum = 0f;
                for (int i = 0; i < controller.controllerGame.campaignData.chosenUnits.Count; i++)
                {
                    for (int j = 0; j < controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count; j++)
                    {
                        if (controller.controllerGame.campaignData.chosenUnits[i] == controller.controllerGame.campaignData.campaignFleetData.fleetUnits[j].id)
                        {
                            // Each matching chosen unit counts 1, whatever it costs.
                            currentSum++;
                        }
                    }
                }

                int minSwitchNumber =-1;
                bool noBlueList = true;
                for (int j = 0; j < battlePanel.interfaceObjects.Count; j++)
                {
                    if (battlePanel.interfaceObjects[j].name == "leftCampaignFleetList")
                    {
                        InterfaceScrollPanel tempPanel = (InterfaceScrollPanel)battlePanel.interfaceObjects[j];
                        for (int k = 0; k < tempPanel.storagePanel.interfaceObjects.Count; k++)
                        {
                            bool allowBlueList = false;
                            if (tempPanel.storagePanel.interfaceObjects[k].name == "campaignUnitButton")
                            {
                                for (int m = 0; m < tempPanel.storagePanel.interfaceObjects[k].interfaceObjects.Count; m++)
                                {
                                    if (tempPanel.storagePanel.interfaceObjects[k].interfaceObjects[m].objectText == "Flagship") { allowBlueList = true; }

                                    if (tempPanel.storagePanel.interfaceObjects[k].interfaceObjects[m].name == "campaignUnitLimitToggle")
                                    {
                                        InterfaceToggleButton tempButton = (InterfaceToggleButton)tempPanel.storagePanel.interfaceObjects[k].interfaceObjects[m];
                                        if (tempButton.buttonDown)
                                        {
                                            bool keeped = false;
                                            for (int n = controller.controllerGame.campaignData.chosenUnits.Count - 1; n >= 0; n--)
                                            {
                                                if (controller.controllerGame.campaignData.chosenUnits[n] == tempPanel.storagePanel.interfaceObjects[k].objectDataFloat) { keeped = true; }
                                            }
                                            if (!keeped)
                                            {
                                                float extraSum = 0f;
                                                for (int n = 0; n < controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count; n++)
                                                {
                                                    if ((int)tempPanel.storagePanel.interfaceObjects[k].objectDataFloat == controller.controllerGame.campaignData.campaignFleetData.fleetUnits[n].id) { extraSum = 1f; }
                                                }

                                                // The unit is added only while the count stays
                                                // within the limit. Otherwise the toggle is
                                                // released.
                                                if (currentSum + extraSum <= currentLimit) { controller.controllerGame.campaignData.chosenUnits.Add((int)tempPanel.storagePanel.interfaceObjects[k].objectDataFloat); currentSum += extraSum; }
                                                else { tempButton.buttonDown = false; }
                                            }
                                        }
                                        else
                                        {
                                            for (int n = controller.controllerGame.campaignData.chosenUnits.Count - 1; n >= 0; n--)
                                            {
                                                if (controller.controllerGame.campaignData.chosenUnits[n] == tempPanel.storagePanel.interfaceObjects[k].objectDataFloat) { controller.controllerGame.campaignData.chosenUnits.RemoveAt(n); }
                                            }
                                        }

                                        float cost = 0f;
                                        bool shipExists = false;
                                        for (int n = 0; n < controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count; n++)
                                        {
                                            if ((int)tempPanel.storagePanel.interfaceObjects[k].objectDataFloat == controller.controllerGame.campaignData.campaignFleetData.fleetUnits[n].id)
                                            {
                                                shipExists = true;
                                                // Every existing unit costs 1, so the cheapest
                                                // toggle is 1. It is 0 only if some toggle's unit is
                                                // missing from the fleet.
                                                cost = 1f;
                                            }
                                        }
                                        // As above, a toggle whose unit is not in the fleet is
                                        // forced back down.
                                        if (!shipExists) { tempButton.buttonDown = true; }


                                        // Keeps the lowest toggle cost, as in the supply branch.
                                        if (cost < minSwitchNumber || minSwitchNumber == -1)
                                        {
                                            minSwitchNumber = (int)cost;
                                        }
                                    }
                                }
                            }

                            if (!allowBlueList)
                            {
                                noBlueList = false;
                            }
                        }
                    }
                }

                unitLimitPanelText2.objectText = currentSum.ToString() + " / " + currentLimit.ToString();
                if (currentSum < currentLimit) { unitLimitPanelText2.textColor = new Color(255, 128, 0); }
                else { unitLimitPanelText2.textColor = new Color(0, 200, 0); }
                // The color runs from orange (1, 0.5, 0) with none chosen to green (0, 0.5, 0) at
                // the limit. Two of four gives red 0.5.
                unitLimitPanelText2.textColor = new Color(1f - currentSum / currentLimit, 128 / 255f, 0f);

                if (currentSum == 0f)
                {
                    enterButton.visible = false;
                    fakeEnterButton.visible = true;
                }
                else
                {
                    enterButton.visible = true;
                    fakeEnterButton.visible = false;
                }

                // The same rule for enabling the enter button as in the supply branch, with the
                // unit count in place of cost.
                if (currentSum > 0f || minSwitchNumber >= currentLimit || minSwitchNumber == 0 || noBlueList)
                {
                    battleFlashingPanel.visible = true;
                    battleFlashingPanel2.visible = true;
                    battleFlashingPanelS.visible = true;
                    battleFlashingPanelS2.visible = true;
                    enterButton.buttonDisabled = false;
                }
                else
                {
                    battleFlashingPanel.visible = false;
                    battleFlashingPanel2.visible = false;
                    battleFlashingPanelS.visible = false;
                    battleFlashingPanelS2.visible = false;
                    enterButton.buttonDisabled = true;
                }
            }
            else
            {
                // Battles without limits, or no battle panel, leave the enter button enabled.
                enterButton.buttonDisabled = false;
            }
            

            if (displayBattlePanel)
            {
                // Unlimited battles, and frames without the battle panel, keep the warning hidden.
                if (controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].hasLimitedUnitCount || controller.controllerGame.campaignData.campaignMapData.mapNodes[controller.controllerGame.campaignData.currentNode].hasLimitedSupplyAmount)
                {
                    if (fakeEnterButton.visible)
                    {
                        if (fakeEnterButton.pressed)
                        {
                            noUnitsWarningPanel.visible = true;
                        }
                    }
                    else
                    {
                        noUnitsWarningPanel.visible = false;
                    }

                    if (cancelEnterBattle.pressed)
                    {
                        noUnitsWarningPanel.visible = false;
                    }
                }
                else
                {
                    noUnitsWarningPanel.visible = false;
                }
            }
            else
            {
                noUnitsWarningPanel.visible = false;
            }

            // Zone switch, requested by the node dialogue choice earlier in this frame.
            if (moveToNewZone)
            {
                // Takes the screen action from the controller, then sets its target screen.
                InterfaceAction tempAction = controller.CheckScreenController();

                // Clearing the active save hides the continue controls and stops them matching the
                // new zone.
                controller.controllerGame.campaignData.activeSaveFile = false;

                // The next zone also shifts modifiedCurrentTurn and the seeds that include
                // currentZone.
                controller.controllerGame.campaignData.currentZone++;
                // The target is set to screen 12, so the -1 check below always passes.
                tempAction.nextScreen = 12;

                if (tempAction.nextScreen != -1)
                {
                    // The controller is reset before the screen changes.
                    controller.ResetController();
                    controller.controllerGame.mainInterface.ChangeScreen(tempAction.nextScreen);
                }
                // resetScrollPanels steps from 1 to 2, returns to 0 from 2 or more, and stays 0 at
                // 0.
                if (controller.resetScrollPanels > 1) { controller.resetScrollPanels = 0; }
                else if (controller.resetScrollPanels > 0) { controller.resetScrollPanels++; }
            }
        }
    }
}
