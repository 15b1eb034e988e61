/*
 * Handles mouse input for a unit-command button. Each call hit-tests the cursor against a shrunken
 * box around the button and shows its tooltip panels while the cursor hovers. When a left or right
 * press that began over the button is released there, it acts on every object in the game's shared
 * selection list. Left releases narrow the selection on the units panel, then dispatch on the
 * button's name to orders, builds, upgrades, research and abilities. Right releases narrow
 * differently and cancel queued work with refunds. Press state carries between calls, so an action
 * fires on the call after the press.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Design;

namespace EmpyreanFrontier
{
    /// <summary>
    /// A button whose behaviour is chosen mainly by its inherited name string, compared against the
    /// typeOfObject string of each selected game object. The objectDataType and objectDataID fields
    /// of InterfaceObject also steer a few branches. The class adds only left, right and hover
    /// state to what InterfaceObject provides.
    /// </summary>
    public class InterfaceUnitButton : InterfaceObject
    {
        /// <summary>
        /// True while the left mouse button is held after an armed press over this button. Interact
        /// reads the value left by the previous call before updating it, so a release shows up as
        /// pressed being true while mL is false.
        /// </summary>
        public bool pressed;
        /// <summary>
        /// Right-button counterpart of pressed. It is updated from keyedRight and mR by the same
        /// rules and read the same way to detect a right release.
        /// </summary>
        public bool pressedRight;
        /// <summary>
        /// Each visible, input-enabled call sets this to false, and back to true only when the
        /// cursor is inside the reduced hit box and the button is usable. Calls that return early
        /// leave the previous value in place.
        /// </summary>
        public bool mouseOver;

        public string unitType;

        /// <summary>
        /// Passes straight through to InterfaceObject.InitButton with the same file name and
        /// content manager, so loading behaves exactly as for the base class.
        /// </summary>
        public override void InitButton(string filename, ContentManager content)
        {
            base.InitButton(filename, content);
        }
        /// <summary>
        /// Called with the cursor position and the current left and right button states. mX and mY
        /// are compared directly with the upperLeft and lowerRight corners, so they must be in the
        /// same screen space. The selectedObjects list holds object indices, which
        /// FindObjectWithIndex maps to positions in ActiveObjects; it returns -1 for an index with
        /// no live object.
        /// </summary>
        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            // Hidden buttons neither update press state nor run base.Interact. A press that was
            // held while the button was hidden therefore keeps its last pressed and keyed values
            // until the button is shown again.
            if (!isVisible)
                return;
            // When the game blocks input, the whole call is skipped, including the tooltip reset
            // below. Any tooltip shown before the block stays as it was.
            if (!controller.controllerGame.allowInput)
                return;

            // Hover and both tooltip panels are cleared first on every call. They are re-enabled
            // further down only if the cursor is still over the button, so a tooltip does not
            // outlive the hover that showed it.
            mouseOver = false;
            if (mouseOverInfo != null)
                mouseOverInfo.visible = false;
            if (mouseOverInfo2 != null)
                mouseOverInfo2.visible = false;

           
            // The active area is the button rectangle shrunk about its centre by
            // reducedActiveScale. For example, with upperLeft.X 100, lowerRight.X 140,
            // pixelDimensions.X 40 and a scale of 0.5, the inset is (40 - 20) / 2 = 10 on each
            // side, so only mX strictly between 110 and 130 counts. A scale of 1 gives no inset.
            // The Y bounds are derived the same way from the Y fields.
            float cornerX = upperLeft.X + (pixelDimensions.X - reducedActiveScale * pixelDimensions.X) / 2.0f;
            float cornerY = upperLeft.Y + (pixelDimensions.Y - reducedActiveScale * pixelDimensions.Y) / 2.0f;
            float cornerX2 = lowerRight.X - (pixelDimensions.X - reducedActiveScale * pixelDimensions.X) / 2.0f;
            float cornerY2 = lowerRight.Y - (pixelDimensions.Y - reducedActiveScale * pixelDimensions.Y) / 2.0f;
            // The comparisons are strict, so a cursor exactly on an edge of the reduced box counts
            // as outside. A disabled button, or one scrolled out of its panel's visible range,
            // also takes the outside branch, which drops any press in progress and disarms both
            // buttons.
            if (mX > cornerX && mX < cornerX2 && mY > cornerY && mY < cornerY2 && !buttonDisabled && !scrollPanelMouseOutOfRange)
            {
                mouseOver = true;
                // The last sprite in interfaceSprites serves as the hover highlight: it is shown
                // here and hidden again in the outside branch. An empty sprite list is guarded, so
                // buttons without sprites simply get no highlight.
                if (interfaceSprites.Count > 0)
                    interfaceSprites.Last().visible = true;
                if (mouseOver)
                {
                    // Each tooltip panel and every one of its child objects are made visible one
                    // by one. Hiding the panel at the top of the call does not touch its children,
                    // while the outside branch hides both, so the children must be switched on
                    // explicitly here.
                    if (mouseOverInfo != null && !mouseOverDisabled && !scrollPanelMouseOutOfRange)
                    {
                        mouseOverInfo.visible = true;
                        for (int i = 0; i < mouseOverInfo.interfaceObjects.Count; i++)
                        {
                            mouseOverInfo.interfaceObjects[i].visible = true;
                        }
                    }

                    // The second tooltip panel follows the same rule as the first. Either panel
                    // may be null, and mouseOverDisabled suppresses both while leaving the hover
                    // highlight on.
                    if (mouseOverInfo2 != null && !mouseOverDisabled && !scrollPanelMouseOutOfRange)
                    {
                        mouseOverInfo2.visible = true;
                        for (int i = 0; i < mouseOverInfo2.interfaceObjects.Count; i++)
                        {
                            mouseOverInfo2.interfaceObjects[i].visible = true;
                        }
                    }
                }

                // A left release on a button whose parent is the panel named unitsPanel first
                // narrows the selection. The name-based action block further down runs in the same
                // call, so those actions see only the objects kept here. The parent must be
                // non-null and this button visible.
                if (pressed && !mL && parent != null && visible && parent.name == "unitsPanel")
                {
                    // selectedMoreThanOneType, type and healthMin summarise the selection in one
                    // backward pass. The string "null" marks that no type has been seen yet, and
                    // -1 marks that no health ratio has been recorded yet.
                    bool selectedMoreThanOneType = false;
                    string type = "null";
                    float healthMin = -1;
                    // The scan runs from the end of selectedObjects and stops taking objects into
                    // account once a second type has been seen. healthMin therefore only covers
                    // the objects met before that point. Indices with no live object are passed
                    // over without affecting either result.
                    for (int i = controller.controllerGame.selectedObjects.Count - 1; i >= 0; i--)
                    {
                        if (controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]) != -1 && !selectedMoreThanOneType)
                        {
                            GameObject obj = controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])];
                            // healthMin keeps the smallest currentHealth / maxHealth ratio met so
                            // far. For example, ratios 0.8, 0.3 and 0.6 met in that order leave
                            // healthMin at 0.3. The first live object always sets it, because -1
                            // is treated as not yet recorded.
                            if (healthMin == -1 || obj.currentHealth / obj.maxHealth < healthMin)
                            {
                                healthMin = obj.currentHealth / obj.maxHealth;
                                int lowesetHealthObjectId = obj.id;
                            }
                            // A type change only counts as a second type once a real type has been
                            // stored; the first object just replaces the "null" marker. Two
                            // objects of types A then B set the flag, and the loop ignores the
                            // rest of the list after that.
                            if (obj.typeOfObject != type)
                            {
                                if (type != "null")
                                    selectedMoreThanOneType = true;
                                // Each new type replaces the stored one, so the comparison is
                                // always against the last distinct type seen.
                                type = obj.typeOfObject;
                            }
                        }
                    }
                    // Buttons whose objectDataType is "upgrade" always take the buff-filter path
                    // below, whatever the selection holds. Forcing the flag here makes the
                    // single-type branch unreachable for them.
                    if (objectDataType == "upgrade")
                    {
                        selectedMoreThanOneType = true;
                    }
                    // When every scanned object shares one type, the selection is reduced to a
                    // single object of lowest health ratio. Walking backward, the first object
                    // whose ratio is at or below healthMin is kept and every other live object is
                    // removed. Indices with no live object stay in the list untouched.
                    if (!selectedMoreThanOneType)
                    {
                        bool previousRemoved = false;
                        for (int i = controller.controllerGame.selectedObjects.Count - 1; i >= 0; i--)
                        {
                            if (controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]) != -1)
                            {
                                GameObject obj = controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])];

                                float checkHealth = obj.currentHealth / obj.maxHealth;
                                // previousRemoved becomes true on the first match. If several
                                // objects tie at the minimum, only the one nearest the end of the
                                // list survives. Iterating backward keeps RemoveAt from shifting
                                // indices that are still to be visited.
                                if (checkHealth <= healthMin && !previousRemoved)
                                {
                                    previousRemoved = true;
                                }
                                else
                                    controller.controllerGame.selectedObjects.RemoveAt(i);
                            }
                        }
                    }
                    else if (objectDataType == "upgrade")
                    {

                        // For upgrade buttons, each live selected object is kept only if one of
                        // its buffs has a type equal to this button's name. Objects without that
                        // buff are removed, leaving the selection as the units carrying that
                        // upgrade.
                        for (int i = controller.controllerGame.selectedObjects.Count - 1; i >= 0; i--)
                        {
                            if (controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]) != -1)
                            {
                                GameObject obj = controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])];

                                bool buffExists = false;
                                // The buff search does not stop at the first match; any number of
                                // matching buffs just leaves buffExists true.
                                for (int j = 0; j < obj.buffs.Count; j++)
                                {
                                    if (obj.buffs[j].type == name)
                                    {
                                        buffExists = true;
                                    }
                                }
                                if (!buffExists)
                                {
                                    controller.controllerGame.selectedObjects.RemoveAt(i);
                                }
                            }
                        }

                    }
                    else
                    {
                        // With mixed types selected, a left release keeps only the live objects
                        // whose typeOfObject equals this button's name. The button for one unit
                        // type thus filters the selection down to that type.
                        for (int i = controller.controllerGame.selectedObjects.Count - 1; i >= 0; i--)
                        {
                            if (controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]) != -1)
                            {
                                GameObject obj = controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])];
                                if (name != obj.typeOfObject)
                                {
                                    controller.controllerGame.selectedObjects.RemoveAt(i);
                                }
                            }
                        }
                    }
                }
                // A right release on a unitsPanel button removes objects from the selection
                // instead. It drops a single object when the selection is of one type, or every
                // object of this button's type when it is mixed. The summary scan is the same as
                // for the left release, but there is no upgrade override.
                if (pressedRight && !mR && parent != null && visible && parent.name == "unitsPanel")
                {
                    bool selectedMoreThanOneType = false;
                    string type = "null";
                    float healthMin = -1;
                    for (int i = controller.controllerGame.selectedObjects.Count - 1; i >= 0; i--)
                    {
                        if (controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]) != -1 && !selectedMoreThanOneType)
                        {
                            GameObject obj = controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])];
                            if (healthMin == -1 || obj.currentHealth / obj.maxHealth < healthMin)
                            {
                                healthMin = obj.currentHealth / obj.maxHealth;
                                int lowesetHealthObjectId = obj.id;
                            }
                            if (obj.typeOfObject != type)
                            {
                                if (type != "null")
                                    selectedMoreThanOneType = true;
                                type = obj.typeOfObject;
                            }
                        }
                    }
                    // In the single-type case, the backward walk overwrites previousRemovedIndex
                    // at each object whose ratio is at or below healthMin, so it ends on the match
                    // with the smallest index. Only that entry is removed: with ratios [0.5, 0.2,
                    // 0.2] at indices 0 to 2, index 1 goes. If no live object was found, the index
                    // stays -1 and nothing is removed.
                    if (!selectedMoreThanOneType)
                    {
                        int previousRemovedIndex = -1;
                        for (int i = controller.controllerGame.selectedObjects.Count - 1; i >= 0; i--)
                        {
                            if (controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]) != -1)
                            {
                                GameObject obj = controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])];

                                float checkHealth = obj.currentHealth / obj.maxHealth;
                                if (checkHealth <= healthMin)
                                {
                                    previousRemovedIndex = i;
                                }
                            }
                        }
                        if (previousRemovedIndex != -1)
                        {
                            // A single RemoveAt after the loop touches only one entry, so the rest
                            // of the selection keeps its order.
                            controller.controllerGame.selectedObjects.RemoveAt(previousRemovedIndex);
                        }
                    }
                    else
                    {
                        // In the mixed case, every live object whose type equals this button's
                        // name is removed. This is the reverse of the left-click filter, so
                        // right-clicking a type's button deselects that type.
                        for (int i = controller.controllerGame.selectedObjects.Count - 1; i >= 0; i--)
                        {
                            if (controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]) != -1)
                            {
                                GameObject obj = controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])];
                                if (name == obj.typeOfObject)
                                {
                                    controller.controllerGame.selectedObjects.RemoveAt(i);
                                }
                            }
                        }
                    }
                }
                // The main action block runs on any left release over the button, whether or not
                // it sits in the units panel. It visits each selected object in list order. Each
                // branch tests this button's name and usually the object's typeOfObject, so a
                // button affects only objects of the types it names, and several branches may run
                // for one object.
                if (pressed && !mL)
                {
                    // oncePerFrame lets the targeting, firing and deploy branches act only on the
                    // first matching selected object per release. The stance and upgrade-to
                    // branches check it but never set it. fighterBaysOrdered collects the building
                    // types that already received a build order in this release, so several
                    // selected buildings of one type produce a single set of build calls.
                    bool oncePerFrame = false;
                    List<string> fighterBaysOrdered = new List<string>();
                    for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
                    {
                        // An index that no longer maps to a live object is skipped; the selection
                        // list itself is not cleaned here.
                        int obj = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                        if (obj != -1)
                        {
                            // currentObject is the live object for this selection entry, and every
                            // branch below reads or changes it directly.
                            GameObject currentObject = controller.controllerGame.ActiveObjects[obj];

                            if (name == "viewSubSystem")
                            {
                                // Only celestial bodies with a sub-system switch the view. The
                                // game is unpaused, the sub-system becomes both the unpaused and
                                // the visible system, resetSystemChanger is raised on the
                                // controller, and the camera is reset. With several such bodies
                                // selected, the last one processed wins.
                                if (currentObject.isCelestialBody && currentObject.hasSubSystem)
                                {
                                    controller.controllerGame.MainPaused = false;
                                    controller.controllerGame.systemNotPaused = currentObject.subSystem;
                                    controller.resetSystemChanger = true;

                                    // The camera goes to the origin with a fixed zoom offset and
                                    // no rotation, independent of where the sub-system's objects
                                    // lie.
                                    controller.controllerGame.lookAtPoint = new Vector3(0, 0, 0);
                                    controller.controllerGame.cameraZoom = new Vector3(0, 1000000, -1000000);
                                    controller.controllerGame.cameraRotation = Vector3.Zero;

                                    controller.controllerGame.level1.visibleSystem = currentObject.subSystem;
                                }
                            }

                            if (name == "mergeFleets")
                            {

                                // The merge point is the mean position of every selected fleet.
                                // For example, fleets at (0, 0, 0) and (100, 0, 200) meet at (50,
                                // 0, 100). Because this block sits inside the outer selection
                                // loop, the point is recomputed and the orders reissued once per
                                // live selected object, giving the same result each time.
                                Vector3 toMergeTo = new Vector3(0, 0, 0);
                                int countTo = 0;
                                for (int k = 0; k < controller.controllerGame.selectedObjects.Count; k++)
                                {
                                    int b = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[k]);
                                    if (b != -1 && controller.controllerGame.ActiveObjects[b].typeOfObject == "fleet")
                                    {
                                        toMergeTo += controller.controllerGame.ActiveObjects[b].position;
                                        countTo++;
                                    }
                                }
                                // A countTo of zero means no fleets were selected, which also
                                // avoids dividing by zero. Otherwise each fleet is flagged as
                                // merging, and its existing move orders are replaced by one player
                                // order to the shared point that is not an attack-move.
                                if (countTo > 0)
                                {
                                    toMergeTo /= countTo;
                                    for (int k = 0; k < controller.controllerGame.selectedObjects.Count; k++)
                                    {
                                        int b = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[k]);
                                        if (b != -1 && controller.controllerGame.ActiveObjects[b].typeOfObject == "fleet")
                                        {
                                            // fleetMerging is raised before the order is queued.
                                            // The existing orders are cleared so the merge order
                                            // is the only one the fleet holds.
                                            controller.controllerGame.ActiveObjects[b].fleetMerging = true;
                                            controller.controllerGame.ActiveObjects[b].moveOrders.Clear();
                                            MoveOrder newOrder = new MoveOrder();
                                            newOrder.destination = toMergeTo;
                                            newOrder.hasTarget = false;
                                            newOrder.isPlayerOrder = true;
                                            newOrder.isAttackMove = false;
                                            controller.controllerGame.ActiveObjects[b].moveOrders.Add(newOrder);
                                        }
                                    }
                                }
                            }

                            // Both outpost buttons take this path for any selected object,
                            // whatever its type. They create the same Outpost at that object's
                            // position, in its system and under its owner, and give it a new
                            // sub-system. The outpost is registered and then the matching
                            // SolarSystem is built from it.
                            if (name == "createOutpostE" || name == "createOutpostU")
                            {
                                Outpost newOutpost = new Outpost();
                                newOutpost.owner = currentObject.owner; 
                                newOutpost.currentSystem = currentObject.currentSystem;
                                newOutpost.Initialize(controller.controllerGame, controller.controllerGame.Content, controller.controllerGame.GraphicsDevice,
                                    currentObject.position, new Vector3(0, 1.57075f, 0), controller.controllerGame.FindNextNewIndex());
                                // The new outpost is marked fully built at once, which is the same
                                // threshold the unitSell branch checks below.
                                newOutpost.percentBuilt = 100;

                                newOutpost.hasSubSystem = true;

                                // The sub-system index is the current count of solarSystems. That
                                // is the index the new system takes when it is appended at the end
                                // of this block, provided nothing else is added to that list in
                                // between.
                                newOutpost.subSystem = controller.controllerGame.level1.solarSystems.Count;
                                // The outpost joins ActiveObjects, the system's object grid and
                                // its celestialBodies before its own system exists; its subSystem
                                // index already points at the slot that system will fill.
                                controller.controllerGame.ActiveObjects.Add(newOutpost);
                                currentObject.currentSystem.objectGrid.AddID(newOutpost);
                                currentObject.currentSystem.celestialBodies.Add(newOutpost);

                                SolarSystem newSystem = new SolarSystem();
                                // planetType and size are read from the outpost after Initialize
                                // has run on it, and the size is scaled by ten for the system's
                                // planet.
                                newSystem.planetType = newOutpost.planetType;
                                newSystem.planetSize = newOutpost.size * 10;
                                newSystem.distanceToSun =
                                    Vector3.Distance(newOutpost.position, currentObject.currentSystem.Sun.position);
                                // The system ID comes from FindNextNewSolarSystemIndex and is
                                // separate from the list position stored in subSystem.
                                newSystem.systemID = controller.controllerGame.FindNextNewSolarSystemIndex();

                                float nebulaCount = 0;
                                Vector3 nebulaColorMulti = new Vector3(0, 0, 0);
                                // For the nebula tint of the new system, every nebula cluster of
                                // the current background contributes a weight if its box touches
                                // the object's position. The box is first stretched vertically by
                                // a fixed amount in both directions.
                                for (int j = 0; j < currentObject.currentSystem.BackgroundPlane2.nebulaClusterList.Count; j++)
                                {
                                    BoundingBox nebulaBB = currentObject.currentSystem.BackgroundPlane2.nebulaClusterList[j].boundingBox;
                                    // BoundingBox is an XNA struct, so nebulaBB is a local copy;
                                    // stretching it leaves the cluster's stored box unchanged.
                                    nebulaBB.Min.Y -= 100000;
                                    nebulaBB.Max.Y += 100000;

                                    if (nebulaBB.Contains(currentObject.position) != ContainmentType.Disjoint)
                                    {
                                        float nebulaLength = Vector3.Distance(nebulaBB.Max, nebulaBB.Min);
                                        float nebulaDist = Vector3.Distance(currentObject.currentSystem.BackgroundPlane2.nebulaClusterList[j].position, currentObject.position);
                                        // The weight 1 - (length - distance) / length simplifies
                                        // to distance / length, where length is the box diagonal
                                        // and distance is measured from the cluster centre. A
                                        // cluster with diagonal 1000 whose centre is 250 away adds
                                        // 0.25 to nebulaCount and 0.25 times its colour to the
                                        // colour sum.
                                        nebulaCount += (1 - (nebulaLength - nebulaDist) / nebulaLength);
                                        nebulaColorMulti += currentObject.currentSystem.BackgroundPlane2.nebulaClusterList[j].nebulaColor *
                                            (1 - (nebulaLength - nebulaDist) / nebulaLength);
                                    }
                                }
                                // The colour is the weighted mean of the contributing clusters.
                                // The cloud uses half of it and the fog uses it in full, while
                                // both strengths take the summed weight. With no contributing
                                // cluster these four fields are not assigned here, and no division
                                // takes place.
                                if (nebulaCount > 0)
                                {
                                    nebulaColorMulti /= nebulaCount;
                                    newSystem.systemCloudColor = nebulaColorMulti * .5f;
                                    newSystem.systemCloudStrength = nebulaCount;
                                    newSystem.systemFogColor = nebulaColorMulti;
                                    newSystem.systemFogStrength = nebulaCount;
                                }

                                // Initialize runs after the nebula fields are set and receives the
                                // selected object's owner. The distance set before it is then
                                // replaced by five times the distance from the object to the
                                // current system's sun.
                                newSystem.Initialize(controller.controllerGame, 1, "outpost", "", 2000000, 2000000, currentObject.owner);
                                newSystem.distanceToSun = Vector3.Distance(currentObject.position, currentObject.currentSystem.Sun.position) * 5;
                                newSystem.Sun = new SunBillboardEffect();
                                // The new sun sits at distanceToSun along both the x and z axes.
                                // Its size value is a constant divided by that distance, so an
                                // outpost farther from its sun gets a smaller sun in its own
                                // system.
                                newSystem.Sun.Initialize(controller.controllerGame, newSystem.distanceToSun * new Vector3(1, 0, 1),
                                    7000000000 * (1 / newSystem.distanceToSun), 0);
                                // Appending last keeps the subSystem index stored earlier valid,
                                // under the precondition noted above.
                                controller.controllerGame.level1.solarSystems.Add(newSystem);
                            }

                            // Stopping sets the destination to the current position, clears the
                            // rally path and move orders, resets both attacked timers, and cancels
                            // any pending rotation order. Every selected object is affected,
                            // regardless of type.
                            if (name == "stopButton")
                            {
                                currentObject.destination = currentObject.position;
                                currentObject.rallyLines.path.Clear();
                                currentObject.moveOrders.Clear();

                                currentObject.attackedTimer = 0;
                                currentObject.neighborAttackedTimer = 0;

                                // attacker uses -1 to mean no attacker.
                                currentObject.attacker = -1;

                                currentObject.rotationOrderActive = false;
                            }
                            // Selling applies only to fully built objects. The owner, matched by
                            // faction name, gets half of each stored value scaled by the health
                            // ratio. For example, valueCredits 400 at 50 of 100 health refunds 400
                            // / 2 * 0.5 = 100 credits. Health then drops to zero with
                            // causeExplosion off; objects already at zero health get the same
                            // treatment but no refund.
                            if (name == "unitSell" && currentObject.percentBuilt >= 100)
                            {
                                if (currentObject.currentHealth > 0)
                                {
                                    for (int j = 0; j < controller.controllerGame.level1.players.Count; j++)
                                    {
                                        if (controller.controllerGame.level1.players[j].factionName == currentObject.owner)
                                        {
                                            // Credits, metal and influence points are all refunded
                                            // by the same half-value, health-scaled rule.
                                            controller.controllerGame.level1.players[j].credits += currentObject.valueCredits / 2f * (currentObject.currentHealth / currentObject.maxHealth);
                                            controller.controllerGame.level1.players[j].metal += currentObject.valueMetal / 2f * (currentObject.currentHealth / currentObject.maxHealth);
                                            controller.controllerGame.level1.players[j].influencePoints += currentObject.valueIP / 2f * (currentObject.currentHealth / currentObject.maxHealth);
                                        }
                                    }
                                }
                                currentObject.causeExplosion = false;
                                currentObject.currentHealth = 0;
                            }
                            // For planets, moons and outposts, the camera look point moves to the
                            // object whose index is this button's objectDataID. If that index has
                            // no live object, the camera stays where it is.
                            if (name == "tradeMoonTo")
                            {
                                if (currentObject.typeOfObject == "planet" || currentObject.typeOfObject == "moon" || currentObject.typeOfObject == "outpost")
                                {
                                    int tradeTarget = controller.controllerGame.FindObjectWithIndex(objectDataID);
                                    if (tradeTarget != -1)
                                    {
                                        controller.controllerGame.lookAtPoint = controller.controllerGame.ActiveObjects[tradeTarget].position;
                                    }
                                }
                            }
                            // Any object with hasCharge, or of type frigate2, charges directly.
                            // Groups of type frigate2Group pass the order to each member in
                            // selectionObjects, and bombFrigate objects charge through their own
                            // branch. Each path first turns off the input controller's ability
                            // targeting.
                            if (name == "Charge")
                            {
                                if (currentObject.typeOfObject == "frigate2" || currentObject.hasCharge)
                                {
                                    controller.controllerGame.inputController.targetingAbilityActive = false;
                                    currentObject.ActivateCharge();
                                }
                            }
                            if (name == "Charge" && currentObject.typeOfObject == "frigate2Group")
                            {
                                controller.controllerGame.inputController.targetingAbilityActive = false;
                                for (int j = 0; j < currentObject.selectionObjects.Count; j++)
                                {
                                    currentObject.selectionObjects[j].ActivateCharge();
                                }
                            }
                            if (name == "Charge" && currentObject.typeOfObject == "bombFrigate")
                            {
                                controller.controllerGame.inputController.targetingAbilityActive = false;
                                currentObject.ActivateCharge();
                            }
                            // The polarity buttons set every weapon of a single frigate3 or
                            // frigate3U to -1 for Neg or 1 for Pos. Objects of other types are not
                            // changed by these two branches.
                            if (name == "ReversePolarityNeg")
                            {
                                if (currentObject.typeOfObject == "frigate3" || currentObject.typeOfObject == "frigate3U")
                                {
                                    controller.controllerGame.inputController.targetingAbilityActive = false;
                                    for (int j = 0; j < currentObject.Weapons.Count; j++)
                                    {
                                        currentObject.Weapons[j].polarity = -1;
                                    }
                                }
                            }
                            if (name == "ReversePolarityPos")
                            {
                                if (currentObject.typeOfObject == "frigate3" || currentObject.typeOfObject == "frigate3U")
                                {
                                    controller.controllerGame.inputController.targetingAbilityActive = false;
                                    for (int j = 0; j < currentObject.Weapons.Count; j++)
                                    {
                                        currentObject.Weapons[j].polarity = 1;
                                    }
                                }
                            }
                            // In the group version, both the group object's weapons and each
                            // member's weapons are set, because members are separate objects with
                            // their own Weapons lists; the whole group switches together.
                            if (name == "ReversePolarityNeg")
                            {
                                if (currentObject.typeOfObject == "frigate3Group" || currentObject.typeOfObject == "frigate3GroupU")
                                {
                                    controller.controllerGame.inputController.targetingAbilityActive = false;
                                    for (int j = 0; j < currentObject.Weapons.Count; j++)
                                    {
                                        currentObject.Weapons[j].polarity = -1;
                                    }
                                    for (int j = 0; j < currentObject.selectionObjects.Count; j++)
                                    {
                                        for (int k = 0; k < currentObject.selectionObjects[j].Weapons.Count; k++)
                                        {
                                            currentObject.selectionObjects[j].Weapons[k].polarity = -1;
                                        }
                                    }
                                }
                            }
                            if (name == "ReversePolarityPos")
                            {
                                if (currentObject.typeOfObject == "frigate3Group" || currentObject.typeOfObject == "frigate3GroupU")
                                {
                                    controller.controllerGame.inputController.targetingAbilityActive = false;
                                    for (int j = 0; j < currentObject.Weapons.Count; j++)
                                    {
                                        currentObject.Weapons[j].polarity = 1;
                                    }
                                    for (int j = 0; j < currentObject.selectionObjects.Count; j++)
                                    {
                                        for (int k = 0; k < currentObject.selectionObjects[j].Weapons.Count; k++)
                                        {
                                            currentObject.selectionObjects[j].Weapons[k].polarity = 1;
                                        }
                                    }
                                }
                            }
                            // Shield mode only changes on objects flagged as fighter groups; other
                            // selected objects ignore these two buttons.
                            if (name == "SetFighterShielded" && currentObject.isFighterGroup)
                            {
                                controller.controllerGame.inputController.targetingAbilityActive = false;
                                currentObject.isShieldedFighter = true;
                            }
                            if (name == "SetFighterUnShielded" && currentObject.isFighterGroup)
                            {
                                controller.controllerGame.inputController.targetingAbilityActive = false;
                                currentObject.isShieldedFighter = false;
                            }
                            // Broadside is limited to the two cruiser types listed and is
                            // activated on each one selected.
                            if (name == "broadside")
                            {
                                if (currentObject.typeOfObject == "cruiser1" || currentObject.typeOfObject == "uCruiser1")
                                {
                                    controller.controllerGame.inputController.targetingAbilityActive = false;
                                    currentObject.ActivateBroadside();
                                }
                            }
                            // The MCS and CS deploys keep their cooldowns on the fleet portal
                            // panel, not on each portal. After the first portal deploys, the
                            // cooldown is set to maxDeployCooldown, so further selected portals
                            // are skipped in the same release unless that maximum is zero or less.
                            if (name == "DeployMCS" && currentObject.typeOfObject == "fleetPortal" && controller.controllerGame.mainInterface.unitsFleetPortalPanel.MCSCooldown <= 0)
                            {
                                controller.controllerGame.inputController.targetingAbilityActive = false;
                                // The cast to FleetPortal relies on objects of type fleetPortal
                                // being of that class.
                                FleetPortal portal = (FleetPortal)currentObject;
                                portal.DeployMCS();
                                controller.controllerGame.mainInterface.unitsFleetPortalPanel.MCSCooldown = controller.controllerGame.mainInterface.unitsFleetPortalPanel.maxDeployCooldown;
                            }
                            if (name == "DeployCS" && currentObject.typeOfObject == "fleetPortal" && controller.controllerGame.mainInterface.unitsFleetPortalPanel.CSCooldown <= 0)
                            {
                                controller.controllerGame.inputController.targetingAbilityActive = false;
                                FleetPortal portal = (FleetPortal)currentObject;
                                portal.DeployCS();
                                controller.controllerGame.mainInterface.unitsFleetPortalPanel.CSCooldown = controller.controllerGame.mainInterface.unitsFleetPortalPanel.maxDeployCooldown;
                            }
                            // The three facing buttons set frontRotationOffset on the two cruiser
                            // types: a quarter turn one way, a quarter turn the other way, or
                            // zero. Only the offset is stored here.
                            if (name == "cruiserLeft")
                            {
                                if (currentObject.typeOfObject == "cruiser1" || currentObject.typeOfObject == "uCruiser1")
                                {
                                    currentObject.frontRotationOffset = MathHelper.PiOver2;
                                }
                            }
                            if (name == "cruiserRight")
                            {
                                if (currentObject.typeOfObject == "cruiser1" || currentObject.typeOfObject == "uCruiser1")
                                {
                                    currentObject.frontRotationOffset = -MathHelper.PiOver2;
                                }
                            }
                            if (name == "cruiserFront")
                            {
                                if (currentObject.typeOfObject == "cruiser1" || currentObject.typeOfObject == "uCruiser1")
                                {
                                    currentObject.frontRotationOffset = 0;
                                }
                            }
                            // The sell-section buttons write one code into the game-wide
                            // shipUpgradeType and set upgradeWith to -1 on the object.
                            // shipUpgradeType is a single field on the game, so all selected
                            // objects share it rather than each ship holding its own.
                            if (name == "sellAllSections")
                            {
                                if (currentObject.typeOfObject == "cruiser1" || currentObject.typeOfObject == "uCruiser1" || currentObject.typeOfObject == "uArtilleryCruiser"
                                    || currentObject.typeOfObject == "uAssaultCruiser" || currentObject.typeOfObject == "defensePlatform1")
                                {
                                    controller.controllerGame.shipUpgradeType = 4;
                                    currentObject.upgradeWith = -1;
                                }
                            }
                            if (name == "sellWeaponSection")
                            {
                                if (currentObject.typeOfObject == "cruiser1" || currentObject.typeOfObject == "uCruiser1")
                                {
                                    controller.controllerGame.shipUpgradeType = 5;
                                    currentObject.upgradeWith = -1;
                                }
                            }
                            if (name == "sellFrontSection")
                            {
                                if (currentObject.typeOfObject == "cruiser1" || currentObject.typeOfObject == "uCruiser1")
                                {
                                    controller.controllerGame.shipUpgradeType = 6;
                                    currentObject.upgradeWith = -1;
                                }
                            }
                            if (name == "sellEngineSection")
                            {
                                if (currentObject.typeOfObject == "cruiser1" || currentObject.typeOfObject == "uCruiser1")
                                {
                                    controller.controllerGame.shipUpgradeType = 7;
                                    currentObject.upgradeWith = -1;
                                }
                            }
                            // Upgrade buttons pair a slot code in shipUpgradeType with an item
                            // code in upgradeWith, and each pair applies only to the ship type
                            // named in its condition. cruiser1 and uCruiser1 use the same codes
                            // for matching buttons, except that the gatling button on one and the
                            // shotgun button on the other both use item code 1.
                            if (name == "upgradePlasmaTurret" && currentObject.typeOfObject == "cruiser1")
                            {
                                controller.controllerGame.shipUpgradeType = 0;
                                currentObject.upgradeWith = 2;
                            }
                            if (name == "upgradeGatlingTurret" && currentObject.typeOfObject == "cruiser1")
                            {
                                controller.controllerGame.shipUpgradeType = 0;
                                currentObject.upgradeWith = 1;
                            }
                            if (name == "upgradeHangarBay" && currentObject.typeOfObject == "cruiser1")
                            {
                                controller.controllerGame.shipUpgradeType = 0;
                                currentObject.upgradeWith = 3;
                            }
                            if (name == "upgradeWaveTurret" && currentObject.typeOfObject == "cruiser1")
                            {
                                controller.controllerGame.shipUpgradeType = 1;
                                currentObject.upgradeWith = 4;
                            }
                            if (name == "upgradeShieldGenerator" && currentObject.typeOfObject == "cruiser1")
                            {
                                controller.controllerGame.shipUpgradeType = 1;
                                currentObject.upgradeWith = 5;
                            }
                            if (name == "upgradeArtilleryCannon" && currentObject.typeOfObject == "cruiser1")
                            {
                                controller.controllerGame.shipUpgradeType = 1;
                                currentObject.upgradeWith = 6;
                            }
                            if (name == "upgradeBooster" && currentObject.typeOfObject == "cruiser1")
                            {
                                controller.controllerGame.shipUpgradeType = 2;
                                currentObject.upgradeWith = 7;
                            }
                            if (name == "upgradeRepairHangar" && currentObject.typeOfObject == "cruiser1")
                            {
                                controller.controllerGame.shipUpgradeType = 2;
                                currentObject.upgradeWith = 8;
                            }
                            if (name == "upgradeRadarDish" && currentObject.typeOfObject == "cruiser1")
                            {
                                controller.controllerGame.shipUpgradeType = 2;
                                currentObject.upgradeWith = 9;
                            }
                            if (name == "upgradePlasmaTurret" && currentObject.typeOfObject == "uCruiser1")
                            {
                                controller.controllerGame.shipUpgradeType = 0;
                                currentObject.upgradeWith = 2;
                            }
                            if (name == "upgradeShotgunTurret" && currentObject.typeOfObject == "uCruiser1")
                            {
                                controller.controllerGame.shipUpgradeType = 0;
                                currentObject.upgradeWith = 1;
                            }
                            if (name == "upgradeHangarBay" && currentObject.typeOfObject == "uCruiser1")
                            {
                                controller.controllerGame.shipUpgradeType = 0;
                                currentObject.upgradeWith = 3;
                            }
                            if (name == "upgradeWaveTurret" && currentObject.typeOfObject == "uCruiser1")
                            {
                                controller.controllerGame.shipUpgradeType = 1;
                                currentObject.upgradeWith = 4;
                            }
                            if (name == "upgradeShieldGenerator" && currentObject.typeOfObject == "uCruiser1")
                            {
                                controller.controllerGame.shipUpgradeType = 1;
                                currentObject.upgradeWith = 5;
                            }
                            if (name == "upgradeArtilleryCannon" && currentObject.typeOfObject == "uCruiser1")
                            {
                                controller.controllerGame.shipUpgradeType = 1;
                                currentObject.upgradeWith = 6;
                            }
                            if (name == "upgradeBooster" && currentObject.typeOfObject == "uCruiser1")
                            {
                                controller.controllerGame.shipUpgradeType = 2;
                                currentObject.upgradeWith = 7;
                            }
                            if (name == "upgradeRepairHangar" && currentObject.typeOfObject == "uCruiser1")
                            {
                                controller.controllerGame.shipUpgradeType = 2;
                                currentObject.upgradeWith = 8;
                            }
                            if (name == "upgradeRadarDish" && currentObject.typeOfObject == "uCruiser1")
                            {
                                controller.controllerGame.shipUpgradeType = 2;
                                currentObject.upgradeWith = 9;
                            }
                            // The artillery cruiser, assault cruiser and defence platform reuse
                            // item codes 1 and 2 in slot 0 for their own two buttons each, so what
                            // a code means depends on the object's type.
                            if (name == "upgradeArtilleryCSpecial" && currentObject.typeOfObject == "uArtilleryCruiser")
                            {
                                controller.controllerGame.shipUpgradeType = 0;
                                currentObject.upgradeWith = 1;
                            }
                            if (name == "upgradeArtilleryCGeneral" && currentObject.typeOfObject == "uArtilleryCruiser")
                            {
                                controller.controllerGame.shipUpgradeType = 0;
                                currentObject.upgradeWith = 2;
                            }
                            if (name == "upgradeAssaultCSpecial" && currentObject.typeOfObject == "uAssaultCruiser")
                            {
                                controller.controllerGame.shipUpgradeType = 0;
                                currentObject.upgradeWith = 1;
                            }
                            if (name == "upgradeAssaultCGeneral" && currentObject.typeOfObject == "uAssaultCruiser")
                            {
                                controller.controllerGame.shipUpgradeType = 0;
                                currentObject.upgradeWith = 2;
                            }
                            if (name == "upgradeDefenseShotgun" && currentObject.typeOfObject == "defensePlatform1")
                            {
                                controller.controllerGame.shipUpgradeType = 0;
                                currentObject.upgradeWith = 1;
                            }
                            if (name == "upgradeDefensePlasma" && currentObject.typeOfObject == "defensePlatform1")
                            {
                                controller.controllerGame.shipUpgradeType = 0;
                                currentObject.upgradeWith = 2;
                            }
                            {
                                // Starting research looks up the owner's PlayerData and marks the
                                // matching tier tech as researching, with its timer reset. T2 has
                                // no prerequisite, T3 needs a techLevel of at least 2, and T4 at
                                // least 3. An already researched tech is left alone, and pressing
                                // again while a tech is running restarts its timer.
                                if (name == "researchTier2" && currentObject.typeOfObject == "CommandShip")
                                {
                                    CommandShip command = (CommandShip)currentObject;
                                    // PlayerData is found through the command ship's own game
                                    // reference and owner, so the research goes to the selected
                                    // object's owner.
                                    PlayerData pd = command.game.level1.getPlayerData(command.owner);
                                    for (int j = 0; j < pd.playerTechs.Count; j++)
                                    {
                                        if (pd.playerTechs[j].name == "T2" && !pd.playerTechs[j].isResearched)
                                        {
                                            // Resetting currentTime starts the tier's timer from
                                            // zero.
                                            pd.playerTechs[j].currentTime = 0;
                                            pd.playerTechs[j].isResearching = true;

                                        }
                                    }
                                }
                                if (name == "researchTier3" && currentObject.typeOfObject == "CommandShip")
                                {
                                    CommandShip command = (CommandShip)currentObject;
                                    PlayerData pd = command.game.level1.getPlayerData(command.owner);

                                    if (pd.techLevel >= 2)
                                    {
                                        for (int j = 0; j < pd.playerTechs.Count; j++)
                                        {
                                            if (pd.playerTechs[j].name == "T3" && !pd.playerTechs[j].isResearched)
                                            {
                                                pd.playerTechs[j].currentTime = 0;
                                                pd.playerTechs[j].isResearching = true;

                                            }
                                        }
                                    }
                                }
                                if (name == "researchTier4" && currentObject.typeOfObject == "CommandShip")
                                {
                                    CommandShip command = (CommandShip)currentObject;
                                    PlayerData pd = command.game.level1.getPlayerData(command.owner);

                                    if (pd.techLevel >= 3)
                                    {
                                        for (int j = 0; j < pd.playerTechs.Count; j++)
                                        {
                                            if (pd.playerTechs[j].name == "T4" && !pd.playerTechs[j].isResearched)
                                            {
                                                pd.playerTechs[j].currentTime = 0;
                                                pd.playerTechs[j].isResearching = true;

                                            }
                                        }
                                    }
                                }
                                // Command centres follow the same research rules as command ships.
                                // The casts rely on typeOfObject matching the class of the object.
                                if (name == "researchTier2" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    CommandCenter command = (CommandCenter)currentObject;
                                    PlayerData pd = command.game.level1.getPlayerData(command.owner);
                                    for (int j = 0; j < pd.playerTechs.Count; j++)
                                    {
                                        if (pd.playerTechs[j].name == "T2" && !pd.playerTechs[j].isResearched)
                                        {
                                            pd.playerTechs[j].currentTime = 0;
                                            pd.playerTechs[j].isResearching = true;

                                        }
                                    }
                                }
                                if (name == "researchTier3" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    CommandCenter command = (CommandCenter)currentObject;
                                    PlayerData pd = command.game.level1.getPlayerData(command.owner);

                                    if (pd.techLevel >= 2)
                                    {
                                        for (int j = 0; j < pd.playerTechs.Count; j++)
                                        {
                                            if (pd.playerTechs[j].name == "T3" && !pd.playerTechs[j].isResearched)
                                            {
                                                pd.playerTechs[j].currentTime = 0;
                                                pd.playerTechs[j].isResearching = true;

                                            }
                                        }
                                    }
                                }
                                if (name == "researchTier4" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    CommandCenter command = (CommandCenter)currentObject;
                                    PlayerData pd = command.game.level1.getPlayerData(command.owner);

                                    if (pd.techLevel >= 3)
                                    {
                                        for (int j = 0; j < pd.playerTechs.Count; j++)
                                        {
                                            if (pd.playerTechs[j].name == "T4" && !pd.playerTechs[j].isResearched)
                                            {
                                                pd.playerTechs[j].currentTime = 0;
                                                pd.playerTechs[j].isResearching = true;

                                            }
                                        }
                                    }
                                }
                            }
                            {
                                // Build-choice buttons on a command ship store a structure name in
                                // objectToBuild and raise objectToBuildChanged with it. The same
                                // button names map to different structure names on a
                                // CommandCenter: refineryButton gives SRefinery here and refinery
                                // below, for example.
                                if (name == "fighterShipyardButton" && currentObject.typeOfObject == "CommandShip")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "SFighterShipyard";
                                }
                                if (name == "refineryButton" && currentObject.typeOfObject == "CommandShip")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "SRefinery";
                                }
                                if (name == "capitalShipyardButton" && currentObject.typeOfObject == "CommandShip")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "SCruiserShipyard";
                                }
                                if (name == "frigateShipyardButton" && currentObject.typeOfObject == "CommandShip")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "SFrigateShipyard";
                                }
                                if (name == "colonyStationButton" && currentObject.typeOfObject == "CommandShip")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "SColonyStation";
                                }
                                if (name == "superMissileButton" && currentObject.typeOfObject == "CommandShip")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "SSuperMissile";
                                }


                            }
                            {
                                // The rotation buttons turn the command centre's ghostRotation by
                                // PiOver2 / 1.5, a sixth of a full turn. CW subtracts and CCW
                                // adds, so six presses in one direction return to the start. Every
                                // selected command centre is turned.
                                if (name == "buildingRotateCW" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    CommandCenter command = (CommandCenter)currentObject;
                                    command.ghostRotation -= MathHelper.PiOver2 / 1.5f;
                                }
                                if (name == "buildingRotateCCW" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    CommandCenter command = (CommandCenter)currentObject;
                                    command.ghostRotation += MathHelper.PiOver2 / 1.5f;
                                }
                                // Command centre build choices work like the command ship ones:
                                // each sets objectToBuild and raises objectToBuildChanged for
                                // every selected CommandCenter.
                                if (name == "reactorButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "reactor";
                                }
                                if (name == "fighterShipyardButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "fighterShipyard";
                                }
                                if (name == "refineryButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "refinery";
                                }
                                if (name == "populationCenterButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "populationCenter";
                                }
                                if (name == "scrapyardButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "scrapyard";
                                }
                                if (name == "gatlingButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "gatlingTurret";
                                }
                                if (name == "frigateShipyardButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "frigateShipyard";
                                }
                                if (name == "repairBayButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "repairBay";
                                }
                                if (name == "commandOutpostButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "moduleCommandOutpost";
                                }
                                if (name == "plasmaTurretButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "plasmaTurret";
                                }
                                if (name == "microwaveTransmitterButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "microwaveTransmitter";
                                }
                                if (name == "mcsButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "MCSModule";
                                }
                                if (name == "cruiserShipyardButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "cruiserShipyard";
                                }
                                if (name == "techCenterButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "techCenter";
                                }
                                if (name == "tradeStationButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "tradeStation";
                                }
                                if (name == "microwaveTransmitterButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "microwaveTransmitter";
                                }
                                if (name == "microwaveReceiverButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "microwaveReceiver";
                                }
                                if (name == "shieldGeneratorButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "shieldGenerator";
                                }
                                if (name == "wormholeGeneratorButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "wormholeGenerator";
                                }
                                if (name == "superLaserButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "superLaser";
                                }
                                if (name == "waveTurretButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "waveTurret";
                                }
                                if (name == "colonyStationButton" && currentObject.typeOfObject == "CommandCenter")
                                {
                                    currentObject.objectToBuildChanged = true;
                                    currentObject.objectToBuild = "colonyStation";
                                }
                            }
                            {
                                // fighterBayExists is true when this object's type already
                                // received an order in this release. Each production branch then
                                // calls the controller once, or five times with either Shift key
                                // held. It records the type, so later selected buildings of the
                                // same type add nothing.
                                bool fighterBayExists = false;
                                for (int j = 0; j < fighterBaysOrdered.Count; j++)
                                {
                                    if (fighterBaysOrdered[j] == currentObject.typeOfObject)
                                    {
                                        fighterBayExists = true;
                                    }
                                }
                                if (name == "fighterGroup" && currentObject.typeOfObject == "fighterShipyard" && !fighterBayExists)
                                {
                                    // The controller's build calls receive only a unit index, not
                                    // this object, so currentObject here only decides which branch
                                    // runs.
                                    controller.BuildFighter(1);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    // Shift is read from the keyboard at the moment of release,
                                    // not at the press, and adds four more calls for five in
                                    // total.
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildFighter(1);
                                        controller.BuildFighter(1);
                                        controller.BuildFighter(1);
                                        controller.BuildFighter(1);
                                    }
                                }
                                if (name == "heavyFighterGroup" && currentObject.typeOfObject == "fighterShipyard" && !fighterBayExists)
                                {
                                    controller.BuildFighter(2);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildFighter(2);
                                        controller.BuildFighter(2);
                                        controller.BuildFighter(2);
                                        controller.BuildFighter(2);
                                    }
                                }
                                if (name == "fighter3Button" && currentObject.typeOfObject == "fighterShipyard" && !fighterBayExists)
                                {
                                    controller.BuildFighter(3);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildFighter(3);
                                        controller.BuildFighter(3);
                                        controller.BuildFighter(3);
                                        controller.BuildFighter(3);
                                    }
                                }
                                // advancedFighterGroup1 and fighter3Button both call
                                // BuildFighter(3), so the two buttons queue the same unit.
                                if (name == "advancedFighterGroup1" && currentObject.typeOfObject == "fighterShipyard" && !fighterBayExists)
                                {
                                    controller.BuildFighter(3);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildFighter(3);
                                        controller.BuildFighter(3);
                                        controller.BuildFighter(3);
                                        controller.BuildFighter(3);
                                    }
                                }
                                // The S and F fighter shipyard types share one order: after the
                                // first of either type builds, both type names are recorded, so a
                                // mixed selection of the two still produces one set of calls.
                                // BuildFighterU receives the type of the building that took the
                                // order.
                                if (name == "UFighterGroup")
                                {
                                    if (currentObject.typeOfObject == "SFighterShipyard" || currentObject.typeOfObject == "FFighterShipyard1")
                                    {
                                        if (!fighterBayExists)
                                        {
                                            controller.BuildFighterU(1, currentObject.typeOfObject);
                                            fighterBayExists = true;
                                            fighterBaysOrdered.Add("SFighterShipyard");
                                            fighterBaysOrdered.Add("FFighterShipyard1");
                                            if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                            {
                                                controller.BuildFighterU(1, currentObject.typeOfObject);
                                                controller.BuildFighterU(1, currentObject.typeOfObject);
                                                controller.BuildFighterU(1, currentObject.typeOfObject);
                                                controller.BuildFighterU(1, currentObject.typeOfObject);
                                            }
                                        }
                                    }
                                }
                                if (name == "UHeavyFighterGroup")
                                {
                                    if (currentObject.typeOfObject == "SFighterShipyard" || currentObject.typeOfObject == "FFighterShipyard1")
                                    {
                                        if (!fighterBayExists)
                                        {
                                            controller.BuildFighterU(2, currentObject.typeOfObject);
                                            fighterBayExists = true;
                                            fighterBaysOrdered.Add("SFighterShipyard");
                                            fighterBaysOrdered.Add("FFighterShipyard1");
                                            if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                            {
                                                controller.BuildFighterU(2, currentObject.typeOfObject);
                                                controller.BuildFighterU(2, currentObject.typeOfObject);
                                                controller.BuildFighterU(2, currentObject.typeOfObject);
                                                controller.BuildFighterU(2, currentObject.typeOfObject);
                                            }
                                        }
                                    }
                                }
                                if (name == "UAdvancedFighterGroup1")
                                {
                                    if (currentObject.typeOfObject == "SFighterShipyard" || currentObject.typeOfObject == "FFighterShipyard1")
                                    {
                                        if (!fighterBayExists)
                                        {
                                            controller.BuildFighterU(3, currentObject.typeOfObject);
                                            fighterBayExists = true;
                                            fighterBaysOrdered.Add("SFighterShipyard");
                                            fighterBaysOrdered.Add("FFighterShipyard1");
                                            if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                            {
                                                controller.BuildFighterU(3, currentObject.typeOfObject);
                                                controller.BuildFighterU(3, currentObject.typeOfObject);
                                                controller.BuildFighterU(3, currentObject.typeOfObject);
                                                controller.BuildFighterU(3, currentObject.typeOfObject);
                                            }
                                        }
                                    }
                                }
                                // Colony stations use BuildColony with indices 1 to 5, with
                                // mcsButton as index 1. The same fighterBaysOrdered rule stops a
                                // second colony station from repeating the order.
                                if (name == "mcsButton" && currentObject.typeOfObject == "colonyStation" && !fighterBayExists)
                                {
                                    controller.BuildColony(1);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildColony(1);
                                        controller.BuildColony(1);
                                        controller.BuildColony(1);
                                        controller.BuildColony(1);
                                    }
                                }
                                if (name == "colonyShip1" && currentObject.typeOfObject == "colonyStation" && !fighterBayExists)
                                {
                                    controller.BuildColony(2);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildColony(2);
                                        controller.BuildColony(2);
                                        controller.BuildColony(2);
                                        controller.BuildColony(2);
                                    }
                                }
                                if (name == "colonyShip2" && currentObject.typeOfObject == "colonyStation" && !fighterBayExists)
                                {
                                    controller.BuildColony(3);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildColony(3);
                                        controller.BuildColony(3);
                                        controller.BuildColony(3);
                                        controller.BuildColony(3);
                                    }
                                }
                                if (name == "colonyShip3" && currentObject.typeOfObject == "colonyStation" && !fighterBayExists)
                                {
                                    controller.BuildColony(4);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildColony(4);
                                        controller.BuildColony(4);
                                        controller.BuildColony(4);
                                        controller.BuildColony(4);
                                    }
                                }
                                if (name == "colonyShip4" && currentObject.typeOfObject == "colonyStation" && !fighterBayExists)
                                {
                                    controller.BuildColony(5);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildColony(5);
                                        controller.BuildColony(5);
                                        controller.BuildColony(5);
                                        controller.BuildColony(5);
                                    }
                                }

                                // Frigate shipyards map frigate1Group through frigate5Group to
                                // BuildFrigate indices 1 to 5, with one order per building type.
                                if (name == "frigate1Group" && currentObject.typeOfObject == "frigateShipyard" && !fighterBayExists)
                                {
                                    controller.BuildFrigate(1);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildFrigate(1);
                                        controller.BuildFrigate(1);
                                        controller.BuildFrigate(1);
                                        controller.BuildFrigate(1);
                                    }
                                }
                                if (name == "frigate2Group" && currentObject.typeOfObject == "frigateShipyard" && !fighterBayExists)
                                {
                                    controller.BuildFrigate(2);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildFrigate(2);
                                        controller.BuildFrigate(2);
                                        controller.BuildFrigate(2);
                                        controller.BuildFrigate(2);
                                    }
                                }
                                if (name == "frigate3Group" && currentObject.typeOfObject == "frigateShipyard" && !fighterBayExists)
                                {
                                    controller.BuildFrigate(3);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildFrigate(3);
                                        controller.BuildFrigate(3);
                                        controller.BuildFrigate(3);
                                        controller.BuildFrigate(3);
                                    }
                                }
                                if (name == "frigate4Group" && currentObject.typeOfObject == "frigateShipyard" && !fighterBayExists)
                                {
                                    controller.BuildFrigate(4);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildFrigate(4);
                                        controller.BuildFrigate(4);
                                        controller.BuildFrigate(4);
                                        controller.BuildFrigate(4);
                                    }
                                }
                                if (name == "frigate5Group" && currentObject.typeOfObject == "frigateShipyard" && !fighterBayExists)
                                {
                                    controller.BuildFrigate(5);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildFrigate(5);
                                        controller.BuildFrigate(5);
                                        controller.BuildFrigate(5);
                                        controller.BuildFrigate(5);
                                    }
                                }

                                // The U frigate buttons treat SFrigateShipyard and
                                // FFrigateShipyard1 as one type and record both names after the
                                // first order. The index passed is 1, 3 or 4, matching the button
                                // name.
                                if (name == "frigate1GroupU")
                                {
                                    if (currentObject.typeOfObject == "SFrigateShipyard" || currentObject.typeOfObject == "FFrigateShipyard1")
                                    {
                                        if (!fighterBayExists)
                                        {
                                            controller.BuildUFrigate(1, currentObject.typeOfObject);
                                            fighterBayExists = true;
                                            fighterBaysOrdered.Add("SFrigateShipyard");
                                            fighterBaysOrdered.Add("FFrigateShipyard1");
                                            if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                            {
                                                controller.BuildUFrigate(1, currentObject.typeOfObject);
                                                controller.BuildUFrigate(1, currentObject.typeOfObject);
                                                controller.BuildUFrigate(1, currentObject.typeOfObject);
                                                controller.BuildUFrigate(1, currentObject.typeOfObject);
                                            }
                                        }
                                    }
                                }
                                if (name == "frigate3GroupU")
                                {
                                    if (currentObject.typeOfObject == "SFrigateShipyard" || currentObject.typeOfObject == "FFrigateShipyard1")
                                    {
                                        if (!fighterBayExists)
                                        {
                                            controller.BuildUFrigate(3, currentObject.typeOfObject);
                                            fighterBayExists = true;
                                            fighterBaysOrdered.Add("SFrigateShipyard");
                                            fighterBaysOrdered.Add("FFrigateShipyard1");
                                            if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                            {
                                                controller.BuildUFrigate(3, currentObject.typeOfObject);
                                                controller.BuildUFrigate(3, currentObject.typeOfObject);
                                                controller.BuildUFrigate(3, currentObject.typeOfObject);
                                                controller.BuildUFrigate(3, currentObject.typeOfObject);
                                            }
                                        }
                                    }
                                }
                                if (name == "frigate4GroupU")
                                {
                                    if (currentObject.typeOfObject == "SFrigateShipyard" || currentObject.typeOfObject == "FFrigateShipyard1")
                                    {
                                        if (!fighterBayExists)
                                        {
                                            controller.BuildUFrigate(4, currentObject.typeOfObject);
                                            fighterBayExists = true;
                                            fighterBaysOrdered.Add("SFrigateShipyard");
                                            fighterBaysOrdered.Add("FFrigateShipyard1");
                                            if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                            {
                                                controller.BuildUFrigate(4, currentObject.typeOfObject);
                                                controller.BuildUFrigate(4, currentObject.typeOfObject);
                                                controller.BuildUFrigate(4, currentObject.typeOfObject);
                                                controller.BuildUFrigate(4, currentObject.typeOfObject);
                                            }
                                        }
                                    }
                                }
                                // SColonyStation uses BuildUColony with the same 1 to 5 numbering
                                // as the other colony station.
                                if (name == "mcsButton" && currentObject.typeOfObject == "SColonyStation" && !fighterBayExists)
                                {
                                    controller.BuildUColony(1);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildUColony(1);
                                        controller.BuildUColony(1);
                                        controller.BuildUColony(1);
                                        controller.BuildUColony(1);
                                    }
                                }
                                if (name == "UColonyShip1" && currentObject.typeOfObject == "SColonyStation" && !fighterBayExists)
                                {
                                    controller.BuildUColony(2);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildUColony(2);
                                        controller.BuildUColony(2);
                                        controller.BuildUColony(2);
                                        controller.BuildUColony(2);
                                    }
                                }
                                if (name == "UColonyShip2" && currentObject.typeOfObject == "SColonyStation" && !fighterBayExists)
                                {
                                    controller.BuildUColony(3);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildUColony(3);
                                        controller.BuildUColony(3);
                                        controller.BuildUColony(3);
                                        controller.BuildUColony(3);
                                    }
                                }
                                if (name == "UColonyShip3" && currentObject.typeOfObject == "SColonyStation" && !fighterBayExists)
                                {
                                    controller.BuildUColony(4);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildUColony(4);
                                        controller.BuildUColony(4);
                                        controller.BuildUColony(4);
                                        controller.BuildUColony(4);
                                    }
                                }
                                if (name == "UColonyShip4" && currentObject.typeOfObject == "SColonyStation" && !fighterBayExists)
                                {
                                    controller.BuildUColony(5);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildUColony(5);
                                        controller.BuildUColony(5);
                                        controller.BuildUColony(5);
                                        controller.BuildUColony(5);
                                    }
                                }

                                // Cruiser, harvester and S cruiser shipyard orders follow the same
                                // pattern. On SCruiserShipyard the buttons map to BuildUCruiser
                                // indices 0, 1, 3, 4 and 5, as the conditions show.
                                if (name == "cruiser1" && currentObject.typeOfObject == "cruiserShipyard" && !fighterBayExists)
                                {
                                    controller.BuildCruiser(1);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildCruiser(1);
                                        controller.BuildCruiser(1);
                                        controller.BuildCruiser(1);
                                        controller.BuildCruiser(1);
                                    }
                                }
                                if (name == "harvester" && currentObject.typeOfObject == "refinery" && !fighterBayExists)
                                {
                                    controller.BuildHarvestor(0);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildHarvestor(0);
                                        controller.BuildHarvestor(0);
                                        controller.BuildHarvestor(0);
                                        controller.BuildHarvestor(0);
                                    }
                                }
                                if (name == "defensePlatform1" && currentObject.typeOfObject == "SCruiserShipyard" && !fighterBayExists)
                                {
                                    controller.BuildUCruiser(0);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildUCruiser(0);
                                        controller.BuildUCruiser(0);
                                        controller.BuildUCruiser(0);
                                        controller.BuildUCruiser(0);
                                    }
                                }
                                if (name == "CommandShip" && currentObject.typeOfObject == "SCruiserShipyard" && !fighterBayExists)
                                {
                                    controller.BuildUCruiser(1);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildUCruiser(1);
                                        controller.BuildUCruiser(1);
                                        controller.BuildUCruiser(1);
                                        controller.BuildUCruiser(1);
                                    }
                                }
                                if (name == "uAssaultCruiser" && currentObject.typeOfObject == "SCruiserShipyard" && !fighterBayExists)
                                {
                                    controller.BuildUCruiser(3);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildUCruiser(3);
                                        controller.BuildUCruiser(3);
                                        controller.BuildUCruiser(3);
                                        controller.BuildUCruiser(3);
                                    }
                                }
                                if (name == "uArtilleryCruiser" && currentObject.typeOfObject == "SCruiserShipyard" && !fighterBayExists)
                                {
                                    controller.BuildUCruiser(4);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildUCruiser(4);
                                        controller.BuildUCruiser(4);
                                        controller.BuildUCruiser(4);
                                        controller.BuildUCruiser(4);
                                    }
                                }
                                if (name == "uCruiser1" && currentObject.typeOfObject == "SCruiserShipyard" && !fighterBayExists)
                                {
                                    controller.BuildUCruiser(5);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildUCruiser(5);
                                        controller.BuildUCruiser(5);
                                        controller.BuildUCruiser(5);
                                        controller.BuildUCruiser(5);
                                    }
                                }
                                if (name == "UHarvester" && currentObject.typeOfObject == "SRefinery" && !fighterBayExists)
                                {
                                    controller.BuildUHarvestor(0);
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                    if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                    {
                                        controller.BuildUHarvestor(0);
                                        controller.BuildUHarvestor(0);
                                        controller.BuildUHarvestor(0);
                                        controller.BuildUHarvestor(0);
                                    }
                                }

                            }

                            // Ability modules toggle ground targeting. The module's command ship
                            // must exist and hold at least abilityModuleEnergyCost energy, and the
                            // module must not already be told to fire. Both turning targeting on
                            // and turning it off need this test to pass. Energy is only checked
                            // here, not spent. oncePerFrame is set whenever the name and type
                            // match, even if the test fails.
                            if (name == "SpeedBoost1" && currentObject.typeOfObject == "FSpeedBoost1") //Speed Boost 1
                            {
                                if (!oncePerFrame)
                                {
                                    ShipBuildingModule mSpeedBoost = (ShipBuildingModule)currentObject;
                                    if (!currentObject.superWeaponToldToFire && mSpeedBoost.ownerCommandShip != null && mSpeedBoost.ownerCommandShip.currentEnergy >= mSpeedBoost.abilityModuleEnergyCost)
                                    {
                                        if (!currentObject.groundTargetActivated)
                                        {
                                            currentObject.groundTargetActivated = true;
                                            // For the speed boost, any weapon of type
                                            // superLaserWeapon is also set to target FSpeedBoost1,
                                            // and the shared cursor type is switched.
                                            for (int j = 0; j < currentObject.Weapons.Count; j++)
                                            {
                                                if (currentObject.Weapons[j].typeOfObject == "superLaserWeapon")
                                                {
                                                    currentObject.Weapons[j].typeOfGroundTarget = "FSpeedBoost1";
                                                    controller.controllerGame.groundTargetCursor.cursorType = "superLaser";
                                                    FModuleSpeedBoost1 sl = (FModuleSpeedBoost1)currentObject;
                                                }
                                            }
                                            // With the standard ContentManager, loading the same
                                            // asset again returns the cached instance, so repeated
                                            // activations do not reload the model.
                                            controller.controllerGame.groundTargetCursor.objectModel = controller.controllerGame.Content.Load<Model>(@"M\microwaveTargetCircle");
                                            controller.controllerGame.groundTargetCursor.size = 100.00001f;
                                        }
                                        else if (currentObject.groundTargetActivated)
                                        { currentObject.groundTargetActivated = false; }
                                    }
                                    oncePerFrame = true;
                                }
                            }
                            // Shield recharge, damage boost, armour boost and damage debuff share
                            // the speed boost's toggle and energy test. They leave the weapons and
                            // cursor type unchanged and only swap in the cursor model and size.
                            if (name == "ShieldRecharge1" && currentObject.typeOfObject == "FShieldBoost1")
                            {
                                if (!oncePerFrame)
                                {
                                    ShipBuildingModule mSpeedBoost = (ShipBuildingModule)currentObject;
                                    if (!currentObject.superWeaponToldToFire && mSpeedBoost.ownerCommandShip != null && mSpeedBoost.ownerCommandShip.currentEnergy >= mSpeedBoost.abilityModuleEnergyCost)
                                    {
                                        if (!currentObject.groundTargetActivated)
                                        {
                                            currentObject.groundTargetActivated = true;

                                            controller.controllerGame.groundTargetCursor.objectModel = controller.controllerGame.Content.Load<Model>(@"M\microwaveTargetCircle");
                                            controller.controllerGame.groundTargetCursor.size = 100.00001f;

                                        }
                                        else if (currentObject.groundTargetActivated)
                                        { currentObject.groundTargetActivated = false; }
                                    }
                                    oncePerFrame = true;
                                }
                            }
                            if (name == "ADamageBoost1" && currentObject.typeOfObject == "FDamageBoost1")
                            {
                                if (!oncePerFrame)
                                {
                                    ShipBuildingModule mSpeedBoost = (ShipBuildingModule)currentObject;
                                    if (!currentObject.superWeaponToldToFire && mSpeedBoost.ownerCommandShip != null && mSpeedBoost.ownerCommandShip.currentEnergy >= mSpeedBoost.abilityModuleEnergyCost)
                                    {
                                        if (!currentObject.groundTargetActivated)
                                        {
                                            currentObject.groundTargetActivated = true;

                                            controller.controllerGame.groundTargetCursor.objectModel = controller.controllerGame.Content.Load<Model>(@"M\microwaveTargetCircle");
                                            controller.controllerGame.groundTargetCursor.size = 100.00001f;

                                        }
                                        else if (currentObject.groundTargetActivated)
                                        { currentObject.groundTargetActivated = false; }
                                    }
                                    oncePerFrame = true;
                                }
                            }
                            if (name == "AArmorBoost1" && currentObject.typeOfObject == "FArmorBoost1")
                            {
                                if (!oncePerFrame)
                                {
                                    ShipBuildingModule mSpeedBoost = (ShipBuildingModule)currentObject;
                                    if (!currentObject.superWeaponToldToFire && mSpeedBoost.ownerCommandShip != null && mSpeedBoost.ownerCommandShip.currentEnergy >= mSpeedBoost.abilityModuleEnergyCost)
                                    {
                                        if (!currentObject.groundTargetActivated)
                                        {
                                            currentObject.groundTargetActivated = true;

                                            controller.controllerGame.groundTargetCursor.objectModel = controller.controllerGame.Content.Load<Model>(@"M\microwaveTargetCircle");
                                            controller.controllerGame.groundTargetCursor.size = 100.00001f;

                                        }
                                        else if (currentObject.groundTargetActivated)
                                        { currentObject.groundTargetActivated = false; }
                                    }
                                    oncePerFrame = true;
                                }
                            }
                            if (name == "ADamageDebuff1" && currentObject.typeOfObject == "FDamageDebuff1")
                            {
                                if (!oncePerFrame)
                                {
                                    ShipBuildingModule mSpeedBoost = (ShipBuildingModule)currentObject;
                                    if (!currentObject.superWeaponToldToFire && mSpeedBoost.ownerCommandShip != null && mSpeedBoost.ownerCommandShip.currentEnergy >= mSpeedBoost.abilityModuleEnergyCost)
                                    {
                                        if (!currentObject.groundTargetActivated)
                                        {
                                            currentObject.groundTargetActivated = true;

                                            controller.controllerGame.groundTargetCursor.objectModel = controller.controllerGame.Content.Load<Model>(@"M\microwaveTargetCircle");
                                            controller.controllerGame.groundTargetCursor.size = 100.00001f;

                                        }
                                        else if (currentObject.groundTargetActivated)
                                        { currentObject.groundTargetActivated = false; }
                                    }
                                    oncePerFrame = true;
                                }
                            }
                            // Like the speed boost, the cluster missile module also retargets its
                            // superLaserWeapon weapons, here to FClusterMissile1, and switches the
                            // cursor type.
                            if (name == "FClusterMissile1B" && currentObject.typeOfObject == "FClusterMissile1")
                            {
                                if (!oncePerFrame)
                                {
                                    ShipBuildingModule mSpeedBoost = (ShipBuildingModule)currentObject;
                                    if (!currentObject.superWeaponToldToFire && mSpeedBoost.ownerCommandShip != null && mSpeedBoost.ownerCommandShip.currentEnergy >= mSpeedBoost.abilityModuleEnergyCost)
                                    {
                                        if (!currentObject.groundTargetActivated)
                                        {
                                            currentObject.groundTargetActivated = true;

                                            for (int j = 0; j < currentObject.Weapons.Count; j++)
                                            {
                                                if (currentObject.Weapons[j].typeOfObject == "superLaserWeapon")
                                                {
                                                    currentObject.Weapons[j].typeOfGroundTarget = "FClusterMissile1";
                                                    controller.controllerGame.groundTargetCursor.cursorType = "superLaser";
                                                    FModuleClusterMissile1 sl = (FModuleClusterMissile1)currentObject;
                                                }
                                            }
                                            controller.controllerGame.groundTargetCursor.objectModel = controller.controllerGame.Content.Load<Model>(@"M\microwaveTargetCircle");
                                            controller.controllerGame.groundTargetCursor.size = 100.00001f;

                                        }
                                        else if (currentObject.groundTargetActivated)
                                        { currentObject.groundTargetActivated = false; }
                                    }
                                    oncePerFrame = true;
                                }
                            }
                            // Direct-fire modules skip targeting. With enough energy on the owning
                            // command ship, the cost is deducted at once (100 energy with a cost
                            // of 30 leaves 70), the module is told to fire, and both timers
                            // restart at their maxima. Without enough energy the fire flag is
                            // cleared and the charge timer reset. Because && binds tighter than
                            // ||, each name pairs only with its own module type.
                            if (name == "LaserGrid1Fire" && currentObject.typeOfObject == "FLaserGrid1" || name == "PlasmaGun1Fire" && currentObject.typeOfObject == "FPlasmaGun1" || name == "ArtilleryGun1Fire" && currentObject.typeOfObject == "FArtillery1" || name == "FighterBay1Fire" && currentObject.typeOfObject == "FFighterBay1" || name == "Shredder1Fire" && currentObject.typeOfObject == "FShredder1")
                            {
                                if (!oncePerFrame)
                                {
                                    ShipBuildingModule mSpeedBoost = (ShipBuildingModule)currentObject;
                                    if (!currentObject.superWeaponToldToFire && mSpeedBoost.ownerCommandShip != null)
                                    {
                                        if (mSpeedBoost.ownerCommandShip.currentEnergy >= mSpeedBoost.abilityModuleEnergyCost)
                                        {
                                            mSpeedBoost.ownerCommandShip.currentEnergy -= mSpeedBoost.abilityModuleEnergyCost;

                                            currentObject.superWeaponToldToFire = true;

                                            currentObject.abilityModuleChargeTimer = currentObject.abilityModuleChargeTimerMax;
                                            currentObject.abilityModuleFiringTimer = currentObject.abilityModuleFiringTimerMax;
                                        }
                                        else { mSpeedBoost.superWeaponToldToFire = false; mSpeedBoost.abilityModuleChargeTimer = mSpeedBoost.abilityModuleChargeTimerMax; }
                                    }
                                    oncePerFrame = true;
                                }
                            }
                            // The super laser has three exclusive modes with no energy test. Each
                            // button sets exactly one of rotatingLaser, firingWideLaser and
                            // firingPlanetLaser, and gives the weapons and cursor a matching
                            // target type and circle. The wide mode only retargets weapons of type
                            // superLaserWeapon.
                            if (name == "WideTarget" && currentObject.typeOfObject == "superLaser")//Super Laser
                            {
                                if (!oncePerFrame)
                                {
                                    if (!currentObject.groundTargetActivated)
                                    {
                                        currentObject.groundTargetActivated = true;
                                        for (int j = 0; j < currentObject.Weapons.Count; j++)
                                        {
                                            if (currentObject.Weapons[j].typeOfObject == "superLaserWeapon")
                                            {
                                                currentObject.Weapons[j].typeOfGroundTarget = "superLaser";
                                                controller.controllerGame.groundTargetCursor.cursorType = "superLaser";
                                                ModuleSuperLaser sl = (ModuleSuperLaser)currentObject;
                                                sl.rotatingLaser = false;
                                                sl.firingWideLaser = true;
                                                sl.firingPlanetLaser = false;
                                            }
                                        }
                                        // The wide mode uses the SLTargetCircle2 model at size 50,
                                        // the planet mode the same model at 30, and the rotating
                                        // mode the microwave circle at 50.
                                        controller.controllerGame.groundTargetCursor.objectModel = controller.controllerGame.Content.Load<Model>(@"M\SLTargetCircle2");
                                        controller.controllerGame.groundTargetCursor.size = 50f;

                                    }
                                    else if (currentObject.groundTargetActivated)
                                    { currentObject.groundTargetActivated = false; }
                                    oncePerFrame = true;
                                }
                            }
                            if (name == "RotateTarget" && currentObject.typeOfObject == "superLaser")//Super Laser
                            {
                                if (!oncePerFrame)
                                {
                                    if (!currentObject.groundTargetActivated)
                                    {
                                        currentObject.groundTargetActivated = true;
                                        for (int j = 0; j < currentObject.Weapons.Count; j++)
                                        {
                                            // This loop retargets every weapon and repeats the
                                            // cast and flag writes once per weapon, with the same
                                            // outcome as doing it once. With no weapons, the mode
                                            // flags and cursor type are not changed, though
                                            // targeting is still switched on.
                                            currentObject.Weapons[j].typeOfGroundTarget = "superLaserR";
                                            controller.controllerGame.groundTargetCursor.cursorType = "superLaserR";
                                            ModuleSuperLaser sl = (ModuleSuperLaser)currentObject;
                                            sl.rotatingLaser = true;
                                            sl.firingWideLaser = false;
                                            sl.firingPlanetLaser = false;
                                        }
                                        controller.controllerGame.groundTargetCursor.objectModel = controller.controllerGame.Content.Load<Model>(@"M\microwaveTargetCircle");
                                        controller.controllerGame.groundTargetCursor.size = 50f;

                                    }
                                    else if (currentObject.groundTargetActivated)
                                    { currentObject.groundTargetActivated = false; }
                                    oncePerFrame = true;
                                }
                            }
                            if (name == "PlanetTarget" && currentObject.typeOfObject == "superLaser")//Super Laser
                            {
                                if (!oncePerFrame)
                                {
                                    if (!currentObject.groundTargetActivated)
                                    {
                                        currentObject.groundTargetActivated = true;
                                        for (int j = 0; j < currentObject.Weapons.Count; j++)
                                        {
                                            currentObject.Weapons[j].typeOfGroundTarget = "superLaser2";
                                            controller.controllerGame.groundTargetCursor.cursorType = "superLaser2";
                                            ModuleSuperLaser sl = (ModuleSuperLaser)currentObject;
                                            sl.rotatingLaser = false;
                                            sl.firingWideLaser = false;
                                            sl.firingPlanetLaser = true;
                                        }
                                        controller.controllerGame.groundTargetCursor.objectModel = controller.controllerGame.Content.Load<Model>(@"M\SLTargetCircle2");
                                        controller.controllerGame.groundTargetCursor.size = 30f;
                                    }
                                    else if (currentObject.groundTargetActivated)
                                    { currentObject.groundTargetActivated = false; }
                                    oncePerFrame = true;
                                }
                            }
                            // The super missile reuses the super laser mode flags: cluster
                            // targeting sets firingWideLaser, rotate sets rotatingLaser and FTL
                            // sets firingPlanetLaser, each with its own ground target type.
                            // Cluster targeting is limited to weapons of type superMissileWeapon.
                            if (name == "ClusterTarget" && currentObject.typeOfObject == "SSuperMissile")//Super Missile
                            {
                                if (!oncePerFrame)
                                {
                                    if (!currentObject.groundTargetActivated)
                                    {
                                        currentObject.groundTargetActivated = true;
                                        for (int j = 0; j < currentObject.Weapons.Count; j++)
                                        {
                                            if (currentObject.Weapons[j].typeOfObject == "superMissileWeapon")
                                            {
                                                currentObject.Weapons[j].typeOfGroundTarget = "clusterMissileT";
                                                controller.controllerGame.groundTargetCursor.cursorType = "clusterMissileT";
                                                SModuleSuperMissile sl = (SModuleSuperMissile)currentObject;
                                                sl.rotatingLaser = false;
                                                sl.firingWideLaser = true;
                                                sl.firingPlanetLaser = false;
                                            }
                                        }
                                        controller.controllerGame.groundTargetCursor.objectModel = controller.controllerGame.Content.Load<Model>(@"M\SMTargetCircle1");
                                        controller.controllerGame.groundTargetCursor.size = 200f;
                                    }
                                    else if (currentObject.groundTargetActivated)
                                    { currentObject.groundTargetActivated = false; }
                                    oncePerFrame = true;
                                }
                            }
                            if (name == "RotateTarget" && currentObject.typeOfObject == "SSuperMissile")//Super Missile
                            {
                                if (!oncePerFrame)
                                {
                                    if (!currentObject.groundTargetActivated)
                                    {
                                        currentObject.groundTargetActivated = true;
                                        for (int j = 0; j < currentObject.Weapons.Count; j++)
                                        {
                                            currentObject.Weapons[j].typeOfGroundTarget = "superLaserR";
                                            controller.controllerGame.groundTargetCursor.cursorType = "superLaserR";
                                            SModuleSuperMissile sl = (SModuleSuperMissile)currentObject;
                                            sl.rotatingLaser = true;
                                            sl.firingWideLaser = false;
                                            sl.firingPlanetLaser = false;
                                        }
                                        controller.controllerGame.groundTargetCursor.objectModel = controller.controllerGame.Content.Load<Model>(@"M\microwaveTargetCircle");
                                        controller.controllerGame.groundTargetCursor.size = 50f;

                                    }
                                    else if (currentObject.groundTargetActivated)
                                    { currentObject.groundTargetActivated = false; }
                                    oncePerFrame = true;
                                }
                            }
                            if (name == "FTLTarget" && currentObject.typeOfObject == "SSuperMissile")//Super Missile
                            {
                                if (!oncePerFrame)
                                {
                                    if (!currentObject.groundTargetActivated)
                                    {
                                        currentObject.groundTargetActivated = true;
                                        for (int j = 0; j < currentObject.Weapons.Count; j++)
                                        {
                                            currentObject.Weapons[j].typeOfGroundTarget = "FTLMissileT";
                                            controller.controllerGame.groundTargetCursor.cursorType = "FTLMissileT";
                                            SModuleSuperMissile sl = (SModuleSuperMissile)currentObject;
                                            sl.rotatingLaser = false;
                                            sl.firingWideLaser = false;
                                            sl.firingPlanetLaser = true;
                                        }
                                        controller.controllerGame.groundTargetCursor.objectModel = controller.controllerGame.Content.Load<Model>(@"M\SLTargetCircle2");
                                        controller.controllerGame.groundTargetCursor.size = 30f;
                                    }
                                    else if (currentObject.groundTargetActivated)
                                    { currentObject.groundTargetActivated = false; }
                                    oncePerFrame = true;
                                }
                            }
                            // The microwave transmitter and the wormhole generator toggle
                            // targeting without any energy test. They set every weapon's ground
                            // target type to the burst or the wormhole entry target.
                            if (name == "microwaveTargetButton" && currentObject.typeOfObject == "microwaveTransmitter")//Microwave Transmittion
                            {
                                if (!oncePerFrame)
                                {
                                    if (!currentObject.groundTargetActivated)
                                    {
                                        currentObject.groundTargetActivated = true;
                                        for (int j = 0; j < currentObject.Weapons.Count; j++)
                                        {
                                            // With no weapons, only the cursor model and size
                                            // change, and the cursor type is left as it was.
                                            currentObject.Weapons[j].typeOfGroundTarget = "microwaveBurst";
                                            controller.controllerGame.groundTargetCursor.cursorType = "microwaveBurst";
                                        }
                                        controller.controllerGame.groundTargetCursor.objectModel = controller.controllerGame.Content.Load<Model>(@"M\microwaveTargetCircle");
                                        controller.controllerGame.groundTargetCursor.size = 200f;
                                    }
                                    else if (currentObject.groundTargetActivated)
                                    { currentObject.groundTargetActivated = false; }
                                    oncePerFrame = true;
                                }
                            }
                            if (name == "wormholeGeneratorButton" && currentObject.typeOfObject == "wormholeGenerator")// Wormhole Generator In
                            {
                                if (!oncePerFrame)
                                {
                                    if (!currentObject.groundTargetActivated)
                                    {
                                        currentObject.groundTargetActivated = true;
                                        for (int j = 0; j < currentObject.Weapons.Count; j++)
                                        {
                                            currentObject.Weapons[j].typeOfGroundTarget = "wormholeIn";
                                            controller.controllerGame.groundTargetCursor.cursorType = "wormholeIn";
                                        }
                                        controller.controllerGame.groundTargetCursor.objectModel = controller.controllerGame.Content.Load<Model>(@"M\WTargetInCircle");
                                        controller.controllerGame.groundTargetCursor.size = 75f;
                                    }
                                    else if (currentObject.groundTargetActivated)
                                    { currentObject.groundTargetActivated = false; }
                                    oncePerFrame = true;
                                }
                            }



                            // Deploying calls BuildStructure(0) on the main interface once per
                            // release, however many MCS units are selected.
                            if (name == "deploy" && currentObject.typeOfObject == "mcs")
                            {
                                if (!oncePerFrame)
                                {
                                    controller.controllerGame.mainInterface.BuildStructure(0);
                                    oncePerFrame = true;
                                }
                            }
                            // A blank celestial base can start one of four specialisations. Each
                            // is a queue entry with build time 6 and a cost of 250 IP, added only
                            // when the building queue is empty. Each selected blank base gets its
                            // own entry, since these branches check oncePerFrame but do not set
                            // it.
                            if (name == "UpgradeToFortress" && currentObject.typeOfObject == "CBBlank" && !oncePerFrame)
                            {
                                if (currentObject.buildingQueue.Count == 0)
                                {
                                    // The entry records its cost in all three IP fields at the
                                    // same value, so nothing counts as paid yet.
                                    UnitQueueObject uqo = new UnitQueueObject();
                                    uqo.gameObject = new UFighterGroup();
                                    uqo.objectType = "UpgradeToFortress";
                                    uqo.buildTime = 6;
                                    uqo.initialCostIP = 250;
                                    uqo.remainingCostIP = 250;
                                    uqo.remainingCostIPInt = 250;

                                    currentObject.buildingQueue.Add(uqo);
                                }
                            }
                            if (name == "UpgradeToShipyard" && currentObject.typeOfObject == "CBBlank" && !oncePerFrame)
                            {
                                if (currentObject.buildingQueue.Count == 0)
                                {
                                    UnitQueueObject uqo = new UnitQueueObject();
                                    uqo.gameObject = new UFighterGroup();
                                    uqo.objectType = "UpgradeToShipyard";
                                    uqo.buildTime = 6;
                                    uqo.initialCostIP = 250;
                                    uqo.remainingCostIP = 250;
                                    uqo.remainingCostIPInt = 250;

                                    currentObject.buildingQueue.Add(uqo);
                                }
                            }
                            if (name == "UpgradeToTrade" && currentObject.typeOfObject == "CBBlank" && !oncePerFrame)
                            {
                                if (currentObject.buildingQueue.Count == 0)
                                {
                                    UnitQueueObject uqo = new UnitQueueObject();
                                    uqo.gameObject = new UFighterGroup();
                                    uqo.objectType = "UpgradeToTrade";
                                    uqo.buildTime = 6;
                                    uqo.initialCostIP = 250;
                                    uqo.remainingCostIP = 250;
                                    uqo.remainingCostIPInt = 250;

                                    currentObject.buildingQueue.Add(uqo);
                                }
                            }
                            if (name == "UpgradeToResearch" && currentObject.typeOfObject == "CBBlank" && !oncePerFrame)
                            {
                                if (currentObject.buildingQueue.Count == 0)
                                {
                                    UnitQueueObject uqo = new UnitQueueObject();
                                    uqo.gameObject = new UFighterGroup();
                                    uqo.objectType = "UpgradeToResearch";
                                    uqo.buildTime = 6;
                                    uqo.initialCostIP = 250;
                                    uqo.remainingCostIP = 250;
                                    uqo.remainingCostIPInt = 250;

                                    currentObject.buildingQueue.Add(uqo);
                                }
                            }


                            // Level upgrades need an empty queue and the level just below: level 2
                            // from level 1, level 3 from level 2, each costing 500 IP. A base at
                            // any other level, or one with work queued, is left unchanged.
                            if (name == "CBlevel2Button")
                            {
                                if (currentObject.typeOfObject == "CBFortress" || currentObject.typeOfObject == "CBShipyard" || currentObject.typeOfObject == "CBTrade"
                                    || currentObject.typeOfObject == "CBResearch")
                                {
                                    if (currentObject.buildingQueue.Count == 0
                                        && currentObject.celestialBaseLevel == 1)
                                    {
                                        UnitQueueObject uqo = new UnitQueueObject();
                                        uqo.gameObject = new UFighterGroup();
                                        uqo.objectType = "CBLevel2";
                                        uqo.buildTime = 6;
                                        uqo.initialCostIP = 500;
                                        uqo.remainingCostIP = 500;
                                        uqo.remainingCostIPInt = 500;
                                        currentObject.buildingQueue.Add(uqo);
                                    }
                                }
                            }
                            if (name == "CBlevel3Button")
                            {
                                if (currentObject.typeOfObject == "CBFortress" || currentObject.typeOfObject == "CBShipyard" || currentObject.typeOfObject == "CBTrade"
                                    || currentObject.typeOfObject == "CBResearch" )
                                {
                                    if (currentObject.buildingQueue.Count == 0
                                        && currentObject.celestialBaseLevel == 2)
                                    {
                                        UnitQueueObject uqo = new UnitQueueObject();
                                        uqo.gameObject = new UFighterGroup();
                                        uqo.objectType = "CBLevel3";
                                        uqo.buildTime = 6;
                                        uqo.initialCostIP = 500;
                                        uqo.remainingCostIP = 500;
                                        uqo.remainingCostIPInt = 500;

                                        currentObject.buildingQueue.Add(uqo);
                                    }
                                }
                            }
                            // Fleet planning on a CBShipyard: startFleet opens the plan,
                            // cancelFleet closes it and empties the list, and unit buttons append
                            // their name to fleetShipyardShipsToBuild.
                            if (name == "startFleet" && currentObject.typeOfObject == "CBShipyard")
                            {
                                currentObject.isPlanningFleet = true;
                            }
                            if (name == "cancelFleet" && currentObject.typeOfObject == "CBShipyard")
                            {
                                currentObject.isPlanningFleet = false;
                                currentObject.fleetShipyardShipsToBuild.Clear();
                            }
                            // Unit buttons append regardless of isPlanningFleet, and the list
                            // allows repeats, so three presses of one button plan three of that
                            // unit. The production branches above do not act on a CBShipyard,
                            // since their conditions name other building types.
                            if (currentObject.typeOfObject == "CBShipyard")
                            {
                                if (name == "fighterGroup")
                                {
                                    currentObject.fleetShipyardShipsToBuild.Add("fighterGroup");
                                }
                                if (name == "heavyFighterGroup")
                                {
                                    currentObject.fleetShipyardShipsToBuild.Add("heavyFighterGroup");
                                }
                                if (name == "advancedFighterGroup1")
                                {
                                    currentObject.fleetShipyardShipsToBuild.Add("advancedFighterGroup1");
                                }
                                if (name == "frigate1Group")
                                {
                                    currentObject.fleetShipyardShipsToBuild.Add("frigate1Group");
                                }
                                if (name == "frigate2Group")
                                {
                                    currentObject.fleetShipyardShipsToBuild.Add("frigate2Group");
                                }
                                if (name == "frigate3Group")
                                {
                                    currentObject.fleetShipyardShipsToBuild.Add("frigate3Group");
                                }
                                if (name == "frigate4Group")
                                {
                                    currentObject.fleetShipyardShipsToBuild.Add("frigate4Group");
                                }
                                if (name == "frigate5Group")
                                {
                                    currentObject.fleetShipyardShipsToBuild.Add("frigate5Group");
                                }
                                if (name == "cruiser1")
                                {
                                    currentObject.fleetShipyardShipsToBuild.Add("cruiser1");
                                }
                                if (name == "mcs")
                                {
                                    currentObject.fleetShipyardShipsToBuild.Add("mcs");
                                }
                                if (name == "UFighterGroup")
                                {
                                    currentObject.fleetShipyardShipsToBuild.Add("UFighterGroup");
                                }
                                if (name == "UHeavyFighterGroup")
                                {
                                    currentObject.fleetShipyardShipsToBuild.Add("UHeavyFighterGroup");
                                }
                                if (name == "UAdvancedFighterGroup1")
                                {
                                    currentObject.fleetShipyardShipsToBuild.Add("UAdvancedFighterGroup1");
                                }
                                if (name == "frigate1GroupU")
                                {
                                    currentObject.fleetShipyardShipsToBuild.Add("frigate1GroupU");
                                }
                                if (name == "frigate3GroupU")
                                {
                                    currentObject.fleetShipyardShipsToBuild.Add("frigate3GroupU");
                                }
                                if (name == "frigate4GroupU")
                                {
                                    currentObject.fleetShipyardShipsToBuild.Add("frigate4GroupU");
                                }
                                if (name == "uCruiser1")
                                {
                                    currentObject.fleetShipyardShipsToBuild.Add("uCruiser1");
                                }
                                if (name == "uArtilleryCruiser")
                                {
                                    currentObject.fleetShipyardShipsToBuild.Add("uArtilleryCruiser");
                                }
                                if (name == "uAssaultCruiser")
                                {
                                    currentObject.fleetShipyardShipsToBuild.Add("uAssaultCruiser");
                                }
                                if (name == "CommandShip")
                                {
                                    currentObject.fleetShipyardShipsToBuild.Add("CommandShip");
                                }
                            }
                            // constructFleet only runs when at least one ship is planned.
                            // ConstructFleet is called before the plan is closed and cleared, so
                            // it sees the full list.
                            if (name == "constructFleet" && currentObject.typeOfObject == "CBShipyard" && currentObject.fleetShipyardShipsToBuild.Count > 0)
                            {
                                CelestialModuleShipyard shipyard = (CelestialModuleShipyard)currentObject;
                                shipyard.ConstructFleet();
                                shipyard.isPlanningFleet = false;
                                shipyard.fleetShipyardShipsToBuild.Clear();
                            }
                            // Stance buttons set unitStance on the object and, for groups, on each
                            // member, so the members follow the group's stance.
                            if (name == "AggressiveStance" && !oncePerFrame)
                            {
                                currentObject.unitStance = "aggressive";
                                // isGroup decides whether members are updated; a non-group object
                                // only changes its own stance.
                                if (currentObject.isGroup)
                                {
                                    for (int j = 0; j < currentObject.selectionObjects.Count; j++)
                                    {
                                        currentObject.selectionObjects[j].unitStance = "aggressive";
                                    }
                                }
                            }
                            if (name == "DefensiveStance" && !oncePerFrame)
                            {
                                currentObject.unitStance = "defensive";
                                if (currentObject.isGroup)
                                {
                                    for (int j = 0; j < currentObject.selectionObjects.Count; j++)
                                    {
                                        currentObject.selectionObjects[j].unitStance = "defensive";
                                    }
                                }
                            }
                            if (name == "HoldPositionStance" && !oncePerFrame)
                            {
                                currentObject.unitStance = "holdPosition";
                                if (currentObject.isGroup)
                                {
                                    for (int j = 0; j < currentObject.selectionObjects.Count; j++)
                                    {
                                        currentObject.selectionObjects[j].unitStance = "holdPosition";
                                    }
                                }
                            }
                            if (name == "HoldFireStance" && !oncePerFrame)
                            {
                                currentObject.unitStance = "holdFire";
                                if (currentObject.isGroup)
                                {
                                    for (int j = 0; j < currentObject.selectionObjects.Count; j++)
                                    {
                                        currentObject.selectionObjects[j].unitStance = "holdFire";
                                    }
                                }
                            }
                        }
                    }
                    // After the selection loop, the controller receives this interface name, the
                    // button name and the value 1, once per left release, even when nothing is
                    // selected. The right-click path makes no such call.
                    controller.Update(interfaceName, name, 1);
                }
                // Right releases act on every selected object whether or not the button sits in
                // unitsPanel. They mostly undo what a left release queued or started.
                if (pressedRight && !mR)
                {
                    List<string> fighterBaysOrdered = new List<string>();
                    for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
                    {
                        int obj = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                        if (obj != -1)
                        {
                            GameObject currentObject = controller.controllerGame.ActiveObjects[obj];

                            // On a CBShipyard, right-clicking a unit button removes the first
                            // planned entry with that name. Setting j to Count ends the loop, so
                            // any repeats stay for later right-clicks. A name not in the plan
                            // leaves it unchanged.
                            if (currentObject.typeOfObject == "CBShipyard")
                            {
                                if (name == "fighterGroup" || name == "heavyFighterGroup" || name == "frigate1Group" || name == "frigate2Group" || name == "frigate3Group"
                                    || name == "frigate4Group" || name == "frigate5Group" || name == "cruiser1" || name == "mcs" || name == "fighterGroupU"
                                    || name == "heavyFighterGroupU" || name == "frigate1GroupU" || name == "frigate3GroupU" || name == "frigate4GroupU"
                                    || name == "uCruiser1" || name == "uArtilleryCruiser" || name == "uAssaultCruiser" || name == "CommandShip" || name == "advancedFighterGroup1"
                                    || name == "UAdvancedFighterGroup1" || name == "UFighterGroup" || name == "UHeavyFighterGroup")
                                {
                                    for (int j = 0; j < currentObject.fleetShipyardShipsToBuild.Count; j++)
                                    {
                                        if (currentObject.fleetShipyardShipsToBuild[j] == name)
                                        {
                                            currentObject.fleetShipyardShipsToBuild.RemoveAt(j);
                                            j = currentObject.fleetShipyardShipsToBuild.Count;
                                        }
                                    }
                                }
                            }

                            // Cancelling research stops the tier tech if it is not yet researched
                            // and refunds the credits already paid, initialCostCredits minus
                            // remainingCostCreditsInt. It then resets the remaining and previous
                            // cost fields to the full price; a cost of 300 with 120 remaining
                            // returns 180 credits. The same tech level gates as for starting
                            // apply.
                            if (name == "researchTier2" && currentObject.typeOfObject == "CommandShip")
                            {
                                CommandShip command = (CommandShip)currentObject;
                                PlayerData pd = command.game.level1.getPlayerData(command.owner);

                                for (int j = 0; j < pd.playerTechs.Count; j++)
                                {
                                    if (pd.playerTechs[j].name == "T2" && !pd.playerTechs[j].isResearched)
                                    {
                                        pd.playerTechs[j].currentTime = 0;
                                        // isResearching is cleared and the timer reset, so a later
                                        // start begins from zero.
                                        pd.playerTechs[j].isResearching = false;

                                        pd.credits += pd.playerTechs[j].initialCostCredits - pd.playerTechs[j].remainingCostCreditsInt;
                                        pd.playerTechs[j].remainingCostCreditsInt = (int)pd.playerTechs[j].initialCostCredits;
                                        pd.playerTechs[j].remainingCostCredits = pd.playerTechs[j].initialCostCredits;
                                        pd.playerTechs[j].previousCostCreditsInt = (int)pd.playerTechs[j].initialCostCredits;
                                    }

                                }
                            }
                            if (name == "researchTier3" && currentObject.typeOfObject == "CommandShip")
                            {
                                CommandShip command = (CommandShip)currentObject;
                                PlayerData pd = command.game.level1.getPlayerData(command.owner);
                                if (pd.techLevel >= 2)
                                {
                                    for (int j = 0; j < pd.playerTechs.Count; j++)
                                    {
                                        if (pd.playerTechs[j].name == "T3" && !pd.playerTechs[j].isResearched)
                                        {
                                            pd.playerTechs[j].currentTime = 0;
                                            pd.playerTechs[j].isResearching = false;

                                            pd.credits += pd.playerTechs[j].initialCostCredits - pd.playerTechs[j].remainingCostCreditsInt;
                                            pd.playerTechs[j].remainingCostCreditsInt = (int)pd.playerTechs[j].initialCostCredits;
                                            pd.playerTechs[j].remainingCostCredits = pd.playerTechs[j].initialCostCredits;
                                            pd.playerTechs[j].previousCostCreditsInt = (int)pd.playerTechs[j].initialCostCredits;
                                        }
                                    }
                                }
                            }
                            if (name == "researchTier4" && currentObject.typeOfObject == "CommandShip")
                            {
                                CommandShip command = (CommandShip)currentObject;
                                PlayerData pd = command.game.level1.getPlayerData(command.owner);
                                if (pd.techLevel >= 3)
                                {
                                    for (int j = 0; j < pd.playerTechs.Count; j++)
                                    {
                                        if (pd.playerTechs[j].name == "T4" && !pd.playerTechs[j].isResearched)
                                        {
                                            pd.playerTechs[j].currentTime = 0;
                                            pd.playerTechs[j].isResearching = false;

                                            pd.credits += pd.playerTechs[j].initialCostCredits - pd.playerTechs[j].remainingCostCreditsInt;
                                            pd.playerTechs[j].remainingCostCreditsInt = (int)pd.playerTechs[j].initialCostCredits;
                                            pd.playerTechs[j].remainingCostCredits = pd.playerTechs[j].initialCostCredits;
                                            pd.playerTechs[j].previousCostCreditsInt = (int)pd.playerTechs[j].initialCostCredits;
                                        }
                                    }
                                }
                            }
                            // Command centres cancel research the same way as command ships,
                            // refunding through their owner's PlayerData.
                            if (name == "researchTier2" && currentObject.typeOfObject == "CommandCenter")
                            {
                                CommandCenter command = (CommandCenter)currentObject;
                                PlayerData pd = command.game.level1.getPlayerData(command.owner);

                                for (int j = 0; j < pd.playerTechs.Count; j++)
                                {
                                    if (pd.playerTechs[j].name == "T2" && !pd.playerTechs[j].isResearched)
                                    {
                                        pd.playerTechs[j].currentTime = 0;
                                        pd.playerTechs[j].isResearching = false;

                                        pd.credits += pd.playerTechs[j].initialCostCredits - pd.playerTechs[j].remainingCostCreditsInt;
                                        pd.playerTechs[j].remainingCostCreditsInt = (int)pd.playerTechs[j].initialCostCredits;
                                        pd.playerTechs[j].remainingCostCredits = pd.playerTechs[j].initialCostCredits;
                                        pd.playerTechs[j].previousCostCreditsInt = (int)pd.playerTechs[j].initialCostCredits;
                                    }

                                }
                            }
                            if (name == "researchTier3" && currentObject.typeOfObject == "CommandCenter")
                            {
                                CommandCenter command = (CommandCenter)currentObject;
                                PlayerData pd = command.game.level1.getPlayerData(command.owner);
                                if (pd.techLevel >= 2)
                                {
                                    for (int j = 0; j < pd.playerTechs.Count; j++)
                                    {
                                        if (pd.playerTechs[j].name == "T3" && !pd.playerTechs[j].isResearched)
                                        {
                                            pd.playerTechs[j].currentTime = 0;
                                            pd.playerTechs[j].isResearching = false;

                                            pd.credits += pd.playerTechs[j].initialCostCredits - pd.playerTechs[j].remainingCostCreditsInt;
                                            pd.playerTechs[j].remainingCostCreditsInt = (int)pd.playerTechs[j].initialCostCredits;
                                            pd.playerTechs[j].remainingCostCredits = pd.playerTechs[j].initialCostCredits;
                                            pd.playerTechs[j].previousCostCreditsInt = (int)pd.playerTechs[j].initialCostCredits;
                                        }
                                    }
                                }
                            }
                            if (name == "researchTier4" && currentObject.typeOfObject == "CommandCenter")
                            {
                                CommandCenter command = (CommandCenter)currentObject;
                                PlayerData pd = command.game.level1.getPlayerData(command.owner);
                                if (pd.techLevel >= 3)
                                {
                                    for (int j = 0; j < pd.playerTechs.Count; j++)
                                    {
                                        if (pd.playerTechs[j].name == "T4" && !pd.playerTechs[j].isResearched)
                                        {
                                            pd.playerTechs[j].currentTime = 0;
                                            pd.playerTechs[j].isResearching = false;

                                            pd.credits += pd.playerTechs[j].initialCostCredits - pd.playerTechs[j].remainingCostCreditsInt;
                                            pd.playerTechs[j].remainingCostCreditsInt = (int)pd.playerTechs[j].initialCostCredits;
                                            pd.playerTechs[j].remainingCostCredits = pd.playerTechs[j].initialCostCredits;
                                            pd.playerTechs[j].previousCostCreditsInt = (int)pd.playerTechs[j].initialCostCredits;
                                        }
                                    }
                                }
                            }

                            // fighterBayExists is recomputed for each object from the types
                            // already handled in this right release. Only the first selected
                            // building of each type triggers the dequeue below, and that dequeue
                            // covers every selected building of the type.
                            bool fighterBayExists = false;
                            for (int j = 0; j < fighterBaysOrdered.Count; j++)
                            {
                                if (fighterBaysOrdered[j] == currentObject.typeOfObject)
                                {
                                    fighterBayExists = true;
                                }
                            }
                            if (!fighterBayExists)
                            {
                                // Each button name is paired with the building type that produces
                                // it. && binds tighter than ||, so the condition holds only for a
                                // matching pair.
                                if (name == "fighterGroup" && currentObject.typeOfObject == "fighterShipyard"
                                || name == "heavyFighterGroup" && currentObject.typeOfObject == "fighterShipyard" ||
                                name == "fighter3Button" && currentObject.typeOfObject == "fighterShipyard" ||
                                name == "advancedFighterGroup1" && currentObject.typeOfObject == "fighterShipyard" ||
                                name == "UFighterGroup" && currentObject.typeOfObject == "SFighterShipyard" ||
                                name == "UHeavyFighterGroup" && currentObject.typeOfObject == "SFighterShipyard" ||
                                name == "UAdvancedFighterGroup1" && currentObject.typeOfObject == "SFighterShipyard" ||
                                name == "UFighterGroup" && currentObject.typeOfObject == "FFighterShipyard1" ||
                                name == "UHeavyFighterGroup" && currentObject.typeOfObject == "FFighterShipyard1" ||
                                name == "UAdvancedFighterGroup1" && currentObject.typeOfObject == "FFighterShipyard1" ||
                                name == "mcsButton" && currentObject.typeOfObject == "colonyStation" ||
                                name == "colonyShip1" && currentObject.typeOfObject == "colonyStation" ||
                                name == "colonyShip2" && currentObject.typeOfObject == "colonyStation" ||
                                name == "colonyShip3" && currentObject.typeOfObject == "colonyStation" ||
                                name == "colonyShip4" && currentObject.typeOfObject == "colonyStation" ||
                                name == "frigate1Group" && currentObject.typeOfObject == "frigateShipyard" ||
                                name == "frigate2Group" && currentObject.typeOfObject == "frigateShipyard" ||
                                name == "frigate3Group" && currentObject.typeOfObject == "frigateShipyard" ||
                                name == "frigate4Group" && currentObject.typeOfObject == "frigateShipyard" ||
                                name == "frigate5Group" && currentObject.typeOfObject == "frigateShipyard" ||
                                name == "frigate1GroupU" && currentObject.typeOfObject == "SFrigateShipyard" ||
                                name == "frigate3GroupU" && currentObject.typeOfObject == "SFrigateShipyard" ||
                                name == "frigate4GroupU" && currentObject.typeOfObject == "SFrigateShipyard" ||
                                name == "frigate1GroupU" && currentObject.typeOfObject == "FFrigateShipyard1" ||
                                name == "frigate3GroupU" && currentObject.typeOfObject == "FFrigateShipyard1" ||
                                name == "frigate4GroupU" && currentObject.typeOfObject == "FFrigateShipyard1" ||
                                name == "mcsButton" && currentObject.typeOfObject == "SColonyStation" ||
                                name == "UColonyShip1" && currentObject.typeOfObject == "SColonyStation" ||
                                name == "UColonyShip2" && currentObject.typeOfObject == "SColonyStation" ||
                                name == "UColonyShip3" && currentObject.typeOfObject == "SColonyStation" ||
                                name == "UColonyShip4" && currentObject.typeOfObject == "SColonyStation" ||
                                name == "cruiser1" && currentObject.typeOfObject == "cruiserShipyard" ||
                                name == "harvester" && currentObject.typeOfObject == "refinery" ||
                                name == "defensePlatform1" && currentObject.typeOfObject == "SCruiserShipyard" ||
                                name == "CommandShip" && currentObject.typeOfObject == "SCruiserShipyard" ||
                                name == "uAssaultCruiser" && currentObject.typeOfObject == "SCruiserShipyard" ||
                                name == "uArtilleryCruiser" && currentObject.typeOfObject == "SCruiserShipyard" ||
                                name == "uCruiser1" && currentObject.typeOfObject == "SCruiserShipyard" ||
                                name == "UHarvester" && currentObject.typeOfObject == "SRefinery")
                                {
                                    // Queue entries for the third fighter are matched under the
                                    // name advancedFighterGroup1, so fighter3Button is renamed
                                    // before matching.
                                    string adjustedName = name;
                                    if (adjustedName == "fighter3Button")
                                    {
                                        adjustedName = "advancedFighterGroup1";
                                    }
                                    for (int j = 0; j < controller.controllerGame.selectedObjects.Count; j++)
                                    {
                                        // count is reset for each selected building, so each one
                                        // can lose up to one entry, or up to five with Shift held,
                                        // even though this loop starts only once per type.
                                        int count = 1;
                                        if (Keyboard.GetState().IsKeyDown(Keys.LeftShift) || Keyboard.GetState().IsKeyDown(Keys.RightShift))
                                        {
                                            count = 5;
                                        }
                                        // The inner loop searches the whole selection again rather
                                        // than using currentObject, which is how one pass reaches
                                        // every selected building of this type.
                                        int a = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[j]);
                                        if (a != -1)
                                        {

                                            // Only buildings of the same type as currentObject are
                                            // searched here; other selected objects are reached
                                            // through their own pass of the outer loop.
                                            if (controller.controllerGame.ActiveObjects[a].typeOfObject == currentObject.typeOfObject)
                                            {
                                                if (controller.controllerGame.ActiveObjects[a].buildingQueue.Count > 0)
                                                {

                                                    // The queue is walked from the back, so the most
                                                    // recently added matching entries go first and
                                                    // RemoveAt does not disturb indices still to be
                                                    // visited. For example, a queue [A, B, A, A] with
                                                    // count 2 and name A loses indices 3 and 2, leaving
                                                    // [A, B].
                                                    for (int k = controller.controllerGame.ActiveObjects[a].buildingQueue.Count - 1; k >= 0; k--)
                                                    {
                                                        if (count > 0)
                                                        {
                                                            // Entries are matched by their objectType string,
                                                            // the same names the buttons carry.
                                                            if (controller.controllerGame.ActiveObjects[a].buildingQueue[k].objectType == adjustedName)
                                                            {
                                                                count--;

                                                                // The owner, matched by faction name, gets back the
                                                                // credits and metal already paid for the entry: the
                                                                // initial cost minus the integer remaining cost, for
                                                                // credits and ore alike. An entry with nothing paid
                                                                // yet refunds zero.
                                                                for (int z = 0; z < controller.controllerGame.level1.players.Count; z++)
                                                                {
                                                                    if (controller.controllerGame.level1.players[z].factionName == controller.controllerGame.ActiveObjects[a].owner)

                                                                    {
                                                                        controller.controllerGame.level1.players[z].credits += controller.controllerGame.ActiveObjects[a].buildingQueue[k].initialCostCredits -
                                                                        controller.controllerGame.ActiveObjects[a].buildingQueue[k].remainingCostCreditsInt;
                                                                        controller.controllerGame.level1.players[z].metal += controller.controllerGame.ActiveObjects[a].buildingQueue[k].initialCostOre -
                                                                            controller.controllerGame.ActiveObjects[a].buildingQueue[k].remainingCostOreInt;
                                                                    }
                                                                }
                                                                controller.controllerGame.ActiveObjects[a].buildingQueue.RemoveAt(k);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // The type is recorded even if no entry matched, so later
                                    // selected buildings of this type are not searched again in
                                    // this release.
                                    fighterBayExists = true;
                                    fighterBaysOrdered.Add(currentObject.typeOfObject);
                                }
                            }


                        }
                    }
                }
                // Press tracking runs after the actions, so the values read above came from the
                // previous call. A left press counts only when keyed is set, which happens while
                // the button is up over this button. A press that began elsewhere and was dragged
                // in keeps keyed false and is ignored.
                if (mL && !buttonDisabled && !scrollPanelMouseOutOfRange && keyed)
                    pressed = true;
                else
                    pressed = false;

                // Trace with the cursor inside over three calls. Button up sets keyed. Button down
                // sets pressed. Button up again finds pressed still true at the top and runs the
                // actions, then pressed is cleared here while keyed stays true for the next click.
                // With the button held and pressed false, keyed is cleared.
                if (!mL && !buttonDisabled && !scrollPanelMouseOutOfRange)
                {
                    if (!pressed)
                        keyed = true;
                }
                else if (!pressed)
                    keyed = false;

                // The right button uses keyedRight and pressedRight with the same arming rules,
                // independent of the left button's state.
                if (mR && !buttonDisabled && !scrollPanelMouseOutOfRange && keyedRight)
                    pressedRight = true;
                else
                    pressedRight = false;

                if (!mR && !buttonDisabled && !scrollPanelMouseOutOfRange)
                {
                    if (!pressedRight)
                        keyedRight = true;
                }
                else if (!pressedRight)
                    keyedRight = false;
            }
            else
            {
                // When the cursor leaves, the tooltips are hidden and the left and right presses
                // are dropped, so releasing outside the button never fires the action.
                if (mouseOverInfo != null && !mouseOverDisabled)
                {
                    // The children are hidden along with the panel, matching how they were shown.
                    // With mouseOverDisabled this step is skipped, and only the panel-level hiding
                    // from the top of the call applies.
                    mouseOverInfo.visible = false;
                    for (int i = 0; i < mouseOverInfo.interfaceObjects.Count; i++)
                    {
                        mouseOverInfo.interfaceObjects[i].visible = false;
                    }
                }

                if (mouseOverInfo2 != null && !mouseOverDisabled)
                {
                    mouseOverInfo2.visible = false;
                    for (int i = 0; i < mouseOverInfo2.interfaceObjects.Count; i++)
                    {
                        mouseOverInfo2.interfaceObjects[i].visible = false;
                    }
                }
                // Clearing both armed flags means that re-entering with a button held cannot fire
                // until that button has been released over the button.
                pressed = false;
                pressedRight = false;
                keyed = false;
                keyedRight = false;

                // The hover highlight sprite is hidden again; as with showing it, an empty sprite
                // list is skipped.
                if (interfaceSprites.Count > 0)
                    interfaceSprites.Last().visible = false;
            }
            // The base class interaction runs last on every call that gets past the visibility and
            // input checks, after this class has updated its own hover and press state.
            base.Interact(mX, mY, mL, mR);

        }
    }
}
