/*
 * Spawns a building's destruction explosion as a batch of sprite effects appended to
 * game1.ActiveSpriteEffects, then plays one sound. The scale comes from the building's
 * supportingModules count: its square root boosts particle counts and lifespans, and the square
 * root of that boosts explode rates. The particleQuality setting picks the base counts. The star
 * and flat-cone layers always spawn, while the other visual layers spawn only within
 * effectsViewSlider of the camera. Each effect is added first and then configured through the last
 * list index, so the lifespan and explodeRate multipliers scale whatever the effect already holds
 * after its own Initialize.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class BuildingExplosionEffect : ExplosionEffects
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, GameObject sourceObject)
        {

            if (sourceObject.typeOfObject == "CommandShip")
            {
                // Command ships get no effects and no sound from here.
                return;
            }

            // Any other source object must be a BuildingModule, or this cast throws
            // InvalidCastException.
            BuildingModule theShip = (BuildingModule)sourceObject;
            float sizeOnDestroyed = theShip.supportingModules.Count;
            if (sourceObject.typeOfObject == "CommandCenter")
            {
                // A CommandCenter always uses a fixed size of 7, whatever its module count.
                sizeOnDestroyed = 7;
            }
            
            if (sizeOnDestroyed < 1)
            {
                // With zero supporting modules the size clamps to 1, so both boosts become 1
                // instead of shrinking the effect to nothing.
                sizeOnDestroyed = 1;
            }
            // Example: 4 modules give an area boost of 2 and a lifespan boost of about 1.414, and
            // a CommandCenter's 7 gives about 2.646 and 1.627.
            float areaIncreaseBoostOnSize = (float)Math.Sqrt(sizeOnDestroyed);
            float lifespanBoostOnSize = (float)Math.Sqrt(areaIncreaseBoostOnSize);

            
            float distFromCamera = Vector3.Distance(sourceObject.position, game1.cameraPosition);

            Random generator = new Random(game1.RandomSeed());


            Vector3 effectRotation = new Vector3(0, 0, 0);
            Vector3 effectOffset = new Vector3(0, 0, 0);
            float areaCoverage = 10f;
            Vector3 normalizedDirection = new Vector3(1, 0, 0);
            float effectSpeedBase = generator.Next(10, 40);
            float numberThingsBase = 1f;
            float numberThingsFraction = 1f;

            // Quality 0 to 3 maps to a base count of 1 to 4 and fractions of 1.1, 1.41, 1.73 and
            // 2. Any other setting value keeps the defaults of 1 and 1.
            if (game1.gameSettings.particleQuality == 0)
            {
                numberThingsBase = 1f;
                numberThingsFraction = 1.1f;

            }
            if (game1.gameSettings.particleQuality == 1)
            {
                numberThingsBase = 2f;
                numberThingsFraction = 1.41f;
            }
            if (game1.gameSettings.particleQuality == 2)
            {
                numberThingsBase = 3f;
                numberThingsFraction = 1.73f;
            }
            if (game1.gameSettings.particleQuality == 3)
            {
                numberThingsBase = 4f;
                numberThingsFraction = 2f;
            }
            // Example: quality 2 with 4 modules gives a base of 6 and a fraction of about 3.46.
            numberThingsBase *= areaIncreaseBoostOnSize;
            numberThingsFraction *= areaIncreaseBoostOnSize;
            // The layer spawns only when the camera is closer than effectsViewSlider, or when the
            // slider is at 4000000 or more, which ignores distance altogether.
            if ((distFromCamera < game1.gameSettings.effectsViewSlider) || (game1.gameSettings.effectsViewSlider >= 4000000))
            {
                // The int counter is compared with a float, so the loop runs the ceiling of 5
                // times base: a base of 2.646 gives 13.23, which means 14 particles.
                for (int i = 0; i < (float)(5f * (float)numberThingsBase); i++)
                {
                    effectRotation = new Vector3(generator.Next(0, 360), generator.Next(0, 360), generator.Next(0, 360));
                    // Random components in -360 to 359 on each axis, once normalized, give a
                    // random unit direction.
                    normalizedDirection.X = generator.Next(-360, 360);
                    normalizedDirection.Y = generator.Next(-360, 360);
                    normalizedDirection.Z = generator.Next(-360, 360);
                    normalizedDirection.Normalize();
                    // Example: a fraction of 2 and a roll of 20 give a speed of 2 × 20 × 0.25 =
                    // 10.
                    effectSpeedBase = numberThingsFraction * (float)generator.Next(0, 30) * 0.25f;

                    SpriteEffectExplosion2 spriteEffect = new SpriteEffectExplosion2();
                    game1.ActiveSpriteEffects.Add(spriteEffect);
                    // Every index of Count - 1 here refers to the effect just added on the line
                    // above.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectOffset, effectRotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.15f * areaIncreaseBoostOnSize;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 12f * lifespanBoostOnSize;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeedBase;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = normalizedDirection;
                    // Higher quality spawns more particles but makes each one fainter, so a
                    // fraction of 2 gives an alpha of 0.5.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1f / numberThingsFraction;
                }
            }
            //The star

            for (int i = 0; i < 6; i++)
            {
                normalizedDirection.X = generator.Next(-360, 360);
                normalizedDirection.Y = generator.Next(-360, 360);
                normalizedDirection.Z = generator.Next(-360, 360);
                normalizedDirection.Normalize();
                // Each ray gets the ceiling of base particles, and only speed and rotation vary
                // within the ray.
                for (int j = 0; j < (float)(numberThingsBase); j++)
                {
                    effectRotation = new Vector3(generator.Next(0, 360), generator.Next(0, 360), generator.Next(0, 360));
                    // Speed scales with base rather than fraction, and the per-particle roll
                    // spreads the particles out along the ray.
                    effectSpeedBase = numberThingsBase * (float)generator.Next(0, 30) * 0.33f;

                    SpriteEffectExplosion3 spriteEffect = new SpriteEffectExplosion3();
                    game1.ActiveSpriteEffects.Add(spriteEffect);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectOffset, effectRotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.6f * areaIncreaseBoostOnSize;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 9f * lifespanBoostOnSize;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeedBase;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = normalizedDirection;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1f / numberThingsFraction;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                    // Above quality 0, each star particle gets a twin with the same rotation,
                    // direction and speed but smaller lifespan and explodeRate multipliers (1.5
                    // and 5 instead of 1.6 and 9).
                    if (game1.gameSettings.particleQuality > 0)
                    {
                        spriteEffect = new SpriteEffectExplosion3();
                        game1.ActiveSpriteEffects.Add(spriteEffect);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectOffset, effectRotation, 0);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f * areaIncreaseBoostOnSize;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 5f * lifespanBoostOnSize;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeedBase;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = normalizedDirection;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1f / numberThingsFraction;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                    }
                }
            }
            if ((distFromCamera < game1.gameSettings.effectsViewSlider) || (game1.gameSettings.effectsViewSlider >= 4000000))
            {
                // The spheres keep zero rotation, and no speed or direction is set for them here.
                // The count is the ceiling of 2 times base.
                effectRotation = new Vector3(0, 0, 0);
                for (int i = 0; i < (float)(2f * (float)numberThingsBase); i++)
                {

                    SpriteEffectSphereExplosion1 spriteEffect = new SpriteEffectSphereExplosion1();
                    game1.ActiveSpriteEffects.Add(spriteEffect);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectOffset, effectRotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= (0.5f * areaIncreaseBoostOnSize);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= (0.5f * lifespanBoostOnSize);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 0.75f / numberThingsFraction;
                }

            }

            

            // Debris streams need both a quality above 0 and the distance check to pass.
            if (game1.gameSettings.particleQuality > 0)
            {
                if ((distFromCamera < game1.gameSettings.effectsViewSlider) || (game1.gameSettings.effectsViewSlider >= 4000000))
                {
                    // The outer loop makes one stream per pass with its own speed of 45 to 89 and
                    // its own direction, and the inner loop fills the stream with the ceiling of 2
                    // times base particles. Example: quality 1 with 1 module gives ceil(7.05) = 8
                    // streams of 4, which is 32 particles.
                    for (int i = 0; i < (float)(5f * numberThingsFraction * lifespanBoostOnSize); i++)
                    {
                        effectSpeedBase = generator.Next(45, 90);
                        normalizedDirection.X = generator.Next(-360, 360);
                        normalizedDirection.Y = generator.Next(-360, 360);
                        normalizedDirection.Z = generator.Next(-360, 360);
                        normalizedDirection.Normalize();
                        for (int j = 0; j < (float)(2f * numberThingsBase); j++)
                        {


                            effectRotation = new Vector3(generator.Next(0, 360), generator.Next(0, 360), generator.Next(0, 360));
                            SpriteEffectExplosion4 spriteEffect = new SpriteEffectExplosion4();
                            game1.ActiveSpriteEffects.Add(spriteEffect);
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectOffset, effectRotation, 0);
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1f * areaIncreaseBoostOnSize;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeedBase;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = normalizedDirection;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 0.75f / numberThingsFraction;
                        }
                    }
                }
            }
            
            



            // The offset and coverage are reset here so the ring stack starts at the building's
            // position.
            effectOffset = new Vector3(0, 0, 0);
            areaCoverage = 2f;

            if ((distFromCamera < game1.gameSettings.effectsViewSlider) || (game1.gameSettings.effectsViewSlider >= 4000000))
            {
                effectRotation = new Vector3(0, 0, 0);
                // The first five rings climb 500 units each (500 to 2500) and grow to sizes 4, 6,
                // 8, 10 and 12. Each ring adds a random amount to the running yaw.
                for (int i = 0; i < 5; i++)
                {

                    effectRotation.Y = effectRotation.Y + generator.Next(0, 360);
                    effectOffset.Y = effectOffset.Y + 500;
                    areaCoverage = areaCoverage + (float)2f;
                    SpriteEffectRingExplosion1 spriteEffect = new SpriteEffectRingExplosion1();
                    game1.ActiveSpriteEffects.Add(spriteEffect);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectOffset, effectRotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = areaCoverage;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                    // The rings are created with explode false and a timeToExplode of 0.2.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.2f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 0.66f * areaIncreaseBoostOnSize;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.2f * lifespanBoostOnSize;
                }
                // The next five rings keep climbing (3000 to 5000) and shrink from the 12 reached
                // above to 10, 8, 6, 4 and 2.
                for (int i = 0; i < 5; i++)
                {

                    effectRotation.Y = effectRotation.Y + generator.Next(0, 360);
                    effectOffset.Y = effectOffset.Y + 500;
                    areaCoverage = areaCoverage - (float)2f;
                    SpriteEffectRingExplosion1 spriteEffect = new SpriteEffectRingExplosion1();
                    game1.ActiveSpriteEffects.Add(spriteEffect);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + effectOffset, effectRotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = areaCoverage;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.2f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 0.66f * areaIncreaseBoostOnSize;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.2f * lifespanBoostOnSize;
                }
            }
            // Spawns 25 flat cones, with no distance check. The first 18 are set 20 degrees apart,
            // so 18 × 20 covers the full 360, and each draws a random timing value i2 of 0 to 29.
            // The last 7 take a random yaw and use their own index of 18 to 24 as i2.
            for (int i = 0; i < 25; i++)
            {
                Vector3 effectRotation2 = new Vector3(0, generator.Next(0, 360), 0);
                int i2 = i;
                if (i < 18)
                {
                    effectRotation2 = new Vector3(0, i * 20f, 0);
                    i2 = generator.Next(0, 30);
                }
                SpriteEffectFlatCone1 spriteEffect = new SpriteEffectFlatCone1();
                game1.ActiveSpriteEffects.Add(spriteEffect);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                // These cones take their content manager and graphics device from game1 rather
                // than from the method's parameters.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, game1.Content, game1.GraphicsDevice, sourceObject.position, effectRotation2, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = 1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                // Example: an i2 of 20 gives a timeToExplode of 0.2 and a lifespan of 1200.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.1f + (i2 * 0.005f);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = 1000 + i2 * 10;
                // The circle cones scale explodeRate by 0.1, and the others by 0.15 plus a
                // thousandth per index, so index 24 gives 0.174.
                if (i < 18)
                {
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.1f;
                }
                else
                {
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= (0.15f + i * 0.001f);
                }
                // The fade points derive from the lifespan: a lifespan of 1200 gives a fade-in end
                // of 360, a fade-out start of 720 and a fadeStart of 1200. The alpha starts at 0.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeInEnd = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.3f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlpha = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeStart = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOut = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOutStart = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.6f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 0.75f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fractionOfTextureToScroll = -1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].reColor = true;
                // The recolor uses components on a 0 to 255 scale.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color = new Vector3(255f, 125f, 0f);
            }


            //Sounds


            for (int i = 0; i < 1; i++)
            {
                if (generator.Next(0, 100) > 60)
                {
                    // Either branch plays one explosion sound at the building's position, so each
                    // call that gets past the CommandShip check produces exactly one sound.
                    game1.soundController.PlaySoundEffect("Sounds\\SE\\explosion3", sourceObject.position, 1f, 0f, 0, false);
                }
                else
                {
                    game1.soundController.PlaySoundEffect("Sounds\\SE\\explosion3", sourceObject.position, 1f, 0f, 0, false);
                }
            }
            return;
        }
    }
}
