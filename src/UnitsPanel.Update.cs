/*
 * Refreshes the units panel once per frame from the game's current friendly and enemy selections,
 * all read through controller.controllerGame. Update first decides whether the panel shows. When
 * the resolved friendly selection holds only command ships, it lays out the twelve command-ship
 * module buttons and handles clicks that reselect a module. While visible, it groups the selection
 * into two fresh lists, by object type and by buff type, then shows or hides the named child
 * controls and fills the pooled health, shields and energy bars. It places one icon per list entry
 * in a six-column scrolling grid; the showUpgradesView field, kept across frames, picks which grid
 * shows, and base.Update runs last.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public partial class UnitsPanel : InterfaceObject
    {
        /// <summary>
        /// mX and mY are the pointer position, used only by the module-button hit test below. Every
        /// selection id is turned into a position in ActiveObjects through FindObjectWithIndex. An
        /// id that returns -1 is skipped in every loop here, so ids that no longer resolve simply
        /// drop out of the panel instead of being indexed.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            //check if should be visible - if not then don't bother updating
            bool shouldBeVisible = false;
            // Set when any resolved selected object is a CommandShip. showSell is set when any
            // resolved object is not one. Read together at the module-button check, the pair means
            // "the friendly selection holds only command ships".
            bool eShouldBeVisible = false;
            bool showSell = false;
            // The ids are resolved again on every frame. If the selection holds only ids that
            // return -1, all three flags stay false, and the panel can then only appear because of
            // an enemy selection.
            for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
            {
                // A result of -1 means the id has no entry in ActiveObjects. Every later loop in
                // this method uses the same guard before it indexes.
                int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                if (index != -1)
                {
                    // Only non-celestial objects open the panel. A friendly selection made up only
                    // of celestial bodies leaves it hidden unless enemy objects are also selected.
                    if (controller.controllerGame.ActiveObjects[index].isCelestialBody == false)
                    {
                        shouldBeVisible = true;
                    }
                    // The type test is an exact, case-sensitive string match on typeOfObject. Any
                    // other spelling counts as a non-command-ship object and sets showSell
                    // instead.
                    if (controller.controllerGame.ActiveObjects[index].typeOfObject == "CommandShip")
                    {
                        eShouldBeVisible = true;
                    }
                    // Despite its name, showSell only records that something other than a
                    // CommandShip is selected. In this method it gates only the module-button
                    // layout.
                    if (controller.controllerGame.ActiveObjects[index].typeOfObject != "CommandShip")
                    {
                        showSell = true;
                    }
                }
            }
            // showBuildCommand ends up true exactly when selectedEnemyObjects is non-empty. Later
            // branches use it to switch to the enemy view, which hides sell, title and
            // description, uses the grid layout, and shows the red panel.
            bool showBuildCommand = false;
            // Any enemy selection forces the panel on, even with an empty or all-celestial
            // friendly selection. This holds even if none of the enemy ids resolve; the later
            // type-list check then hides the panel again.
            if (controller.controllerGame.selectedEnemyObjects.Count > 0)
            {
                shouldBeVisible = true;
                showBuildCommand = true;
            }
            // The visible flag is recomputed from scratch each frame, so the panel follows the
            // selection. Whenever the panel turns hidden, showUpgradesView is cleared, and the
            // next selection opens on the info view.
            visible = false;
            if (shouldBeVisible == true)
            {
                visible = true;
            }
            else
            {
                showUpgradesView = false;
            }
            // Module buttons are laid out only when every resolved friendly object is a
            // CommandShip. For example, a CommandShip selected together with one other unit sets
            // showSell, the whole block is skipped, and the twelve buttons keep whatever state
            // they had on the last frame that ran it.
            if (eShouldBeVisible && !showSell)
            {
                // When several command ships are selected, the loop keeps overwriting tCS, so the
                // last one in selection order is the ship whose nodes drive the buttons.
                CommandShip tCS = null;
                for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
                {
                    int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                    if (index != -1)
                    {
                        if (controller.controllerGame.ActiveObjects[index].typeOfObject == "CommandShip")
                        {
                            // The cast is safe only as long as every active object whose
                            // typeOfObject is "CommandShip" really is a CommandShip instance.
                            // Otherwise it throws InvalidCastException.
                            tCS = (CommandShip)controller.controllerGame.ActiveObjects[index];
                        }
                    }
                }
                if (tCS != null)
                {
                    // The loop runs over twelve buttons, one per node. The same j indexes both
                    // CSModuleButtons and tCS.activeNodes, so both must hold at least twelve
                    // entries, or the indexing throws.
                    for (int j = 0; j < 12; j++)
                    {
                        int numBuildingModules = tCS.buildingModules.Count;
                        //fix buildMenu
                        int moduleOffsetOfI = j;
                        // The buttons form two rows of six. Buttons j 0–5 use columns 0–5 at Y
                        // 0.65, and buttons j 6–11 reuse columns 0–5 at Y 0.05. For example, j = 8
                        // gives column 2, X = 0.119 + 0.128 × 2 = 0.375, Y = 0.05.
                        if (j >= 6)
                        {
                            moduleOffsetOfI -= 6;
                        }
                        float offsetY = 0.65f;
                        if (j >= 6)
                        {
                            offsetY = 0.05f;
                        }
                        CSModuleButtons[j].percentOffset.X = 0.119f + 0.128f * moduleOffsetOfI;
                        CSModuleButtons[j].percentOffset.Y = offsetY;
                        // The base size is reset to 0.12 × 0.3 every frame, before the module loop
                        // widens it. Without this reset, the per-node widening below would add
                        // 0.128 to the width again on every frame and the button would keep
                        // growing.
                        CSModuleButtons[j].percentDimensions.X = 0.12f;
                        CSModuleButtons[j].percentDimensions.Y = 0.3f;
                        if (tCS.activeNodes[j].occupied == true)
                        {
                            CSModuleButtons[j].visible = true;
                        }
                        else
                        {
                            CSModuleButtons[j].visible = false;
                        }
                        //hide for now
                        CSModuleButtons[j].visible = false;
                        // For each ship building module, place records whether that module is
                        // anchored on node j. place is reset for every module, so only the
                        // anchored module widens the button and swaps its icon. Another module
                        // that merely covers this node leaves the button hidden unless it is
                        // anchored elsewhere on it.
                        for (int k = 0; k < tCS.shipBuildingModules.Count; k++)
                        {
                            bool place = false;
                            for (int l = 0; l < tCS.shipBuildingModules[k].connectingModules.Count; l++)
                            {
                                // Only a module's first connecting module counts as its anchor.
                                // Its centerNode offsetPosition must lie within 1.0 units of this
                                // node's offsetPosition, which allows for float drift. Connecting
                                // modules after the first only widen the button.
                                if (l == 0)
                                {
                                    // The test uses offsetPosition on both sides, so it compares
                                    // positions relative to the ship, not world positions. It
                                    // therefore still matches while the ship moves.
                                    if (Vector3.Distance(tCS.shipBuildingModules[k].connectingModules[l].centerNode.offsetPosition, tCS.activeNodes[j].offsetPosition) < 1.0f)
                                    {
                                        place = true;
                                        CSModuleButtons[j].visible = true;
                                        // The tooltip children are found by name. "moduleTitle"
                                        // gets a display name chosen from typeOfObject; any type
                                        // not listed keeps whatever text the title already had.
                                        for (int t = 0; t < CSModuleButtons[j].mouseOverInfo.interfaceObjects.Count; t++)
                                        {
                                            if (CSModuleButtons[j].mouseOverInfo.interfaceObjects[t].name == "moduleTitle")
                                            {
                                                if (tCS.shipBuildingModules[k].typeOfObject == "SFighterShipyard")
                                                {
                                                    CSModuleButtons[j].mouseOverInfo.interfaceObjects[t].objectText = "Fighter Shipyard";
                                                }
                                                else if (tCS.shipBuildingModules[k].typeOfObject == "SFrigateShipyard")
                                                {
                                                    CSModuleButtons[j].mouseOverInfo.interfaceObjects[t].objectText = "Frigate Shipyard";
                                                }
                                                else if (tCS.shipBuildingModules[k].typeOfObject == "SColonyStation")
                                                {
                                                    CSModuleButtons[j].mouseOverInfo.interfaceObjects[t].objectText = "Colony Station";
                                                }
                                                else if (tCS.shipBuildingModules[k].typeOfObject == "SCruiserShipyard")
                                                {
                                                    CSModuleButtons[j].mouseOverInfo.interfaceObjects[t].objectText = "Capital Shipyard";
                                                }
                                                else if (tCS.shipBuildingModules[k].typeOfObject == "SRefinery")
                                                {
                                                    CSModuleButtons[j].mouseOverInfo.interfaceObjects[t].objectText = "Refinery";
                                                }
                                                else if (tCS.shipBuildingModules[k].typeOfObject == "SSuperMissile")
                                                {
                                                    CSModuleButtons[j].mouseOverInfo.interfaceObjects[t].objectText = "Super Weapon";
                                                }
                                            }
                                            if (CSModuleButtons[j].mouseOverInfo.interfaceObjects[t].name == "moduleDescription")
                                            {
                                                // The description counts the module's connecting
                                                // modules, singular or plural. For example, one
                                                // gives "1 Node Module" and three give "3 Node
                                                // Modules".
                                                if (tCS.shipBuildingModules[k].connectingModules.Count == 1)
                                                {
                                                    CSModuleButtons[j].mouseOverInfo.interfaceObjects[t].objectText = tCS.shipBuildingModules[k].connectingModules.Count.ToString() + " Node Module";
                                                }
                                                else
                                                {
                                                    CSModuleButtons[j].mouseOverInfo.interfaceObjects[t].objectText = tCS.shipBuildingModules[k].connectingModules.Count.ToString() + " Node Modules";
                                                }
                                            }
                                        }
                                        // The click fires on a frame where the left button is up
                                        // but the button is still flagged pressed, so it acts on
                                        // release, not on press. Here the button state is read
                                        // straight from Mouse.GetState rather than through the mL
                                        // argument.
                                        if (Mouse.GetState().LeftButton == ButtonState.Released && CSModuleButtons[j].pressed)
                                        {
                                            // The hit area is the button rectangle shrunk by
                                            // reducedActiveScale and kept centred. The inset on
                                            // each side is (size − scale × size) / 2. For example,
                                            // a 100 px wide button with scale 0.8 is inset 10 px,
                                            // so only upperLeft.X + 10 to lowerRight.X − 10
                                            // counts.
                                            float x = CSModuleButtons[j].upperLeft.X + (CSModuleButtons[j].pixelDimensions.X - CSModuleButtons[j].reducedActiveScale * CSModuleButtons[j].pixelDimensions.X) / 2.0f;
                                            float y = CSModuleButtons[j].upperLeft.Y + (CSModuleButtons[j].pixelDimensions.Y - CSModuleButtons[j].reducedActiveScale * CSModuleButtons[j].pixelDimensions.Y) / 2.0f;
                                            float xx = CSModuleButtons[j].lowerRight.X - (CSModuleButtons[j].pixelDimensions.X - CSModuleButtons[j].reducedActiveScale * CSModuleButtons[j].pixelDimensions.X) / 2.0f;
                                            float yy = CSModuleButtons[j].lowerRight.Y - (CSModuleButtons[j].pixelDimensions.Y - CSModuleButtons[j].reducedActiveScale * CSModuleButtons[j].pixelDimensions.Y) / 2.0f;
                                            // The comparisons are strict, so a pointer lying
                                            // exactly on the inset edge misses. Disabled buttons
                                            // and buttons whose isVisible is false also ignore the
                                            // click.
                                            if (mX > x && mX < xx && mY > y && mY < yy && CSModuleButtons[j].buttonDisabled == false && CSModuleButtons[j].isVisible == true)
                                            {
                                                // On a hit, the selection becomes only this module's
                                                // id. From the next frame on, the selection is no
                                                // longer all command ships, so this block is skipped
                                                // and the panel shows the module through the type
                                                // grid instead.
                                                controller.controllerGame.selectedObjects.Clear();
                                                controller.controllerGame.selectedObjects.Add(tCS.shipBuildingModules[k].id);
                                            }
                                        }
                                    }
                                }
                                else if (place == true)
                                {
                                    // Each extra connecting module adds one column pitch of 0.128.
                                    // A three-node module anchored here gives 0.12 + 2 × 0.128 =
                                    // 0.376, so the button spans three columns. This runs only
                                    // once the anchor matched at l == 0, which sets place.
                                    CSModuleButtons[j].percentDimensions.X += 0.128f;
                                }
                            }
                            if (place == true)
                            {
                                // Once a module is anchored here, the button's "nodeModuleIcon"
                                // child gets an icon chosen by module type. The default
                                // "IB\\hexPSelectCommand" covers every type not listed, including
                                // SSuperMissile, which has its own tooltip title but no icon here.
                                for (int t = 0; t < CSModuleButtons[j].interfaceObjects.Count; t++)
                                {
                                    if (CSModuleButtons[j].interfaceObjects[t].name == "nodeModuleIcon")
                                    {
                                        string newIconPath = "IB\\hexPSelectCommand";
                                        if (tCS.shipBuildingModules[k].typeOfObject == "SFighterShipyard")
                                        {
                                            newIconPath = "IB\\hexPSelectFighter";
                                        }
                                        else if (tCS.shipBuildingModules[k].typeOfObject == "SFrigateShipyard")
                                        {
                                            newIconPath = "IB\\hexPSelectFrigate";
                                        }
                                        else if (tCS.shipBuildingModules[k].typeOfObject == "SCruiserShipyard")
                                        {
                                            newIconPath = "IB\\hexPSelectCruiser";
                                        }
                                        else if (tCS.shipBuildingModules[k].typeOfObject == "SRefinery")
                                        {
                                            newIconPath = "IB\\hexPSelectRefinery";
                                        }
                                        else if (tCS.shipBuildingModules[k].typeOfObject == "SColonyStation")
                                        {
                                            newIconPath = "IB\\hexPSelectColony";
                                        }
                                        // Texture work happens only when the chosen path differs
                                        // from the current one. Frames where the module stays the
                                        // same therefore do not reload anything or create a new
                                        // SpriteBatch.
                                        if (CSModuleButtons[j].interfaceObjects[t].textureFileName != newIconPath)
                                        {
                                            // The content path adds the "T\\IT\\" prefix, but the
                                            // shared texture search below compares against the
                                            // path without it. The names in textureData must
                                            // therefore be stored unprefixed for a shared match to
                                            // happen.
                                            string texturePath = "T\\IT\\" + newIconPath;
                                            CSModuleButtons[j].interfaceObjects[t].textureFileName = newIconPath;
                                            CSModuleButtons[j].interfaceObjects[t].usingSharedTexture = false;
                                            // The search runs through every textureData entry, and
                                            // each name match overwrites textureID. If several
                                            // entries share the name, the last index wins.
                                            for (int l = 0; l < controller.controllerGame.textureData.Count; l++)
                                            {
                                                if (newIconPath == controller.controllerGame.textureData[l].name)
                                                {
                                                    CSModuleButtons[j].interfaceObjects[t].usingSharedTexture = true;
                                                    CSModuleButtons[j].interfaceObjects[t].textureID = l;
                                                }
                                            }
                                            if (CSModuleButtons[j].interfaceObjects[t].usingSharedTexture == false)
                                            {
                                                // With no shared match, the texture is loaded
                                                // through the game's content manager and this icon
                                                // gets its own new SpriteBatch. Content.Load throws
                                                // if no asset exists at that path.
                                                CSModuleButtons[j].interfaceObjects[t].backgroundTexture = controller.controllerGame.Content.Load<Texture2D>(texturePath);
                                                CSModuleButtons[j].interfaceObjects[t].backgroundSprite = new SpriteBatch(Graphics_Device.GraphicsDevice);
                                                //temp set dimensions to make sizing easy
                                                CSModuleButtons[j].interfaceObjects[t].baseWidth = CSModuleButtons[j].interfaceObjects[t].backgroundTexture.Width;
                                                CSModuleButtons[j].interfaceObjects[t].baseHeight = CSModuleButtons[j].interfaceObjects[t].backgroundTexture.Height;
                                            }
                                            else
                                            {
                                                //temp set dimensions to make sizing easy
                                                CSModuleButtons[j].interfaceObjects[t].baseWidth = controller.controllerGame.textureData[CSModuleButtons[j].interfaceObjects[t].textureID].texture.Width;
                                                CSModuleButtons[j].interfaceObjects[t].baseHeight = controller.controllerGame.textureData[CSModuleButtons[j].interfaceObjects[t].textureID].texture.Height;
                                            }
                                        }
                                        // A single-node module gets an icon 80% of the button
                                        // wide, centred by offset 0.5 − 0.4 = 0.1, at full height.
                                        // Because a single-node button keeps its base width, this
                                        // 80% needs no scaling.
                                        if (tCS.shipBuildingModules[k].connectingModules.Count == 1)
                                        {
                                            CSModuleButtons[j].interfaceObjects[t].percentDimensions.X = (1.0f / (float)tCS.shipBuildingModules[k].connectingModules.Count) * 0.8f;
                                            CSModuleButtons[j].interfaceObjects[t].percentOffset.X = 0.5f - (CSModuleButtons[j].interfaceObjects[t].percentDimensions.X * 0.5f);
                                            CSModuleButtons[j].interfaceObjects[t].percentDimensions.Y = 1.0f;
                                            CSModuleButtons[j].interfaceObjects[t].percentOffset.Y = 0.0f;
                                        }
                                        else
                                        {
                                            //scale to potential size
                                             CSModuleButtons[j].interfaceObjects[t].percentDimensions.X = (1.0f / (float)tCS.shipBuildingModules[k].connectingModules.Count) * 0.8f * 1.5f;
                                             // For n nodes the width is (1 / n) × 0.8 × 1.5 of the
                                             // already widened button, centred. For n = 2 that is
                                             // 0.6 wide at offset 0.2, and for n = 3 it is 0.4
                                             // wide at offset 0.3. The height is 1.5 times the
                                             // button height.
                                             CSModuleButtons[j].interfaceObjects[t].percentOffset.X = 0.5f - (CSModuleButtons[j].interfaceObjects[t].percentDimensions.X * 0.5f);
                                             CSModuleButtons[j].interfaceObjects[t].percentDimensions.Y = 1.5f;
                                             // The extra half height goes in opposite directions
                                             // for the two rows. Buttons j 0–5, the row at Y 0.65,
                                             // shift the icon by −0.5 of the button height;
                                             // buttons j 6–11 keep offset 0.
                                             if (j < 6)
                                             {
                                                 CSModuleButtons[j].interfaceObjects[t].percentOffset.Y = -0.5f;
                                             }
                                             else
                                             {
                                                 CSModuleButtons[j].interfaceObjects[t].percentOffset.Y = 0.0f;
                                             }
                                        }
                                    }
                                }
                            }
                        }
                        // The flag is set for all twelve buttons, hidden ones included, so their
                        // new percent offsets and sizes are turned into positions on the next
                        // layout pass.
                        CSModuleButtons[j].posNeedsUpdate = true;
                    }
                }
            }
            //only update if visible
            if (visible == true)
            {
                //rebuild the unit icon list
                List<UnitsPanelTypeData> newUnitsPanelTypeData = new List<UnitsPanelTypeData>();
                // The type list gets one entry per distinct typeOfObject, with num counting that
                // type's objects. For example, friendly types A, A, A, B give two entries: A with
                // num 3 and B with num 1. The list is built fresh each frame and is not kept
                // between frames.
                for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
                {
                    int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                    if (index != -1)
                    {
                        bool alreadyPresent = false;
                        for (int j = 0; j < newUnitsPanelTypeData.Count; j++)
                        {
                            // The search is linear. Each type appears at most once in the list, so
                            // at most one entry is incremented per object.
                            if (controller.controllerGame.ActiveObjects[index].typeOfObject == newUnitsPanelTypeData[j].type)
                            {
                                alreadyPresent = true;
                                newUnitsPanelTypeData[j].num++;
                            }
                        }
                        if (alreadyPresent == false)
                        {
                            // canSell is decided by the first object of a type to be found. Later
                            // objects of the same type only raise num and never change canSell.
                            UnitsPanelTypeData tStruct = new UnitsPanelTypeData();
                            tStruct.type = controller.controllerGame.ActiveObjects[index].typeOfObject;
                            tStruct.num = 1;
                            if (controller.controllerGame.ActiveObjects[index].isBuilding == true)
                            {
                                tStruct.canSell = true;
                            }
                            newUnitsPanelTypeData.Add(tStruct);
                        }
                    }
                }
                // Enemy objects go into the same list after the friendly ones, so friendly types
                // take the lower grid slots. A friendly and an enemy object of the same type share
                // one entry, and their counts add up.
                for (int i = 0; i < controller.controllerGame.selectedEnemyObjects.Count; i++)
                {
                    int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedEnemyObjects[i]);
                    if (index != -1)
                    {
                        bool alreadyPresent = false;
                        for (int j = 0; j < newUnitsPanelTypeData.Count; j++)
                        {
                            if (controller.controllerGame.ActiveObjects[index].typeOfObject == newUnitsPanelTypeData[j].type)
                            {
                                alreadyPresent = true;
                                newUnitsPanelTypeData[j].num++;
                            }
                        }
                        if (alreadyPresent == false)
                        {
                            // Enemy entries are built by the same rules, including canSell from
                            // isBuilding. The sell control later stays hidden anyway whenever
                            // enemies are selected.
                            UnitsPanelTypeData tStruct = new UnitsPanelTypeData();
                            tStruct.type = controller.controllerGame.ActiveObjects[index].typeOfObject;
                            tStruct.num = 1;
                            if (controller.controllerGame.ActiveObjects[index].isBuilding == true)
                            {
                                tStruct.canSell = true;
                            }
                            newUnitsPanelTypeData.Add(tStruct);
                        }
                    }
                }
                // Visibility is checked again against the resolved list. If every selected id
                // returns -1, the panel hides here even though an enemy selection turned it on
                // above, and the rest of this block still runs on the empty lists.
                if (newUnitsPanelTypeData.Count == 0)
                {
                    visible = false;
                }
                else
                {
                    visible = true;
                }
                //rebuild the buff list
                List<UnitsPanelTypeData> newBuffPanelData = new List<UnitsPanelTypeData>();
                // The buff list gets one entry per buff type across the selection. An object's own
                // buffs add one to num for each matching buff, so an object holding the same buff
                // type twice counts twice.
                for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
                {
                    int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                    if (index != -1)
                    {
                        // alreadyPresent applies to each top-level object. It turns true as soon
                        // as the object has any buff of its own, new or existing, and it limits
                        // how that object's group members can add to existing counts below.
                        bool alreadyPresent = false;
                        for (int j = 0; j < controller.controllerGame.ActiveObjects[index].buffs.Count; j++)
                        {
                            bool hasBuff = false;
                            for (int k = 0; k < newBuffPanelData.Count; k++)
                            {
                                // Buff type strings are compared exactly. Because each type has
                                // only one entry, hasBuff and the increment happen at most once
                                // per buff.
                                if (controller.controllerGame.ActiveObjects[index].buffs[j].type == newBuffPanelData[k].type)
                                {
                                    hasBuff = true;
                                    newBuffPanelData[k].num++;
                                    alreadyPresent = true;
                                }
                            }
                            if (hasBuff == false)
                            {
                                UnitsPanelTypeData tStruct = new UnitsPanelTypeData();
                                // A new entry starts at num 1. Its canSell copies isBuilding from
                                // the object that first carried the buff type, the same way the
                                // type list does.
                                tStruct.type = controller.controllerGame.ActiveObjects[index].buffs[j].type;
                                tStruct.num = 1;
                                if (controller.controllerGame.ActiveObjects[index].isBuilding == true)
                                {
                                    tStruct.canSell = true;
                                }
                                newBuffPanelData.Add(tStruct);
                                alreadyPresent = true;
                            }
                        }
                        //also check group objects too
                        if(controller.controllerGame.ActiveObjects[index].isGroup == true)
                        {
                            // Each member of a group adds its buff types in turn. A buff type not
                            // yet in the list is added with num 1, but an existing type is
                            // incremented only while alreadyPresent is still false. A group object
                            // therefore adds at most one to existing counts, and adds nothing to
                            // them if it has buffs of its own.
                            for (int j = 0; j < controller.controllerGame.ActiveObjects[index].selectionObjects.Count; j++)
                            {
                                for (int k = 0; k < controller.controllerGame.ActiveObjects[index].selectionObjects[j].buffs.Count; k++)
                                {
                                    bool hasBuff = false;
                                    for (int l = 0; l < newBuffPanelData.Count; l++)
                                    {
                                        if (controller.controllerGame.ActiveObjects[index].selectionObjects[j].buffs[k].type == newBuffPanelData[l].type)
                                        {
                                            hasBuff = true;
                                            // A worked case: an earlier object gave armorBuff num
                                            // 1. A group with no buffs of its own has two members
                                            // that both carry armorBuff. The first member raises
                                            // the count to 2 and sets alreadyPresent; the second
                                            // member leaves it at 2.
                                            if (alreadyPresent == false)
                                            {
                                                newBuffPanelData[l].num++;
                                                alreadyPresent = true;
                                            }
                                        }
                                    }
                                    if (hasBuff == false)
                                    {
                                        UnitsPanelTypeData tStruct = new UnitsPanelTypeData();
                                        tStruct.type = controller.controllerGame.ActiveObjects[index].selectionObjects[j].buffs[k].type;
                                        tStruct.num = 1;
                                        // For a new type found only on a group member, canSell
                                        // comes from that member's isBuilding, not from the group
                                        // object's.
                                        if (controller.controllerGame.ActiveObjects[index].selectionObjects[j].isBuilding == true)
                                        {
                                            tStruct.canSell = true;
                                        }
                                        newBuffPanelData.Add(tStruct);
                                        alreadyPresent = true;
                                    }
                                }
                            }
                        }
                    }
                }
                // Enemy objects follow the same buff and group rules. Their counts go into the
                // same list as friendly buffs, so a buff type present on both sides shows one
                // combined count.
                for (int i = 0; i < controller.controllerGame.selectedEnemyObjects.Count; i++)
                {
                    int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedEnemyObjects[i]);
                    if (index != -1)
                    {
                        bool alreadyPresent = false;
                        for (int j = 0; j < controller.controllerGame.ActiveObjects[index].buffs.Count; j++)
                        {
                            bool hasBuff = false;
                            for (int k = 0; k < newBuffPanelData.Count; k++)
                            {
                                // This increments once for each matching buff the object holds,
                                // exactly as on the friendly side.
                                if (controller.controllerGame.ActiveObjects[index].buffs[j].type == newBuffPanelData[k].type)
                                {
                                    hasBuff = true;
                                    newBuffPanelData[k].num++;
                                    alreadyPresent = true;
                                }
                            }
                            if (hasBuff == false)
                            {
                                UnitsPanelTypeData tStruct = new UnitsPanelTypeData();
                                tStruct.type = controller.controllerGame.ActiveObjects[index].buffs[j].type;
                                tStruct.num = 1;
                                if (controller.controllerGame.ActiveObjects[index].isBuilding == true)
                                {
                                    tStruct.canSell = true;
                                }
                                newBuffPanelData.Add(tStruct);
                                alreadyPresent = true;
                            }
                        }
                        //also check group objects too
                        if (controller.controllerGame.ActiveObjects[index].isGroup == true)
                        {
                            for (int j = 0; j < controller.controllerGame.ActiveObjects[index].selectionObjects.Count; j++)
                            {
                                for (int k = 0; k < controller.controllerGame.ActiveObjects[index].selectionObjects[j].buffs.Count; k++)
                                {
                                    bool hasBuff = false;
                                    for (int l = 0; l < newBuffPanelData.Count; l++)
                                    {
                                        // The group rule is the same on the enemy side: at most
                                        // one increment to an existing count per group object, and
                                        // only if that object has no buffs of its own.
                                        if (controller.controllerGame.ActiveObjects[index].selectionObjects[j].buffs[k].type == newBuffPanelData[l].type)
                                        {
                                            hasBuff = true;
                                            if (alreadyPresent == false)
                                            {
                                                newBuffPanelData[l].num++;
                                                alreadyPresent = true;
                                            }
                                        }
                                    }
                                    if (hasBuff == false)
                                    {
                                        UnitsPanelTypeData tStruct = new UnitsPanelTypeData();
                                        tStruct.type = controller.controllerGame.ActiveObjects[index].selectionObjects[j].buffs[k].type;
                                        tStruct.num = 1;
                                        if (controller.controllerGame.ActiveObjects[index].selectionObjects[j].isBuilding == true)
                                        {
                                            tStruct.canSell = true;
                                        }
                                        newBuffPanelData.Add(tStruct);
                                        alreadyPresent = true;
                                    }
                                }
                            }
                        }
                    }
                }
                //once built then update
                for (int j = 0; j < interfaceObjects.Count; j++)
                {
                    // Every top-level child is hidden first, and then a fixed set of frame pieces
                    // is shown again by name. Type icons and buff icons stay hidden unless the
                    // matching loops below set them visible, so a child with no listed name and no
                    // matching type stays hidden.
                    interfaceObjects[j].visible = false;
                    if (interfaceObjects[j].name == "unitsBackground")
                    {
                        interfaceObjects[j].visible = true;
                    }
                    else if (interfaceObjects[j].name == "healthBarPanelBackground")
                    {
                        interfaceObjects[j].visible = true;
                    }
                    else if (interfaceObjects[j].name == "unitDescription")
                    {
                        interfaceObjects[j].visible = true;
                    }
                    else if (interfaceObjects[j].name == "unitDescriptionBackground")
                    {
                        // The description background is hidden when more than one type is listed
                        // or any enemy is selected. These are the same cases in which the generic
                        // branch below hides unit titles and descriptions.
                        interfaceObjects[j].visible = true;
                        if (newUnitsPanelTypeData.Count > 1 || showBuildCommand == true)
                        {
                            interfaceObjects[j].visible = false;
                        }
                    }
                    else if (interfaceObjects[j].name == "healthBarPanel")
                    {
                        interfaceObjects[j].visible = true;
                    }
                    else if (interfaceObjects[j].name == "currentHealthPanel")
                    {
                        interfaceObjects[j].visible = true;
                    }
                    else if (interfaceObjects[j].name == "energyBarPanelBackground")
                    {
                        interfaceObjects[j].visible = true;
                    }
                    else if (interfaceObjects[j].name == "energyBarPanel")
                    {
                        interfaceObjects[j].visible = true;
                    }
                    else if (interfaceObjects[j].name == "currentEnergyPanel")
                    {
                        interfaceObjects[j].visible = true;
                    }
                    else if (interfaceObjects[j].name == "shieldsBarPanelBackground")
                    {
                        interfaceObjects[j].visible = true;
                    }
                    else if (interfaceObjects[j].name == "shieldsBarPanel")
                    {
                        interfaceObjects[j].visible = true;
                    }
                    else if (interfaceObjects[j].name == "currentShieldsPanel")
                    {
                        interfaceObjects[j].visible = true;
                    }
                    else if (interfaceObjects[j].name == "unitSell")
                    {
                        interfaceObjects[j].visible = true;
                    }
                    else if (interfaceObjects[j].name == "unitsScrollPanel")
                    {
                        interfaceObjects[j].visible = true;
                    }
                    else if (interfaceObjects[j].name == "upgradesButton")
                    {
                        interfaceObjects[j].visible = true;
                    }
                    else if (interfaceObjects[j].name == "upgradesScrollPanel")
                    {
                        interfaceObjects[j].visible = true;
                    }
                    // The visible solar system is looked up once per child. When the lookup
                    // returns -1, the "fleet" child is left as it is.
                    int indexSolarSystem = controller.controllerGame.FindSolarSystemWithIndex(controller.controllerGame.level1.visibleSystem);
                    if (indexSolarSystem != -1)
                    {
                        // When the visible system's isSolarSystem is false, the fleet control and
                        // all of its children are hidden. Because this runs before the type loop,
                        // a selected "fleet" entry can still make the control visible again below.
                        if (interfaceObjects[j].name == "fleet")
                        {
                            if (controller.controllerGame.level1.solarSystems[indexSolarSystem].isSolarSystem == false)
                            {
                                interfaceObjects[j].visible = false;
                                for (int k = 0; k < interfaceObjects[j].interfaceObjects.Count; k++)
                                {
                                    interfaceObjects[j].interfaceObjects[k].visible = false;
                                }
                            }
                        }
                    }
                }
                // The info/upgrades switch is read only on frames where the left mouse is not
                // down, which matches the release-time click used for the module buttons. If both
                // switch buttons report pressed, the upgrades view wins.
                if (controller.controllerGame.leftMouseDown == false)
                {
                    if (upgradesSwitchButton.pressed == true)
                    {
                        // showUpgradesView is a field, so the chosen view lasts across frames
                        // until the other switch is used or the panel hides.
                        showUpgradesView = true;
                    }
                    else if (infoSwitchButton.pressed == true)
                    {
                        showUpgradesView = false;
                    }
                }
                // Exactly one of the two switch buttons shows at a time, the one that leads to the
                // other view. The units and upgrades scroll panels and their storage panels are
                // toggled in pairs.
                if (showUpgradesView == true)
                {
                    infoSwitchButton.visible = true;
                    upgradesSwitchButton.visible = false;
                    unitsScrollPanel.visible = false;
                    unitsScrollPanel.storagePanel.visible = false;
                    upgradesScrollPanel.visible = true;
                    upgradesScrollPanel.storagePanel.visible = true;
                }
                else
                {
                    infoSwitchButton.visible = false;
                    upgradesSwitchButton.visible = true;
                    unitsScrollPanel.visible = true;
                    unitsScrollPanel.storagePanel.visible = true;
                    upgradesScrollPanel.visible = false;
                    upgradesScrollPanel.storagePanel.visible = false;
                }
                // The totals are pooled over friendly and enemy objects with no weighting. For
                // example, ships at 100/100 and 50/200 give 150/300, so the bar is half full even
                // though one ship is at full health.
                float maxHealth = 0.0f;
                float currentHealth = 0.0f;
                for (int j = 0; j < controller.controllerGame.selectedObjects.Count; j++)
                {
                    int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[j]);
                    if (index != -1)
                    {
                        maxHealth += controller.controllerGame.ActiveObjects[index].maxHealth;
                        currentHealth += controller.controllerGame.ActiveObjects[index].currentHealth;
                    }
                }
                for (int j = 0; j < controller.controllerGame.selectedEnemyObjects.Count; j++)
                {
                    int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedEnemyObjects[j]);
                    if (index != -1)
                    {
                        maxHealth += controller.controllerGame.ActiveObjects[index].maxHealth;
                        currentHealth += controller.controllerGame.ActiveObjects[index].currentHealth;
                    }
                }
                for (int j = 0; j < interfaceObjects.Count; j++)
                {
                    // Only a "healthBarPanel" nested inside "healthBarPanelBackground" is resized.
                    // The top-level "healthBarPanel" shown earlier is not touched here.
                    if (interfaceObjects[j].name == "healthBarPanelBackground")
                    {
                        for (int k = 0; k < interfaceObjects[j].interfaceObjects.Count; k++)
                        {
                            if (interfaceObjects[j].interfaceObjects[k].name == "healthBarPanel")
                            {
                                if (maxHealth != 0.0f)//hopefully avoid divide errors and bad resultant shit
                                {
                                    // The fill fraction is current divided by max, and the colour
                                    // fades from red to green. For example, 300/400 gives width
                                    // 0.75 and colour (0.25, 0.75, 0); 150/300 gives (0.5, 0.5,
                                    // 0).
                                    interfaceObjects[j].interfaceObjects[k].percentDimensions.X = currentHealth / maxHealth;
                                    interfaceObjects[j].interfaceObjects[k].objectColor = new Color((maxHealth - currentHealth) / maxHealth, (currentHealth) / maxHealth, 0);
                                }
                                else
                                {
                                    // With a zero max, which happens when nothing resolves or
                                    // every max is zero, the bar empties and keeps the colour it
                                    // had on the last frame.
                                    interfaceObjects[j].interfaceObjects[k].percentDimensions.X = 0.0f;
                                }
                                // The bar is flagged for layout whether or not it changed, so its
                                // width is applied on the next pass.
                                interfaceObjects[j].interfaceObjects[k].posNeedsUpdate = true;
                            }
                        }
                    }
                    if (interfaceObjects[j].name == "currentHealthPanel")
                    {
                        // The int casts truncate. A health of 99.9 out of 150.5 reads "99/150".
                        interfaceObjects[j].objectText = ((int)currentHealth).ToString()+"/"+((int)maxHealth).ToString();
                    }
                }
                // Shields are pooled the same way across both selections, and their bar follows
                // the same zero-max rule.
                float maxShields = 0.0f;
                float currentShields = 0.0f;
                for (int j = 0; j < controller.controllerGame.selectedObjects.Count; j++)
                {
                    int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[j]);
                    if (index != -1)
                    {
                        maxShields += controller.controllerGame.ActiveObjects[index].maxShields;
                        currentShields += controller.controllerGame.ActiveObjects[index].currentShields;
                    }
                }
                for (int j = 0; j < controller.controllerGame.selectedEnemyObjects.Count; j++)
                {
                    int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedEnemyObjects[j]);
                    if (index != -1)
                    {
                        maxShields += controller.controllerGame.ActiveObjects[index].maxShields;
                        currentShields += controller.controllerGame.ActiveObjects[index].currentShields;
                    }
                }
                for (int j = 0; j < interfaceObjects.Count; j++)
                {
                    if (interfaceObjects[j].name == "shieldsBarPanelBackground")
                    {
                        for (int k = 0; k < interfaceObjects[j].interfaceObjects.Count; k++)
                        {
                            if (interfaceObjects[j].interfaceObjects[k].name == "shieldsBarPanel")
                            {
                                if (maxShields != 0.0f)//hopefully avoid divide errors and bad resultant shit
                                {
                                    // The shield colour has zero red, and its green and blue are
                                    // both (f + 1) / 2. f = 0 gives 0.5 and f = 1 gives 1, so a
                                    // shield bar with a non-zero max never drops below half
                                    // brightness. f = 0.5 gives (0, 0.75, 0.75).
                                    interfaceObjects[j].interfaceObjects[k].percentDimensions.X = currentShields / maxShields;
                                    interfaceObjects[j].interfaceObjects[k].objectColor = new Color(0, (currentShields / maxShields + 1.0f) * 0.5f, (currentShields / maxShields + 1.0f) * 0.5f);
                                }
                                else
                                {
                                    interfaceObjects[j].interfaceObjects[k].percentDimensions.X = 0.0f;
                                }
                                interfaceObjects[j].interfaceObjects[k].posNeedsUpdate = true;
                            }
                        }
                    }
                    if (interfaceObjects[j].name == "currentShieldsPanel")
                    {
                        // As with health, the shield text truncates both totals to whole numbers.
                        interfaceObjects[j].objectText = ((int)currentShields).ToString() + "/" + ((int)maxShields).ToString();
                    }
                }
                // Energy is pooled across both selections and shown through the same bar, text and
                // zero-max handling.
                float maxEnergy = 0.0f;
                float currentEnergy = 0.0f;
                for (int j = 0; j < controller.controllerGame.selectedObjects.Count; j++)
                {
                    int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[j]);
                    if (index != -1)
                    {
                        maxEnergy += controller.controllerGame.ActiveObjects[index].maxEnergy;
                        currentEnergy += controller.controllerGame.ActiveObjects[index].currentEnergy;
                    }
                }
                for (int j = 0; j < controller.controllerGame.selectedEnemyObjects.Count; j++)
                {
                    int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedEnemyObjects[j]);
                    if (index != -1)
                    {
                        maxEnergy += controller.controllerGame.ActiveObjects[index].maxEnergy;
                        currentEnergy += controller.controllerGame.ActiveObjects[index].currentEnergy;
                    }
                }
                for (int j = 0; j < interfaceObjects.Count; j++)
                {
                    if (interfaceObjects[j].name == "energyBarPanelBackground")
                    {
                        for (int k = 0; k < interfaceObjects[j].interfaceObjects.Count; k++)
                        {
                            if (interfaceObjects[j].interfaceObjects[k].name == "energyBarPanel")
                            {
                                if (maxEnergy != 0.0f)//hopefully avoid divide errors and bad resultant shit
                                {
                                    interfaceObjects[j].interfaceObjects[k].percentDimensions.X = currentEnergy / maxEnergy;
                                    // The energy bar gets red and blue from (f + 1) × 1.0 and has
                                    // zero green.
                                    interfaceObjects[j].interfaceObjects[k].objectColor = new Color((currentEnergy / maxEnergy + 1.0f) * 1.0f, (0.0f), (currentEnergy / maxEnergy + 1.0f) * 1.0f);
                                }
                                else
                                {
                                    interfaceObjects[j].interfaceObjects[k].percentDimensions.X = 0.0f;
                                }
                                interfaceObjects[j].interfaceObjects[k].posNeedsUpdate = true;
                            }
                        }
                    }
                    if (interfaceObjects[j].name == "currentEnergyPanel")
                    {
                        interfaceObjects[j].objectText = ((int)currentEnergy).ToString() + "/" + ((int)maxEnergy).ToString();
                    }
                }
                // Each type entry is matched to the top-level child whose name equals the type
                // string exactly. The icons are placed only in the info view. The branches are
                // tried in order: cruiser family without enemies, then CommandShip, fleet, cruiser
                // family with enemies, and finally every other type.
                for (int j = 0; j < newUnitsPanelTypeData.Count; j++)
                {
                    //alter the subelements of the unit panels
                    for (int k = 0; k < interfaceObjects.Count; k++)
                    {
                        if (newUnitsPanelTypeData[j].type == interfaceObjects[k].name && showUpgradesView == false)
                        {
                            // A lone cruiser-family type with no enemies selected sits in a fixed
                            // slot outside the scroll panel, 0.125 × 0.285, with the tooltip off.
                            // j is always 0 when only one type is listed, so X = 0.039.
                            if ((newUnitsPanelTypeData[j].type == "cruiser1" || newUnitsPanelTypeData[j].type == "uCruiser1" || newUnitsPanelTypeData[j].type == "uArtilleryCruiser" || newUnitsPanelTypeData[j].type == "uAssaultCruiser" || newUnitsPanelTypeData[j].type == "defensePlatform1") && showBuildCommand == false)
                            {
                                interfaceObjects[k].visible = true;
                                if (newUnitsPanelTypeData.Count == 1)
                                {
                                    interfaceObjects[k].hasParentScrollPanel = false;
                                    interfaceObjects[k].percentOffset.X = 0.039f + ((float)j) * (0.13f);
                                    interfaceObjects[k].percentOffset.Y = firstOffsetY + 0.005f;
                                    interfaceObjects[k].percentDimensions.X = 0.125f;
                                    interfaceObjects[k].percentDimensions.Y = 0.285f;
                                    interfaceObjects[k].posNeedsUpdate = true;
                                    interfaceObjects[k].buttonDisabled = false;
                                    interfaceObjects[k].mouseOverDisabled = true;
                                }
                                else
                                {
                                    interfaceObjects[k].hasParentScrollPanel = true;
                                    // The grid slot is computed as level = floor(j / 6), column =
                                    // j − 6 × level, X = 0.039 + 0.13 × column. For example, j = 7
                                    // gives level 1, column 1 and X = 0.169.
                                    int level = (int)Math.Floor((((float)j) / 6.0f));
                                    interfaceObjects[k].percentOffset.X = 0.039f + ((float)(j - level * 6)) * (0.13f);
                                    interfaceObjects[k].percentOffset.Y = firstOffsetY + 0.005f;
                                    if (level < unitsScrollPanel.storagePanel.interfaceObjects.Count)
                                    {
                                        // Y follows row number level of the storage panel plus
                                        // scrollPosition, scaled by 0.685 and added to
                                        // firstOffsetY. If the storage panel has fewer rows than
                                        // level, the default firstOffsetY + 0.005 is kept and no
                                        // scroll culling is applied.
                                        interfaceObjects[k].percentOffset.Y = firstOffsetY + (unitsScrollPanel.storagePanel.interfaceObjects[level].percentOffset.Y + unitsScrollPanel.scrollPosition) * 0.685f;
                                    }
                                    interfaceObjects[k].percentDimensions.X = 0.13f;
                                    interfaceObjects[k].percentDimensions.Y = 0.36f;
                                    interfaceObjects[k].posNeedsUpdate = true;
                                    interfaceObjects[k].buttonDisabled = false;
                                    interfaceObjects[k].mouseOverDisabled = false;
                                    if (level < unitsScrollPanel.storagePanel.interfaceObjects.Count)
                                    {
                                        // A row is culled when its scrolled position is at least
                                        // 1.0 or at most −0.5. Its icons are then hidden and
                                        // disabled, so items scrolled out of view take no clicks
                                        // or tooltips.
                                        if (unitsScrollPanel.storagePanel.interfaceObjects[level].percentOffset.Y + unitsScrollPanel.scrollPosition >= 1.0f || unitsScrollPanel.storagePanel.interfaceObjects[level].percentOffset.Y + unitsScrollPanel.scrollPosition <= -0.5f)
                                        {
                                            interfaceObjects[k].visible = false;
                                            interfaceObjects[k].buttonDisabled = true;
                                            interfaceObjects[k].mouseOverDisabled = true;
                                        }
                                    }
                                }
                                for (int l = 0; l < interfaceObjects[k].interfaceObjects.Count; l++)
                                {
                                    if (interfaceObjects[k].interfaceObjects[l].name == "unitNumber")
                                    {
                                        // The count shows only above one. A single unit shows an
                                        // empty label.
                                        if (newUnitsPanelTypeData[j].num > 1)
                                        {
                                            interfaceObjects[k].interfaceObjects[l].objectText = newUnitsPanelTypeData[j].num.ToString();
                                        }
                                        else
                                        {
                                            interfaceObjects[k].interfaceObjects[l].objectText = "";
                                        }
                                    }
                                    // The title, description and tabs show only when exactly one
                                    // type is listed.
                                    if (interfaceObjects[k].interfaceObjects[l].name == "unitTitle" || interfaceObjects[k].interfaceObjects[l].name == "unitDescription" || interfaceObjects[k].interfaceObjects[l].name == "upgradeTabs")
                                    {
                                        if (newUnitsPanelTypeData.Count > 1)
                                        {
                                            interfaceObjects[k].interfaceObjects[l].visible = false;
                                        }
                                        else
                                        {
                                            interfaceObjects[k].interfaceObjects[l].visible = true;
                                        }
                                        // When resetUpgradeTabs is set, the first "upgradeTabs"
                                        // child reached goes back to its first tab: the other tabs
                                        // are unpressed and their panels hidden. The flag is
                                        // cleared even when the panel has a single tab, so the
                                        // reset happens once per request. The cast throws if that
                                        // child is not an InterfaceTabPanel.
                                        if (resetUpgradeTabs == true)
                                        {
                                            if (interfaceObjects[k].interfaceObjects[l].name == "upgradeTabs")
                                            {
                                                InterfaceTabPanel uTabPanel = (InterfaceTabPanel)interfaceObjects[k].interfaceObjects[l];
                                                if (uTabPanel.tabButtons.Count > 1)
                                                {
                                                    for (int m = 1; m < uTabPanel.tabButtons.Count; m++)
                                                    {
                                                        uTabPanel.tabButtons[m].pressed = false;
                                                        uTabPanel.tabButtons[m].buttonDown = false;
                                                        uTabPanel.tabButtons[m].tabPanel.visible = false;
                                                    }
                                                    uTabPanel.tabButtons[0].pressed = true;
                                                    uTabPanel.tabButtons[0].buttonDown = true;
                                                    uTabPanel.tabButtons[0].tabPanel.visible = true;
                                                }
                                                resetUpgradeTabs = false;
                                            }
                                        }
                                    }
                                }
                            }
                            else if (newUnitsPanelTypeData[j].type == "CommandShip" && showBuildCommand == false)
                            {
                                // When CommandShip is the only type, its icon stays visible and
                                // enabled but gets 0 × 0 size, so it takes no space in the panel.
                                // Mixed with other types, it joins the grid at normal size.
                                interfaceObjects[k].visible = true;
                                if (newUnitsPanelTypeData.Count == 1)
                                {
                                    interfaceObjects[k].hasParentScrollPanel = false;
                                    interfaceObjects[k].percentOffset.X = 0.039f + ((float)j) * (0.13f);
                                    interfaceObjects[k].percentOffset.Y = firstOffsetY + 0.005f;
                                    // A zero size here means the slot can show nothing and take no
                                    // hit area. Only the visible flag stays true.
                                    interfaceObjects[k].percentDimensions.X = 0.0f;
                                    interfaceObjects[k].percentDimensions.Y = 0.0f;
                                    interfaceObjects[k].posNeedsUpdate = true;
                                    interfaceObjects[k].buttonDisabled = false;
                                    interfaceObjects[k].mouseOverDisabled = true;
                                }
                                else
                                {
                                    interfaceObjects[k].hasParentScrollPanel = true;
                                    int level = (int)Math.Floor((((float)j) / 6.0f));
                                    interfaceObjects[k].percentOffset.X = 0.039f + ((float)(j - level * 6)) * (0.13f);
                                    interfaceObjects[k].percentOffset.Y = firstOffsetY + 0.005f;
                                    if (level < unitsScrollPanel.storagePanel.interfaceObjects.Count)
                                    {
                                        interfaceObjects[k].percentOffset.Y = firstOffsetY + (unitsScrollPanel.storagePanel.interfaceObjects[level].percentOffset.Y + unitsScrollPanel.scrollPosition) * 0.685f;
                                    }
                                    interfaceObjects[k].percentDimensions.X = 0.13f;
                                    interfaceObjects[k].percentDimensions.Y = 0.36f;
                                    interfaceObjects[k].posNeedsUpdate = true;
                                    interfaceObjects[k].buttonDisabled = false;
                                    interfaceObjects[k].mouseOverDisabled = false;
                                    if (level < unitsScrollPanel.storagePanel.interfaceObjects.Count)
                                    {
                                        if (unitsScrollPanel.storagePanel.interfaceObjects[level].percentOffset.Y + unitsScrollPanel.scrollPosition >= 1.0f || unitsScrollPanel.storagePanel.interfaceObjects[level].percentOffset.Y + unitsScrollPanel.scrollPosition <= -0.5f)
                                        {
                                            interfaceObjects[k].visible = false;
                                            interfaceObjects[k].buttonDisabled = true;
                                            interfaceObjects[k].mouseOverDisabled = true;
                                        }
                                    }
                                }
                                for (int l = 0; l < interfaceObjects[k].interfaceObjects.Count; l++)
                                {
                                    if (interfaceObjects[k].interfaceObjects[l].name == "unitNumber")
                                    {
                                        if (newUnitsPanelTypeData[j].num > 1)
                                        {
                                            interfaceObjects[k].interfaceObjects[l].objectText = newUnitsPanelTypeData[j].num.ToString();
                                        }
                                        else
                                        {
                                            interfaceObjects[k].interfaceObjects[l].objectText = "";
                                        }
                                    }
                                    if (interfaceObjects[k].interfaceObjects[l].name == "unitTitle" || interfaceObjects[k].interfaceObjects[l].name == "unitDescription" || interfaceObjects[k].interfaceObjects[l].name == "upgradeTabs")
                                    {
                                        if (newUnitsPanelTypeData.Count > 1)
                                        {
                                            interfaceObjects[k].interfaceObjects[l].visible = false;
                                        }
                                        else
                                        {
                                            interfaceObjects[k].interfaceObjects[l].visible = true;
                                        }
                                    }
                                }
                            }
                            else if (newUnitsPanelTypeData[j].type == "fleet" && showBuildCommand == false)
                            {
                                // When "fleet" is the only type, it gets the large 0.275 × 0.72
                                // panel with the tooltip off. Mixed with other types, it uses the
                                // standard grid cell.
                                interfaceObjects[k].visible = true;
                                if (newUnitsPanelTypeData.Count == 1)
                                {
                                    interfaceObjects[k].hasParentScrollPanel = false;
                                    interfaceObjects[k].percentOffset.X = 0.039f + ((float)j) * (0.13f);
                                    interfaceObjects[k].percentOffset.Y = firstOffsetY + 0.005f;
                                    interfaceObjects[k].percentDimensions.X = 0.275f;
                                    interfaceObjects[k].percentDimensions.Y = 0.72f;
                                    interfaceObjects[k].posNeedsUpdate = true;
                                    interfaceObjects[k].buttonDisabled = false;
                                    interfaceObjects[k].mouseOverDisabled = true;
                                }
                                else
                                {
                                    interfaceObjects[k].hasParentScrollPanel = true;
                                    int level = (int)Math.Floor((((float)j) / 6.0f));
                                    interfaceObjects[k].percentOffset.X = 0.039f + ((float)(j - level * 6)) * (0.13f);
                                    interfaceObjects[k].percentOffset.Y = firstOffsetY + 0.005f;
                                    if (level < unitsScrollPanel.storagePanel.interfaceObjects.Count)
                                    {
                                        interfaceObjects[k].percentOffset.Y = firstOffsetY + (unitsScrollPanel.storagePanel.interfaceObjects[level].percentOffset.Y + unitsScrollPanel.scrollPosition) * 0.685f;
                                    }
                                    interfaceObjects[k].percentDimensions.X = 0.13f;
                                    interfaceObjects[k].percentDimensions.Y = 0.36f;
                                    interfaceObjects[k].posNeedsUpdate = true;
                                    interfaceObjects[k].buttonDisabled = false;
                                    interfaceObjects[k].mouseOverDisabled = false;
                                    if (level < unitsScrollPanel.storagePanel.interfaceObjects.Count)
                                    {
                                        if (unitsScrollPanel.storagePanel.interfaceObjects[level].percentOffset.Y + unitsScrollPanel.scrollPosition >= 1.0f || unitsScrollPanel.storagePanel.interfaceObjects[level].percentOffset.Y + unitsScrollPanel.scrollPosition <= -0.5f)
                                        {
                                            interfaceObjects[k].visible = false;
                                            interfaceObjects[k].buttonDisabled = true;
                                            interfaceObjects[k].mouseOverDisabled = true;
                                        }
                                    }
                                }
                                for (int l = 0; l < interfaceObjects[k].interfaceObjects.Count; l++)
                                {
                                    if (interfaceObjects[k].interfaceObjects[l].name == "unitNumber")
                                    {
                                        if (newUnitsPanelTypeData[j].num > 1)
                                        {
                                            interfaceObjects[k].interfaceObjects[l].objectText = newUnitsPanelTypeData[j].num.ToString();
                                        }
                                        else
                                        {
                                            interfaceObjects[k].interfaceObjects[l].objectText = "";
                                        }
                                    }
                                    if (interfaceObjects[k].interfaceObjects[l].name == "unitTitle" || interfaceObjects[k].interfaceObjects[l].name == "unitDescription" || interfaceObjects[k].interfaceObjects[l].name == "upgradeTabs")
                                    {
                                        if (newUnitsPanelTypeData.Count > 1)
                                        {
                                            interfaceObjects[k].interfaceObjects[l].visible = false;
                                        }
                                        else
                                        {
                                            interfaceObjects[k].interfaceObjects[l].visible = true;
                                        }
                                    }
                                }
                            }
                            else if (newUnitsPanelTypeData[j].type == "cruiser1" || newUnitsPanelTypeData[j].type == "uCruiser1" || newUnitsPanelTypeData[j].type == "uArtilleryCruiser" || newUnitsPanelTypeData[j].type == "uAssaultCruiser" || newUnitsPanelTypeData[j].type == "defensePlatform1")
                            {
                                // This branch is reached by a cruiser-family type only when
                                // enemies are selected, because the earlier cruiser branch
                                // requires no enemies. It always uses the grid, even as the only
                                // type, hides the title, description and tabs, and leaves the
                                // unitNumber text as it was.
                                interfaceObjects[k].visible = true;
                                //generic - just use the scroll panel stuff
                                interfaceObjects[k].hasParentScrollPanel = true;
                                int level = (int)Math.Floor((((float)j) / 6.0f));
                                interfaceObjects[k].percentOffset.X = 0.039f + ((float)(j - level * 6)) * (0.13f);
                                interfaceObjects[k].percentOffset.Y = firstOffsetY + 0.005f;
                                if (level < unitsScrollPanel.storagePanel.interfaceObjects.Count)
                                {
                                    interfaceObjects[k].percentOffset.Y = firstOffsetY + (unitsScrollPanel.storagePanel.interfaceObjects[level].percentOffset.Y + unitsScrollPanel.scrollPosition) * 0.685f;
                                }
                                interfaceObjects[k].percentDimensions.X = 0.13f;
                                interfaceObjects[k].percentDimensions.Y = 0.36f;
                                interfaceObjects[k].posNeedsUpdate = true;
                                interfaceObjects[k].buttonDisabled = false;
                                interfaceObjects[k].mouseOverDisabled = false;
                                if (level < unitsScrollPanel.storagePanel.interfaceObjects.Count)
                                {
                                    if (unitsScrollPanel.storagePanel.interfaceObjects[level].percentOffset.Y + unitsScrollPanel.scrollPosition >= 1.0f || unitsScrollPanel.storagePanel.interfaceObjects[level].percentOffset.Y + unitsScrollPanel.scrollPosition <= -0.5f)
                                    {
                                        interfaceObjects[k].visible = false;
                                        interfaceObjects[k].buttonDisabled = true;
                                        interfaceObjects[k].mouseOverDisabled = true;
                                    }
                                }
                                for (int l = 0; l < interfaceObjects[k].interfaceObjects.Count; l++)
                                {
                                    if (interfaceObjects[k].interfaceObjects[l].name == "unitTitle" || interfaceObjects[k].interfaceObjects[l].name == "unitDescription" || interfaceObjects[k].interfaceObjects[l].name == "upgradeTabs")
                                    {
                                        interfaceObjects[k].interfaceObjects[l].visible = false;
                                    }
                                }
                            }
                            else
                            {
                                // Every other type with no enemies selected gets the large 0.275 ×
                                // 0.72 panel when it is the only type. With several types or any
                                // enemy selected, it uses the grid.
                                interfaceObjects[k].visible = true;
                                if (newUnitsPanelTypeData.Count == 1 && showBuildCommand == false)
                                {
                                    interfaceObjects[k].hasParentScrollPanel = false;
                                    interfaceObjects[k].percentOffset.X = 0.039f + ((float)j) * (0.13f);
                                    interfaceObjects[k].percentOffset.Y = firstOffsetY + 0.005f;
                                    interfaceObjects[k].percentDimensions.X = 0.275f;
                                    interfaceObjects[k].percentDimensions.Y = 0.72f;
                                    interfaceObjects[k].posNeedsUpdate = true;
                                    interfaceObjects[k].buttonDisabled = false;
                                    interfaceObjects[k].mouseOverDisabled = true;
                                }
                                else
                                {
                                    interfaceObjects[k].hasParentScrollPanel = true;
                                    int level = (int)Math.Floor((((float)j) / 6.0f));
                                    interfaceObjects[k].percentOffset.X = 0.039f + ((float)(j - level * 6)) * (0.13f);
                                    interfaceObjects[k].percentOffset.Y = firstOffsetY + 0.005f;
                                    if (level < unitsScrollPanel.storagePanel.interfaceObjects.Count)
                                    {
                                        interfaceObjects[k].percentOffset.Y = firstOffsetY + (unitsScrollPanel.storagePanel.interfaceObjects[level].percentOffset.Y + unitsScrollPanel.scrollPosition) * 0.685f;
                                    }
                                    interfaceObjects[k].percentDimensions.X = 0.13f;
                                    interfaceObjects[k].percentDimensions.Y = 0.36f;
                                    interfaceObjects[k].posNeedsUpdate = true;
                                    interfaceObjects[k].buttonDisabled = false;
                                    interfaceObjects[k].mouseOverDisabled = false;
                                    if (level < unitsScrollPanel.storagePanel.interfaceObjects.Count)
                                    {
                                        if (unitsScrollPanel.storagePanel.interfaceObjects[level].percentOffset.Y + unitsScrollPanel.scrollPosition >= 1.0f || unitsScrollPanel.storagePanel.interfaceObjects[level].percentOffset.Y + unitsScrollPanel.scrollPosition <= -0.5f)
                                        {
                                            interfaceObjects[k].visible = false;
                                            interfaceObjects[k].buttonDisabled = true;
                                            interfaceObjects[k].mouseOverDisabled = true;
                                        }
                                    }
                                }
                                for (int l = 0; l < interfaceObjects[k].interfaceObjects.Count; l++)
                                {
                                    if (interfaceObjects[k].interfaceObjects[l].name == "unitNumber")
                                    {
                                        // With enemies selected, or more than one object of this
                                        // type, a count is shown. There is one exception: a single
                                        // enemy object of a type whose UnitTypeInfo has
                                        // numSelectionObjects > 0, as the only type, shows
                                        // members/capacity instead. For example, 3 members of 5
                                        // gives "3/5    ", padded with four spaces.
                                        if (newUnitsPanelTypeData[j].num > 1 || showBuildCommand == true)
                                        {
                                            // When LookupUnitTypeInfo returns null, the plain num
                                            // is shown.
                                            UnitTypeInfo newData = controller.controllerGame.LookupUnitTypeInfo(newUnitsPanelTypeData[j].type);
                                            if (newData != null)
                                            {
                                                if (showBuildCommand == true && newData.numSelectionObjects > 0 && newUnitsPanelTypeData[j].num == 1 && newUnitsPanelTypeData.Count == 1)
                                                {
                                                    //fetch the object itself to do this 
                                                    for (int m = 0; m < controller.controllerGame.selectedEnemyObjects.Count; m++)
                                                    {
                                                        // Only enemy objects are scanned here. Each match
                                                        // overwrites the text, so the last enemy object of
                                                        // the type that resolves decides it.
                                                        int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedEnemyObjects[m]);
                                                        if (index != -1)
                                                        {
                                                            if(controller.controllerGame.ActiveObjects[index].typeOfObject == newUnitsPanelTypeData[j].type)
                                                            {
                                                                interfaceObjects[k].interfaceObjects[l].objectText = controller.controllerGame.ActiveObjects[index].selectionObjects.Count.ToString() + "/" + newData.numSelectionObjects.ToString() + "    ";
                                                                interfaceObjects[k].interfaceObjects[l].hasParentScrollPanel = true;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    //use the info from above
                                                    interfaceObjects[k].interfaceObjects[l].objectText = newUnitsPanelTypeData[j].num.ToString();
                                                    interfaceObjects[k].interfaceObjects[l].hasParentScrollPanel = true;
                                                }
                                            }
                                            else
                                            {
                                                //use the info from above
                                                interfaceObjects[k].interfaceObjects[l].objectText = newUnitsPanelTypeData[j].num.ToString();
                                                interfaceObjects[k].interfaceObjects[l].hasParentScrollPanel = true;
                                            }
                                        }
                                        else
                                        {
                                            // For a single friendly object, a type with
                                            // numSelectionObjects > 0 as the only type shows its
                                            // members against capacity without padding, for
                                            // example "2/4". Otherwise, and when no type info is
                                            // found, the label is cleared and taken out of the
                                            // scroll panel.
                                            UnitTypeInfo newData = controller.controllerGame.LookupUnitTypeInfo(newUnitsPanelTypeData[j].type);
                                            if (newData != null)
                                            {
                                                if (newData.numSelectionObjects > 0 && newUnitsPanelTypeData[j].num == 1 && newUnitsPanelTypeData.Count == 1)
                                                {
                                                    //fetch the object itself to do this 
                                                    for (int m = 0; m < controller.controllerGame.selectedObjects.Count; m++)
                                                    {
                                                        // Only friendly objects are scanned. A matching
                                                        // object always exists here, because the entry was
                                                        // built from a resolved id in this same frame.
                                                        int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[m]);
                                                        if (index != -1)
                                                        {
                                                            if (controller.controllerGame.ActiveObjects[index].typeOfObject == newUnitsPanelTypeData[j].type)
                                                            {
                                                                interfaceObjects[k].interfaceObjects[l].objectText = controller.controllerGame.ActiveObjects[index].selectionObjects.Count.ToString() + "/" + newData.numSelectionObjects.ToString();
                                                                interfaceObjects[k].interfaceObjects[l].hasParentScrollPanel = true;
                                                            }
                                                        }
                                                    }
                                                }
                                                else
                                                {
                                                    interfaceObjects[k].interfaceObjects[l].objectText = "";
                                                    interfaceObjects[k].interfaceObjects[l].hasParentScrollPanel = false;
                                                }
                                            }
                                            else
                                            {
                                                interfaceObjects[k].interfaceObjects[l].objectText = "";
                                                interfaceObjects[k].interfaceObjects[l].hasParentScrollPanel = false;
                                            }
                                        }
                                    }
                                    if (interfaceObjects[k].interfaceObjects[l].name == "unitTitle" || interfaceObjects[k].interfaceObjects[l].name == "unitDescription")
                                    {
                                        // The title and description show only for a single type
                                        // with no enemies selected.
                                        if (newUnitsPanelTypeData.Count > 1 || showBuildCommand == true)
                                        {
                                            interfaceObjects[k].interfaceObjects[l].visible = false;
                                        }
                                        else
                                        {
                                            interfaceObjects[k].interfaceObjects[l].visible = true;
                                        }
                                    }
                                    // The sell control shows only for a single friendly type whose
                                    // canSell was set, that is, when the first object found of
                                    // that type had isBuilding true.
                                    if (interfaceObjects[k].interfaceObjects[l].name == "unitSell")
                                    {
                                        if (newUnitsPanelTypeData.Count > 1 || showBuildCommand == true)
                                        {
                                            interfaceObjects[k].interfaceObjects[l].visible = false;
                                        }
                                        else
                                        {
                                            if (newUnitsPanelTypeData[j].canSell == true)
                                            {
                                                interfaceObjects[k].interfaceObjects[l].visible = true;
                                            }
                                            else
                                            {
                                                interfaceObjects[k].interfaceObjects[l].visible = false;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // upgradeCounter counts the buff icons actually placed and serves as their grid
                // slot. Entries with no child of matching name use up no slot, and if several
                // children share a buff name, each gets a slot of its own.
                int upgradeCounter = 0;
                for (int j = 0; j < newBuffPanelData.Count; j++)
                {
                    //alter the subelements of the unit panels
                    for (int k = 0; k < interfaceObjects.Count; k++)
                    {
                        // Buff icons are placed only in the upgrades view. Otherwise they stay
                        // hidden from the earlier hide-everything pass.
                        if (newBuffPanelData[j].type == interfaceObjects[k].name && showUpgradesView == true)
                        {
                            interfaceObjects[k].visible = true;
                            //generic - just use the scroll panel stuff
                            interfaceObjects[k].hasParentScrollPanel = true;
                            // The slot maths is the same as in the unit grid, for example counter
                            // 6 gives level 1, column 0. The rows and scroll position are read
                            // from upgradesScrollPanel instead.
                            int level = (int)Math.Floor((((float)upgradeCounter) / 6.0f));
                            interfaceObjects[k].percentOffset.X = 0.039f + ((float)(upgradeCounter - level * 6)) * (0.13f);
                            interfaceObjects[k].percentOffset.Y = firstOffsetY + 0.005f;
                            if (level < upgradesScrollPanel.storagePanel.interfaceObjects.Count)
                            {
                                interfaceObjects[k].percentOffset.Y = firstOffsetY + (upgradesScrollPanel.storagePanel.interfaceObjects[level].percentOffset.Y + upgradesScrollPanel.scrollPosition) * 0.685f;
                            }
                            interfaceObjects[k].percentDimensions.X = 0.13f;
                            interfaceObjects[k].percentDimensions.Y = 0.36f;
                            interfaceObjects[k].posNeedsUpdate = true;
                            interfaceObjects[k].buttonDisabled = false;
                            interfaceObjects[k].mouseOverDisabled = false;
                            if (level < upgradesScrollPanel.storagePanel.interfaceObjects.Count)
                            {
                                if (upgradesScrollPanel.storagePanel.interfaceObjects[level].percentOffset.Y + upgradesScrollPanel.scrollPosition >= 1.0f || upgradesScrollPanel.storagePanel.interfaceObjects[level].percentOffset.Y + upgradesScrollPanel.scrollPosition <= -0.5f)
                                {
                                    interfaceObjects[k].visible = false;
                                    interfaceObjects[k].buttonDisabled = true;
                                    interfaceObjects[k].mouseOverDisabled = true;
                                }
                            }
                            // The tooltip text comes only from buffs held directly by resolved
                            // objects; group members are not examined. A buff found only on group
                            // members therefore leaves the tooltip text unchanged. When enemies
                            // are selected, only enemy objects are scanned.
                            if (interfaceObjects[k].mouseOverInfo != null)
                            {
                                for (int l = 0; l < interfaceObjects[k].mouseOverInfo.interfaceObjects.Count; l++)
                                {
                                    if (interfaceObjects[k].mouseOverInfo.interfaceObjects[l].name == "upgradeDescriptionMouseOver")
                                    {
                                        //find the weakest and strongest bonus of this buff across the selection
                                        bool foundBuff = false;
                                        float minBonus = 0.0f;
                                        bool foundBuff2 = false;
                                        float maxBonus = 0.0f;
                                        if (showBuildCommand == false)
                                        {
                                            for (int s = 0; s < controller.controllerGame.selectedObjects.Count; s++)
                                            {
                                                int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[s]);
                                                if (index != -1)
                                                {
                                                    for (int t = 0; t < controller.controllerGame.ActiveObjects[index].buffs.Count; t++)
                                                    {
                                                        if (controller.controllerGame.ActiveObjects[index].buffs[t].type == newBuffPanelData[j].type)
                                                        {
                                                            // minBonus and maxBonus take the smallest and
                                                            // largest strength over every matching buff. The
                                                            // found flags make the first match set both of them
                                                            // regardless of the 0.0 starting values.
                                                            if (foundBuff == false || controller.controllerGame.ActiveObjects[index].buffs[t].strength < minBonus)
                                                            {
                                                                minBonus = controller.controllerGame.ActiveObjects[index].buffs[t].strength;
                                                                foundBuff = true;
                                                            }
                                                            if (foundBuff2 == false || controller.controllerGame.ActiveObjects[index].buffs[t].strength > maxBonus)
                                                            {
                                                                maxBonus = controller.controllerGame.ActiveObjects[index].buffs[t].strength;
                                                                foundBuff2 = true;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            for (int s = 0; s < controller.controllerGame.selectedEnemyObjects.Count; s++)
                                            {
                                                int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedEnemyObjects[s]);
                                                if (index != -1)
                                                {
                                                    for (int t = 0; t < controller.controllerGame.ActiveObjects[index].buffs.Count; t++)
                                                    {
                                                        if (controller.controllerGame.ActiveObjects[index].buffs[t].type == newBuffPanelData[j].type)
                                                        {
                                                            if (foundBuff == false || controller.controllerGame.ActiveObjects[index].buffs[t].strength < minBonus)
                                                            {
                                                                minBonus = controller.controllerGame.ActiveObjects[index].buffs[t].strength;
                                                                foundBuff = true;
                                                            }
                                                            if (foundBuff2 == false || controller.controllerGame.ActiveObjects[index].buffs[t].strength > maxBonus)
                                                            {
                                                                maxBonus = controller.controllerGame.ActiveObjects[index].buffs[t].strength;
                                                                foundBuff2 = true;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                        if (foundBuff == true)
                                        {
                                            if (foundBuff2 == true)
                                            {
                                                // minString shows the strength as a percent, and
                                                // minString2 shows 1 − strength. If every strength
                                                // is 0.25, they read "25%" and "75%". A range from
                                                // 0.2 to 0.3 reads "20% - 30%" and "70% - 80%", low
                                                // to high, because 1 − max is the smaller value.
                                                string minString = " ";
                                                if (minBonus == maxBonus)
                                                {
                                                    minString = (minBonus * 100.0f).ToString() + "%";
                                                }
                                                else
                                                {
                                                    minString = (minBonus * 100.0f).ToString() + "% - " + (maxBonus * 100.0f).ToString() + "%";
                                                }
                                                string minString2 = " ";
                                                if (minBonus == maxBonus)
                                                {
                                                    minString2 = ((1.0f - minBonus) * 100.0f).ToString() + "%";
                                                }
                                                else
                                                {
                                                    minString2 = ((1.0f - maxBonus) * 100.0f).ToString() + "% - " + ((1.0f - minBonus) * 100.0f).ToString() + "%";
                                                }
                                                // armorBuff and damageDebuff use the complement,
                                                // while armorDebuff, damageBuff and chargeEffect use
                                                // the strength directly. For example, armorBuff at
                                                // 0.25 reads "75% damage reduction". Other buff
                                                // types leave the text unchanged.
                                                if (newBuffPanelData[j].type == "armorBuff")
                                                {
                                                    interfaceObjects[k].mouseOverInfo.interfaceObjects[l].objectText = minString2 + " damage reduction";
                                                }
                                                if (newBuffPanelData[j].type == "armorDebuff")
                                                {
                                                    interfaceObjects[k].mouseOverInfo.interfaceObjects[l].objectText = minString + " damage increase";
                                                }
                                                if (newBuffPanelData[j].type == "damageBuff")
                                                {
                                                    interfaceObjects[k].mouseOverInfo.interfaceObjects[l].objectText = minString + " damage boost";
                                                }
                                                if (newBuffPanelData[j].type == "damageDebuff")
                                                {
                                                    interfaceObjects[k].mouseOverInfo.interfaceObjects[l].objectText = minString2 + " damage decrease";
                                                }
                                                if (newBuffPanelData[j].type == "chargeEffect")
                                                {
                                                    interfaceObjects[k].mouseOverInfo.interfaceObjects[l].objectText = minString + " speed increase";
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                            // Inside this loop the buff list is never empty and every entry's num
                            // starts at 1. The number label therefore always shows the count, and
                            // the title and description are always hidden.
                            for (int l = 0; l < interfaceObjects[k].interfaceObjects.Count; l++)
                            {
                                if (interfaceObjects[k].interfaceObjects[l].name == "unitNumber")
                                {
                                    if (newBuffPanelData[j].num >= 1 || showBuildCommand == true)
                                    {
                                        interfaceObjects[k].interfaceObjects[l].objectText = newBuffPanelData[j].num.ToString();
                                        interfaceObjects[k].interfaceObjects[l].hasParentScrollPanel = true;
                                    }
                                    else
                                    {
                                        interfaceObjects[k].interfaceObjects[l].objectText = "";
                                        interfaceObjects[k].interfaceObjects[l].hasParentScrollPanel = false;
                                    }
                                }
                                if (interfaceObjects[k].interfaceObjects[l].name == "unitTitle" || interfaceObjects[k].interfaceObjects[l].name == "unitDescription")
                                {
                                    if (newBuffPanelData.Count >= 1 || showBuildCommand == true)
                                    {
                                        interfaceObjects[k].interfaceObjects[l].visible = false;
                                    }
                                    else
                                    {
                                        interfaceObjects[k].interfaceObjects[l].visible = true;
                                    }
                                }
                            }
                            // The counter advances only after a buff icon has been placed, which
                            // keeps the slots packed without gaps.
                            upgradeCounter++;
                        }
                    }
                }
                // The red panel shows exactly when enemies are selected. It is only updated while
                // the panel is visible, so it keeps its last state while the panel is hidden.
                enemyRedPanel.visible = false;
                if (showBuildCommand == true)
                {
                    enemyRedPanel.visible = true;
                }
            }
            // base.Update runs on every frame, visible or not. It comes after every visibility
            // flag, percent offset and posNeedsUpdate set above for this frame.
            base.Update(mX, mY, mL, mR);
        }
    }
}
