/*
 * Emits one step of a super missile's exhaust. Each call adds a burst of SpriteEffectExplosion2
 * puffs and a plume of SpriteEffectExplosion4 puffs, spaced back along the line from
 * sourceObject.position towards lastPosition. The particle quality setting fixes how many puffs
 * each part gets and how faint they are. The camera distance decides whether the burst is spawned,
 * but the plume is spawned on every call.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Spawns the engine-trail particles for a super missile, built like the cluster missile's
    /// trail but heavier: a burst of SpriteEffectExplosion2 puffs and a long, slow plume of
    /// SpriteEffectExplosion4 puffs behind the missile.
    /// </summary>
    public class SuperMissileEngineEffect : ExplosionEffects
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, GameObject sourceObject)
        {
            float cameraDistance = Vector3.Distance(sourceObject.position, game1.cameraPosition);

            // Rotations, directions and speeds all come from this generator, seeded by
            // game1.RandomSeed().
            Random randd = new Random(game1.RandomSeed());

            Vector3 effectRotation = new Vector3(0, 0, 0);
            Vector3 effectFinalPosition = new Vector3(0, 0, 0);
            Vector3 effectDirection = new Vector3(1, 0, 0);
            float effectSpeed = 0;

            // multRatio sets how many puffs are spawned (1 to 4) and particleMult divides their
            // alpha, so more puffs are drawn fainter.
            float multRatio = 1;
            // Quality values outside 0 to 3 keep multRatio 1 and particleMult 1, so the puffs are
            // drawn at full alpha.
            float particleMult = 1;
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
                // At quality 3, the burst and the plume each get 8 puffs, each drawn at baseAlpha
                // 1 / 2 = 0.5.
                particleMult = 2f;
            }

            // Puffs are spaced along this frame's movement, stepping back from the missile.
            Vector3 ParticleDistance = ((sourceObject.position - sourceObject.lastPosition));
            // Spacing is this frame's movement times 5 divided by multRatio. It is 5 times the
            // movement at quality 0 and 1.25 times at quality 3, so the burst spans 5 to 8.75
            // frames of travel. A missile that did not move this frame stacks every puff on its
            // own position.
            ParticleDistance = ParticleDistance / (multRatio * 4);
            ParticleDistance = ParticleDistance * 20;

            // The burst is skipped when the camera is at or beyond effectsViewSlider, unless the
            // slider is at 4000000 or more, which turns the distance check off.
            if (cameraDistance < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000)
            {
                for (int i = 0; i < 2 * multRatio; i++)
                {
                    effectRotation = new Vector3(randd.Next(0, 360), randd.Next(0, 360), randd.Next(0, 360));
                    // Each axis takes an integer from -360 to 359 before normalising, giving each
                    // burst puff its own random unit direction.
                    effectDirection.X = randd.Next(-360, 360);
                    effectDirection.Y = randd.Next(-360, 360);
                    effectDirection.Z = randd.Next(-360, 360);
                    effectDirection.Normalize();
                    // Speeds run from 0 up to 29 × 0.25 × particleMult, for example 14.5 at
                    // quality 3.
                    effectSpeed = particleMult * randd.Next(0, 30) * 0.25f;

                    SpriteEffectExplosion2 newSpriteEffect2 = new SpriteEffectExplosion2();
                    game1.ActiveSpriteEffects.Add(newSpriteEffect2);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0.0f;
                    // Subtracting the offset places the puffs behind the missile, opposite its
                    // latest movement.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position - effectFinalPosition, effectRotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 0.4f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 15;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeed;
                    // Vector3 is a struct, so each effect keeps its own copy even though
                    // effectDirection changes for the next puff.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = effectDirection;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1 / (float)particleMult;
                    effectFinalPosition += ParticleDistance;
                }
            }

            // The plume starts again at the missile and lingers longer than the burst.
            effectFinalPosition = new Vector3(0, 0, 0);
            ParticleDistance = ((sourceObject.position - sourceObject.lastPosition));
            // Dividing by three instead of four spaces plume puffs wider: 20 / 3 ≈ 6.7 frames of
            // movement at quality 0.
            ParticleDistance = ParticleDistance / (multRatio * 3);
            ParticleDistance = ParticleDistance * 20;
            // Two groups of multRatio puffs each; every group shares one random direction picked
            // at its start, while rotation and speed vary per puff.
            for (int i = 0; i < 2; i++)
            {
                effectDirection.X = randd.Next(-360, 360);
                effectDirection.Y = randd.Next(-360, 360);
                effectDirection.Z = randd.Next(-360, 360);
                effectDirection.Normalize();
                for (int j = 0; j < multRatio; j++)
                {
                    effectRotation = new Vector3(randd.Next(0, 360), randd.Next(0, 360), randd.Next(0, 360));
                    // Speed scales with multRatio, not particleMult, reaching up to 29 × 0.2 × 4 =
                    // 23.2 at quality 3.
                    effectSpeed = (multRatio) * randd.Next(0, 30) * 0.2f;

                    SpriteEffectExplosion4 newSpriteEffect4 = new SpriteEffectExplosion4();
                    game1.ActiveSpriteEffects.Add(newSpriteEffect4);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0.0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position - effectFinalPosition, effectRotation, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 0.5f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 10;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = effectSpeed;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = effectDirection;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1 / (float)particleMult;
                    // Only the plume puffs set isLowQuality; the burst puffs keep their default.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].isLowQuality = true;
                    // The offset keeps accumulating across both groups, so the second group
                    // continues the line behind the first instead of restarting at the missile.
                    effectFinalPosition += ParticleDistance;
                }
            }
        }
    }
}
