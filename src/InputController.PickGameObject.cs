/*
 * Turns a mouse pick ray into hovered, selected or targeted game objects and keeps the mouse
 * cursor in step with the current command mode. pickGameObject tests every visible object of the
 * system being viewed, records each hit in mousedOverUnits, and then acts by type: 0 rewrites
 * game.selectedObjects and game.selectedEnemyObjects, 1 looks for a valid target, and 2 chooses a
 * cursor for what is under the mouse. After the loop it plays the selection voice and syncs the
 * sell-module mode with game.shipUpgradeType. In sell or repair mode it then highlights and acts
 * on the nearest eligible building among the hits.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace EmpyreanFrontier
{
    public partial class InputController
    {
        private KeyboardState currentKeyState = Keyboard.GetState();
        public string targetingAbilityType = "";
        public string groundTargetingAbilityType = "";
        private float doubleClickCounter = 1000;

        private Vector3 formationMove2Start = new Vector3(0, 0, 0);
        private Vector2 formationMove2StartMouse = new Vector2(0, 0);
        private List<Vector3> queueFormationListTemp = new List<Vector3>();

        public List<int> exemptFromMoveOrderAdd = new List<int>();

        public float setFormationMoveButtonTimerMax = 2;

        /// <summary>
        /// Rebuilt on every pickGameObject call with the ids of all objects the pick ray passed
        /// near, whatever the type argument; the sell and repair searches read it after the loop.
        /// </summary>
        public List<int> mousedOverUnits = new List<int>();

        public float boxSelectionEdgeScrollSpeed = 1;

        public int formationPoolLimit = 200;

        /// <summary>
        /// Both start as the text "null", not a null reference.
        /// </summary>
        private string lastVoiceFilename = "null";
        private string lastVoiceFilename2 = "null";

        

        /// <summary>
        /// Returns an object id or -1. With several hits, each later object in game.ActiveObjects
        /// overwrites the result, so the last hit in list order wins. Type 0 never assigns
        /// game_object, so that call always returns -1 and its effect lies in the selection lists.
        /// </summary>
        public int pickGameObject(Game1 game, Ray pickRay, int type)
        {
            bool mousedOver = false;
            int game_object = -1;
            bool checkedSell = false;
            bool checkedRepair = false;

            // Cleared before the minimap check, so hovering the minimap leaves the list empty and
            // skips every later step, including cursor updates.
            mousedOverUnits.Clear();

            if (game.mouseOverMiniMap)
            {
                return -1;
            }

            bool playVoice = false;

            for (int i = 0; i < game.ActiveObjects.Count; i++)
            {
                // Objects whose visible flag is false are never picked; FormationArrowMarker's
                // Draw, for one, clears that flag when the marker is off screen.
                if (game.ActiveObjects[i].visible == true && game.ActiveObjects[i].currentSystem.systemID == game.level1.visibleSystem)
                {
                    Vector3 checkPosition = game.ActiveObjects[i].position;

                    if (game.ActiveObjects[i].isGroup)
                    {
                        // Groups are tested at visiblePosition rather than position.
                        checkPosition = game.ActiveObjects[i].visiblePosition;
                    }

                    // Each plane is built from three points that share one coordinate of
                    // checkPosition: this one is the horizontal plane y = checkPosition.Y, and the
                    // next two are the vertical planes x = checkPosition.X and z =
                    // checkPosition.Z. t = -(N·P + D) / (N·dir) is the distance along the ray to
                    // the plane, and the crossing point is found by stepping from game.nearPointC
                    // along the ray by t.
                    Plane checkPlaneX = new Plane(new Vector3(1, checkPosition.Y, 0), new Vector3(1, checkPosition.Y, 1), new Vector3(0, checkPosition.Y, 1));
                    double dotX = Vector3.Dot(checkPlaneX.Normal, pickRay.Direction);
                    double numeratorX = Vector3.Dot(checkPlaneX.Normal, pickRay.Position) + checkPlaneX.D;
                    double tX = -(numeratorX / dotX);

                    Vector3 pointX = game.nearPointC + pickRay.Direction * (float)tX;

                    Plane checkPlaneY = new Plane(new Vector3(checkPosition.X, 1, 0), new Vector3(checkPosition.X, 1, 1), new Vector3(checkPosition.X, 0, 1));
                    // When the ray runs parallel to a plane the dot product is 0, so the double
                    // division gives infinity or NaN and that plane's distance test fails. A ray
                    // pointing straight down, (0,-1,0), can therefore only hit through the
                    // horizontal plane.
                    double dotY = Vector3.Dot(checkPlaneY.Normal, pickRay.Direction);
                    double numeratorY = Vector3.Dot(checkPlaneY.Normal, pickRay.Position) + checkPlaneY.D;
                    double tY = -(numeratorY / dotY);

                    Vector3 pointY = game.nearPointC + pickRay.Direction * (float)tY;

                    Plane checkPlaneZ = new Plane(new Vector3(1, 0, checkPosition.Z), new Vector3(1, 1, checkPosition.Z), new Vector3(0, 1, checkPosition.Z));
                    double dotZ = Vector3.Dot(checkPlaneZ.Normal, pickRay.Direction);
                    double numeratorZ = Vector3.Dot(checkPlaneZ.Normal, pickRay.Position) + checkPlaneZ.D;
                    double tZ = -(numeratorZ / dotZ);

                    Vector3 pointZ = game.nearPointC + pickRay.Direction * (float)tZ;

                    // The pick radius grows with both size and selectionSize: a marker with size
                    // 100 and selectionSize 0.1 gets 8000 × 100 × 0.1 = 80000, and a weapon with
                    // size 5 and selectionSize 0.5 gets 20000.
                    float checkRadius = 8000 * game.ActiveObjects[i].size * game.ActiveObjects[i].selectionSize;

                    // An object counts as under the ray when any one of the three crossing points
                    // lies within that radius of its centre.
                    if (Vector3.Distance(pointX, checkPosition) < checkRadius || Vector3.Distance(pointY, checkPosition) < checkRadius || Vector3.Distance(pointZ, checkPosition) < checkRadius)
                    {
                        mousedOverUnits.Add(game.ActiveObjects[i].id);

                        

                        // Type 0 handles click selection; it is skipped entirely while sell,
                        // repair or sell-module mode is on, or when the object is not selectable.
                        if (type == 0 && sellButtonDown == false && repairButtonDown == false && sellModuleButtonDown == false && game.ActiveObjects[i].isSelectable == true)
                        {
                            bool objectIsSelectable = false;
                            // Player-owned objects, planets, moons, battle markers, wormhole scrap
                            // and capturable objects join selectedObjects; anything else goes to
                            // selectedEnemyObjects below.
                            if (game.ActiveObjects[i].owner == "player" || game.ActiveObjects[i].typeOfObject == "planet" || game.ActiveObjects[i].typeOfObject == "moon" || game.ActiveObjects[i].typeOfObject == "battleMarker" || game.ActiveObjects[i].typeOfObject == "wormholeScrap" || game.ActiveObjects[i].isCapturable == true)
                            {
                                objectIsSelectable = true;
                            }

                            // If any currently selected object is nearer to the 3D cursor than
                            // this one, the click is taken as meant for it and the selection is
                            // left alone; selected ids not found in ActiveObjects are ignored.
                            float checkDistance = Vector3.Distance(checkPosition, game.cursor3D.position);
                            bool checkAnother = true;
                            for (int j = 0; j < game.selectedObjects.Count; j++)
                            {
                                int selectedIndex = game.FindObjectWithIndex(game.selectedObjects[j]);
                                // Selected objects are measured at position even when they are
                                // groups.
                                if (selectedIndex != -1 && Vector3.Distance(game.ActiveObjects[selectedIndex].position, game.cursor3D.position) < checkDistance)
                                {
                                    checkAnother = false;
                                }
                            }

                            if (checkAnother == true)
                            {
                                // The next three checks apply only when module placement is bound
                                // to left click. A pressed tower toggle button, or a selected
                                // CommandCenter or CommandShip with placingBuilding set, means the
                                // click places something and must not change the selection.
                                bool towerPlacing = false;
                                if (game.gameSettings.placeModules == "Left Click")
                                {
                                    if (game.mainInterface.unitsTowerDefensePanel != null)
                                    {
                                        if (game.mainInterface.unitsTowerDefensePanel.visible == true)
                                        {
                                            for (int j = 0; j < game.mainInterface.unitsTowerDefensePanel.towerTogglePanel.toggleButtons.Count; j++)
                                            {
                                                if (game.mainInterface.unitsTowerDefensePanel.towerTogglePanel.toggleButtons[j].buttonDown == true)
                                                {
                                                    towerPlacing = true;
                                                }
                                            }
                                        }
                                    }
                                }

                                bool commandCenterPlacing = false;

                                if (game.gameSettings.placeModules == "Left Click")
                                {
                                    for (int j = 0; j < game.selectedObjects.Count; j++)
                                    {
                                        int checkIndex = game.FindObjectWithIndex(game.selectedObjects[j]);
                                        if (checkIndex != -1)
                                        {
                                            if (game.ActiveObjects[checkIndex].typeOfObject == "CommandCenter")
                                            {
                                                CommandCenter currentUnit = (CommandCenter)game.ActiveObjects[checkIndex];
                                                if (currentUnit.placingBuilding == true)
                                                {
                                                    commandCenterPlacing = true;
                                                }
                                            }
                                        }
                                    }
                                }

                                bool commandShipPlacing = false;
                                if (game.gameSettings.placeModules == "Left Click")
                                {
                                    for (int j = 0; j < game.selectedObjects.Count; j++)
                                    {
                                        int checkIndex = game.FindObjectWithIndex(game.selectedObjects[j]);
                                        if (checkIndex != -1)
                                        {
                                            if (game.ActiveObjects[checkIndex].typeOfObject == "CommandShip")
                                            {
                                                CommandShip currentUnit = (CommandShip)game.ActiveObjects[checkIndex];
                                                if (currentUnit.placingBuilding == true)
                                                {
                                                    commandShipPlacing = true;
                                                }
                                            }
                                        }
                                    }
                                }

                                // Selection also waits until justPlacedAbilityTimer is zero or
                                // below, and is blocked while the mouse is over the interface or
                                // an ability is waiting for a target.
                                if (towerPlacing == false && commandCenterPlacing == false && commandShipPlacing == false && justPlacedAbilityTimer <= 0 && game.mouseOverInterface == false && targetingAbilityActive == false && groundTargetingAbilityActive == false)
                                {
                                    // Both lists are cleared unless queueMoveActive is set or the
                                    // RemoveFromSelectionModifier key is held; the branches below
                                    // may still clear one list, depending only on that key.
                                    if (queueMoveActive == false && game.keyBindings.GetKeyState("RemoveFromSelectionModifier", "IsKeyDown") == false)
                                    {
                                        game.selectedObjects.Clear();
                                        game.selectedEnemyObjects.Clear();
                                    }
                                    if (objectIsSelectable == true)
                                    {
                                        if (game.keyBindings.GetKeyState("RemoveFromSelectionModifier", "IsKeyDown") == false)
                                        {
                                            game.selectedEnemyObjects.Clear();
                                        }
                                        // The object is added only when the box-select rectangle
                                        // is under 1% of the screen in both width and height, that
                                        // is, a click rather than a drag. On a 1920 × 1080 screen
                                        // that means under 19.2 by 10.8 pixels; absolute values
                                        // make drags in any direction count the same.
                                        if (Math.Abs(game.boxSelectRectangle.Width) < game.mainInterface.screenWidth * 0.01 && Math.Abs(game.boxSelectRectangle.Height) < game.mainInterface.screenHeight * 0.01)
                                        {
                                            // Add does not check whether the id is already in the
                                            // list.
                                            game.selectedObjects.Add(game.ActiveObjects[i].id);

                                           

                                            // The voice is only flagged here and played once after
                                            // the loop, however many objects were added.
                                            playVoice = true;
                                        }
                                    }
                                    else
                                    {
                                        // Objects outside the selectable kinds go to
                                        // selectedEnemyObjects under the same click-size rule.
                                        if (game.keyBindings.GetKeyState("RemoveFromSelectionModifier", "IsKeyDown") == false)
                                        {
                                            game.selectedObjects.Clear();
                                        }

                                        if (Math.Abs(game.boxSelectRectangle.Width) < game.mainInterface.screenWidth * 0.01 && Math.Abs(game.boxSelectRectangle.Height) < game.mainInterface.screenHeight * 0.01)
                                        {
                                            game.selectedEnemyObjects.Add(game.ActiveObjects[i].id);
                                        }
                                    }
                                }
                            }
                        }

                        // Type 1 finds a target. A hit is rejected when it is a battle marker with
                        // no subsystem or whose subsystem has no docked fleets, when isTargetable
                        // is not true, or when it is a building module of any selected CommandShip
                        // or flagship.
                        if (type == 1)
                        {
                            bool checkBattleMarker = true;
                            if (game.ActiveObjects[i].typeOfObject == "battleMarker")
                            {
                                BattleMarker battleMarkerReference = (BattleMarker)game.ActiveObjects[i];
                                if (battleMarkerReference.hasSubSystem == true)
                                {
                                    int solarSystemIndex = game.FindSolarSystemWithIndex(battleMarkerReference.subSystem);
                                    if (game.level1.solarSystems[solarSystemIndex].dockedFleets.Count == 0)
                                    {
                                        checkBattleMarker = false;
                                    }
                                }
                                else
                                {
                                    checkBattleMarker = false;
                                }
                            }

                            if (game.ActiveObjects[i].isTargetable != true)
                            {
                                checkBattleMarker = false;
                            }

                            // Selected ids that FindObjectWithIndex cannot find are skipped.
                            for (int j = 0; j < game.selectedObjects.Count; j++)
                            {
                                if (game.FindObjectWithIndex(game.selectedObjects[j]) != -1)
                                {
                                    int curUnitIndex = game.FindObjectWithIndex(game.selectedObjects[j]);
                                    if (game.ActiveObjects[curUnitIndex].typeOfObject == "CommandShip")
                                    {
                                        CommandShip shipReference = (CommandShip)game.ActiveObjects[curUnitIndex];
                                        for (int k = 0; k < shipReference.shipBuildingModules.Count; k++)
                                        {
                                            if (shipReference.shipBuildingModules[k].id == game.ActiveObjects[i].id)
                                            {
                                                checkBattleMarker = false;
                                            }
                                        }
                                    }

                                    if (game.ActiveObjects[curUnitIndex].typeOfObject == "flagship")
                                    {
                                        Flagship shipReference = (Flagship)game.ActiveObjects[curUnitIndex];
                                        for (int k = 0; k < shipReference.shipBuildingModules.Count; k++)
                                        {
                                            if (shipReference.shipBuildingModules[k].id == game.ActiveObjects[i].id)
                                            {
                                                checkBattleMarker = false;
                                            }
                                        }
                                    }
                                }
                            }



                            // Every passing hit overwrites game_object, so with overlapping
                            // objects the last passing one in ActiveObjects is returned.
                            if (checkBattleMarker == true)
                            {
                                game_object = game.ActiveObjects[i].id;
                            }
                        }

                        // Type 2 picks a cursor for hovering. mousedOver records that a hit with a
                        // real id was seen, which decides whether the fallback after the loop
                        // runs. The branch taken depends on how the player relates to the owner:
                        // enemies, the player itself, or anything else.
                        if (type == 2)
                        {
                            if (game.ActiveObjects[i].id != -1)
                            {
                                mousedOver = true;
                            }
                            if (game.level1.getPlayersRelationship("player", game.ActiveObjects[i].owner) == "enemies")
                            {
                                // game_object is set before the cursor checks, so below it is -1
                                // only when the object's own id is -1. That is the only way the
                                // attack-move, formation-move and move cursors at the end of this
                                // branch are reached.
                                game_object = game.ActiveObjects[i].id;

                                if (sellButtonDown == true)
                                {
                                    game.windowsForm.Cursor = game.sellCursorS;
                                }
                                else if (repairButtonDown == true)
                                {
                                    game.windowsForm.Cursor = game.repairCursorS;
                                }
                                else if (sellModuleButtonDown == true)
                                {
                                    game.windowsForm.Cursor = game.sellCursorA;
                                }
                                else if (game.selectedObjects.Count > 0)
                                {
                                    if (game_object != -1)
                                    {
                                        // Attack-move and formation-move modes take priority over
                                        // the attack cursor; in each, an ability waiting for a
                                        // target shows the target cursor instead.
                                        if (attackMoveActive == true || attackMoveButtonDown == true)
                                        {
                                            if (targetingAbilityActive == true)
                                            {
                                                game.windowsForm.Cursor = game.targetCursor;
                                            }
                                            else
                                            {
                                                game.windowsForm.Cursor = game.attackMoveCursor;
                                            }
                                        }
                                        else if (formationMoveActive == true || formationMoveButtonDown == true)
                                        {
                                            if (targetingAbilityActive == true)
                                            {
                                                game.windowsForm.Cursor = game.targetCursor;
                                            }
                                            else
                                            {
                                                game.windowsForm.Cursor = game.formationMoveCursor;
                                            }
                                        }
                                        else
                                        {
                                            // Battle markers follow the same rule as in type 1.
                                            bool checkBattleMarker = true;
                                            if (game.ActiveObjects[i].typeOfObject == "battleMarker")
                                            {
                                                BattleMarker battleMarkerReference = (BattleMarker)game.ActiveObjects[i];
                                                if (battleMarkerReference.hasSubSystem == true)
                                                {
                                                    int solarSystemIndex = game.FindSolarSystemWithIndex(battleMarkerReference.subSystem);
                                                    if (game.level1.solarSystems[solarSystemIndex].dockedFleets.Count == 0)
                                                    {
                                                        checkBattleMarker = false;
                                                    }
                                                }
                                                else
                                                {
                                                    checkBattleMarker = false;
                                                }
                                            }
                                            // Objects not targetable by enemies are also rejected
                                            // when their owner treats the player as an enemy; for
                                            // a rejected object no cursor is assigned and the
                                            // previous one stays.
                                            if (game.ActiveObjects[i].isTargetable != true || (game.ActiveObjects[i].isTargetableByEnemies != true && game.level1.getPlayersRelationship(game.ActiveObjects[i].owner, "player") == "enemies"))
                                            {
                                                checkBattleMarker = false;
                                            }

                                            if (checkBattleMarker == true)
                                            {
                                                if (targetingAbilityActive == true)
                                                {
                                                    game.windowsForm.Cursor = game.targetCursor;
                                                }
                                                else
                                                {
                                                    game.windowsForm.Cursor = game.attackCursor;
                                                }
                                            }
                                        }
                                    }
                                    else if (attackMoveActive == true || attackMoveButtonDown == true)
                                    {
                                        game.windowsForm.Cursor = game.attackMoveCursor;
                                    }
                                    else if (formationMoveActive == true || formationMoveButtonDown == true)
                                    {
                                        game.windowsForm.Cursor = game.formationMoveCursor;
                                    }
                                    else
                                    {
                                        game.windowsForm.Cursor = game.moveCursor;
                                    }
                                }
                                else if (game_object != -1)
                                {
                                    game.windowsForm.Cursor = game.selectionCursor;
                                }
                                else
                                {
                                    game.windowsForm.Cursor = game.windowsCursor;
                                }
                            }
                            else if (game.ActiveObjects[i].owner == "player")
                            {
                                // For the player's own objects, sell and repair mode only note
                                // whether this object qualifies; the cursor for those modes is set
                                // after the loop from checkedSell and checkedRepair. Command
                                // centers, command ships and unsellable buildings never qualify
                                // for sale, and only damaged buildings qualify for repair.
                                game_object = game.ActiveObjects[i].id;

                                if (sellButtonDown == true)
                                {
                                    if (game_object != -1)
                                    {
                                        if (game.ActiveObjects[i].isBuilding == true && game.ActiveObjects[i].typeOfObject != "CommandCenter" && game.ActiveObjects[i].typeOfObject != "CommandShip" && game.ActiveObjects[i].unsellable == false)
                                        {
                                            checkedSell = true;
                                        }
                                    }
                                }
                                else if (repairButtonDown == true)
                                {
                                    if (game_object != -1)
                                    {
                                        if (game.ActiveObjects[i].isBuilding == true && game.ActiveObjects[i].currentHealth < game.ActiveObjects[i].maxHealth)
                                        {
                                            checkedRepair = true;
                                        }
                                    }
                                }
                                else if (sellModuleButtonDown == true)
                                {
                                    game.windowsForm.Cursor = game.sellCursorA;
                                }
                                else if (game.selectedObjects.Count > 0 )
                                {
                                    if (game_object != -1)
                                    {
                                        // With units selected, an own battle marker whose
                                        // subsystem has docked fleets shows the attack cursor;
                                        // other own objects show the selection cursor.
                                        bool checkBattleMarker = false;
                                        if (game.ActiveObjects[i].typeOfObject == "battleMarker")
                                        {
                                            BattleMarker battleMarkerReference = (BattleMarker)game.ActiveObjects[i];
                                            if (battleMarkerReference.hasSubSystem == true)
                                            {
                                                int solarSystemIndex = game.FindSolarSystemWithIndex(battleMarkerReference.subSystem);
                                                if (game.level1.solarSystems[solarSystemIndex].dockedFleets.Count > 0)
                                                {
                                                    checkBattleMarker = true;
                                                }
                                            }
                                        }

                                        if (checkBattleMarker == true)
                                        {
                                            game.windowsForm.Cursor = game.attackCursor;
                                        }
                                        else
                                        {
                                            game.windowsForm.Cursor = game.selectionCursor;
                                        }
                                    }
                                    else if(attackMoveActive == true || attackMoveButtonDown == true)
                                    {
                                        game.windowsForm.Cursor = game.attackMoveCursor;
                                    }
                                    else if (formationMoveActive == true || formationMoveButtonDown == true)
                                    {
                                        game.windowsForm.Cursor = game.formationMoveCursor;
                                    }
                                    else
                                    {
                                        game.windowsForm.Cursor = game.moveCursor;
                                    }
                                }
                                else if (game_object != -1)
                                {
                                    game.windowsForm.Cursor = game.selectionCursor;
                                }
                                else
                                {
                                    game.windowsForm.Cursor = game.windowsCursor;
                                }
                            }
                            else
                            {
                                // Objects that are neither enemy nor player-owned show the plain
                                // windows cursor, except in sell, repair and sell-module modes.
                                game_object = game.ActiveObjects[i].id;

                                if (sellButtonDown == true)
                                {
                                    game.windowsForm.Cursor = game.sellCursorS;
                                }
                                else if (repairButtonDown == true)
                                {
                                    game.windowsForm.Cursor = game.repairCursorS;
                                }
                                else if (sellModuleButtonDown == true)
                                {
                                    game.windowsForm.Cursor = game.sellCursorA;
                                }
                                else if (game.selectedObjects.Count > 0)
                                {
                                    // game_object was just assigned, so unless the id is -1 a
                                    // selection shows the windows cursor here.
                                    if (game_object != -1)
                                    {
                                        game.windowsForm.Cursor = game.windowsCursor;
                                    }
                                    else if (attackMoveActive == true || attackMoveButtonDown == true)
                                    {
                                        game.windowsForm.Cursor = game.attackMoveCursor;
                                    }
                                    else if (formationMoveActive == true || formationMoveButtonDown == true)
                                    {
                                        game.windowsForm.Cursor = game.formationMoveCursor;
                                    }
                                    else
                                    {
                                        game.windowsForm.Cursor = game.moveCursor;
                                    }
                                }
                                else if (game_object != -1)
                                {
                                    game.windowsForm.Cursor = game.windowsCursor;
                                }
                                else
                                {
                                    game.windowsForm.Cursor = game.windowsCursor;
                                }
                            }

                        }

                        
                    }
                }                
            }

            // Played after the loop, so several objects selected in one click trigger a single
            // voice line.
            if (playVoice == true)
            {
                PlayVoiceEffectSelect(game, "select");
            }

            // The sell-module flag is set here, after the loop, so the checks of
            // sellModuleButtonDown inside the loop see the value left by the previous call. A ship
            // upgrade type other than -1 turns the mode on and forces its cursor.
            if (game.shipUpgradeType != -1)
            {
                sellModuleButtonDown = true;
                game.windowsForm.Cursor = game.sellCursorA;
            }
            else
            {
                sellModuleButtonDown = false;
            }

            // In sell mode the cursor takes its active form only when a hovered own building
            // passed the sell check; this overrides any cursor chosen in the loop.
            if (sellButtonDown == true)
            {
                
                if (checkedSell == true)
                {
                    game.windowsForm.Cursor = game.sellCursorA;
                }
                else
                {
                    game.windowsForm.Cursor = game.sellCursorS;
                }
            }
            if (sellButtonDown == true)
            {
                if (checkedSell == true)
                {
                    // -1 marks that no candidate has been found yet, so the first eligible
                    // building is always taken and later ones only if strictly nearer to the 3D
                    // cursor: with distances 500 then 300, the second wins. This search also drops
                    // capturable buildings, so checkedSell can be true while no building is
                    // chosen.
                    int closestSellIndex = -1;
                    float closestSellDistance = -1;
                    for (int j = 0; j < game.inputController.mousedOverUnits.Count; j++)
                    {
                        int checkIndex = game.FindObjectWithIndex(game.inputController.mousedOverUnits[j]);
                        if (checkIndex != -1)
                        {
                            if (game.ActiveObjects[checkIndex].isBuilding == true && game.ActiveObjects[checkIndex].typeOfObject != "CommandCenter" && game.ActiveObjects[checkIndex].typeOfObject != "CommandShip" && game.ActiveObjects[checkIndex].isCapturable == false && game.ActiveObjects[checkIndex].unsellable == false)
                            {
                                float checkDistance = Vector3.Distance(game.cursor3D.position, game.ActiveObjects[checkIndex].position);
                                if ((checkDistance >= 0 && checkDistance < closestSellDistance) || closestSellDistance == -1)
                                {
                                    closestSellDistance = checkDistance;
                                    closestSellIndex = checkIndex;
                                }
                            }
                        }
                    }

                    if (closestSellIndex != -1)
                    {
                        // sellHighlighted is only ever set true here; nothing in this method
                        // clears it.
                        game.ActiveObjects[closestSellIndex].sellHighlighted = true;
                    }

                    // The sale is requested only when game.leftMouseDown is false while
                    // Mouse.GetState reads the left button as pressed; sellNextFrame leaves the
                    // actual sale to later code.
                    if (closestSellIndex != -1 && game.leftMouseDown == false)
                    {
                        MouseState currentMouseState = Mouse.GetState();
                        if (currentMouseState.LeftButton == ButtonState.Pressed)
                        {
                            game.ActiveObjects[closestSellIndex].sellNextFrame = true;
                        }
                    }

                }
            }

            if (repairButtonDown == true)
            {

                // Repair mode follows the same pattern: the active cursor shows only when a
                // hovered building is damaged.
                if (checkedRepair == true)
                {
                    game.windowsForm.Cursor = game.repairCursorA;
                }
                else
                {
                    game.windowsForm.Cursor = game.repairCursorS;
                }
            }
            if (repairButtonDown == true)
            {
                if (checkedRepair == true)
                {
                    // The same nearest-building search as for selling, limited to damaged
                    // buildings, with no capturable or type exclusions.
                    int closestRepairIndex = -1;
                    float closestRepairDistance = -1;
                    for (int j = 0; j < game.inputController.mousedOverUnits.Count; j++)
                    {
                        int checkIndex = game.FindObjectWithIndex(game.inputController.mousedOverUnits[j]);
                        if (checkIndex != -1)
                        {
                            if (game.ActiveObjects[checkIndex].isBuilding == true && game.ActiveObjects[checkIndex].currentHealth < game.ActiveObjects[checkIndex].maxHealth)
                            {
                                float checkDistance = Vector3.Distance(game.cursor3D.position, game.ActiveObjects[checkIndex].position);
                                if ((checkDistance >= 0 && checkDistance < closestRepairDistance) || closestRepairDistance == -1)
                                {
                                    closestRepairDistance = checkDistance;
                                    closestRepairIndex = checkIndex;
                                }
                            }
                        }
                    }

                    if (closestRepairIndex != -1)
                    {
                        game.ActiveObjects[closestRepairIndex].repairHighlighted = true;
                    }

                    if (closestRepairIndex != -1 && game.leftMouseDown == false)
                    {
                        MouseState currentMouseState = Mouse.GetState();
                        if (currentMouseState.LeftButton == ButtonState.Pressed)
                        {
                            // Each qualifying press flips repairing, so a second press on the same
                            // building switches repair off again.
                            if (game.ActiveObjects[closestRepairIndex].repairing == false)
                            {
                                game.ActiveObjects[closestRepairIndex].repairing = true;
                            }
                            else
                            {
                                game.ActiveObjects[closestRepairIndex].repairing = false;
                            }
                        }
                    }

                }
            }

            // When type 2 saw no hit, this picks the cursor for empty space. game_object can only
            // be -1 here, since any hit that set it to another id also set mousedOver, so the
            // selection-cursor branches are never reached. The result is a mode cursor, a
            // move-style cursor when units are selected, or the windows cursor.
            if (type == 2)
            {
                if (mousedOver == false)
                {
                    if (sellButtonDown == true)
                    {
                        game.windowsForm.Cursor = game.sellCursorS;
                    }
                    else if (repairButtonDown == true)
                    {
                        game.windowsForm.Cursor = game.repairCursorS;
                    }
                    else if (sellModuleButtonDown == true)
                    {
                        game.windowsForm.Cursor = game.sellCursorA;
                    }
                    else if (game.selectedObjects.Count > 0)
                    {
                        if (game_object != -1)
                        {
                            game.windowsForm.Cursor = game.selectionCursor;
                        }
                        else if (attackMoveActive == true || attackMoveButtonDown == true)
                        {
                            game.windowsForm.Cursor = game.attackMoveCursor;
                        }
                        else if (formationMoveActive == true || formationMoveButtonDown == true)
                        {
                            game.windowsForm.Cursor = game.formationMoveCursor;
                        }
                        else
                        {
                            game.windowsForm.Cursor = game.moveCursor;
                        }
                    }
                    else if (game_object != -1)
                    {
                        game.windowsForm.Cursor = game.selectionCursor;
                    }
                    else
                    {
                        game.windowsForm.Cursor = game.windowsCursor;
                    }
                }
            }









            return game_object;
        }
    }

}
