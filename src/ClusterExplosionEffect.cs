/*
 * Spawns a layered explosion made of many sprite effects at a source object's position, then plays
 * one sound. A single Initialize call seeds one Random and picks a sprite-count multiplier and an
 * alpha divisor from the particle-quality setting. It then appends five batches to
 * game1.ActiveSpriteEffects: a burst, a paired base burst, an energy sphere, an extra burst at
 * higher quality, and a column of rings. Four of the batches depend on camera distance. Each
 * sprite is configured right after it is appended by reading the list's last element, so anything
 * that appended to that list in between would receive those settings instead.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
   /// <summary>
   /// All of this explosion's work happens in Initialize; the class keeps no state of its own and
   /// only appends effects to the game's shared list.
   /// </summary>
   public class ClusterExplosionEffect : ExplosionEffects
   {
      /// <summary>
      /// sourceObject is only read here, for its position and currentSystem and for the camera
      /// distance.
      /// </summary>
      public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, GameObject sourceObject)                                        
      {
         // Computed once and reused by all four distance checks below, so camera movement during
         // the call changes nothing.
         float distanceFromCamera = Vector3.Distance(sourceObject.position, game1.cameraPosition);

         // Each call creates one generator seeded by game1.RandomSeed(). Every random choice below
         // draws from it in a fixed order, so a repeated seed repeats the whole explosion roll for
         // roll.
         Random rand = new Random(game1.RandomSeed());

         Vector3 explosionRotation = new Vector3(0, 0, 0);
         Vector3 explosionOffset = new Vector3(0, 0, 0);
         float explosionSize = 10;
         Vector3 explosionDirection = new Vector3(1, 0, 0);
         float explosionSpeed = rand.Next(10, 40);
         float explosionCountMaxTemp = 1;
         float randomRangeMaxTemp = 1;
         // Quality 0 gives a count of 1 and a divisor of 1.1, quality 1 gives 2 and 1.41, quality
         // 2 gives 3 and 1.73, and quality 3 gives 4 and 2.0. Any other value keeps the defaults
         // of 1 and 1. Higher quality spawns more sprites, and baseAlpha divides by the second
         // value so each sprite is fainter.
         if (game1.gameSettings.particleQuality == 0)
         {
            explosionCountMaxTemp = 1;
            randomRangeMaxTemp = 1.1f;
         }
         if (game1.gameSettings.particleQuality == 1)
         {
            explosionCountMaxTemp = 2;
            randomRangeMaxTemp = 1.41f;
         }
         if (game1.gameSettings.particleQuality == 2)
         {
            explosionCountMaxTemp = 3;
            randomRangeMaxTemp = 1.73f;
         }
         if (game1.gameSettings.particleQuality == 3)
         {
            explosionCountMaxTemp = 4;
            randomRangeMaxTemp = 2.0f;
         }

         // Skips this batch when the camera is at or beyond effectsViewSlider, unless the slider
         // is 4,000,000 or more, which lifts the limit. The batch spawns 3 sprites per count step,
         // so quality 2 gives 9.
         if (distanceFromCamera < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000.0f)
         {
            //main single part explosion
            for (int i = 0; i < 3*explosionCountMaxTemp; i++)
            {
               explosionRotation = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
               // Next's upper bound is exclusive, so each axis lies in -360..359. Normalizing
               // keeps only the direction.
               explosionDirection.X = rand.Next(-360, 360);
               explosionDirection.Y = rand.Next(-360, 360);
               explosionDirection.Z = rand.Next(-360, 360);
               explosionDirection.Normalize();
               // Speed scales with the divisor: quality 3 with a roll of 20 gives 2.0 * 20 * 0.25
               // = 10.
               explosionSpeed = randomRangeMaxTemp * rand.Next(0, 30) * 0.25f;

               SpriteEffectExplosion2 ExplodeEffect = new SpriteEffectExplosion2();
               game1.ActiveSpriteEffects.Add(ExplodeEffect);
               // The sprite just added is the list's last element. damage is set before Initialize
               // and every other field after it, so those fields override or scale what the sprite
               // holds once Initialize returns.
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + explosionOffset, explosionRotation, 0);
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.15f;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 12;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = explosionSpeed;
               // Vector3 is a struct, so each sprite keeps its own copy and later rerolls of
               // explosionDirection leave earlier sprites unchanged.
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = explosionDirection;
               // Quality 3 gives 1 / 2.0 = 0.5.
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1.0f / randomRangeMaxTemp;
            }
         }

         //second base explosion
         for (int i = 0; i < 4; i++)
         {
            // This batch has no distance check and spawns even for distant explosions. Each of the
            // four outer passes rolls one direction that all sprites in the pass share.
            explosionDirection.X = rand.Next(-360, 360);
            explosionDirection.Y = rand.Next(-360, 360);
            explosionDirection.Z = rand.Next(-360, 360);
            explosionDirection.Normalize();

            // Per direction this adds count sprites, doubled above quality 0: quality 0 gives 4 in
            // total and quality 3 gives 4 * 4 * 2 = 32.
            for (int n = 0; n < explosionCountMaxTemp; n++)
            {
               explosionRotation = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
               // Uses the count, not the divisor: quality 1 with a roll of 15 gives 2 * 15 * 0.33
               // = 9.9.
               explosionSpeed = explosionCountMaxTemp * rand.Next(0, 30) * 0.33f;

               SpriteEffectExplosion3 ExplodeEffect = new SpriteEffectExplosion3();
               game1.ActiveSpriteEffects.Add(ExplodeEffect);
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + explosionOffset, explosionRotation, 0);
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.6f;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 9;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = explosionSpeed;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = explosionDirection;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1.0f / randomRangeMaxTemp;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].isLowQuality = true;

               // The twin shares rotation, speed and direction with the sprite above. It differs
               // only in its lifespan multiplier (1.5 against 1.6) and its explodeRate multiplier
               // (5 against 9).
               if (game1.gameSettings.particleQuality > 0)
               {
                  ExplodeEffect = new SpriteEffectExplosion3();
                  game1.ActiveSpriteEffects.Add(ExplodeEffect);
                  game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                  game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + explosionOffset, explosionRotation, 0);
                  game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                  game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                  game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                  game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                  game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 5;
                  game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = explosionSpeed;
                  game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = explosionDirection;
                  game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1.0f / randomRangeMaxTemp;
                  game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].isLowQuality = true;
               }
            }
         }


         //energy sphere 
         if (distanceFromCamera < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000.0f)
         {
            // Spheres get zero rotation and no speed or direction from this code. There are 2 per
            // count step, so quality 3 gives 8, and currentLife is reset after Initialize.
            explosionRotation = new Vector3(0, 0, 0);
            for (int i = 0; i < 2 * explosionCountMaxTemp; i++)
            {
               SpriteEffectSphereExplosion1 SphereEffect = new SpriteEffectSphereExplosion1();
               game1.ActiveSpriteEffects.Add(SphereEffect);
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + explosionOffset, explosionRotation, 0);
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 0.5f;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.5f;
               // Fainter than the bursts: quality 1 gives 0.75 / 1.41, about 0.53.
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 0.75f / randomRangeMaxTemp;
            }
         }

         // The extra burst needs quality above 0 and the camera within range.
         if (game1.gameSettings.particleQuality > 0)
         {
            if (distanceFromCamera < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000.0f)
            {          
               // The bound is the float divisor, so tiers 1 to 3 (1.41, 1.73, 2.0) all run i = 0
               // and 1. Each pass rolls one speed in 25..59 and one direction shared by its count
               // sprites, so quality 3 gives 2 * 4 = 8 sprites.
               for (int i = 0; i < 1 * randomRangeMaxTemp; i++)
               {
                  explosionSpeed = rand.Next(25, 60);
                  explosionDirection.X = rand.Next(-360, 360);
                  explosionDirection.Y = rand.Next(-360, 360);
                  explosionDirection.Z = rand.Next(-360, 360);
                  explosionDirection.Normalize();

                  for (int n = 0; n < 1 * explosionCountMaxTemp; n++)
                  {
                     explosionRotation = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
                     SpriteEffectExplosion4 ExplodeEffect = new SpriteEffectExplosion4();
                     game1.ActiveSpriteEffects.Add(ExplodeEffect);
                     game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                     game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + explosionOffset, explosionRotation, 0);
                     game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                     game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                     game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                     game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.0f;
                     game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1;
                     game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                     game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = explosionSpeed;
                     game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = explosionDirection;
                     game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 0.75f / randomRangeMaxTemp;
                  }
               }
            }
         }

         // Resets the offset and size so the rings start at the source point with size 2, whatever
         // was used above.
         explosionRotation = new Vector3(0, 0, 0);
         explosionOffset = new Vector3(0, 0, 0);
         explosionSize = 2;

         // Ten rings are stacked along Y, each 500 units above the last. Sizes run 4, 6, 8, 10, 12
         // at offsets 500 to 2500, then 10, 8, 6, 4, 2 at 3000 to 5000.
         if (distanceFromCamera < game1.gameSettings.effectsViewSlider || game1.gameSettings.effectsViewSlider >= 4000000.0f)
         {
            //main ring
            explosionRotation = new Vector3(0, 0, 0);

            for (int i = 0; i < 5; i++)
            {
               // Yaw accumulates a random 0..359 per ring instead of being rerolled, so each ring
               // turns relative to the one below and the value can pass 360.
               explosionRotation.Y += rand.Next(0, 360);
               explosionOffset.Y += 500;
               explosionSize += 2;
               SpriteEffectRingExplosion1 RingEffect = new SpriteEffectRingExplosion1();
               game1.ActiveSpriteEffects.Add(RingEffect);
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + explosionOffset, explosionRotation, 0);
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = explosionSize;
               // Unlike the other batches, rings start with explode false and a timeToExplode of
               // 0.2, with a shortened lifespan and a reduced explodeRate.
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.2f;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 0.66f;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.2f;
            }

            for (int i = 0; i < 5; i++)
            {
               // The second loop continues from the first loop's rotation, offset and size, which
               // is why the sizes step back down instead of restarting.
               explosionRotation.Y += rand.Next(0, 360);
               explosionOffset.Y += 500;
               explosionSize -= 2;
               SpriteEffectRingExplosion1 RingEffect = new SpriteEffectRingExplosion1();
               game1.ActiveSpriteEffects.Add(RingEffect);
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + explosionOffset, explosionRotation, 0);
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = explosionSize;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.2f;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 0.66f;
               game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.2f;
            }
         }

         //main explosion sound
         for (int i = 0; i < 1; i++)
         {
            // This is the last draw from rand. The sound plays at the source position with no
            // camera-distance check.
            if ((rand.Next(0, 100) > 60))
            {
               game1.soundController.PlaySoundEffect("Sounds\\SE\\explosion3", sourceObject.position, 1.0f, 0, 0, false);
            }
            else
            {
               game1.soundController.PlaySoundEffect("Sounds\\SE\\explosion3", sourceObject.position, 1.0f, 0, 0, false);
            }
         }
      }
   }
}
