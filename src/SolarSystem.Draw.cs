/*
 * Renders one frame of a solar system and holds the system's configuration, lighting, spatial
 * structures and celestial lists. Draw runs its passes in a fixed sequence. It first draws the
 * camera-centred sky spheres and cloud layers. It then reorders the celestial bodies by camera
 * distance, draws the fog and grid overlays, draws asteroids in two passes, and draws selected
 * sprite effects, formation markers and quad-tree content. The sun, celestial bodies, background
 * planes, grid objects, atmospheres, particles and rally markers come last. Draw changes shared
 * state as it goes: it leaves celestialBodies sorted farthest from the camera first, and it
 * advances asteroid spin. When extra object grids exist, they replace the base grid for fog and
 * grid lines, but both are drawn for objects and particles.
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
    public partial class SolarSystem
    {
        public float layerSpacing = 50000.0f;

        public float randomCrateTimerMax = 30.0f;
        public List<BattleEvent> battleEvents = new List<BattleEvent>();

        //lighting
        public Vector3 systemLight = new Vector3(0.55f, 0.525f, 0.5f);
        public Vector3 systemLightA = new Vector3(0.15f, 0.15f, 0.15f);
        public Vector3 systemCloudColor = new Vector3(0f, 0f, 0f);
        public Vector3 systemFogColor = new Vector3(0f, 0f, 0f);

        //local system data
        public float planetSize = 10;
        public float distanceToSun = 10.0f;
        public List<GameObject> dockedFleets = new List<GameObject>();

        /// <summary>
        /// Each plane draws its cloud layer right after the sky spheres, and its nebula billboards
        /// and plane after the celestial bodies, always plane 1 before plane 2.
        /// </summary>
        public BackgroundPlane BackgroundPlane1 = new BackgroundPlane();
        public BackgroundPlane BackgroundPlane2 = new BackgroundPlane();

        public List<Star> stars = new List<Star>();
        /// <summary>
        /// Draw reorders this list in place on every call so the body farthest from the camera
        /// comes first. Any index held into it can therefore point at a different body once the
        /// camera moves.
        /// </summary>
        public List<CelestialBody> celestialBodies = new List<CelestialBody>();
        /// <summary>
        /// Scratch buffer for that reordering. It is cleared and refilled on each Draw, and
        /// afterwards it holds the same bodies as celestialBodies in the same order.
        /// </summary>
        public List<CelestialBody> sortedCelestialBodies = new List<CelestialBody>();
        public List<RallyMarker> markers = new List<RallyMarker>();

        public ObjectGridQuadTree objectGridQuadTree = new ObjectGridQuadTree();
        public ObjectQuadTree objectQuadTree = new ObjectQuadTree();
        public ObjectGrid objectGrid = new ObjectGrid();
        /// <summary>
        /// When this list has entries, fog and grid lines come only from these grids. objectGrid's
        /// asteroid grid, objects and particles are still drawn alongside them.
        /// </summary>
        public List<ObjectGrid> extraObjectGrids = new List<ObjectGrid>();
        public List<ObjectQuadTree> extraObjectQuadTrees = new List<ObjectQuadTree>();
        public List<ObjectGridQuadTree> extraObjectGridQuadTrees = new List<ObjectGridQuadTree>();


        public int systemWidth = 1000000;
        public int systemLength = 1000000;
        public int quadWidth = 32;
        public int quadLength = 32;

        public int gridRadius = 1000000;


        public string systemTypeString = "skirmish";
        public string systemTypeString2 = "";
        
        public List<BattleEvent> associatedBattleEvents = new List<BattleEvent>();

        public int systemID = -1;
        public string systemName = "system";

        /// <summary>
        /// Draw uses the sun in two places: a frustum-tested pass, and again for any celestial body
        /// typed "sun". Both places skip it when it is null.
        /// </summary>
        public SunBillboardEffect Sun = new SunBillboardEffect();

        private float tempEasyDamageDebuff = 0.7f;



        /// <summary>
        /// Expects every non-outpost body to have atmo set, and game.level1 and systemGame.level1
        /// to be available, since Draw reads them without checks.
        /// </summary>
        public void Draw(Game1 game, AdjustedGameTime gameTime, Matrix viewMatrix, Matrix projectionMatrix)
        {
            
            //skysphere - always center
            if (game.skySphereP1 != null)
            {
                // The sphere is moved to the camera just before drawing so it surrounds the viewer
                // this frame. Each of the ten sky spheres is optional and is skipped when null.
                game.skySphereP1.position = game.cameraPosition;
                game.skySphereP1.Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
            }

            if (game.skySphereP2 != null)
            {
                game.skySphereP2.position = game.cameraPosition;
                game.skySphereP2.Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
            }

            if (game.skySphereP3 != null)
            {
                game.skySphereP3.position = game.cameraPosition;
                game.skySphereP3.Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
            }
            if (game.skySphereP4 != null)
            {
                game.skySphereP4.position = game.cameraPosition;
                game.skySphereP4.Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
            }

            if (game.skySphereC1 != null)
            {
                game.skySphereC1.position = game.cameraPosition;
                game.skySphereC1.Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
            }
            if (game.skySphereC2 != null)
            {
                game.skySphereC2.position = game.cameraPosition;
                game.skySphereC2.Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
            }
            if (game.skySphereC3 != null)
            {
                game.skySphereC3.position = game.cameraPosition;
                game.skySphereC3.Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
            }
            if (game.skySphereC4 != null)
            {
                game.skySphereC4.position = game.cameraPosition;
                game.skySphereC4.Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
            }
            if (game.skyCloudSphere != null)
            {
                game.skyCloudSphere.position = game.cameraPosition;
                game.skyCloudSphere.Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
            }
            if (game.skyCloudSphereP != null)
            {
                game.skyCloudSphereP.position = game.cameraPosition;
                game.skyCloudSphereP.Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
            }

            BackgroundPlane1.DrawCloudLayer(gameTime,  game.GraphicsDevice, viewMatrix, projectionMatrix);
            BackgroundPlane2.DrawCloudLayer(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
            // Selection sort by distance from the camera, farthest first. Each pass moves the
            // farthest remaining body from celestialBodies into sortedCelestialBodies, so the loop
            // runs once per body and ends with celestialBodies empty. Example: distances 5, 20, 10
            // come out as 20, 10, 5. The strict greater-than test keeps the earlier index on ties,
            // and if every remaining body is at distance 0, index 0 is taken, so the loop still
            // ends.
            sortedCelestialBodies.Clear();
            float maxDist = 0.0f;
            int sortedCount = 0;
            while (celestialBodies.Count > 0) 
            {
                maxDist = 0.0f;
                sortedCount = 0;

                for (int i = 0; i < celestialBodies.Count; i++)
                {
                    if (Vector3.Distance(celestialBodies[i].position, game.cameraPosition) > maxDist)
                    {
                        maxDist = Vector3.Distance(celestialBodies[i].position, game.cameraPosition);
                        sortedCount = i;
                    }
                }
                
                sortedCelestialBodies.Add(celestialBodies[sortedCount]);
                celestialBodies.RemoveAt(sortedCount);
                maxDist = 0.0f;
            }

            // The sorted bodies are copied back so that celestialBodies itself leaves Draw ordered
            // farthest first.
            celestialBodies.Clear();

            for (int i = 0; i < sortedCelestialBodies.Count; i++)
            {
                celestialBodies.Add(sortedCelestialBodies[i]);
            }

            // The base grid draws fog only when there are no extra grids. Otherwise each extra
            // grid draws its own fog and the base grid's fog is skipped.
            if (game.fogOfWarOn) 
            {
                if (extraObjectGrids.Count == 0)
                {
                    objectGrid.DrawFogQT(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);

                }

                for (int i = 0; i < extraObjectGrids.Count; i++)
                {
                    extraObjectGrids[i].DrawFogQT(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);

                }


            }

            if (!game.mainInterface.hideInterface)
            {
                // Grid lines show unless the interface is hidden. The hideGridlines setting has no
                // effect when isSolarSystem is true.
                if (!game.gameSettings.hideGridlines || isSolarSystem)
                {
                    if (extraObjectGrids.Count == 0)
                    {
                        objectGrid.DrawInstancedGrid(game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);

                    }

                    for (int i = 0; i < extraObjectGrids.Count; i++)
                    {
                        extraObjectGrids[i].DrawInstancedGrid(game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);

                    }
                    // The asteroid grid always comes from objectGrid, even when extra grids
                    // supplied the grid lines above.
                    objectGrid.DrawInstancedAsteroidGrid(game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                }
            }


            bool experimentalAsteroids = true;

            if (!experimentalAsteroids)
            {
                List<GameObject> asteroids = objectQuadTree.FindVisible(game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix, true);

                if (!isTerrestrialMap)
                {
                    for (int i = 0; i < asteroids.Count; i++)
                    {
                        asteroids[i].directionRadians += asteroids[i].asteroidRotationDir * (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                    }
                }
                systemGame.level1.objectGridResources.asteroidInstance.diffuseLight = systemLight;
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("asteroid", 0, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("asteroid", 1, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("asteroid", 2, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("asteroid", 3, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 0, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 1, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 2, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 3, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 4, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 5, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 6, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 7, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);




            }
            else
            {

                // With experimentalAsteroids set, asteroids are drawn in two passes: the
                // FindVisibleLowDetail set with third argument 0, then the FindVisibleHighDetail
                // set with 1. Each pass makes one call per variant, covering asteroid variants 0
                // to 3 and scrap variants 0 to 7.
                List<GameObject> asteroids = objectQuadTree.FindVisibleLowDetail(game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix, true);

                if (!isTerrestrialMap)
                {
                    for (int i = 0; i < asteroids.Count; i++)
                    {
                        // Spin is advanced here in the draw pass, by asteroidRotationDir per
                        // second of elapsed game time. Example: a rate of 0.5 over a 16 ms frame
                        // adds 0.008 radians. Terrestrial maps skip this, so asteroids there keep
                        // their current angle.
                        asteroids[i].directionRadians += asteroids[i].asteroidRotationDir * (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                    }
                }
                // Set before the draw calls so the instancer lights these asteroids with this
                // system's light.
                systemGame.level1.objectGridResources.asteroidInstance.diffuseLight = systemLight;
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("asteroid", 0, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("asteroid", 1, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("asteroid", 2, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("asteroid", 3, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 0, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 1, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 2, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 3, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 4, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 5, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 6, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 7, 0, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);


                // The high-detail set gets the same spin update. diffuseLight is not set again, so
                // this pass reuses the value assigned for the low-detail pass.
                asteroids = objectQuadTree.FindVisibleHighDetail(game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix, true);

                if (!isTerrestrialMap)
                {
                    for (int i = 0; i < asteroids.Count; i++)
                    {
                        asteroids[i].directionRadians += asteroids[i].asteroidRotationDir * (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f;
                    }
                }
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("asteroid", 0, 1, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("asteroid", 1, 1, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("asteroid", 2, 1, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("asteroid", 3, 1, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 0, 1, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 1, 1, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 2, 1, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 3, 1, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 4, 1, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 5, 1, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 6, 1, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                systemGame.level1.objectGridResources.asteroidInstance.DrawEveryInstanceOfAsteroid("scrap", 7, 1, asteroids, game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);

            }
            for (int i = 0; i < game.ActiveSpriteEffects.Count; i++)
            {
                // An effect is drawn here only when its system is both this system and the visible
                // one. Every effect must have currentSystem set, since its systemID is read
                // without a null check.
                if (game.ActiveSpriteEffects[i].currentSystem.systemID == game.level1.visibleSystem && game.ActiveSpriteEffects[i].currentSystem.systemID == this.systemID)
                {
                    // Only these listed effect types are drawn by this loop; effects of any other
                    // type are passed over.
                    if (game.ActiveSpriteEffects[i].typeOfObject == "asteroid1" ||
                        game.ActiveSpriteEffects[i].typeOfObject == "scrap1" ||
                        game.ActiveSpriteEffects[i].typeOfObject == "debrisPlanet1" ||
                        game.ActiveSpriteEffects[i].typeOfObject == "debrisCruiser1" ||
                        game.ActiveSpriteEffects[i].typeOfObject == "debrisCC" ||
                        game.ActiveSpriteEffects[i].typeOfObject == "debrisUCruiser1" ||
                        game.ActiveSpriteEffects[i].typeOfObject == "SpriteEffectExplosionPlanetRed")
                    {
                        game.ActiveSpriteEffects[i].Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                    }
                }
            }


            for (int i = 0; i < game.ActiveMoveInFormationNodes.Count; i++)
            {
                game.ActiveMoveInFormationNodes[i].Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
            }

            // The formation arrow is drawn only while formation nodes exist and the arrow belongs
            // to the player.
            if (game.ActiveMoveInFormationNodes.Count > 0 && game.moveInFormationArrow != null && game.moveInFormationArrow.owner == "player")
            {
                game.moveInFormationArrow.Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
            }
            objectGridQuadTree.Draw(game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix, true);

            // Extra quad trees are drawn in addition to the base one, not instead of it.
            for (int i = 0; i < extraObjectGridQuadTrees.Count; i++)
            {
                extraObjectGridQuadTrees[i].Draw(game, gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix, true);

            }


            // Builds indices into celestialBodies ordered nearest to farthest. Each pass picks the
            // nearest index not yet in drawOrder, scanning drawOrder to skip indices already used.
            // Because the test is less-than-or-equal, a later body wins a tie. Since
            // celestialBodies is already sorted farthest first, distances 20, 10, 5 give drawOrder
            // 2, 1, 0. index never stays -1, because an unused index exists whenever the outer
            // loop runs.
            List<int> drawOrder = new List<int>();
            float maxDistance = 0.0f;
                int index = 0;
                bool alreadyUsed = false;
            while (drawOrder.Count < celestialBodies.Count)
            {
                maxDistance = -1;
                index = -1;
                for (int i = 0; i < celestialBodies.Count; i++)
                {
                    alreadyUsed = false;
                    for (int j = 0; j < drawOrder.Count; j++)
                    {
                        if (i == drawOrder[j])
                        {
                            alreadyUsed = true;
                        }
                    }
                    if (!alreadyUsed)
                    {
                        if (index == -1 || Vector3.Distance(celestialBodies[i].position, game.cameraPosition) <= maxDistance)
                        {
                            index = i;
                            maxDistance = Vector3.Distance(celestialBodies[i].position, game.cameraPosition);

                        }

                    }
                    
                }
                drawOrder.Add(index);

            }


            bool hideEffects = false;

            // With hideEffects false, the sun is updated and then drawn only when a sphere of
            // radius Sun.size at its position is not wholly outside the view frustum.
            if (!hideEffects)
            {
                if (Sun != null)
                {
                    Sun.Update(game);
                    //draw sun effects
                    BoundingSphere sunBoundingSphere = new BoundingSphere(Sun.position, Sun.size);

                    // View times projection gives the combined transform the frustum planes are
                    // extracted from.
                    BoundingFrustum visibleFrustum = new BoundingFrustum(viewMatrix * projectionMatrix);
                    ContainmentType onFrustum = visibleFrustum.Contains(sunBoundingSphere);
                    if (onFrustum != ContainmentType.Disjoint)
                    {
                        Sun.Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                    }
                }
            }
            //draw celestial bodies

            bool hasDrawnSun = false;
            // Walks drawOrder backwards, so bodies are drawn farthest first. For a body typed
            // "sun", the Sun billboard is updated and drawn again together with the body's flares,
            // atmo, model and atmospheres, and nothing is drawn when Sun is null. Outposts are
            // never drawn by this loop.
            for (int i = drawOrder.Count - 1; i >= 0; i--)
            {
                if (celestialBodies[drawOrder[i]].typeOfObject == "sun")
                {
                    if (Sun != null)
                    {
                        hasDrawnSun = true;
                        Sun.Update(game);
                        Sun.Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                        celestialBodies[drawOrder[i]].DrawSunFlares(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                        celestialBodies[drawOrder[i]].atmo.Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                        celestialBodies[drawOrder[i]].Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                        celestialBodies[drawOrder[i]].DrawAtmospheres(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                    }
                }
                else if (celestialBodies[drawOrder[i]].typeOfObject != "outpost")
                {
                    celestialBodies[drawOrder[i]].Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                }
            }

            // Both planes update their nebula cluster lists before any billboards or planes are
            // drawn.
            BackgroundPlane1.UpdateNebulaClusterList(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
            BackgroundPlane2.UpdateNebulaClusterList(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
            BackgroundPlane1.DrawBillboards(gameTime,  game.GraphicsDevice, viewMatrix, projectionMatrix);
            BackgroundPlane2.DrawBillboards(gameTime,  game.GraphicsDevice, viewMatrix, projectionMatrix);
            BackgroundPlane1.Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
            BackgroundPlane2.Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);

            // Grid objects come from the base grid and from every extra grid, unlike fog and grid
            // lines, which use one or the other.
            objectGrid.Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
            for (int i = 0; i < extraObjectGrids.Count; i++)
            {
                extraObjectGrids[i].Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);

            }


            // A second farthest-first pass draws atmo and atmospheres for ordinary bodies after
            // the grid objects. Suns drew theirs in the earlier loop, and outposts are skipped.
            for (int i = drawOrder.Count - 1; i >= 0; i--)
            {
                if (celestialBodies[drawOrder[i]].typeOfObject != "outpost" && celestialBodies[drawOrder[i]].typeOfObject != "sun")
                {
                    celestialBodies[drawOrder[i]].atmo.Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                    celestialBodies[drawOrder[i]].DrawAtmospheres(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                }
            }
         
            // Particles are drawn after the atmospheres, from the base grid and then from each
            // extra grid.
            objectGrid.DrawParticles(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);

            for (int i = 0; i < extraObjectGrids.Count; i++)
            {
                extraObjectGrids[i].DrawParticles(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);

            }

            // Every marker is updated before any is drawn, so all markers draw from this frame's
            // state.
            for (int i = 0; i < markers.Count; i++)
            {
                markers[i].Update(game);
            }

            for (int i = 0; i < markers.Count; i++)
            {
                markers[i].Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
            }


        }

    }
}
