/*
 * Lays a short trail of sprite effects behind the source object, spaced along the way it moved
 * since its last position. It reads particleQuality to set a count multiplier (multRatio) and a
 * fade divisor (particleMult). It then spawns a distance-gated group of SpriteEffectExplosion2 and
 * an ungated group of SpriteEffectExplosion3. Each particle is appended to
 * game1.ActiveSpriteEffects, initialized at the source position minus a growing offset, then has
 * its lifespan, explodeRate, speed, direction and baseAlpha adjusted. All randomness comes from
 * one Random seeded by game1.RandomSeed().
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class ClusterMissileEngineEffect : ExplosionEffects
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, GameObject sourceObject)
        {
            float cameraDistance = Vector3.Distance(sourceObject.position, game1.cameraPosition);

            Random randd = new Random(game1.RandomSeed());

            Vector3 effectRotation = new Vector3(0, 0, 0);
            Vector3 effectFinalPosition = new Vector3(0, 0, 0);
            Vector3 effectDirection = new Vector3(1, 0, 0);
            float effectSpeed = randd.Next(10, 40);

            float multRatio = 1;
            float particleMult = 1;

            // Quality levels 0 to 3 give multRatio 1 to 4 and particleMult 1.1, 1.41, 1.73, 2; any
            // other value leaves both at 1.
            if (game1.gameSettings.particleQuality == 0)
            {
                multRatio = 1;
                particleMult = 1.1f;
            }
            if (game1.gameSettings.particleQuality == 1)
            {
                multRatio = 2;
                particleMult = 1.41f;
            }
            if (game1.gameSettings.particleQuality == 2)
            {
                multRatio = 3;
                particleMult = 1.73f;
            }
            if (game1.gameSettings.particleQuality == 3)
            {
                multRatio = 4;
                particleMult = 2f;
            }

            // Step between trail particles: the last movement divided by multRatio * 4, times 20.
            // Moving 40 units at quality 1 gives 40 / 8 * 20 = 100 per step. If the object has not
            // moved, every particle lands on the source position.
            Vector3 ParticleDistance = ((sourceObject.position - sourceObject.lastPosition));
            ParticleDistance = ParticleDistance / (multRatio * 4);
            ParticleDistance = ParticleDistance * 20;

            if (cameraDistance < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000)
            {

                // 2 * multRatio particles (2 to 8). The offset grows after each one, so in the
                // example above they sit 0, 100, 200 and 300 units back.
                for (int i = 0; i < 2 * multRatio; i++)
                {
                    effectRotation = new Vector3(randd.Next(0, 360), randd.Next(0, 360), randd.Next(0, 360));
                    effectDirection.X = randd.Next(-360, 360);
                    effectDirection.Y = randd.Next(-360, 360);
                    effectDirection.Z = randd.Next(-360, 360);
                    effectDirection.Normalize();
                    effectSpeed = particleMult * randd.Next(0, 30) * 0.25f;

                    SpriteEffectExplosion2 newSpriteEffect2 = new SpriteEffectExplosion2();
                    game1.ActiveSpriteEffects.Add(newSpriteEffect2);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0.0f;
                    // Subtracting the offset places each particle against the direction of
                    // movement, behind the object.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position - effectFinalPosition, effectRotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 0.2875f;
                    // Shorter-lived than the frigate burst's particles: lifespan * 0.2875 and
                    // explodeRate * 10.8.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 12 * 0.9f;

                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeed;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = effectDirection;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1 / (float)particleMult;
                    // this makes the particles sent outward.
                    // if you shift it down, then all particles expand down, to make a long plume.
                    effectFinalPosition += ParticleDistance;
                }
            }
            // The second group restarts at the source with a larger step, dividing by multRatio *
            // 3. The 40-unit, quality 1 example gives 40 / 6 * 20 ≈ 133.3.
            effectFinalPosition = new Vector3(0, 0, 0);
            ParticleDistance = (((sourceObject.position - sourceObject.lastPosition)));
            ParticleDistance = ParticleDistance / (multRatio * 3);
            ParticleDistance = ParticleDistance * 20;
            // This group has no camera-distance check. Each outer pass draws one shared direction.
            // The offset advances once per inner iteration, after the optional second particle, so
            // both particles of an iteration share one spot; that gives 2 * multRatio spots in
            // all.
            for (int i = 0; i < 2; i++)
            {
                effectDirection.X = randd.Next(-360, 360);
                effectDirection.Y = randd.Next(-360, 360);
                effectDirection.Z = randd.Next(-360, 360);
                effectDirection.Normalize();
                for (int j = 0; j < multRatio; j++)
                {
                    effectRotation = new Vector3(randd.Next(0, 360), randd.Next(0, 360), randd.Next(0, 360));
                    effectSpeed = (multRatio) * randd.Next(0, 30) * 0.33f;
                    // initialize the new effect.
                    SpriteEffectExplosion3 newSpriteEffect3 = new SpriteEffectExplosion3();
                    game1.ActiveSpriteEffects.Add(newSpriteEffect3);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0.0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position - effectFinalPosition, effectRotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 0.32000002f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 9 * 0.9f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeed;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = effectDirection;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1 / (float)particleMult;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].isLowQuality = true;

                    // When quality is above 0, a second SpriteEffectExplosion3 is added at the
                    // same spot with lifespan * 0.3 and explodeRate * 4.5, instead of 0.32 and
                    // 8.1.
                    if (game1.gameSettings.particleQuality > 0)
                    {
                        // initialize the new effect.
                        newSpriteEffect3 = new SpriteEffectExplosion3();
                        game1.ActiveSpriteEffects.Add(newSpriteEffect3);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0.0f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position - effectFinalPosition, effectRotation, 0);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 0.3f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 4.5f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeed;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = effectDirection;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1 / (float)particleMult;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                    }
                    // this makes the particles sent outward.
                    // if you shift it down, then all particles expand down, to make a long plume.
                    effectFinalPosition += ParticleDistance;
                }
            }
        }


    }
}
