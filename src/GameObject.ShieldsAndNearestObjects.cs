/*
 * Picks combat targets and draws translucent shield shells for game objects. Three searches scan
 * candidates that share this object's current solar system, keep the nearest one by straight-line
 * distance and return its id, or -1 when none qualifies. The searches differ in their candidate
 * source, their type and owner filters and, in one case, a direction test against the first move
 * order's destination. Two of them also let fleets target neutral planets while the fleet carries
 * an "mcs" object, and planets whose sub-system holds non-allied docked fleets. The drawing
 * methods share the visible and screenPosition fields: DrawShields updates them, and DrawWeapons
 * reads visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public partial class GameObject
    {
        /// <summary>
        /// Scans every active object and returns the id of the nearest one in the same system whose
        /// owner is an enemy of this owner. "mcs" and "tradeShip" objects are skipped. Neutral
        /// owners, planets and moons are not filtered here, so they count whenever the relationship
        /// lookup returns "enemies".
        /// </summary>
        public int FindNearestObjectID()
        {
            // -1 marks "no candidate yet". Distances are never negative, so the first qualifying
            // object always replaces it.
            float nearest = -1;
            int nearestID = -1;
            for (int i = 0; i < game.ActiveObjects.Count; i++)
            {
                if (game.ActiveObjects[i].currentSystem.systemID == currentSystem.systemID)
                {
                    // Relationships come back as strings, and only an exact "enemies" match
                    // qualifies.
                    if (game.level1.getPlayersRelationship(this.owner, game.ActiveObjects[i].owner) == "enemies")
                    {
                        if (game.ActiveObjects[i].typeOfObject != "mcs" && game.ActiveObjects[i].typeOfObject != "tradeShip")
                        {
                            // The comparison is strict, so when two objects are equally close the
                            // one earlier in ActiveObjects is kept.
                            if ((Vector3.Distance(this.position, game.ActiveObjects[i].position) < nearest) || nearest == -1)
                            {
                                nearestID = i;
                                nearest = Vector3.Distance(this.position, game.ActiveObjects[i].position);
                            }
                            
                        }
                    }
                }
            }


            // nearestID is a position in ActiveObjects, but the caller gets the object's id field
            // instead, which other lookups such as FindObjectWithIndex turn back into a list
            // position.
            if (nearestID != -1)
            {
                return game.ActiveObjects[nearestID].id;
            }
            

            return -1;
        }

        /// <summary>
        /// Finds the nearest hostile target that also lies roughly toward where this object is
        /// heading, and returns its id or -1. Candidates come from whichever nearby list is
        /// available rather than from all active objects. Every acceptance path reads
        /// moveOrders[0], so at least one move order must exist once any candidate passes the
        /// earlier filters.
        /// </summary>
        public int FindNearestEnemyObjectIDSameDir()
        {
            float nearest = -1;
            int nearestID = -1;
            // The candidates are copied into a new list, so the loop below reads from this list
            // and not from the field it was filled from.
            List<GameObject> objects = new List<GameObject>();

            // With only one of the two nearby lists non-null, that list is used. With both
            // present, the longer one is used, and a tie goes to nearbyObjects. With both null,
            // objects stays empty and the method returns -1.
            if (this.activeObjectsNear == null)
            {
                if (nearbyObjects != null)
                {
                    for (int i = 0; i < nearbyObjects.Count; i++)
                    {
                        objects.Add(nearbyObjects[i]);
                    }
                }
            }
            else if (nearbyObjects == null)
            {
                // Reached only when activeObjectsNear is non-null and nearbyObjects is null.
                for (int i = 0; i < activeObjectsNear.Count; i++)
                {
                    objects.Add(activeObjectsNear[i]);
                }
            }
            else if (this.activeObjectsNear.Count > this.nearbyObjects.Count)
            {
                // Reached when both lists exist and activeObjectsNear is strictly longer.
                for (int i = 0; i < activeObjectsNear.Count; i++)
                {
                    objects.Add(activeObjectsNear[i]);
                }
            }
            else
            {
                // Reached when both lists exist and nearbyObjects is at least as long.
                for (int i = 0; i < nearbyObjects.Count; i++)
                {
                    objects.Add(nearbyObjects[i]);
                }
            }

            // Each candidate can pass through up to two acceptance paths: the owner-based branch,
            // then the aggressive-planet block. Every path uses the same nearest-distance and
            // direction tests, so a planet accepted twice simply keeps the same index.
            for (int i = 0; i < objects.Count; i++)
            {
                // A "fleetPortal" is skipped before any branch, including the planet checks
                // further down.
                if (objects[i].typeOfObject != "fleetPortal")
                {
                    if (objects[i].owner != "neutral")
                    {
                        if (objects[i].currentSystem.systemID == currentSystem.systemID)
                        {
                            if (game.level1.getPlayersRelationship(objects[i].owner, this.owner) == "enemies")
                            {
                                // Planets and moons are excluded in this enemy branch. An
                                // enemy-owned planet can still be chosen through the
                                // aggressive-planet block further down.
                                if (objects[i].typeOfObject != "mcs" && objects[i].typeOfObject != "tradeShip" && objects[i].typeOfObject != "planet" && objects[i].typeOfObject != "moon")
                                {
                                    if ((Vector3.Distance(this.position, objects[i].position) < nearest) || nearest == -1)
                                    {
                                        // The vectors are not normalised, so the test is close to
                                        // a sign check. With this at (0,0,0) and destination
                                        // (10,0,0), a target at (5,0,0) gives
                                        // (-5,0,0)·(-10,0,0)=50 and is accepted, while a target at
                                        // (-5,0,0) gives -50 and is rejected.
                                        if (Vector3.Dot(this.position - objects[i].position, this.position - moveOrders[0].destination) > -0.259)
                                        {
                                            nearestID = i;
                                            nearest = Vector3.Distance(this.position, objects[i].position);
                                        }
                                    }
                                    
                                }
                            }
                        }
                        
                       
                    }
                    else
                    {
                        //one of the objects is a neutral object, but could also be a dormant planet where missile cruisers have been added
                        if (objects[i].currentSystem.systemID == currentSystem.systemID && typeOfObject == "fleet")
                        {
                            // Neutral planets are considered only when this object is a "fleet" in
                            // the same system. A neutral owner string equal to this owner is also
                            // skipped.
                            if (objects[i].typeOfObject == "planet")
                            {
                                if (objects[i].owner != owner)
                                {
                                    // The fleet may attack the neutral planet only if at least one
                                    // of its contained objects is still active and has type "mcs".
                                    // One match is enough, and the scan does not stop early.
                                    bool shouldAttackPlanet = false;
                                    for (int j = 0; j < containedObjectIDs.Count; j++)
                                    {
                                        // FindObjectWithIndex returns -1 for ids that are no
                                        // longer active, so removed contained objects are skipped.
                                        // It is called twice per id: once to test and once to
                                        // index ActiveObjects.
                                        if (game.FindObjectWithIndex(containedObjectIDs[j]) != -1)
                                        {
                                            if (game.ActiveObjects[game.FindObjectWithIndex(containedObjectIDs[j])].typeOfObject == "mcs")
                                            {
                                                shouldAttackPlanet = true;
                                            }
                                        }
                                        
                                    }
                                    if (shouldAttackPlanet == true)
                                    {
                                        if ((Vector3.Distance(this.position, objects[i].position) < nearest) || nearest == -1)
                                        {
                                            if (Vector3.Dot(this.position - objects[i].position, this.position - moveOrders[0].destination) > -0.259)
                                            {
                                                nearestID = i;
                                                nearest = Vector3.Distance(this.position, objects[i].position);
                                            }
                                        }
                                    }
                                }
                                
                            }
                        }
                    }

                    // This block sits outside the owner check, so it applies to planets of any
                    // owner. That includes enemy planets excluded above and planets owned by this
                    // object's own owner.
                    if (objects[i].currentSystem.systemID == currentSystem.systemID && typeOfObject == "fleet")
                    {
                        if (objects[i].typeOfObject == "planet")
                        {
                            bool isAggro = false;
                            if (objects[i].typeOfObject == "planet")
                            {
                                Planet planet = null;
                                // The cast throws InvalidCastException if an object typed "planet"
                                // is not actually a Planet instance.
                                planet = (Planet)objects[i];
                                // Without a sub-system, or when its id is not found (-1), the
                                // planet is not aggressive, and indexing solarSystems is avoided.
                                if (planet.hasSubSystem && game.FindSolarSystemWithIndex(planet.subSystem) != -1)
                                {
                                    bool hasEnemys = false;
                                    for (int j = 0; j < game.level1.solarSystems[game.FindSolarSystemWithIndex(planet.subSystem)].dockedFleets.Count; j++)
                                    {
                                        // Any relationship other than "allies" counts, so a single
                                        // non-allied docked fleet in the planet's sub-system makes
                                        // the planet a target.
                                        if (game.level1.getPlayersRelationship(this.owner, game.level1.solarSystems[game.FindSolarSystemWithIndex(planet.subSystem)].dockedFleets[j].owner) != "allies")
                                        {
                                            hasEnemys = true;
                                        }
                                    }
                                    if (hasEnemys == true)
                                    {
                                        isAggro = true;
                                    }
                                }
                            }
                            if (isAggro == true)
                            {
                                if ((Vector3.Distance(this.position, objects[i].position) < nearest) || nearest == -1)
                                {
                                    if (Vector3.Dot(this.position - objects[i].position, this.position - moveOrders[0].destination) > -0.259)
                                    {
                                        nearestID = i;
                                        nearest = Vector3.Distance(this.position, objects[i].position);
                                    }
                                }
                            }
                            
                        }
                    }
                }
            }

            

            // nearestID indexes the local objects list, so the id is read from that list, not from
            // ActiveObjects.
            if (nearestID != -1)
            {
                return objects[nearestID].id;
            }

            


            return -1;

        }

        /// <summary>
        /// Scans all active objects with the same rules as FindNearestEnemyObjectIDSameDir, minus
        /// the direction test and the "fleetPortal" skip, and returns the nearest qualifying id or
        /// -1. Because no move order is read, this search also works for objects without orders.
        /// </summary>
        public int FindNearestEnemyObjectID()
        {
            float nearest = -1;
            int nearestID = -1;
            for (int i = 0; i < game.ActiveObjects.Count; i++)
            {
                // Non-neutral objects go through the enemy branch. Neutral ones can only qualify
                // as planets, either in the else branch or in the aggressive-planet block below.
                if (game.ActiveObjects[i].owner != "neutral")
                {
                    if (game.ActiveObjects[i].currentSystem.systemID == currentSystem.systemID)
                    {
                        if (game.level1.getPlayersRelationship(game.ActiveObjects[i].owner, this.owner) == "enemies")
                        {
                            // Enemy planets and moons are left to the aggressive-planet block, so
                            // they are chosen only when their sub-system holds a non-allied docked
                            // fleet.
                            if (game.ActiveObjects[i].typeOfObject != "mcs" && game.ActiveObjects[i].typeOfObject != "tradeShip" && game.ActiveObjects[i].typeOfObject != "planet" && game.ActiveObjects[i].typeOfObject != "moon")
                            {
                                if ((Vector3.Distance(this.position, game.ActiveObjects[i].position) < nearest) || nearest == -1)
                                {
                                    nearestID = i;
                                    nearest = Vector3.Distance(this.position, game.ActiveObjects[i].position);
                                }

                            }
                        }
                    }
                }
                else
                {
                    //one of the objects is a neutral object, but could also be a dormant planet where missile cruisers have been added
                    if (game.ActiveObjects[i].currentSystem.systemID == currentSystem.systemID && typeOfObject == "fleet")
                    {
                        // Neutral planets qualify only for a "fleet" carrying an active "mcs", as
                        // in the direction-filtered search.
                        if (game.ActiveObjects[i].typeOfObject == "planet")
                        {
                            if (game.ActiveObjects[i].owner != owner)
                            {
                                // Stays false unless some contained id still resolves to an active
                                // "mcs" object.
                                bool shouldAttackPlanet = false;
                                for (int j = 0; j < containedObjectIDs.Count; j++)
                                {
                                    if (game.FindObjectWithIndex(containedObjectIDs[j]) != -1)
                                    {
                                        if (game.ActiveObjects[game.FindObjectWithIndex(containedObjectIDs[j])].typeOfObject == "mcs")
                                        {
                                            shouldAttackPlanet = true;
                                        }
                                    }
                                    
                                }
                                if (shouldAttackPlanet == true)
                                {
                                    if ((Vector3.Distance(this.position, game.ActiveObjects[i].position) < nearest) || nearest == -1)
                                    {
                                        nearestID = i;
                                        nearest = Vector3.Distance(this.position, game.ActiveObjects[i].position);
                                    }
                                }

                            }

                        }
                    }
                }

                // This runs for every active object whatever its owner, after the owner-based
                // branches, so one planet may be measured twice in the same pass.
                if (game.ActiveObjects[i].currentSystem.systemID == currentSystem.systemID && typeOfObject == "fleet")
                {
                    if (game.ActiveObjects[i].typeOfObject == "planet")
                    {
                        bool isAggro = false;
                        if (game.ActiveObjects[i].typeOfObject == "planet")
                        {
                            Planet planet = null;
                            // A "planet" type that is not a Planet instance makes this cast throw.
                            planet = (Planet)game.ActiveObjects[i];
                            if (planet.hasSubSystem && game.FindSolarSystemWithIndex(planet.subSystem) != -1)
                            {
                                bool hasEnemys = false;
                                for (int j = 0; j < game.level1.solarSystems[game.FindSolarSystemWithIndex(planet.subSystem)].dockedFleets.Count; j++)
                                {
                                    // The solar system index is looked up again on every access.
                                    // An empty dockedFleets list leaves hasEnemys false.
                                    if (game.level1.getPlayersRelationship(this.owner, game.level1.solarSystems[game.FindSolarSystemWithIndex(planet.subSystem)].dockedFleets[j].owner) != "allies")
                                    {
                                        hasEnemys = true;
                                    }
                                }
                                if (hasEnemys == true)
                                {
                                    isAggro = true;
                                }
                            }
                        }
                        if (isAggro == true)
                        {
                            if ((Vector3.Distance(this.position, game.ActiveObjects[i].position) < nearest) || nearest == -1)
                            {
                                nearestID = i;
                                nearest = Vector3.Distance(this.position, game.ActiveObjects[i].position);
                            }
                        }

                    }
                }
            }
            // The position in ActiveObjects is turned into the object's id before returning.
            if (nearestID != -1)
            {
                return game.ActiveObjects[nearestID].id;
            }

            return -1;

        }

        /// <summary>
        /// The base version ignores ignoredList and returns a new empty list. Callers can therefore
        /// add to the result without changing the list they passed in, and an override can replace
        /// this behaviour.
        /// </summary>
        public virtual List<int> GetIgnoredRecursive(List<int> ignoredList)
        {
            List<int> returnList = new List<int>();
            
           
            return returnList;
        }

        /// <summary>
        /// No-op in the base class, so calling it is harmless for objects without a sub-system.
        /// </summary>
        public virtual void UpdateSubSystem(AdjustedGameTime gameTime)
        {
            
        }

        /// <summary>
        /// Draws every weapon's beam, but only while visible is true. DrawShields sets that flag,
        /// so whether beams appear depends on what the most recent shield pass decided.
        /// </summary>
        public virtual void DrawWeapons(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (visible == true)
            {
                for (int i = 0; i < this.Weapons.Count; i++)
                {
                    this.Weapons[i].DrawBeam(gameTime, graphicsDevice, View, Projection);
                }
            }
            
         }

        /// <summary>
        /// No-op in the base class.
        /// </summary>
        public virtual void DrawTubes(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            
        }

        /// <summary>
        /// No-op in the base class.
        /// </summary>
        public virtual void DrawTubesGlass(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            
        }

        /// <summary>
        /// Draws a translucent, additively blended shell around shielded single units. It uses
        /// shieldModel when one is loaded, and otherwise an enlarged copy of objectModel. Along the
        /// way it stores the unit's screen position, and on the fallback path it recomputes visible
        /// and healthBarVisible. It sets BlendState and DepthStencilState on the device and leaves
        /// them set on return, so whatever draws next inherits them unless it sets its own.
        /// </summary>
        public virtual void DrawShields(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // Shields are drawn only for units that are not groups, have shields and are not
            // buildings. Anything else returns without touching device state.
            if (isUnit == true)
            {
                if (isGroup == false)
                {
                    if (hasShields == true)
                    {
                        if (isBuilding == false)
                        {
                            BlendState shieldBlend = new BlendState();
                            DepthStencilState lessEqualStencil = new DepthStencilState();

                            // Bone transforms come from objectModel but are indexed with the
                            // ParentBone of whichever model is drawn. Every shield mesh bone index
                            // must therefore be below objectModel.Bones.Count.
                            Matrix[] shieldTransforms = new Matrix[objectModel.Bones.Count];
                            objectModel.CopyAbsoluteBoneTransformsTo(shieldTransforms);

                            float distanceFromCamera = 0.0f;
                            distanceFromCamera = Vector3.Distance(this.position, game.cameraPosition);


                            // SourceAlpha/One with Add gives result = source × alpha +
                            // destination. With a shield colour of 0.4, alpha 0.5 and an existing
                            // pixel of 0.2, the result is 0.2 + 0.2 = 0.4, so shields only
                            // brighten what is behind them.
                            shieldBlend = new BlendState();
                            shieldBlend.ColorSourceBlend = Blend.SourceAlpha;
                            shieldBlend.ColorDestinationBlend = Blend.One;
                            shieldBlend.AlphaSourceBlend = Blend.SourceAlpha;
                            shieldBlend.AlphaDestinationBlend = Blend.One;
                            shieldBlend.ColorBlendFunction = BlendFunction.Add;

                            graphicsDevice.BlendState = shieldBlend;

                            lessEqualStencil = new DepthStencilState();
                            // DepthRead tests against existing depth but writes none. Shields are
                            // hidden behind nearer geometry, yet they do not block anything drawn
                            // after them.
                            lessEqualStencil = DepthStencilState.DepthRead;

                            graphicsDevice.DepthStencilState = lessEqualStencil;

                            // A dedicated shield model keeps its own proportions. Without one, the
                            // hull model itself is scaled up and drawn translucently as the
                            // shield.
                            if (shieldModel != null)
                            {
                                foreach (ModelMesh mesh in shieldModel.Meshes)
                                {
                                    foreach (BasicEffect effect in mesh.Effects)
                                    {
                                        // This value is overwritten below by the 0.5 default and
                                        // the per-type alphas, so the alpha that reaches the draw
                                        // is set there.
                                        effect.Alpha = 0.33f;
                                        effect.LightingEnabled = true; // turn on the lighting subsystem.
                                        effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                                        effect.DirectionalLight0.Direction = this.direction;
                                        effect.DirectionalLight0.SpecularColor = new Vector3(1f, 1f, 1f );
                                        effect.SpecularPower = 128.0f;
                                        // (c + 455) / 910 maps each 0–255 colour channel into
                                        // 0.5–0.78. For example R = 0 gives 0.5 and R = 255 gives
                                        // 710/910 ≈ 0.78, so every owner tint stays light before
                                        // ambientLightStrength scales it.
                                        effect.AmbientLightColor = new Vector3((game.level1.getPlayerData(this.owner).color.R + 455) / 910f, (game.level1.getPlayerData(this.owner).color.G + 455) / 910f, (game.level1.getPlayerData(this.owner).color.B + 455) / 910f) * ambientLightStrength;
                                        effect.TextureEnabled = false;

                                        // The per-type checks that follow run in order, and a
                                        // later match overwrites an earlier one. Types without a
                                        // match keep scale 1.25 and alpha 0.5.
                                        Vector3 scale = new Vector3(1.25f, 1.25f, 1.25f);
                                        effect.Alpha = 0.5f;
                                        if (this.typeOfObject == "heavyFighter")
                                        {
                                            scale = new Vector3(1.35f, 1.35f, 1.35f);
                                            effect.Alpha = 1f;
                                        }
                                        if (this.typeOfObject == "cruiser1")
                                        {
                                            scale = new Vector3(1.05f, 1.25f, 1.25f);
                                        }
                                        if (this.typeOfObject == "frigate4" || this.typeOfObject == "frigate2" || this.typeOfObject == "colonyShip1" || this.typeOfObject == "colonyShip2" || this.typeOfObject == "colonyShip3" || this.typeOfObject == "colonyShip4")
                                        {
                                            scale = new Vector3(1.1f, 1.25f, 1.25f);
                                        }
                                        if (this.typeOfObject == "artilleryFrigate")
                                        {
                                            scale = new Vector3(1.1f, 1.15f, 1.15f);
                                        }
                                        if (this.typeOfObject == "frigate1")
                                        {
                                            scale = new Vector3(1.1f, 1.15f, 1.15f);
                                        }
                                        if (this.typeOfObject == "tradeShip")
                                        {
                                            scale = new Vector3(1.1f, 1.15f, 1.15f);
                                        }
                                        if (this.typeOfObject == "harvester")
                                        {
                                            effect.Alpha = 0.25f;
                                        }
                                        if (this.typeOfObject == "mcs")
                                        {
                                            scale = new Vector3(1.025f, 1.025f, 1.025f);
                                            effect.Alpha = 0.666f;
                                        }
                                        if (this.typeOfObject == "bombFrigate")
                                        {
                                            scale = new Vector3(1.1f, 1.1f, 1.1f);
                                            effect.Alpha = 0.666f;
                                        }
                                        if (isBuilding == true)
                                        {
                                            scale = new Vector3(1.025f, 1.025f, 1.025f);
                                            effect.Alpha = 0.666f;
                                        }
                                        if (this.typeOfObject == "cruiserShipyard" || this.typeOfObject == "superLaser")
                                        {
                                            scale = new Vector3(1.025f, 1.005f, 1.025f);
                                            effect.Alpha = 0.666f;
                                        }
                                        // This runs after the earlier cruiser1 check, so cruiser1
                                        // always ends with scale (1.025, 1.05, 1.05) and alpha
                                        // 0.666.
                                        if (this.typeOfObject == "cruiser1")
                                        {
                                            scale = new Vector3(1.025f, 1.05f, 1.05f);
                                            effect.Alpha = 0.666f;
                                        }
                                        scale *= 1.05f;

                                        // The world transform is built as bone × uniform scale
                                        // (size × buildingScale × warpScale) × rotation (Y as yaw,
                                        // X as pitch, Z as roll) × translation to position plus
                                        // warpOffset.
                                        effect.World = shieldTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(this.size * this.buildingScale * this.warpScale) * Matrix.CreateFromYawPitchRoll(this.directionRadians.Y, this.directionRadians.X, this.directionRadians.Z) * Matrix.CreateTranslation(new Vector3(this.position.X, this.position.Y, this.position.Z) + warpOffset);
                                        effect.View = View;
                                        effect.Projection = Projection;

                                        Vector3 unitCenter = Vector3.Zero;

                                        // Projecting the model origin through the world matrix
                                        // gives the pixel where the unit's centre appears. Units
                                        // inside a group skip this and keep whatever
                                        // screenPosition they already have.
                                        if (isInGroup == false)
                                        {
                                            Vector3 nearScreenPlace = graphicsDevice.Viewport.Project(unitCenter, Projection, View, effect.World);

                                            this.screenPosition.X = nearScreenPlace.X;
                                            this.screenPosition.Y = nearScreenPlace.Y;

                                            // A group copies its screen position to each selection
                                            // object, so they all report the group's on-screen
                                            // point.
                                            if (isGroup == true)
                                            {
                                                for (int i = 0; i < selectionObjects.Count; i++)
                                                {
                                                    selectionObjects[i].screenPosition = this.screenPosition;
                                                }
                                            }
                                        }
                                        // Planets are forced visible here. Other objects keep the
                                        // visible value they already had, because this branch does
                                        // not test screen bounds.
                                        if (this.typeOfObject == "planet")
                                        {
                                            visible = true;
                                        }
                                        healthBarVisible = visible;
                                    }
                                    // Drawing happens once per mesh, after all its effects are
                                    // configured, and only if visible is true at that moment.
                                    if (visible == true)
                                    {
                                        mesh.Draw();
                                    }
                                }
                            }
                            else
                            {
                                // The hull model stands in for the shield. The per-type scale
                                // below is folded into the world matrix, so the shell sits just
                                // outside the hull.
                                foreach (ModelMesh mesh in this.objectModel.Meshes)
                                {
                                    foreach (BasicEffect effect in mesh.Effects)
                                    {
                                        effect.Alpha = 0.33f;
                                        effect.LightingEnabled = true; // turn on the lighting subsystem.
                                        effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                                        effect.DirectionalLight0.Direction = this.direction;
                                        effect.DirectionalLight0.SpecularColor = new Vector3(1f, 1f, 1f);
                                        effect.SpecularPower = 128.0f;
                                        effect.AmbientLightColor = new Vector3((game.level1.getPlayerData(this.owner).color.R + 455) / 910f, (game.level1.getPlayerData(this.owner).color.G + 455) / 910f, (game.level1.getPlayerData(this.owner).color.B + 455) / 910f) * ambientLightStrength;
                                        effect.TextureEnabled = false;
                                        // Same ordered per-type overrides as the shield-model
                                        // path. Here the resulting scale does enlarge the drawn
                                        // mesh.
                                        Vector3 scale = new Vector3(1.25f, 1.25f, 1.25f);
                                        effect.Alpha = 0.5f;
                                        if (this.typeOfObject == "heavyFighter")
                                        {
                                            scale = new Vector3(1.35f, 1.35f, 1.35f);
                                            effect.Alpha = 1f;
                                        }
                                        if (this.typeOfObject == "cruiser1")
                                        {
                                            scale = new Vector3(1.05f, 1.25f, 1.25f);
                                        }
                                        if (this.typeOfObject == "frigate4" || this.typeOfObject == "frigate2" || this.typeOfObject == "colonyShip1" || this.typeOfObject == "colonyShip2" || this.typeOfObject == "colonyShip3" || this.typeOfObject == "colonyShip4")
                                        {
                                            scale = new Vector3(1.1f, 1.25f, 1.25f);
                                        }
                                        if (this.typeOfObject == "artilleryFrigate")
                                        {
                                            scale = new Vector3(1.1f, 1.15f, 1.15f);
                                        }
                                        if (this.typeOfObject == "frigate1")
                                        {
                                            scale = new Vector3(1.1f, 1.15f, 1.15f);
                                        }
                                        if (this.typeOfObject == "tradeShip")
                                        {
                                            scale = new Vector3(1.1f, 1.15f, 1.15f);
                                        }
                                        if (this.typeOfObject == "harvester")
                                        {
                                            effect.Alpha = 0.25f;
                                        }
                                        if (this.typeOfObject == "mcs")
                                        {
                                            scale = new Vector3(1.025f, 1.025f, 1.025f);
                                            effect.Alpha = 0.666f;
                                        }
                                        if (this.typeOfObject == "bombFrigate")
                                        {
                                            scale = new Vector3(1.1f, 1.1f, 1.1f);
                                            effect.Alpha = 0.666f;
                                        }
                                        if (isBuilding == true)
                                        {
                                            scale = new Vector3(1.025f, 1.025f, 1.025f);
                                            effect.Alpha = 0.666f;
                                        }
                                        if (this.typeOfObject == "cruiserShipyard" || this.typeOfObject == "superLaser")
                                        {
                                            scale = new Vector3(1.025f, 1.005f, 1.025f);
                                            effect.Alpha = 0.666f;
                                        }
                                        if (this.typeOfObject == "cruiser1")
                                        {
                                            scale = new Vector3(1.025f, 1.05f, 1.05f);
                                            effect.Alpha = 0.666f;
                                        }
                                        // float × float × Vector3 gives a per-axis scale. For
                                        // example size 2, buildingScale 1, warpScale 1 and the
                                        // default 1.25 give 2.5 on every axis.
                                        effect.World = shieldTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(size * this.buildingScale * scale * this.warpScale) * Matrix.CreateFromYawPitchRoll(this.directionRadians.Y, this.directionRadians.X, this.directionRadians.Z) * Matrix.CreateTranslation(new Vector3(this.position.X, this.position.Y, this.position.Z) + warpOffset);
                                        effect.View = View;
                                        effect.Projection = Projection;

                                        Vector3 unitCenter = Vector3.Zero;
                                        if (isInGroup == false)
                                        {
                                            Vector3 nearScreenPlace = graphicsDevice.Viewport.Project(unitCenter, Projection, View, effect.World);

                                            this.screenPosition.X = nearScreenPlace.X;
                                            this.screenPosition.Y = nearScreenPlace.Y;
                                            if (isGroup == true)
                                            {
                                                for (int i = 0; i < selectionObjects.Count; i++)
                                                {
                                                    selectionObjects[i].screenPosition = this.screenPosition;
                                                }
                                            }
                                            
                                        }
                                        // Bounds are strict, so a centre exactly on pixel 0 or on
                                        // the viewport width or height counts as off-screen.
                                        // Visibility is recomputed for every effect, so the last
                                        // effect of the last mesh decides the final value.
                                        if (this.screenPosition.X > 0 && this.screenPosition.X < graphicsDevice.Viewport.Width && this.screenPosition.Y > 0 && this.screenPosition.Y < graphicsDevice.Viewport.Height)
                                        {
                                            this.visible = true;
                                        }
                                        else
                                        {
                                            visible = false;
                                            if (isBuilding == true)
                                            {
                                                // An off-screen building stays visible if any of its
                                                // nodes projects inside the viewport. This cast
                                                // requires the object to be a BuildingModule.
                                                BuildingModule building = (BuildingModule)this;
                                                for (int i = 0; i < building.buildingNodes.Count; i++)
                                                {
                                                    // BasicEffect is a class, so tempEffect is the same
                                                    // object as effect. Setting its World here changes
                                                    // effect.World too.
                                                    BasicEffect tempEffect = effect;
                                                    tempEffect.World = shieldTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(this.size * this.buildingScale * this.warpScale) * Matrix.CreateFromYawPitchRoll(this.directionRadians.Y, this.directionRadians.X, this.directionRadians.Z) * Matrix.CreateTranslation(new Vector3(building.buildingNodes[i].position.X, building.buildingNodes[i].position.Y, building.buildingNodes[i].position.Z) + warpOffset);

                                                    Vector3 unitCenterTemp = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, tempEffect.World);
                                                    // One on-screen node is enough to set visible, and
                                                    // later nodes cannot clear it again.
                                                    if (unitCenterTemp.X > 0 && unitCenterTemp.X < graphicsDevice.Viewport.Width && unitCenterTemp.Y > 0 && unitCenterTemp.Y < graphicsDevice.Viewport.Height)
                                                    {
                                                        this.visible = true;
                                                    }
                                                }
                                                // Restores the world matrix at the building's own
                                                // position after the node probes have moved it.
                                                effect.World = shieldTransforms[mesh.ParentBone.Index] * Matrix.CreateScale(this.size * this.buildingScale * this.warpScale) * Matrix.CreateFromYawPitchRoll(this.directionRadians.Y, this.directionRadians.X, this.directionRadians.Z) * Matrix.CreateTranslation(new Vector3(this.position.X, this.position.Y, this.position.Z) + warpOffset);
                                            }
                                            
                                        }
                                        // Planets are always drawn, whatever the screen test
                                        // found.
                                        if (this.typeOfObject == "planet")
                                        {
                                            visible = true;
                                        }
                                        // The health bar follows the same visibility decision as
                                        // the shell.
                                        healthBarVisible = visible;
                                        
                                    }
                                    // The mesh is drawn only when the last visibility result for
                                    // this mesh's effects was true.
                                    if (this.visible == true)
                                    {
                                        mesh.Draw();
                                    }
                                    
                                }
                            }

                        }
                    }
                    
                }
            }
        }
    }
}
