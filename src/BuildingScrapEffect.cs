/*
 * Spawns flying scrap metal when a building is destroyed. It spawns three pieces per supporting
 * module, a CommandCenter counts as 7, and any building counts as at least 1. Each piece gets a
 * random speed, a flattened direction, a random rotation, a randomly delayed start and a stretched
 * lifespan, and is appended to game1.ActiveSpriteEffects. No camera-distance or particle-quality
 * check applies, and command ships spawn nothing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class BuildingScrapEffect : ExplosionEffects
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, GameObject sourceObject)
        {

            Random generator = new Random(game1.RandomSeed());


            Vector3 effectRotation = new Vector3(0, 0, 0);
            Vector3 effectOffset = new Vector3(0, 0, 0);
            Vector3 normalizedDirection = new Vector3(1, 0, 0);
            float effectSpeedBase = generator.Next(10, 40);
            
            if (sourceObject.typeOfObject == "CommandShip")
            {
                return;
            }
            else
            {
                // Any source object that is not a command ship must be a BuildingModule, or this
                // cast throws.
                BuildingModule theShip = (BuildingModule)sourceObject;
                float sizeOnDestroyed = theShip.supportingModules.Count;
                if (sourceObject.typeOfObject == "CommandCenter")
                {
                    sizeOnDestroyed = 7;
                }

                if (sizeOnDestroyed < 1)
                {
                    sizeOnDestroyed = 1;
                }
                float areaIncreaseBoostOnSize = (float)Math.Sqrt(sizeOnDestroyed);
                float lifespanBoostOnSize = (float)Math.Sqrt(areaIncreaseBoostOnSize);

                

                // Example: 4 modules give 12 pieces and a CommandCenter gives 21. The float bound
                // takes the ceiling, but it is already whole here.
                for (int i = 0; i < (float)(3f * (float)sizeOnDestroyed); i++)
                {
                    effectSpeedBase = generator.Next(5, 20);
                    normalizedDirection.X = generator.Next(-360, 360);
                    // Halving Y before normalizing flattens the spread, so (100,200,0) becomes
                    // (100,100,0) before it is scaled to unit length.
                    normalizedDirection.Y = generator.Next(-360, 360) * 0.5f;
                    normalizedDirection.Z = generator.Next(-360, 360);
                    normalizedDirection.Normalize();
                    effectRotation = new Vector3(generator.Next(0, 360), generator.Next(0, 360), generator.Next(0, 360));

                    SpriteEffectScrapMetal1 spriteEffect = new SpriteEffectScrapMetal1();
                    game1.ActiveSpriteEffects.Add(spriteEffect);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectOffset, effectRotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                    // The rolls of 1 to 19 give delays from 0.2625 to 0.4875.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.25f + generator.Next(1, 20) / 80f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                    // Example: a roll of 10 with a lifespan boost of 1.414 multiplies the lifespan
                    // by 1 + 0.5 × 1.414 ≈ 1.707.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= (1f + (generator.Next(1, 20) / 20f) * lifespanBoostOnSize);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeedBase;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = normalizedDirection;
                    // Each piece ends up at two thirds of the size it has after Initialize.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size *= 0.666f;
                }
            }
        }
    }
}
