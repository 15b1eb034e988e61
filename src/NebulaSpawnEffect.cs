/*
 * A short-lived effect that spawns a nebula cluster around a planet. Over a lifespan of 2000, it
 * waits until three quarters has passed, then adds the cluster to the source planet's system
 * background once. planetSize must be set before Initialize, since sizeRatio3 is derived from it
 * there. sourcePlanet must be set before Update reaches the spawn point. Draw is empty, so the
 * effect itself renders nothing.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace EmpyreanFrontier
{
    public class NebulaSpawnEffect : SpriteEffect
    {
        public float planetSize = 1f;
        public float sizeRatio = 1f;
        public float sizeRatio2 = 1f;
        public float sizeRatio3 = 1f;
        public GameObject sourcePlanet;
        public bool realAsteroidSpawned = false;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "nebulaEffect";

            hasSound = false;

            typeOfExpansion = 1;

            

            currentLife = 0;
            lifespan = 2000f;

            // sizeRatio3 is planetSize/50 times 1.25. planetSize 50 gives 1.25, making the cluster
            // count later (int)(4*1.25) = 5, while the default of 1 gives 0.
            sizeRatio3 = (float)(Math.Pow(planetSize, 1) / Math.Pow(50, 1)) * 1.25f;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);


            baseSize = 11.25f;
            size = baseSize;

            baseEffectVolume = 0.5f;

            if (isUpgraded)
            {
                Random tempRand = new Random(game.RandomSeed());

                // Each channel falls between 0.40 and 0.99, since the upper bound of 100 in Next
                // is exclusive.
                color = new Vector3((tempRand.Next(40, 100) / 100f), (tempRand.Next(40, 100) / 100f), (tempRand.Next(40, 100) / 100f));
            }
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);



            id = objectID;

            fadeStart = lifespan * 0.9f;

            explodeRate = 25f;

            ambientColor = new Vector3(1, 0.3f, 0.1f);

            drawBeforeExplode = true;
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            size = baseSize;

            // With lifespan 2000, this fires once currentLife passes 1500. The flag limits it to a
            // single spawn.
            if (!realAsteroidSpawned && currentLife > lifespan * 0.75f)
            {
                realAsteroidSpawned = true;

                sourcePlanet.currentSystem.BackgroundPlane2.AddNebulaCluster(game, game.Content, game.GraphicsDevice, Vector3.Zero + sourcePlanet.position, Vector3.Zero, new Vector3(planetSize * 1250f, planetSize * 250f, planetSize * 1250f), new Vector2(planetSize * 30f, planetSize * 50f), (int)(4f * sizeRatio3), 1f, 3);
            }

            base.Update(gameTime);

            size = baseSize;

            effectAlpha = 1f;

        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
    }
}
