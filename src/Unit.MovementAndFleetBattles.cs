/*
 * Moves fleet contents into separate battle systems and steers units toward their destinations.
 * CreateFleetBattleEvent handles the first clash between this object and another one. It creates
 * or reuses a battle solar system, lights it from the surrounding nebulae and sun, places a
 * neutral marker at the midpoint, and records a BattleEvent. It then moves both sides' ships to
 * portals on opposite sides of the battle system's centre. AddThisFleetToBattleMarker lets a later
 * fleet join an existing marker and fans its portal beside its owner's docked portals. The
 * movement methods set heading and position and retire move orders once rotation settles.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    public partial class Unit : GameObject
    {
        /// <summary>
        /// tempAOIndex is an index into game.ActiveObjects and must refer to a BattleMarker, or the
        /// cast below throws. The method does nothing unless that marker has a sub-system whose
        /// dockedFleets list already holds at least one fleet. Joining therefore needs a battle
        /// that CreateFleetBattleEvent (or an earlier join) has populated.
        /// </summary>
        public void AddThisFleetToBattleMarker(int tempAOIndex)
        {
            bool hasDockedFleets = false;
            BattleMarker battleMarker = (BattleMarker)game.ActiveObjects[tempAOIndex];
            if (battleMarker.hasSubSystem)
            {
                // Converts the marker's subSystem ID into a position in level1.solarSystems; the
                // rest of the method addresses systems by list position, not by ID.
                int battleSystemID = game.FindSolarSystemWithIndex(battleMarker.subSystem);
                if (game.level1.solarSystems[battleSystemID].dockedFleets.Count > 0)
                {
                    hasDockedFleets = true;
                }
            }
            if (hasDockedFleets)
            {
                // The battle events live on the outer system where the marker sits, the same list
                // CreateFleetBattleEvent adds to. Only the unfinished event tied to this marker's
                // id gets the owner, and at most once, so joining twice never duplicates a player.
                for (int i = 0; i < currentSystem.battleEvents.Count; i++)
                {
                    if (currentSystem.battleEvents[i].battleMarker != null && !currentSystem.battleEvents[i].battleFinished && currentSystem.battleEvents[i].battleMarker.id == battleMarker.id)
                    {
                        bool isAlreadyInBattle = false;
                        for (int j = 0; j < currentSystem.battleEvents[i].players.Count; j++)
                        {
                            if (currentSystem.battleEvents[i].players[j] == this.owner)
                            {
                                isAlreadyInBattle = true;
                            }
                        }
                        if (!isAlreadyInBattle)
                        {
                            currentSystem.battleEvents[i].players.Add(this.owner);
                        }
                    }
                }

                    // For markers made by CreateFleetBattleEvent the owner is "neutral", so these
                    // two flags reflect the relationship to that neutral owner rather than to the
                    // fleets already inside.
                    bool isOpposingPlayer = false;

                    if (game.level1.getPlayersRelationship(game.ActiveObjects[tempAOIndex].owner, this.owner) == "enemies")
                    {
                        isOpposingPlayer = true;
                    }

                    bool isSamePlayer = false;
                    if (game.ActiveObjects[tempAOIndex].owner == this.owner)
                    {
                        isSamePlayer = true;
                    }

                    
                    //Put the fleet inside the battle system if possible
                    if (game.FindSolarSystemWithIndex(game.ActiveObjects[tempAOIndex].subSystem) != -1)
                    {


                        SolarSystem currentDockedSystem = game.level1.solarSystems[game.FindSolarSystemWithIndex(game.ActiveObjects[tempAOIndex].subSystem)];
                        // dockedFleets.Count was found positive before entering this branch and
                        // the system is the same one, so this test passes whenever it is reached.
                        if (game.level1.solarSystems[game.FindSolarSystemWithIndex(game.ActiveObjects[tempAOIndex].subSystem)].dockedFleets.Count > 0 || isSamePlayer || isOpposingPlayer)
                        {

                            Vector3 fleetPosition = new Vector3(0, 0, 0);
                            Vector3 randomOffset = new Vector3(0, 0, 0);
                            // Scatter comes from a Random seeded through game.RandomSeed(), so
                            // unit placement follows whatever seed that returns.
                            Random randomizer = new Random(game.RandomSeed());
                            int randomWidth = 1000;
                            // Spread grows with the square root of the ship count: 4 contained
                            // objects give 20000, 9 give 30000, and an empty fleet gives 0, so
                            // every offset is zero.
                            randomWidth = (int)(Math.Sqrt(containedObjectIDs.Count) * 10000.0f);

                            Vector3 otherFleetCurrentPosition = game.ActiveObjects[tempAOIndex].position;
                            int otherFleetCurrentSolarSystemID = game.ActiveObjects[tempAOIndex].subSystem;
                            bool fleetIsAlreadyDocked = false;
                            int docked = 0;
                            // Counts this owner's fleets already docked and keeps the first one's
                            // portal position as the reference angle for fanning out the new
                            // portal.
                            for (int i = 0; i < currentDockedSystem.dockedFleets.Count; i++)
                            {
                                if (currentDockedSystem.dockedFleets[i].owner == this.owner)
                                {
                                    fleetIsAlreadyDocked = true;
                                    if (docked == 0)
                                    {
                                        fleetPosition = currentDockedSystem.dockedFleets[i].fleetPortalPosition;
                                    }
                                    docked++;

                                }
                            }

                            // First fleet of this owner: the portal sits on the side of the battle
                            // system facing where this fleet approached from. The marker-to-fleet
                            // direction is flattened to the XZ plane and scaled to a third of the
                            // battle system's width. A width of 2,000,000 gives about 666,666 from
                            // the centre.
                            if (!fleetIsAlreadyDocked)
                            {
                                fleetPosition = new Vector3(0, 0, 0);
                                fleetPosition = this.position - otherFleetCurrentPosition;

                                fleetPosition.Y = 0;
                                fleetPosition.Normalize();
                                fleetPosition *= (game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)].systemWidth / 3);
                            }
                            else
                            {
                                Vector3 otherFleetLastDockedPosition = fleetPosition;
                                // Angle of the reference portal in the XZ plane; new portals are
                                // placed on a ring around the centre relative to it.
                                double angleOfFleet = Math.Atan2(otherFleetLastDockedPosition.Z, otherFleetLastDockedPosition.X);
                                Vector3 newPosition = new Vector3(0, 0, 0);
                                float systemWidth = game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)].systemWidth / 3;
                                // The ring radius is pushed 50000 beyond a third of the width, so
                                // joiners sit slightly further out than the first portal.
                                systemWidth += 50000;

                                int moduloCount = 0;
                                // Parity of docked picks the side and integer division picks the
                                // step, in units of π/16. docked 1 gives angle − π/16, 2 gives
                                // angle + π/16, 3 gives angle − 2π/16, and 4 gives angle + 2π/16.
                                // Successive joiners therefore alternate around the first portal.
                                Math.DivRem(docked, 2, out moduloCount);
                                if (moduloCount == 0)
                                {
                                    newPosition.X = (float)(systemWidth * Math.Cos(angleOfFleet + (docked / 2) * Math.PI / 16));
                                    newPosition.Z = (float)(systemWidth * Math.Sin(angleOfFleet + (docked / 2) * Math.PI / 16));
                                }
                                else
                                {
                                    newPosition.X = (float)(systemWidth * Math.Cos(angleOfFleet - ((docked + 1) / 2) * Math.PI / 16));
                                    newPosition.Z = (float)(systemWidth * Math.Sin(angleOfFleet - ((docked + 1) / 2) * Math.PI / 16));
                                }

                                fleetPosition = newPosition;
                            }


                            // Stored on the fleet so later joiners can read it as their reference
                            // position from dockedFleets.
                            this.fleetPortalPosition = fleetPosition;

                            FleetPortal fleetPortal = new FleetPortal();
                            fleetPortal.owner = this.owner;
                            fleetPortal.parentFleet = (Fleet)this;
                            // The rotation is roughly a quarter turn about Y; the portal gets the
                            // next free object index.
                            fleetPortal.Initialize(game, game.Content, game.GraphicsDevice, fleetPosition, new Vector3(0, 3.1415f * 0.5f, 0), game.FindNextNewIndex());
                            // Portals made on joining are shrunk to 75% selection size; the
                            // portals made in CreateFleetBattleEvent keep their size.
                            fleetPortal.selectionSize *= 0.75f;
                            game.ActiveObjects.Add(fleetPortal);
                            fleetPortal.currentSystem = game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)];
                            game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)].objectGrid.AddID(fleetPortal);
                            // isSingleShip ends true only when the fleet has contents and every
                            // object found is an "mcs" or "CommandShip". A fleet of [CommandShip]
                            // moves that ship. A fleet of [mcs, frigate] moves only the frigate
                            // and leaves the mcs behind. IDs that resolve to -1 are ignored by
                            // this test.
                            bool isSingleShip = false;
                            if (containedObjectIDs.Count > 0)
                            {
                                isSingleShip = true;
                            }

                            for (int j = 0; j < containedObjectIDs.Count; j++)
                            {
                                int unitTemp = game.FindObjectWithIndex(containedObjectIDs[j]); ;
                                if (unitTemp != -1 && game.ActiveObjects[unitTemp].typeOfObject != "mcs" && game.ActiveObjects[unitTemp].typeOfObject != "CommandShip")
                                {
                                    isSingleShip = false;
                                }
                            }

                            for (int i = 0; i < containedObjectIDs.Count; i++)
                            {
                                int unit = game.FindObjectWithIndex(containedObjectIDs[i]);

                                if (unit != -1)
                                {
                                    if (game.ActiveObjects[unit].typeOfObject != "mcs" && game.ActiveObjects[unit].typeOfObject != "CommandShip" || isSingleShip)
                                    {
                                        // Each ship gets a random square offset in [-randomWidth,
                                        // randomWidth) on X and Z, shifted toward the centre by
                                        // twice randomWidth. With randomWidth 20000, ships land up
                                        // to 20000 to each side and 40000 inward of the portal.
                                        randomOffset = new Vector3(randomizer.Next(-randomWidth, randomWidth), 0, randomizer.Next(-randomWidth, randomWidth));
                                        Vector3 incomingDirection = -fleetPosition;
                                        incomingDirection.Normalize();
                                        incomingDirection *= (float)(randomWidth * 2);
                                        randomOffset += incomingDirection;

                                        // Removal uses the unit's old currentSystem, so it has to
                                        // run before currentSystem is reassigned on the next line.
                                        game.level1.solarSystems[game.FindSolarSystemWithIndex(game.ActiveObjects[unit].currentSystem.systemID)].objectGrid.RemoveID(game.ActiveObjects[unit]);
                                        game.ActiveObjects[unit].currentSystem = game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)];
                                        game.ActiveObjects[unit].position = fleetPosition + randomOffset;
                                        // Matching lastPosition to position leaves no step between
                                        // the old location and the new one.
                                        game.ActiveObjects[unit].lastPosition = fleetPosition + randomOffset;
                                        game.ActiveObjects[unit].targetObjects.Clear();
                                        game.ActiveObjects[unit].moveOrders.Clear();
                                        game.ActiveObjects[unit].isFromFleet = true;

                                        // A move order to its own spot, flagged as a player order,
                                        // keeps the ship holding position at arrival.
                                        MoveOrder newOrder = new MoveOrder();
                                        newOrder.destination = game.ActiveObjects[unit].position;
                                        newOrder.hasTarget = false;
                                        newOrder.isPlayerOrder = true;
                                        game.ActiveObjects[unit].moveOrders.Add(newOrder);
                                        // Clears engine exhaust trails gathered in the old system
                                        // before the ship shows up in the new one.
                                        for (int z = 0; z < game.ActiveObjects[unit].Weapons.Count; z++)
                                        {
                                            if (game.ActiveObjects[unit].Weapons[z].isEngine)
                                            {
                                                game.ActiveObjects[unit].Weapons[z].exhaustTrails.Clear();
                                            }
                                        }
                                        // Members of a group are moved to the same spot, with
                                        // their targets, orders and engine trails cleared the same
                                        // way.
                                        if (game.ActiveObjects[unit].isGroup)
                                        {
                                            for (int z = 0; z < game.ActiveObjects[unit].selectionObjects.Count; z++)
                                            {
                                                game.ActiveObjects[unit].selectionObjects[z].position = fleetPosition + randomOffset;
                                                game.ActiveObjects[unit].selectionObjects[z].lastPosition = fleetPosition + randomOffset;
                                                game.ActiveObjects[unit].selectionObjects[z].targetObjects.Clear();
                                                game.ActiveObjects[unit].selectionObjects[z].moveOrders.Clear();
                                                for (int j = 0; j < game.ActiveObjects[unit].selectionObjects[z].Weapons.Count; j++)
                                                {
                                                    if (game.ActiveObjects[unit].selectionObjects[z].Weapons[j].isEngine)
                                                    {
                                                        game.ActiveObjects[unit].selectionObjects[z].Weapons[j].exhaustTrails.Clear();
                                                    }
                                                }
                                            }
                                        }

                                        // The unit is added to the battle system's grid only after
                                        // its position is final.
                                        game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)].objectGrid.AddID(game.ActiveObjects[unit]);
                                        for (int z = 0; z < game.ActiveObjects[unit].Weapons.Count; z++)
                                        {
                                            game.ActiveObjects[unit].Weapons[z].currentSystem = game.ActiveObjects[unit].currentSystem;
                                        }
                                    }
                                }

                            }

                            // Only plain "fleet" objects are registered as docked here. In
                            // CreateFleetBattleEvent, "tradeFleet" objects are registered as well.
                            if (this.typeOfObject == "fleet")
                            {
                                game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)].dockedFleets.Add(this);
                            }

                            // Sets waitingForContainedObjects on this fleet while its ships are
                            // inside the battle system.
                            this.waitingForContainedObjects = true;

                            this.targetObjects.Clear();
                            this.rallyLines.path.Clear();
                            this.moveOrders.Clear();
                        }
                    }
                    // This fleet is parked 25000 units from the marker on the side it came from. A
                    // fleet at (100000,0,0) approaching a marker at the origin ends up at
                    // (25000,0,0).
                    Vector3 directionVector = battleMarker.position - position;


                    directionVector.Normalize();
                    directionVector *= 25000;


                    position = battleMarker.position - directionVector;
                    lastPosition = position;
                    // Only the first target and first rally point are dropped, while every move
                    // order is cleared.
                    if (targetObjects.Count > 0)
                    {
                        targetObjects.RemoveAt(0);
                    }
                    if (rallyLines.path.Count > 0)
                    {
                        rallyLines.path.RemoveAt(0);
                    }
                    moveOrders.Clear();
            }
        }
        /// <summary>
        /// tempAOIndex indexes the other participant in game.ActiveObjects. With inIsFromSave set,
        /// the existing system with ID inBattleSystemID is reused instead of adding a new one.
        /// Either way, a fresh marker, event, portals and unit moves follow.
        /// </summary>
        public void CreateFleetBattleEvent(int tempAOIndex, bool inIsFromSave, int inBattleSystemID)
        {
            // Midpoint of the two objects: position − (position − other)/2 equals (position +
            // other)/2. For example, (0,0,0) and (100000,0,0) give (50000,0,0).
            Vector3 battleOffset = position - ((position - game.ActiveObjects[tempAOIndex].position) / 2);

            SolarSystem battleSystem = new SolarSystem();
            if (!inIsFromSave)
            {
                // The new system gets its ID and battle flag here, before the marker copies
                // battleSystem.systemID into subSystem below.
                game.level1.solarSystems.Add(battleSystem);
                game.level1.solarSystems[game.level1.solarSystems.Count - 1].systemID = game.FindNextNewSolarSystemIndex();
                game.level1.solarSystems[game.level1.solarSystems.Count - 1].isBattleSystem = true;
            }
            else
            {
                // From a save, the SolarSystem created above is dropped and the stored system with
                // the given ID is used instead.
                battleSystem = game.level1.solarSystems[game.FindSolarSystemWithIndex(inBattleSystemID)];
            }
            BattleMarker battleMarker = new BattleMarker();
            // The marker is neutral and lives in the current, outer system. It links to the battle
            // system only through subSystem.
            battleMarker.owner = "neutral";
            battleMarker.Initialize(game, game.Content, game.GraphicsDevice, battleOffset, new Vector3(0.0f, 0f, 0f), game.FindNextNewIndex());
            battleMarker.currentSystem = this.currentSystem;
            battleMarker.hasSubSystem = true;
            battleMarker.subSystem = battleSystem.systemID;
            // Any trade fleet on either side sets the marker's influenceRadius to 0.
            if (this.typeOfObject == "tradeFleet" || game.ActiveObjects[tempAOIndex].typeOfObject == "tradeFleet")
            {
                battleMarker.influenceRadius = 0;
            }
            game.ActiveObjects.Add(battleMarker);
            this.currentSystem.objectGrid.AddID(battleMarker);

            // From here on, the battle system is reached through battleSystem.
            battleSystem.associatedBattleMarker = battleMarker;

            // Nebula clusters whose boxes, stretched 100000 up and down on Y, contain this
            // position feed the battle system's cloud and fog. Each contributes weight
            // thisDistance / diagonal. A box diagonal of 200000 with the position 50000 from the
            // cluster centre adds 0.25.
            float nebulaWeight = 0;
            Vector3 cloudColor = new Vector3(0, 0, 0);
            for (int i = 0; i < currentSystem.BackgroundPlane2.nebulaClusterList.Count; i++)
            {
                BoundingBox box = currentSystem.BackgroundPlane2.nebulaClusterList[i].boundingBox;
                box.Min.Y -= 100000;
                box.Max.Y += 100000;
                if (box.Contains(position) != ContainmentType.Disjoint)
                {
                    float distance = Vector3.Distance(box.Max, box.Min);
                    float thisDistance = Vector3.Distance(currentSystem.BackgroundPlane2.nebulaClusterList[i].position, position);
                    nebulaWeight += 1.0f - (distance - thisDistance) / distance;
                    cloudColor += currentSystem.BackgroundPlane2.nebulaClusterList[i].nebulaColor * (1.0f - (distance - thisDistance) / distance);
                }
            }
            // Without overlapping nebulae, the battle system keeps its default cloud and fog
            // values.
            if (nebulaWeight > 0)
            {
                // Divides by the summed weight to get a weighted-average colour; clouds use half
                // of it, while fog uses it at full strength. Both strengths equal the summed
                // weight, which can exceed 1 with several clusters.
                cloudColor /= nebulaWeight;
                battleSystem.systemCloudColor = cloudColor * 0.5f;
                battleSystem.systemCloudStrength = nebulaWeight;
                battleSystem.systemFogColor =cloudColor;
                battleSystem.systemFogStrength = nebulaWeight;
            }
            battleSystem.Initialize(game, 2, "battle", "", 2000000, 2000000, "player");
            // The battle system's sun distance derives from the marker's real distance to the
            // outer sun: a 1,500,000 distance gives (1,500,000 + 500,000) × 100 = 200,000,000.
            battleSystem.distanceToSun = (Vector3.Distance(battleOffset, currentSystem.Sun.position) + 500000) * 100;
            Vector3 sunDirection = currentSystem.Sun.position - battleOffset;
            sunDirection.Normalize();
            battleSystem.Sun = new SunBillboardEffect();
            // The sun is placed in the same direction as the outer sun, at the scaled distance;
            // its size shrinks as distanceToSun grows.
            battleSystem.Sun.Initialize(game, (battleSystem.distanceToSun) * sunDirection,
                    (float)5000000.0f * 1000 * (2000 / battleSystem.distanceToSun), 0);

            // The light multiplier compares twice the outer system width to a tenth of the sun
            // distance, capped at 1. A width of 1,000,000 and a distance of 200,000,000 give 0.1.
            // That yields a key light of about (0.2725, 0.26, 0.2375) and an ambient light of
            // 0.11.
            float thisTypeMulti = ((float)currentSystem.systemWidth * 2.0f) / ((float)battleSystem.distanceToSun * 0.1f);
            if (thisTypeMulti > 1.0f)
            {
                thisTypeMulti = 1.0f;
            }
            battleSystem.systemLight = new Vector3(0.225f + 0.3f, 0.21f + 0.29f, 0.195f + 0.18f) * thisTypeMulti + new Vector3(0.22f, 0.21f, 0.20f);
            battleSystem.systemLightA = new Vector3(0.1f, 0.1f, 0.1f) * thisTypeMulti + new Vector3(0.1f, 0.1f, 0.1f);

            // Resets the outer grid's territoryChangeTimer to its maximum when the battle starts.
            currentSystem.objectGrid.territoryChangeTimer = currentSystem.objectGrid.territoryChangeTimerMax;

            // The event lists both owners and is stored in two places. The outer system's
            // battleEvents is what AddThisFleetToBattleMarker searches. The battle system's
            // associatedBattleEvents holds the same event.
            BattleEvent battleEvent = new BattleEvent();
            battleEvent.isBattleMarker = true;
            battleEvent.battleMarker = battleMarker;
            battleEvent.players.Add(owner);
            battleEvent.players.Add(game.ActiveObjects[tempAOIndex].owner);
            currentSystem.battleEvents.Add(battleEvent);
            battleSystem.associatedBattleEvents.Add(battleEvent);

            // Holds the other participant directly; ActiveObjects.Add only appends, so tempAOIndex
            // stays valid during this method.
            GameObject oldUnit = game.ActiveObjects[tempAOIndex];

            Vector3 fleetPosition = new Vector3(0, 0, 0);
            Vector3 randomOffset = new Vector3(0, 0, 0);
            Random randomizer = new Random(game.RandomSeed());
            int randomWidth = 1000;
            randomWidth = (int)(Math.Sqrt(containedObjectIDs.Count) * 10000.0f);

            // The other object's position is captured before either side is moved at the end of
            // the method.
            Vector3 otherFleetCurrentPosition = game.ActiveObjects[tempAOIndex].position;
            int otherFleetCurrentSolarSystemID = battleSystem.systemID;
            fleetPosition = new Vector3(0, 0, 0);
            fleetPosition = this.position - otherFleetCurrentPosition;

            fleetPosition.Y = 0;
            fleetPosition.Normalize();
            Vector3 normalized = fleetPosition;
            fleetPosition *= game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)].systemWidth / 2.5f;
            fleetPosition += normalized * 75000;
            if (fleetPosition.Length() > game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)].systemWidth / 2.25f)
            {
                fleetPosition.Normalize();
                fleetPosition *= (game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)].systemWidth / 2.25f);
            }

            // This side's portal lies a third of the battle width from the centre, in the XZ
            // direction from the other object toward this one.
            fleetPosition = new Vector3(0, 0, 0);
            fleetPosition = this.position - otherFleetCurrentPosition;

            fleetPosition.Y = 0;
            fleetPosition.Normalize();
            fleetPosition *= (game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)].systemWidth / 3);
            FleetPortal fleetPortal = new FleetPortal();
            // Only "fleet" objects get a portal and a stored fleetPortalPosition; their ships are
            // still placed relative to fleetPosition.
            if (this.typeOfObject == "fleet")
            {
                this.fleetPortalPosition = fleetPosition;

                fleetPortal = new FleetPortal();
                fleetPortal.owner = this.owner;
                fleetPortal.parentFleet = (Fleet)this;
                fleetPortal.Initialize(game, game.Content, game.GraphicsDevice, fleetPosition, new Vector3(0, 3.1415f * 0.5f, 0), game.FindNextNewIndex());
                game.ActiveObjects.Add(fleetPortal);
                fleetPortal.currentSystem = game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)];
                game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)].objectGrid.AddID(fleetPortal);
            }

            // Trade fleets spawn their ships, once, before contents are moved; both participants
            // are checked.
            if (this.typeOfObject == "tradeFleet")
            {
                
                TradeFleet thisFleet = (TradeFleet)this;
                if (thisFleet.hasSpawnedTradeShips == false)
                {
                    thisFleet.CreateTradeFleetShips();
                }
            }

            if (oldUnit.typeOfObject == "tradeFleet")
            {

                TradeFleet thisFleet = (TradeFleet)oldUnit;
                if (thisFleet.hasSpawnedTradeShips == false)
                {
                    thisFleet.CreateTradeFleetShips();
                }
            }

            // Recomputed after the trade-ship spawning above, so it uses this fleet's contents at
            // this point.
            randomWidth = (int)(Math.Sqrt(containedObjectIDs.Count) * 10000.0f);
            // Same rule as in AddThisFleetToBattleMarker: "mcs" and "CommandShip" objects move
            // only when they are all that the fleet holds.
            bool isSingleShip = false;
            if (containedObjectIDs.Count > 0)
            {
                isSingleShip = true;
            }

            for (int i = 0; i < containedObjectIDs.Count; i++)
            {
                int uno = game.FindObjectWithIndex(containedObjectIDs[i]); ;
                if (uno != -1 && game.ActiveObjects[uno].typeOfObject != "mcs" && game.ActiveObjects[uno].typeOfObject != "CommandShip")
                {
                    isSingleShip = false;
                }
            }

            for (int i = 0; i < containedObjectIDs.Count; i++)
            {
                int unitTemp = game.FindObjectWithIndex(containedObjectIDs[i]);

                if (unitTemp != -1)
                {
                    if (game.ActiveObjects[unitTemp].typeOfObject != "mcs" && game.ActiveObjects[unitTemp].typeOfObject != "CommandShip" || isSingleShip)
                    {
                        randomOffset = new Vector3(randomizer.Next(-randomWidth, randomWidth), 0, randomizer.Next(-randomWidth, randomWidth));
                        Vector3 incomingDirection = -fleetPosition;
                        incomingDirection.Normalize();
                        incomingDirection *= (float)(randomWidth * 2);
                        randomOffset += incomingDirection;

                        game.level1.solarSystems[game.FindSolarSystemWithIndex(game.ActiveObjects[unitTemp].currentSystem.systemID)].objectGrid.RemoveID(game.ActiveObjects[unitTemp]);
                        game.ActiveObjects[unitTemp].currentSystem = game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)];
                        game.ActiveObjects[unitTemp].position = fleetPosition + randomOffset;
                        game.ActiveObjects[unitTemp].lastPosition = fleetPosition + randomOffset;
                        game.ActiveObjects[unitTemp].targetObjects.Clear();
                        game.ActiveObjects[unitTemp].moveOrders.Clear();
                        game.ActiveObjects[unitTemp].isFromFleet = true;

                        MoveOrder newOrder = new MoveOrder();
                        newOrder.destination = game.ActiveObjects[unitTemp].position;
                        newOrder.hasTarget = false;
                        newOrder.isPlayerOrder = true;
                        game.ActiveObjects[unitTemp].moveOrders.Add(newOrder);
                        for (int j = 0; j < game.ActiveObjects[unitTemp].Weapons.Count; j++)
                        {
                            if (game.ActiveObjects[unitTemp].Weapons[j].isEngine)
                            {
                                game.ActiveObjects[unitTemp].Weapons[j].exhaustTrails.Clear();
                            }
                        }
                        if (game.ActiveObjects[unitTemp].isGroup)
                        {
                            for (int j = 0; j < game.ActiveObjects[unitTemp].selectionObjects.Count; j++)
                            {
                                game.ActiveObjects[unitTemp].selectionObjects[j].position = fleetPosition + randomOffset;
                                game.ActiveObjects[unitTemp].selectionObjects[j].lastPosition = fleetPosition + randomOffset;
                                game.ActiveObjects[unitTemp].selectionObjects[j].targetObjects.Clear();
                                game.ActiveObjects[unitTemp].selectionObjects[j].moveOrders.Clear();
                                for (int y = 0; y < game.ActiveObjects[unitTemp].selectionObjects[j].Weapons.Count; y++)
                                {
                                    if (game.ActiveObjects[unitTemp].selectionObjects[j].Weapons[y].isEngine)
                                    {
                                        game.ActiveObjects[unitTemp].selectionObjects[j].Weapons[y].exhaustTrails.Clear();
                                    }
                                }
                            }
                        }

                        game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)].objectGrid.AddID(game.ActiveObjects[unitTemp]);
                    }
                }

            }

            // The other side's portal is mirrored through the centre. With this at the origin, the
            // other at (100000,0,0) and width 2,000,000, the portals are near (−666,666,0,0) and
            // (666,666,0,0).
            fleetPosition = new Vector3(0, 0, 0);
            fleetPosition = otherFleetCurrentPosition - this.position;
            

            fleetPosition.Y = 0;
            fleetPosition.Normalize();
            fleetPosition *= (game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)].systemWidth / 3);
            if (oldUnit.typeOfObject == "fleet")
            {
                oldUnit.fleetPortalPosition = fleetPosition;

                fleetPortal = new FleetPortal();
                fleetPortal.owner = oldUnit.owner;
                fleetPortal.parentFleet = (Fleet)oldUnit;
                fleetPortal.Initialize(game, game.Content, game.GraphicsDevice, fleetPosition, new Vector3(0, 3.1415f * 0.5f, 0), game.FindNextNewIndex());
                game.ActiveObjects.Add(fleetPortal);
                fleetPortal.currentSystem = game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)];
                game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)].objectGrid.AddID(fleetPortal);
            }

            bool isSingleShip2 = false;
            if (oldUnit.containedObjectIDs.Count > 0)
            {
                isSingleShip2 = true;
            }

            for (int i = 0; i < oldUnit.containedObjectIDs.Count; i++)
            {
                int uno = game.FindObjectWithIndex(oldUnit.containedObjectIDs[i]); ;
                if (uno != -1 && game.ActiveObjects[uno].typeOfObject != "mcs" && game.ActiveObjects[uno].typeOfObject != "CommandShip")
                {
                    isSingleShip2 = false;
                }
            }

            // The other participant's ships are scattered with randomWidth from this fleet's count
            // and the same seeded Random, continuing its sequence.
            for (int i = 0; i < oldUnit.containedObjectIDs.Count; i++)
            {
                int unitTemp = game.FindObjectWithIndex(oldUnit.containedObjectIDs[i]);

                if (unitTemp != -1)
                {
                    if (game.ActiveObjects[unitTemp].typeOfObject != "mcs" && game.ActiveObjects[unitTemp].typeOfObject != "CommandShip" || isSingleShip2)
                    {
                        randomOffset = new Vector3(randomizer.Next(-randomWidth, randomWidth), 0, randomizer.Next(-randomWidth, randomWidth));
                        Vector3 incomingDirection = -fleetPosition;
                        incomingDirection.Normalize();
                        incomingDirection *= (float)(randomWidth * 2);
                        randomOffset += incomingDirection;

                        game.level1.solarSystems[game.FindSolarSystemWithIndex(game.ActiveObjects[unitTemp].currentSystem.systemID)].objectGrid.RemoveID(game.ActiveObjects[unitTemp]);
                        game.ActiveObjects[unitTemp].currentSystem = game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)];
                        game.ActiveObjects[unitTemp].position = fleetPosition + randomOffset;
                        game.ActiveObjects[unitTemp].lastPosition = fleetPosition + randomOffset;
                        game.ActiveObjects[unitTemp].targetObjects.Clear();
                        game.ActiveObjects[unitTemp].moveOrders.Clear();
                        game.ActiveObjects[unitTemp].isFromFleet = true;

                        MoveOrder newOrder = new MoveOrder();
                        newOrder.destination = game.ActiveObjects[unitTemp].position;
                        newOrder.hasTarget = false;
                        newOrder.isPlayerOrder = true;
                        game.ActiveObjects[unitTemp].moveOrders.Add(newOrder);
                        for (int j = 0; j < game.ActiveObjects[unitTemp].Weapons.Count; j++)
                        {
                            if (game.ActiveObjects[unitTemp].Weapons[j].isEngine)
                            {
                                game.ActiveObjects[unitTemp].Weapons[j].exhaustTrails.Clear();
                            }
                        }

                        if (game.ActiveObjects[game.FindObjectWithIndex(oldUnit.containedObjectIDs[i])].isGroup)
                        {
                            for (int j = 0; j < game.ActiveObjects[unitTemp].selectionObjects.Count; j++)
                            {
                                game.ActiveObjects[unitTemp].selectionObjects[j].position = fleetPosition + randomOffset;
                                game.ActiveObjects[unitTemp].selectionObjects[j].lastPosition = fleetPosition + randomOffset;
                                game.ActiveObjects[unitTemp].selectionObjects[j].targetObjects.Clear();
                                game.ActiveObjects[unitTemp].selectionObjects[j].moveOrders.Clear();
                                for (int y = 0; y < game.ActiveObjects[unitTemp].selectionObjects[j].Weapons.Count; y++)
                                {
                                    if (game.ActiveObjects[unitTemp].selectionObjects[j].Weapons[y].isEngine)
                                    {
                                        game.ActiveObjects[unitTemp].selectionObjects[j].Weapons[y].exhaustTrails.Clear();
                                    }
                                }
                            }
                        }

                        game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)].objectGrid.AddID(game.ActiveObjects[unitTemp]);
                    }
                }

            }


            // Both "fleet" and "tradeFleet" objects are registered as docked in the battle system;
            // this non-empty list is what lets later fleets join.
            if (this.typeOfObject == "fleet" || this.typeOfObject == "tradeFleet")
            {
                game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)].dockedFleets.Add(this);
            }
            if (oldUnit.typeOfObject == "fleet" || oldUnit.typeOfObject == "tradeFleet")
            {
                game.level1.solarSystems[game.FindSolarSystemWithIndex(otherFleetCurrentSolarSystemID)].dockedFleets.Add(oldUnit);
            }

            this.waitingForContainedObjects = true;
            oldUnit.waitingForContainedObjects = true;


            // Both objects are parked 15000 from the midpoint on their own sides. With this at the
            // origin and the other at (100000,0,0), they end at (35000,0,0) and (65000,0,0).
            Vector3 directionVector = battleOffset - position;
            directionVector.Normalize();
            directionVector *= 15000;
            position = battleOffset - directionVector;
            lastPosition = position;
            
            directionVector = battleOffset - oldUnit.position;
            directionVector.Normalize();
            directionVector *= 15000;
                
            oldUnit.position = battleOffset - directionVector;
            oldUnit.lastPosition = oldUnit.position;

            // Unlike the join path, all targets and orders are cleared on both objects.
            oldUnit.targetObjects.Clear();
            oldUnit.moveOrders.Clear();

            this.targetObjects.Clear();
            this.moveOrders.Clear();
            

        }

        /// <summary>
        /// Stores the unit direction toward destination and derives yaw as Atan2(−Z, X) and pitch
        /// as Asin(Y). A direction of (0,0,−1) gives yaw π/2 and pitch 0.
        /// </summary>
        public void SetMovementDirection()
        {
            direction = Vector3.Subtract(destination, position);
            direction.Normalize();

            Vector3 dir = Vector3.Subtract(destination, position);
            dir.Normalize();
            directionRadians.Y = (float)Math.Atan2(-dir.Z, dir.X);
            directionRadians.Z = (float)Math.Asin(dir.Y);
        }

        /// <summary>
        /// Speed is treated as distance per millisecond: speed 2 over 16 ms moves 32 units along
        /// direction. The old position is kept in lastPosition. Projectiles have turningSpeed reset
        /// to 100 on every call.
        /// </summary>
        public void MoveInDirectionOfDestination(AdjustedGameTime gameTime)			
        {
            Vector3 velocity;
            velocity = new Vector3();

            velocity = Vector3.Multiply(direction, (float)(gameTime.ElapsedGameTime.TotalMilliseconds * speed));


            lastPosition = position;
            position = position + velocity;
            if (isProjectile)
            {
                turningSpeed = 100;
            }
            return;
        }

        /// <summary>
        /// Returns the signed difference in degrees, wrapped so the turn takes the short way.
        /// Target 350 and weapon 10 give 340, which becomes −20. Target 10 and weapon 350 give 360
        /// − 340 = 20. For inputs in [0,360), the result stays within [−180,180].
        /// </summary>
        public float GetRelativeAngle(float rotationToTarget, float weaponRRotation)
        {
            Single relativeAngle = rotationToTarget - weaponRRotation;

            if (rotationToTarget - weaponRRotation > 180)
            {
                return rotationToTarget - weaponRRotation - 360;
            }
            else if (weaponRRotation - rotationToTarget > 180)
            {
                return 360 - (weaponRRotation - rotationToTarget);
            }
            else
            {
                return relativeAngle;
            }
        }

        /// <summary>
        /// Does nothing while the game time factor is 0. Otherwise it steps toward rotationOrder
        /// and uses the step size of this frame and the previous frame to decide when rotation is
        /// done and which move order to retire.
        /// </summary>
        public override void RotateToRotationOrder(AdjustedGameTime gameTime)
        {
            if (game.time.timeFactor == 0)
            {
                return;
            }
            // lastRotationStep is zeroed before the call, so any nonzero value afterwards comes
            // from the step taken this frame.
            float oldStep = lastRotationStep;
            lastRotationStep = 0.0f;
            GetShortestRotationDirection(rotationOrder, true);
            // Two frames in a row without a step mean rotation has finished, so the rotation order
            // is switched off.
            if (lastRotationStep == 0.0f && oldStep == 0.0f)
            {
                rotationOrderActive = false;
                if (moveOrders.Count > 0)
                {
                    // Once the unit stands on the first order's destination, only orders of the
                    // "player" owner are removed; other owners keep theirs.
                    if (moveOrders[0].destination == position)
                    {
                        if (moveOrders[0].hasRotationTarget == true && game.time.timeFactor == 0)
                        {
                            return;		
                        }
                        else if (this.owner == "player")
                        {
                            moveOrders.RemoveAt(0);
                            return;
                        }

                    }
                    else if (moveOrders[0].hasRotationTarget == true && game.time.timeFactor != 0 && moveOrders[0].isRotationOrderOnly && !rotating)
                    {
                        moveOrders.RemoveAt(0);
                        return;
                    }
                }
            }
            else if (moveOrders.Count > 0)
            {
                // The unit turned this frame after standing still last frame; a rotation-only
                // order at the front is dropped without returning.
                if (moveOrders[0].hasRotationTarget == true && game.time.timeFactor != 0 && moveOrders[0].isRotationOrderOnly && !rotating && oldStep == 0.0f)
                {
                    moveOrders.RemoveAt(0);
                }
            }
        }
    }
}
