/*
 * Creates units once, on its first update, in the system currentSystemID, or in the visible system
 * if that id is not found. With spawnInFleetPortal it first builds a holding fleet in system 0 and
 * a portal to it in the target system. Each of the number units then gets a random offset and is
 * built by SpawnUnit, which creates it through CreateUnit, registers it in the active objects and
 * in a system's object grid, parks it in the holding fleet when there is one, and applies the
 * wormhole, scaling and stance settings to it and its selection objects. Update then fills any
 * "fleet" with its members and hands the new ids on.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Spawns number units of type for owner at position (scattered over spread, turned by
    /// rotation) in the system currentSystemID: warping in with spawnFromWormhole, or waiting in a
    /// new fleet portal at fleetPortalPosition with spawnInFleetPortal. A "fleet" carries the
    /// units in fleetMembers. Health, shields and speed can be scaled (the maximum is kept with
    /// maintainMaxHealth / maintainMaxShields), the stance set, and with addToTriggerResult the
    /// new ids are handed to the results of the trigger targetTrigger (only those of the class
    /// targetTriggerResultType with lookupResultType), for example to order them.
    /// </summary>
    [Serializable]
    public class TriggerResultSpawnUnits : TriggerResult
    {
        /// <summary>
        /// Looked up by CreateUnit; an unknown name gives a plain GameObject.
        /// </summary>
        public string type = "";
        public int number = 1;
        public string owner = "enemy";
        public Vector3 position = new Vector3(0, 0, 0);
        public float rotation;
        /// <summary>
        /// Half-size of the square in X and Z that each unit lands in. 0 stacks every unit at
        /// position.
        /// </summary>
        public float spread;
        public int currentSystemID = 1;
        /// <summary>
        /// Applied to every spawned unit, fleet members included.
        /// </summary>
        public bool spawnFromWormhole;
        public bool spawnInFleetPortal;
        public Vector3 fleetPortalPosition = new Vector3(0, 0, 0);
        /// <summary>
        /// Seconds written into the portal's entranceTimer.
        /// </summary>
        public float timeToExitPortal = 10;
        /// <summary>
        /// Read only when type is "fleet". Each name is spawned once for every fleet.
        /// </summary>
        public List<string> fleetMembers = new List<string>();
        public bool setStance;
        public string stance = "aggressive";
        public bool multiplyHealth;
        public float healthFactor = 1;
        /// <summary>
        /// With maintainMaxHealth only current health is scaled. For example, 1000/1000 with factor
        /// 0.5 becomes 500/1000, while without it the result is 500/500.
        /// </summary>
        public bool maintainMaxHealth;
        public bool multiplyShields;
        public float shieldsFactor = 1;
        /// <summary>
        /// Works the same way for shields: with maintainMaxShields only current shields are scaled.
        /// </summary>
        public bool maintainMaxShields;
        public bool multiplySpeed;
        /// <summary>
        /// Scales both baseSpeed and speed.
        /// </summary>
        public float speedFactor = 1;
        public bool addToTriggerResult;
        /// <summary>
        /// Compared with each trigger's idString. Every trigger with this id receives the ids.
        /// </summary>
        public string targetTrigger = "";
        public bool lookupResultType;
        /// <summary>
        /// Compared with the result's runtime class name without its namespace, such as
        /// "TriggerResultSetUnitStance".
        /// </summary>
        public string targetTriggerResultType = "";

        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                int systemIndex = game.FindSolarSystemWithIndex(currentSystemID);
                if (systemIndex == -1)
                {
                    systemIndex = game.FindSolarSystemWithIndex(game.level1.visibleSystem);
                }
                SolarSystem system = game.level1.solarSystems[systemIndex];
                // One generator serves the whole spawn, so each unit draws its own offset.
                Random rand = new Random(game.RandomSeed());
                Fleet portalFleet = null;
                if (spawnInFleetPortal)
                {
                    // As a campaign fleet arrives: the fleet waits in system 0 and its portal
                    // lets the units out for timeToExitPortal seconds.
                    portalFleet = new Fleet();
                    portalFleet.owner = owner;
                    portalFleet.Initialize(game, game.Content, game.GraphicsDevice, fleetPortalPosition, new Vector3(0, 1.57075f, 0), game.FindNextNewIndex());
                    portalFleet.currentSystem = game.level1.solarSystems[0];
                    game.ActiveObjects.Add(portalFleet);
                    game.level1.solarSystems[0].objectGrid.AddID(portalFleet);
                    FleetPortal portal = new FleetPortal();
                    portal.owner = owner;
                    portal.parentFleet = portalFleet;
                    portal.Initialize(game, game.Content, game.GraphicsDevice, fleetPortalPosition, new Vector3(0, 1.57075f, 0), game.FindNextNewIndex());
                    // The portal's selection size is shrunk to three quarters.
                    portal.selectionSize *= 0.75f;
                    portal.entranceTimer = timeToExitPortal;
                    game.ActiveObjects.Add(portal);
                    // The portal stands in the target system, while its fleet waits in system 0.
                    portal.currentSystem = system;
                    system.objectGrid.AddID(portal);
                }
                for (int n = 0; n < number; n++)
                {
                    Vector3 spawnPosition = position;
                    if (spread > 0)
                    {
                        // Each axis gets an even draw between −spread and +spread. For example,
                        // spread 500 and a draw of 0.75 give +250. Y is never offset.
                        spawnPosition += new Vector3((float)(rand.NextDouble() * 2 - 1) * spread, 0, (float)(rand.NextDouble() * 2 - 1) * spread);
                    }
                    // With a portal fleet the unit goes into system 0 and into that fleet;
                    // otherwise it goes into system.
                    GameObject newUnit = SpawnUnit(game, type, spawnPosition, system, portalFleet);
                    if (type == "fleet")
                    {
                        // A fleet carries its members; they wait in system 0 like units in a
                        // portal.
                        for (int m = 0; m < fleetMembers.Count; m++)
                        {
                            // Members are spawned with no portal fleet, so SpawnUnit puts them
                            // straight into system 0. Each member still gets the wormhole, scaling
                            // and stance settings.
                            GameObject member = SpawnUnit(game, fleetMembers[m], spawnPosition, game.level1.solarSystems[0], null);
                            member.parentFleet = newUnit;
                            // Linked both ways: the member points to the fleet and the fleet lists
                            // the member's id.
                            newUnit.containedObjectIDs.Add(member.id);
                        }
                    }
                    // Only the top unit's id is handed over, not the ids of fleet members.
                    if (addToTriggerResult)
                    {
                        for (int i = 0; i < game.level1.triggers.Count; i++)
                        {
                            if (game.level1.triggers[i].idString == targetTrigger)
                            {
                                for (int j = 0; j < game.level1.triggers[i].results.Count; j++)
                                {
                                    if (!lookupResultType || game.level1.triggers[i].results[j].GetType().Name == targetTriggerResultType)
                                    {
                                        // A result that rebuilds its list when updateSelectedIDs
                                        // is set (as SetShields and SetUnitStance do) replaces
                                        // selectedIDs when it runs, so ids added here are lost to
                                        // it.
                                        game.level1.triggers[i].results[j].selectedIDs.Add(newUnit.id);
                                    }
                                }
                            }
                        }
                    }
                }
                state = "satisfied";
            }
            base.Update(game);
        }

        private GameObject SpawnUnit(Game1 game, string unitType, Vector3 spawnPosition, SolarSystem system, Fleet portalFleet)
        {
            // Creates the unit from CreateUnit's table; an unmatched name gives a plain
            // GameObject.
            GameObject newUnit = CreateUnit(unitType);
            newUnit.owner = owner;
            // rotation goes in as the Y component of the rotation vector. Every unit gets a new
            // index from FindNextNewIndex.
            newUnit.Initialize(game, game.Content, game.GraphicsDevice, spawnPosition, new Vector3(0, rotation, 0), game.FindNextNewIndex());
            game.ActiveObjects.Add(newUnit);
            // Units bound for a portal wait in system 0, inside the holding fleet, until the
            // portal lets them out.
            if (portalFleet != null)
            {
                newUnit.currentSystem = game.level1.solarSystems[0];
                game.level1.solarSystems[0].objectGrid.AddID(newUnit);
                newUnit.parentFleet = portalFleet;
                portalFleet.containedObjectIDs.Add(newUnit.id);
            }
            else
            {
                newUnit.currentSystem = system;
                system.objectGrid.AddID(newUnit);
            }
            if (spawnFromWormhole)
            {
                // As a fleet portal lets a unit out: it grows out of the warp from 1% scale.
                newUnit.spawnWarpActive = true;
                newUnit.warpScale = new Vector3(1, 1, 1) * .01f;
            }
            // Copying the selection objects and adding the unit itself lets one loop scale the
            // unit and each of its parts alike.
            List<GameObject> parts = new List<GameObject>(newUnit.selectionObjects);
            parts.Add(newUnit);
            for (int i = 0; i < parts.Count; i++)
            {
                if (multiplyHealth)
                {
                    if (!maintainMaxHealth)
                    {
                        parts[i].maxHealth *= healthFactor;
                    }
                    // Current health is always scaled; only the maximum depends on
                    // maintainMaxHealth.
                    parts[i].currentHealth *= healthFactor;
                }
                if (multiplyShields)
                {
                    if (!maintainMaxShields)
                    {
                        parts[i].maxShields *= shieldsFactor;
                    }
                    parts[i].currentShields *= shieldsFactor;
                }
                if (multiplySpeed)
                {
                    parts[i].baseSpeed *= speedFactor;
                    parts[i].speed *= speedFactor;
                }
                if (setStance)
                {
                    parts[i].unitStance = stance;
                }
            }
            return newUnit;
        }

        /// <summary>
        /// The unit class for a type name, as a saved battle is read back; other names give a
        /// plain GameObject.
        /// </summary>
        private GameObject CreateUnit(string unitType)
        {
            // Names are matched exactly and are case-sensitive. Several differ from their class
            // names, such as "UHarvester" giving UnionHarvester.
            if (unitType == "CommandShip") { return new CommandShip(); }
            if (unitType == "defensePlatform1") { return new DefensePlatform1(); }
            if (unitType == "uCruiser1") { return new UCruiser1(); }
            if (unitType == "uArtilleryCruiser") { return new UArtilleryCruiser(); }
            if (unitType == "uAssaultCruiser") { return new UAssaultCruiser(); }
            if (unitType == "UFighterGroup") { return new UFighterGroup(); }
            if (unitType == "UHeavyFighterGroup") { return new UHeavyFighterGroup(); }
            if (unitType == "UAdvancedFighterGroup1") { return new UAdvancedFighterGroup1(); }
            if (unitType == "frigate1GroupU") { return new Frigate1GroupU(); }
            if (unitType == "frigate3GroupU") { return new Frigate3GroupU(); }
            if (unitType == "frigate4GroupU") { return new Frigate4GroupU(); }
            if (unitType == "CommandCenter") { return new CommandCenter(); }
            if (unitType == "CommandOutpost") { return new CommandOutpost(); }
            if (unitType == "mcs") { return new MCS(); }
            if (unitType == "cruiser1") { return new Cruiser1(); }
            if (unitType == "frigate5Group") { return new Frigate5Group(); }
            if (unitType == "frigate2Group") { return new Frigate2Group(); }
            if (unitType == "fighterGroup") { return new FighterGroup(); }
            if (unitType == "heavyFighterGroup") { return new HeavyFighterGroup(); }
            if (unitType == "advancedFighterGroup1") { return new AdvancedFighterGroup1(); }
            if (unitType == "frigate1Group") { return new Frigate1Group(); }
            if (unitType == "frigate3Group") { return new Frigate3Group(); }
            if (unitType == "frigate4Group") { return new Frigate4Group(); }
            if (unitType == "tradeShip") { return new TradeShip(); }
            if (unitType == "colonyShip1") { return new ColonyShip(); }
            if (unitType == "colonyShip2") { return new ColonyShip2(); }
            if (unitType == "colonyShip3") { return new ColonyShip3(); }
            if (unitType == "colonyShip4") { return new ColonyShip4(); }
            if (unitType == "UColonyShip1") { return new UColonyShip(); }
            if (unitType == "UColonyShip2") { return new UColonyShip2(); }
            if (unitType == "UColonyShip3") { return new UColonyShip3(); }
            if (unitType == "UColonyShip4") { return new UColonyShip4(); }
            if (unitType == "capScrapTurret") { return new CapScrapTurret(); }
            if (unitType == "harvester") { return new Harvester(); }
            if (unitType == "UHarvester") { return new UnionHarvester(); }
            if (unitType == "fleet") { return new Fleet(); }
            if (unitType == "battleMarker") { return new BattleMarker(); }
            return new GameObject();
        }
    }
}
