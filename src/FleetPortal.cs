/*
 * Runs a wormhole that carries a fleet between star systems, and can appear as an exit or an
 * entrance. It grows from size 1 to 60 and sprays particle clouds while in exit mode, then
 * switches to entrance mode when its countdown runs out. It removes itself once its parent fleet
 * has no live units outside system 0. DeployMCS and DeployCS move one matching unit from the fleet
 * to the portal and add resources to the owning player. Draw renders ten stacked, counter-rotating
 * copies of the model; both Update and Draw depend on the ten rotation offsets and the exit beam
 * that Initialize sets up, so Initialize must run first.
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
    /// <summary>
    /// A non-destructible, non-targetable portal object whose mode (exit or entrance) is driven by
    /// a timer and read by Update and Draw.
    /// </summary>
    public class FleetPortal : Portal
    {
        /// <summary>
        /// Seconds left before the portal turns into an entrance; Update counts it down and sets
        /// isEntrance once it is no longer positive.
        /// </summary>
        public float entranceTimer = 10;
        /// <summary>
        /// Beam effect that is updated and drawn only while isEntrance is false.
        /// </summary>
        WormholeExitBeam exitBeam = new WormholeExitBeam();
        /// <summary>
        /// Starts false (exit mode); Update sets it to true and nothing in this class sets it back,
        /// so the switch happens once.
        /// </summary>
        public bool isEntrance = false;

        /// <summary>
        /// One extra yaw offset per drawn layer; Draw indexes entries 0 to 9, so the list must hold
        /// at least ten values before the first Draw.
        /// </summary>
        public List<float> rotationOffsets = new List<float>();
        /// <summary>
        /// Seconds gathered toward the next particle burst; a burst fires each time it passes 1.
        /// </summary>
        float wormholeCloudTiming = 0;
        /// <summary>
        /// Yaw shared by all ten layers, advanced in Draw by 1 radian per second of frame time,
        /// positive in entrance mode and negative in exit mode.
        /// </summary>
        float wormholeRotation = 0;
        /// <summary>
        /// Seconds since creation, compared against 90% of wormholeMaxTime to decide whether the
        /// portal may still grow.
        /// </summary>
        public float wormholeTime = 0;
        /// <summary>
        /// With the default 15, growth is allowed for the first 13.5 seconds; after that size is
        /// held at 60.
        /// </summary>
        public float wormholeMaxTime = 15;
        /// <summary>
        /// When true, the portal stays alive even after the fleet check in Update finds no live
        /// units.
        /// </summary>
        public bool staysWithoutUnits = false;

        /// <summary>
        /// Sets fixed portal stats, fills the rotation offsets, runs the base setup, and then
        /// initializes the exit beam at the same position and rotation.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasShields = false;
            ramDamage = 0;
            typeOfObject = "fleetPortal";
            isAttackableByEnemies = false;
            isTargetableByEnemies = false;
            if (owner == "player")
            {
                objectModel = content.Load<Model>(@"M\P\wormhole");
            }
            else
            {
                objectModel = content.Load<Model>(@"M\P\wormhole");
            }
            // Starting size; Update grows it toward 60, and Draw multiplies it into every layer's
            // scale.
            size = 1;
            // Very large health combined with isIndestructible; Update ends the portal by setting
            // currentHealth to 0 directly.
            maxHealth = 10000000;
            currentHealth = maxHealth;
            isIndestructible = true;
            speed = 0;
            turningSpeed = 0.001f;
            isSelectable = true;
            modelRadius = 3000;
            selectionSize = 0.1f;
            healthBarSize = 0;
            visible = true;
            isSelectable = true;
            maxRange = 0;
            causeExplosion = false;
            // Adds ten zero offsets, one per layer in Draw; each call to Initialize appends ten
            // more, and Draw only reads the first ten.
            for (int i = 0; i < 10; i++)
            {
                rotationOffsets.Add(0);
            }
            // The base setup runs after the portal's own fields are set, and movable is set
            // afterwards, so it is false whatever the base assigns.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            movable = false;
            exitBeam.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        /// <summary>
        /// Runs the growth, the mode timer, exit-mode particles and the fleet check in that order,
        /// then the base update last, so the base sees this frame's size and health.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            int containedObjectCount = containedObjectIDs.Count;
            // Frame time in milliseconds divided by 1000, i.e. seconds; the same conversion feeds
            // every timer below.
            wormholeTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
            if (wormholeTime < wormholeMaxTime * .9f)
            {
                // Growth is ElapsedMilliseconds / 50, i.e. 20 units per second, so going from 1 to
                // 60 takes about 2.95 seconds; the overshoot on the last step is clamped to 60.
                if (size < 60)
                {
                    size += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 50;
                    // Marks the model as out of date so the new size is taken up.
                    modelUpToDate = false;
                    if (size > 60)
                        size = 60;
                }
            }
            else
            {
                // After 90% of wormholeMaxTime the size is forced to 60 even if growth had not
                // finished.
                size = 60;
            }
            // While the timer is positive it only counts down; isEntrance is set on a later frame,
            // once the value is zero or below.
            if (entranceTimer > 0)
            {
                entranceTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
            }
            else
                isEntrance = true;

            // Everything in this block, beam and particle clouds, runs only in exit mode.
            if (isEntrance == false)
            {
                exitBeam.Update(gameTime);

                wormholeCloudTiming += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                // The timer is reset to 0 instead of having 1 subtracted, so any leftover past 1
                // second is dropped and bursts come at least one second apart.
                if (wormholeCloudTiming > 1)
                {
                    wormholeCloudTiming = 0;
                    // mult scales both the particle count and, inversely, their alpha; a quality
                    // value outside 0 to 3 keeps mult at 1.
                    float mult = 1;
                    if (game.gameSettings.particleQuality == 0)
                        mult = 1.1f;
                    if (game.gameSettings.particleQuality == 1)
                        mult = 1.41f;
                    if (game.gameSettings.particleQuality == 2)
                        mult = 1.73f;
                    if (game.gameSettings.particleQuality == 3)
                        mult = 2.0f;
                    // Loop count is the number of integers below 4*mult: 4 at mult 1, 5 at 1.1
                    // (4.4), 6 at 1.41 (5.64), 7 at 1.73 (6.92) and 8 at 2.0; each pass adds two
                    // effects.
                    for (int i = 0; i < 4 * mult; i++)
                    {
                        // Random Euler angles from 0 to 359, since Random.Next excludes its upper
                        // bound.
                        Vector3 newRotation = new Vector3(unitRand.Next(0, 360), unitRand.Next(0, 360), unitRand.Next(0, 360));
                        SpriteEffectExplosion2 se = new SpriteEffectExplosion2();
                        // The effect is added to the list first and then set up through the last
                        // index, so each setting applies to the effect just added.
                        game.ActiveSpriteEffects.Add(se);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, newRotation, 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                        // Lifespan and expansion rate are multiplied after Initialize, so they
                        // scale whatever Initialize set rather than replacing it.
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 2;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 15;
                        // Alpha is divided by mult so that more particles each draw fainter; at
                        // quality 3 it is 0.5 / 2 = 0.25.
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = .5f/mult;

                        // A second, layered effect shares the same random rotation and position
                        // but gets its own lifespan, rate and alpha scaling.
                        SpriteEffectExplosion3 se2 = new SpriteEffectExplosion3();
                        game.ActiveSpriteEffects.Add(se2);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, newRotation, 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 10;
                        // With mult 2.0 this gives 0.375, compared with about 0.68 at mult 1.1.
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = .75f / mult;
                    }
                }

                
            }
            // The fleet counts as dead unless at least one contained ID resolves to an active
            // object whose system ID is not 0; an empty ID list also counts as dead. parentFleet
            // is read here without a null check, so it must be set before the first Update.
            bool dudFleet = true;
            for (int i = 0; i < parentFleet.containedObjectIDs.Count; i++)
            {
                // FindObjectWithIndex returns -1 for IDs with no active object, and those are
                // skipped before ActiveObjects is indexed.
                if (game.FindObjectWithIndex(parentFleet.containedObjectIDs[i]) != -1 && game.ActiveObjects[game.FindObjectWithIndex(parentFleet.containedObjectIDs[i])].currentSystem.systemID != 0)
                {
                    dudFleet = false;
                }
            }
            if (dudFleet && !staysWithoutUnits)
            {
                // Clears the fleet's waiting flag before the portal is put at zero health, unless
                // staysWithoutUnits keeps it alive.
                parentFleet.waitingForContainedObjects = false;
                currentHealth = 0;
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Adds 100000 credits and metal to each player whose faction matches owner, then moves the
        /// first "mcs" unit found in another system to the portal. The resources are added even
        /// when no unit is moved or parentFleet is null.
        /// </summary>
        public void DeployMCS()
        {
            for (int i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName == owner)
                {
                    game.level1.players[i].credits += 100000;
                    game.level1.players[i].metal += 100000;
                }
            }
            if (parentFleet != null)
            {
                for (int i = 0; i < parentFleet.containedObjectIDs.Count; i++)
                {
                    // Turns the fleet's stored ID into an index into ActiveObjects, or -1 when no
                    // such object is active.
                    int index = game.FindObjectWithIndex(parentFleet.containedObjectIDs[i]);
                    if (index != -1)
                    {
                        if (game.ActiveObjects[index].typeOfObject == "mcs")
                        {
                            // A unit already in the portal's system is skipped and the search goes
                            // on; only a unit elsewhere is moved.
                            if (game.ActiveObjects[index].currentSystem.systemID != currentSystem.systemID)
                            {

                                //remove from gride
                                game.level1.solarSystems[game.FindSolarSystemWithIndex(game.ActiveObjects[index].currentSystem.systemID)].objectGrid.RemoveID(game.ActiveObjects[index]);
                                // The unit is taken off its old system's grid before currentSystem
                                // is reassigned, because that lookup uses the old system ID.
                                game.ActiveObjects[index].currentSystem = currentSystem;
                                // Random point in the XZ plane with each coordinate from -1000 to
                                // 999; it is used only when the portal has no move orders.
                                int distance = 1000;
                                Vector3 randomDirection = new Vector3(unitRand.Next(-distance, distance), 0, unitRand.Next(-distance, distance));
                                if (moveOrders.Count > 0)
                                {
                                    // Direction from the first move destination toward the portal,
                                    // made unit length; for example, a portal at the origin with
                                    // destination (100,0,0) gives (-1,0,0). The zero-length check
                                    // stops Normalize from producing NaN when both points
                                    // coincide.
                                    randomDirection = position - moveOrders[0].destination;
                                    if (randomDirection.Length() == 0)
                                        randomDirection = new Vector3(1, 0, 0);
                                    randomDirection.Normalize();
                                }
                                else
                                {
                                    // Without move orders, the direction comes from the random
                                    // point toward the portal, again made unit length with the
                                    // same zero-length guard.
                                    randomDirection = position - randomDirection;
                                    if (randomDirection.Length() == 0)
                                        randomDirection = new Vector3(1, 0, 0);
                                    randomDirection.Normalize();
                                }
                                // Starts the unit's spawn warp at 1% scale.
                                game.ActiveObjects[index].spawnWarpActive = true;
                                game.ActiveObjects[index].warpScale = new Vector3(1, 1, 1) * .01f;
                                Vector3 newDirection = new Vector3(1, 0, 0);
                                newDirection = randomDirection;
                                newDirection.Normalize();
                                game.ActiveObjects[index].direction = newDirection;
                                // Heading from the facing vector on the XZ plane, wrapped into [0,
                                // 2π); facing (0,0,1) gives Atan2(-1, 0) = -π/2, which becomes
                                // 3π/2.
                                float aimHeading = (float)Math.Atan2(-newDirection.Z, newDirection.X);
                                while (aimHeading >= 2 * Math.PI)
                                    aimHeading -= (float)(2 * Math.PI);
                                while (aimHeading < 0)
                                    aimHeading += (float)(2 * Math.PI);
                                game.ActiveObjects[index].directionRadians.Y = aimHeading;
                                // Because randomDirection is unit length, the unit lands one world
                                // unit from the portal center; lastPosition is set to the same
                                // point so nothing is carried over from the old location.
                                game.ActiveObjects[index].position = position + randomDirection;
                                game.ActiveObjects[index].lastPosition = position + randomDirection;
                                // Targets and orders from the old system are dropped before the
                                // portal's own orders are copied in below.
                                game.ActiveObjects[index].targetObjects.Clear();
                                game.ActiveObjects[index].moveOrders.Clear();
                                // Engine exhaust trails recorded at the old location are cleared.
                                for (int j = 0; j < game.ActiveObjects[index].Weapons.Count; j++)
                                {
                                    if (game.ActiveObjects[index].Weapons[j].isEngine)
                                    {
                                        game.ActiveObjects[index].Weapons[j].exhaustTrails.Clear();
                                    }
                                }
                                // Group members are put at the portal center itself, not at the
                                // one-unit offset the group object gets.
                                if (game.ActiveObjects[index].isGroup)
                                {

                                    for (int j = 0; j < game.ActiveObjects[index].selectionObjects.Count; j++)
                                    {
                                        game.ActiveObjects[index].selectionObjects[j].position = position;
                                        game.ActiveObjects[index].selectionObjects[j].lastPosition = position;
                                        for (int k = 0; k < game.ActiveObjects[index].selectionObjects[j].Weapons.Count; k++)
                                        {
                                            if (game.ActiveObjects[index].selectionObjects[j].Weapons[k].isEngine)
                                            {
                                                game.ActiveObjects[index].selectionObjects[j].Weapons[k].exhaustTrails.Clear();
                                            }
                                        }
                                    }
                                }
                                // The unit joins the new system's grid only after its position and
                                // system are set.
                                currentSystem.objectGrid.AddID(game.ActiveObjects[index]);
                                // Weapons get the unit's new system so they act in the same system
                                // as the unit.
                                for (int j = 0; j < game.ActiveObjects[index].Weapons.Count; j++)
                                {
                                    game.ActiveObjects[index].Weapons[j].currentSystem = game.ActiveObjects[index].currentSystem;
                                }
                                // Each of the portal's move orders is copied as a new MoveOrder
                                // carrying only the destination, so the unit and portal do not
                                // share order objects.
                                for (int j = 0; j < moveOrders.Count; j++)
                                {
                                    MoveOrder newMoveOrder = new MoveOrder();
                                    newMoveOrder.destination = moveOrders[j].destination;
                                    game.ActiveObjects[index].moveOrders.Add(newMoveOrder);
                                }

                                // Ten flashes at the portal with zero rotation, since the random
                                // rotation is overwritten; for j from 0 to 9, lifespan scales by
                                // 2.0 to 2.9 and expansion rate by 15 to 24.
                                for (int j = 0; j < 10; j++)
                                {
                                    Vector3 newRotation = new Vector3(unitRand.Next(0, 360), unitRand.Next(0, 360), unitRand.Next(0, 360));
                                    newRotation = new Vector3(0, 0, 0);
                                    SpriteEffectWarpFlash1 se = new SpriteEffectWarpFlash1();
                                    game.ActiveSpriteEffects.Add(se);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, newRotation, 0);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = .6f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 2 + ((float)j * .1f);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 15 + (j);
                                }
                                // Five more flashes with random rotations, a fixed 1.5 lifespan
                                // factor and 30 expansion factor.
                                for (int j = 0; j < 5; j++)
                                {
                                    Vector3 newRotation = new Vector3(unitRand.Next(0, 360), unitRand.Next(0, 360), unitRand.Next(0, 360));
                                    SpriteEffectWarpFlash1 se = new SpriteEffectWarpFlash1();
                                    game.ActiveSpriteEffects.Add(se);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, newRotation, 0);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = .6f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 30;

                                }
                                // Stops after the first moved unit, so each call moves at most one
                                // "mcs".
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does the same as DeployMCS for the first "CommandShip" unit outside the portal's system,
        /// but puts it exactly at the portal center and also starts the warp on its ship-building
        /// modules. The resource grant happens whatever the search finds.
        /// </summary>
        public void DeployCS()
        {
            for (int i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName == owner)
                {
                    game.level1.players[i].credits += 100000;
                    game.level1.players[i].metal += 100000;
                }
            }
            if (parentFleet != null)
            {
                for (int i = 0; i < parentFleet.containedObjectIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(parentFleet.containedObjectIDs[i]);
                    if (index != -1)
                    {
                        if (game.ActiveObjects[index].typeOfObject == "CommandShip")
                        {
                            // As in DeployMCS, only a unit in another system is moved, and its old
                            // grid entry is removed before its system changes.
                            if (game.ActiveObjects[index].currentSystem.systemID != currentSystem.systemID)
                            {

                                //remove from gride
                                game.level1.solarSystems[game.FindSolarSystemWithIndex(game.ActiveObjects[index].currentSystem.systemID)].objectGrid.RemoveID(game.ActiveObjects[index]);
                                game.ActiveObjects[index].currentSystem = currentSystem;
                                int distance = 1000;
                                // Here the computed direction only sets the facing; unlike
                                // DeployMCS it is not added to the position.
                                Vector3 randomDirection = new Vector3(unitRand.Next(-distance, distance), 0, unitRand.Next(-distance, distance));
                                if (moveOrders.Count > 0)
                                {
                                    randomDirection = position - moveOrders[0].destination;
                                    if (randomDirection.Length() == 0)
                                        randomDirection = new Vector3(1, 0, 0);
                                    randomDirection.Normalize();
                                }
                                else
                                {
                                    randomDirection = position - randomDirection;
                                    if (randomDirection.Length() == 0)
                                        randomDirection = new Vector3(1, 0, 0);
                                    randomDirection.Normalize();
                                }
                                game.ActiveObjects[index].spawnWarpActive = true;
                                game.ActiveObjects[index].warpScale = new Vector3(1, 1, 1) * .01f;
                                Vector3 newDirection = new Vector3(1, 0, 0);
                                newDirection = randomDirection;
                                newDirection.Normalize();
                                game.ActiveObjects[index].direction = newDirection;
                                // Heading wrapped into [0, 2π) as in DeployMCS; Atan2 returns
                                // values in (-π, π], so the second loop adds 2π at most once.
                                float aimHeading = (float)Math.Atan2(-newDirection.Z, newDirection.X);
                                while (aimHeading >= 2 * Math.PI)
                                    aimHeading -= (float)(2 * Math.PI);
                                while (aimHeading < 0)
                                    aimHeading += (float)(2 * Math.PI);
                                game.ActiveObjects[index].directionRadians.Y = aimHeading;


                                //but for command station add modules around as well
                                CommandShip myCS = (CommandShip)game.ActiveObjects[index];
                                // The modules only get the warp flag and 1% scale here; their
                                // positions are not set in this method.
                                for (int j = 0; j < myCS.shipBuildingModules.Count; j++)
                                {

                                    myCS.shipBuildingModules[j].spawnWarpActive = true;
                                    myCS.shipBuildingModules[j].warpScale = new Vector3(1, 1, 1) * .01f;
                                }

                                // Placed at the portal center with no offset, with lastPosition
                                // matching.
                                game.ActiveObjects[index].position = position;
                                game.ActiveObjects[index].lastPosition = position;
                                game.ActiveObjects[index].targetObjects.Clear();
                                game.ActiveObjects[index].moveOrders.Clear();
                                for (int j = 0; j < game.ActiveObjects[index].Weapons.Count; j++)
                                {
                                    if (game.ActiveObjects[index].Weapons[j].isEngine)
                                    {
                                        game.ActiveObjects[index].Weapons[j].exhaustTrails.Clear();
                                    }
                                }
                                // Group members also go to the portal center, and their engine
                                // trails are cleared.
                                if (game.ActiveObjects[index].isGroup)
                                {

                                    for (int j = 0; j < game.ActiveObjects[index].selectionObjects.Count; j++)
                                    {
                                        game.ActiveObjects[index].selectionObjects[j].position = position;
                                        game.ActiveObjects[index].selectionObjects[j].lastPosition = position;
                                        for (int k = 0; k < game.ActiveObjects[index].selectionObjects[j].Weapons.Count; k++)
                                        {
                                            if (game.ActiveObjects[index].selectionObjects[j].Weapons[k].isEngine)
                                            {
                                                game.ActiveObjects[index].selectionObjects[j].Weapons[k].exhaustTrails.Clear();
                                            }
                                        }
                                    }
                                }
                                // The unit joins the new grid after its position is set; its
                                // weapons and copied move orders follow.
                                currentSystem.objectGrid.AddID(game.ActiveObjects[index]);
                                for (int j = 0; j < game.ActiveObjects[index].Weapons.Count; j++)
                                {
                                    game.ActiveObjects[index].Weapons[j].currentSystem = game.ActiveObjects[index].currentSystem;
                                }
                                for (int j = 0; j < moveOrders.Count; j++)
                                {
                                    MoveOrder newMoveOrder = new MoveOrder();
                                    newMoveOrder.destination = moveOrders[j].destination;
                                    game.ActiveObjects[index].moveOrders.Add(newMoveOrder);
                                }

                                // Same flash pattern as DeployMCS: ten zero-rotation flashes with
                                // rising lifespan and rate factors, then five random-rotation
                                // ones.
                                for (int j = 0; j < 10; j++)
                                {
                                    Vector3 newRotation = new Vector3(unitRand.Next(0, 360), unitRand.Next(0, 360), unitRand.Next(0, 360));
                                    newRotation = new Vector3(0, 0, 0);
                                    SpriteEffectWarpFlash1 se = new SpriteEffectWarpFlash1();
                                    game.ActiveSpriteEffects.Add(se);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, newRotation, 0);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = .6f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 2 + ((float)j * .1f);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 15 + (j);
                                }
                                for (int j = 0; j < 5; j++)
                                {
                                    Vector3 newRotation = new Vector3(unitRand.Next(0, 360), unitRand.Next(0, 360), unitRand.Next(0, 360));
                                    SpriteEffectWarpFlash1 se = new SpriteEffectWarpFlash1();
                                    game.ActiveSpriteEffects.Add(se);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position, newRotation, 0);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = .6f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 30;

                                }
                                // At most one command ship is moved per call.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws the exit beam in exit mode, then ten alpha-blended copies of the wormhole model
        /// stacked along Y and spun in layers, updating the visible flag and screen position as it
        /// goes; the spin values advance here, so their speed follows draw calls rather than
        /// Update.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            
            if (isEntrance == false)
            {
                exitBeam.Draw(gameTime, graphicsDevice, View, Projection);
            }
            
            DepthStencilState myDepth = new DepthStencilState();
            BlendState bsa = new BlendState();
            // Alpha blending with read-only depth: the layers are depth-tested against the scene
            // but write no depth, so overlapping translucent layers do not hide each other.
            graphicsDevice.BlendState = BlendState.AlphaBlend;
            
            myDepth = new DepthStencilState();
            myDepth = DepthStencilState.DepthRead;
            graphicsDevice.DepthStencilState = myDepth;
            // Absolute bone transforms keep each mesh's place within the model.
            Matrix[] transforms = new Matrix[objectModel.Bones.Count];
            objectModel.CopyAbsoluteBoneTransformsTo(transforms);
            // vecDist gains 250 before each layer is used, so the layers sit at Y offsets -1000,
            // -750, ... up to +1250 from the portal.
            Vector3 vecDist = new Vector3(0, -1250, 0);
            // sizer rises by 0.2 for the first five layers and falls for the rest: 0.7, 0.9, 1.1,
            // 1.3, 1.5, 1.3, 1.1, 0.9, 0.7, 0.5, giving a bulge in the middle.
            float sizer = .5f;
            if (isEntrance == true)
                wormholeRotation += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
            else
                wormholeRotation -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
            // At full size 60 the widest layer (l = 4) is scaled by 60 * 2 * 1.5 = 180.
            for (int l = 0; l < 10; l++)
            {
                vecDist.Y += 250;
                if (l < 5)
                    sizer += .2f;
                else
                    sizer -= .2f;
                // Each layer's own offset moves at (10 - l) / 10 radians per second, 1.0 for layer
                // 0 down to 0.1 for layer 9, opposite to the shared wormholeRotation, so the
                // layers turn at different rates.
                if (isEntrance == true)
                    rotationOffsets[l] -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 10000.0f) * (10-l);
                else
                    rotationOffsets[l] += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 10000.0f) * (10-l);
                foreach (ModelMesh mesh in objectModel.Meshes)
                {
                    // The foreach casts each effect to BasicEffect, so a mesh with any other
                    // effect type throws InvalidCastException here.
                    foreach (BasicEffect currentEffect in mesh.Effects)
                    {
                        currentEffect.Alpha = .666f;
                        // Bone, then scale, then yaw from the shared and per-layer rotation with
                        // pitch and roll from directionRadians, then translation to the layer's
                        // stacked position.
                        currentEffect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale(size * 2 * sizer) * Matrix.CreateFromYawPitchRoll(wormholeRotation + rotationOffsets[l], directionRadians.X, directionRadians.Z)
                            * Matrix.CreateTranslation(position + vecDist);
                        currentEffect.View = View;
                        currentEffect.Projection = Projection;

                        Vector3 screenPos =
                    graphicsDevice.Viewport.Project(position, Projection, View, currentEffect.World);

                        // Projects the model-space origin through this layer's world matrix,
                        // giving the layer center on screen, which is stored as screenPosition.
                        Vector3 screenzero =
                            graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, currentEffect.World);

                        screenPosition.X = screenzero.X;
                        screenPosition.Y = screenzero.Y;

                        // visible is true only when that point lies strictly inside the viewport;
                        // continue skips the false assignment. It is reassigned for each effect of
                        // each layer, so the last layer drawn decides the final value.
                        if (screenPosition.X > 0)
                        {
                            if (screenPosition.X < graphicsDevice.Viewport.Width)
                            {
                                if (screenPosition.Y > 0)
                                {
                                    if (screenPosition.Y < graphicsDevice.Viewport.Height)
                                    {
                                        visible = true;
                                        continue;
                                    }
                                }
                            }
                        }
                        visible = false;
                    }
                    mesh.Draw();
                    mesh.Draw();
                }
            }

            if (game != null)
            {
                float distLoc = Vector3.Distance(position, game.cameraPosition);
            }
            // Rally lines are drawn only for a selected portal whose rally line model has been
            // loaded.
            if (rallyLines.objectModel != null && isSelected)
            {

                rallyLines.Draw(gameTime, graphicsDevice, View, Projection);
            }

        }
    }
}
