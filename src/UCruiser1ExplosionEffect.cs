/*
 * Builds a staged explosion around sourceObject. Initialize first plays one sound. It then adds
 * hull pieces, fireballs, sparkles, sphere and ring effects and shrapnel to
 * game1.ActiveSpriteEffects, and ends by requesting a second sound five times. Each new effect is
 * appended to the list and then edited through the list's last element. damage and the piece's
 * debrisType are set before the effect's Initialize runs, and every other field is set after it.
 * Most positions are fixed local offsets, scaled by 100 times sourceObject.size and turned by one
 * matrix built from unitRotation. One seeded Random drives every heading, speed and spin, and
 * timeToExplode values between 0.1 and 1.55 spread the effects out.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class UCruiser1ExplosionEffect : ExplosionEffects
    {

        /// <summary>
        /// Each call adds 424 effects: 10 SpriteEffectUCruiser1Debris pieces, 26 immediate
        /// fireballs and sparkles, 63 effects along the local X axis, 13 at the front offset, 2
        /// spheres, 300 shrapnel pieces and 10 rings. sourceObject's position, size and
        /// currentSystem are read throughout. unitRotation is read but never written here, so
        /// whatever it holds at call time sets the orientation of every hull offset.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, GameObject sourceObject)
        {
            // Seeding from game1.RandomSeed() gives the same directions, speeds and spins for two
            // calls that receive the same seed. Every random draw below comes from this one
            // instance, so adding, removing or reordering a draw shifts all the values drawn after
            // it.
            Random random = new Random(game1.RandomSeed());

            Vector3 operatedPosition = new Vector3(0,0,0);
            Vector3 direction = new Vector3(0, 0, 0);
            Vector3 newDirection = new Vector3(1, 0, 0);
            // Shared loop counter. Every loop that uses it starts it again at zero, so no loop
            // depends on where the previous one stopped.
            int iter;
            float speed = 10;
            float explosionSize=10;
            Matrix unitMatrix;

            speed = random.Next(10, 40);
            // The body runs exactly once, so the opening sound is requested at the object's
            // position before any visual effect is created.
            for (iter = 0; iter < 1; iter++)
            {
                game1.soundController.PlaySoundEffect("Sounds\\SE\\explosion3", sourceObject.position, 1, 0f, 5,false);
            }

            //front asteroid blasts
            speed = random.Next(4, 7);
            // Random.Next excludes its upper bound, so each component is an integer from -360 to
            // 359. Halving X and Z while keeping Y at full range tilts this first piece's heading
            // toward the vertical. Example: draws 200, -100, 300 give (100, -100, 150) before
            // normalizing.
            newDirection.X = (float)random.Next(-360, 360)*0.5f;
            newDirection.Y = (float)random.Next(-360, 360);
            newDirection.Z = (float)random.Next(-360, 360)*0.5f;
            // After Normalize the heading has unit length, so how fast the piece moves is carried
            // only by the separate speed value assigned further down.
            newDirection.Normalize();
            // Adding pi to the Y component adds a half turn to the object's rotation. Nothing
            // reassigns direction until the first fireball loop, so this half-turned value is
            // passed to every debris Initialize call.
            direction = unitRotation + new Vector3(0, (float)Math.PI, 0);
            // CreateFromYawPitchRoll takes yaw, pitch and roll, so Y is used as yaw, X as pitch
            // and Z as roll. This matrix is built once and reused for every hull offset in the
            // method, including the later fireball, sphere and shrapnel positions. Example: with
            // unitRotation zero it is a half turn about Y, mapping (x, y, z) to about (-x, y, -z).
            unitMatrix = Matrix.CreateFromYawPitchRoll(direction.Y, direction.X, direction.Z);
            SpriteEffectUCruiser1Debris debris = new SpriteEffectUCruiser1Debris();
            // Hull offsets are written in small local units and multiplied by 100 and by
            // sourceObject.size. Example: size 1 gives (-2177.9, 136.2, 0). With zero unitRotation
            // the half-turn matrix moves it to about (2177.9, 136.2, 0) from
            // sourceObject.position.
            operatedPosition = new Vector3(-21.779f, 1.362f, 0) * 100 * sourceObject.size;
            // Only the offset is rotated. The object's position is added afterwards, in the
            // Initialize call, so the spawn point stays at the same place on the hull however the
            // object is turned.
            operatedPosition = Vector3.Transform(operatedPosition, unitMatrix);
            // debrisType is chosen before the effect is added and initialized, so Initialize
            // already sees it. Across the method the pieces use types 0 to 8, with type 8 given to
            // both of the last two.
            debris.debrisType = 0;
            // Because every later line reaches the new effect as the list's last element, nothing
            // may add to game1.ActiveSpriteEffects between this Add and the final assignment of
            // the block.
            game1.ActiveSpriteEffects.Add(debris);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
            // Initialize receives the world spawn point (object position plus rotated offset), the
            // half-turned direction and 0. Any field written after this line replaces the value
            // Initialize left in it.
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1,content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
            // currentSystem, counter and currentLife are written after Initialize, so the piece
            // starts in the source object's currentSystem with both counters at zero.
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
            // The lifespan and explodeRate lines multiply whatever the effect holds after
            // Initialize, so they scale that type's own values rather than setting absolute ones.
            // A factor of 1 leaves the value unchanged. Later pieces use 1.15, 1.25 and 1.5.
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
            // The draw above gives 4, 5 or 6, because the upper bound of Next is excluded. This
            // first piece uses the value in full, while the next three halve theirs.
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
            // This heading stays in world axes. Unlike the paired pieces further down, it is never
            // passed through unitMatrix, so it does not follow the object's rotation.
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = newDirection;
            // directionRadians gets the plain unitRotation, while Initialize above received the
            // half-turned direction.
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].directionRadians = unitRotation;


            //front asteroid blasts
            speed = random.Next(4, 7);
            // Here Y is halved instead of X and Z, so this piece and the next two get flatter
            // headings than the first. Example: draws 300, 200, -100 give (300, 100, -100) before
            // normalizing.
            newDirection.X = (float)random.Next(-360, 360);
            newDirection.Y = (float)random.Next(-360, 360) * 0.5f;
            newDirection.Z = (float)random.Next(-360, 360);
            newDirection.Normalize();
            debris = new SpriteEffectUCruiser1Debris();
            // Offset (17.817, 2.452, 0) lies at the opposite end of the local X axis from the
            // first piece, scaled and turned by the same unitMatrix.
            operatedPosition = new Vector3(17.817f, 2.452f, 0) * 100 * sourceObject.size;
            operatedPosition = Vector3.Transform(operatedPosition, unitMatrix);
            debris.debrisType = 1;
            game1.ActiveSpriteEffects.Add(debris);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1,content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
            // Type 1 lives 1.15 times its default. Its speed is half of 4 to 6, giving 2, 2.5 or
            // 3.
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.15f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed * 0.5f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = newDirection;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].directionRadians = unitRotation;


            //middle asteroid blasts
            speed = random.Next(3, 6);
            newDirection.X = (float)random.Next(-360, 360);
            newDirection.Y = (float)random.Next(-360, 360) * 0.5f;
            newDirection.Z = (float)random.Next(-360, 360);
            newDirection.Normalize();
            debris = new SpriteEffectUCruiser1Debris();
            // Offset (-4.634, 2.962, 0) falls between the first two along local X.
            operatedPosition = new Vector3(-4.634f, 2.962f, 0) * 100 * sourceObject.size;
            operatedPosition = Vector3.Transform(operatedPosition, unitMatrix);
            debris.debrisType = 2;
            game1.ActiveSpriteEffects.Add(debris);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1,content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
            // Type 2 gets the longest lifespan of these four single pieces, 1.25 times its
            // default. Its speed is half of a draw from 3 to 5, giving 1.5 to 2.5.
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed * 0.5f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = newDirection;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].directionRadians = unitRotation;


            //rear asteroid blasts
            speed = random.Next(4, 7);
            newDirection.X = (float)random.Next(-360, 360);
            newDirection.Y = (float)random.Next(-360, 360) * 0.5f;
            newDirection.Z = (float)random.Next(-360, 360);
            newDirection.Normalize();
            debris = new SpriteEffectUCruiser1Debris();
            // Offset (24.86, -1.387, 0) is the farthest point along local +X used by any piece.
            // Its heading and its speed of 2 to 3 are built as for the two pieces before it.
            operatedPosition = new Vector3(24.86f, -1.387f, 0) * 100 * sourceObject.size;
            operatedPosition = Vector3.Transform(operatedPosition, unitMatrix);
            // Type 5 is given here, so the single pieces use types 0, 1, 2 and 5, and the paired
            // loops below take 6, 7, 3, 4 and 8.
            debris.debrisType = 5;
            game1.ActiveSpriteEffects.Add(debris);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1,content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.15f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed * 0.5f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = newDirection;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].directionRadians = unitRotation;


            //asteroid blasts
            for (iter = 0; iter < 2; iter++)
            {
                // Paired pieces at mirrored offsets: iteration 0 takes the local -Z side and
                // iteration 1 the +Z side. speed is 3 or 4 and, unlike the single pieces, is used
                // unhalved.
                speed = random.Next(3, 5);
                debris = new SpriteEffectUCruiser1Debris();
                // The effect is added before its type is known. debrisType is still set inside
                // each branch before that branch calls Initialize.
                game1.ActiveSpriteEffects.Add(debris);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                if (iter == 0)
                {
                    newDirection.X = (float)random.Next(-360, 360);
                    newDirection.Y = (float)random.Next(-360, 360) * 0.5f;
                    // Limiting Z to -360 through -1 for iteration 0 (and 0 through 359 for
                    // iteration 1) puts the random heading on the same local side as the piece's
                    // offset before rotation.
                    newDirection.Z = (float)random.Next(-360, 0);
                    // These headings are turned by unitMatrix, unlike the four single pieces, so
                    // they follow the object's orientation. Normalize after the turn still leaves
                    // a unit vector, since a pure rotation keeps length.
                    newDirection = Vector3.Transform(newDirection, unitMatrix);
                    newDirection.Normalize();
                    debris.debrisType = 6;
                    // (0.79, -0.653, -5.443) and its +Z twin below mirror each other across the
                    // local XY plane.
                    operatedPosition = new Vector3(0.79f, -0.653f, -5.443f) * 100 * sourceObject.size;
                    operatedPosition = Vector3.Transform(operatedPosition, unitMatrix);
                    // The direction passed here is still the half-turned rotation from the start
                    // of the method, not the random heading just built.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1,content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                }
                else
                {
                    newDirection.X = (float)random.Next(-360, 360);
                    newDirection.Y = (float)random.Next(-360, 360) * 0.5f;
                    newDirection.Z = (float)random.Next(0, 360);
                    newDirection = Vector3.Transform(newDirection, unitMatrix);
                    newDirection.Normalize();
                    debris.debrisType = 7;
                    operatedPosition = new Vector3(0.79f, -0.653f, 5.443f) * 100 * sourceObject.size;
                    operatedPosition = Vector3.Transform(operatedPosition, unitMatrix);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1,content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                }
                // Adds the unit vector pointing from the object's centre to the spawn point onto
                // the random heading, then normalizes again, so the piece leans away from the
                // centre. Example: heading (1, 0, 0) plus outward (0, 0, -1) gives (1, 0, -1),
                // normalized to about (0.707, 0, -0.707).
                Vector3 temp3 = operatedPosition;
                temp3.Normalize();
                newDirection += temp3;
                newDirection.Normalize();



                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                // Every paired piece lives 1.5 times its default, longer than any of the four
                // single pieces.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = newDirection;
                // Adding a zero vector leaves directionRadians equal to unitRotation, the same as
                // for the single pieces.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].directionRadians = unitRotation + new Vector3(0, 0, 0);
            }

            //rear engine blasts
            for (iter = 0; iter < 2; iter++)
            {
                // Same pairing and outward lean as the loop above, here for types 3 and 4 at the
                // two rear points, again with speed 3 or 4.
                speed = random.Next(3, 5);
                debris = new SpriteEffectUCruiser1Debris();
                game1.ActiveSpriteEffects.Add(debris);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                if (iter == 0)
                {
                    newDirection.X = (float)random.Next(-360, 360);
                    newDirection.Y = (float)random.Next(-360, 360) * 0.5f;
                    newDirection.Z = (float)random.Next(-360, 0);
                    newDirection = Vector3.Transform(newDirection, unitMatrix);
                    newDirection.Normalize();
                    debris.debrisType = 3;
                    // (-28.537, -2.572, -8.254) and its +Z twin are the rear points. The rear
                    // fireball clusters further down reuse these same two offsets.
                    operatedPosition = new Vector3(-28.537f, -2.572f, -8.254f) * 100 * sourceObject.size;
                    operatedPosition = Vector3.Transform(operatedPosition, unitMatrix);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1,content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                }
                else
                {
                    newDirection.X = (float)random.Next(-360, 360);
                    newDirection.Y = (float)random.Next(-360, 360) * 0.5f;
                    newDirection.Z = (float)random.Next(0, 360);
                    newDirection = Vector3.Transform(newDirection, unitMatrix);
                    newDirection.Normalize();
                    debris.debrisType = 4;
                    operatedPosition = new Vector3(-28.537f, -2.572f, 8.254f) * 100 * sourceObject.size;
                    operatedPosition = Vector3.Transform(operatedPosition, unitMatrix);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1,content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                }
                // Outward lean as above, here pointing away from the rear points.
                Vector3 temp4 = operatedPosition;
                temp4.Normalize();
                newDirection += temp4;
                newDirection.Normalize();



                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = newDirection;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].directionRadians = unitRotation + new Vector3(0, 0, 0);
            }


            //medal blasts
            for (iter = 0; iter < 2; iter++)
            {
                // Both pieces in this loop use debrisType 8 and sit above the local X axis, at X
                // -14 and X -17.
                speed = random.Next(3, 5);
                debris = new SpriteEffectUCruiser1Debris();
                game1.ActiveSpriteEffects.Add(debris);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                if (iter == 0)
                {
                    // Next(360, 360) has equal bounds and returns 360, so this heading is fixed at
                    // (180, 360, 180) before rotation. Example: with zero unitRotation the
                    // half-turn gives (-180, 360, -180), about (-0.408, 0.816, -0.408) after
                    // normalizing.
                    newDirection.X = (float)random.Next(360, 360) * 0.5f;
                    newDirection.Y = (float)random.Next(360, 360);
                    newDirection.Z = (float)random.Next(360, 360) * 0.5f;
                    newDirection = Vector3.Transform(newDirection, unitMatrix);
                    newDirection.Normalize();
                    debris.debrisType = 8;
                    // The arithmetic 4.0f+0.0f and 0.0f*0 leaves the offset at (-14, 4, 0). The
                    // else branch differs only in X, -17.
                    operatedPosition = new Vector3(-14.0f, 4.0f+0.0f, 0.0f*0) * 100 * sourceObject.size;
                    operatedPosition = Vector3.Transform(operatedPosition, unitMatrix);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1,content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                }
                else
                {
                    newDirection.X = (float)random.Next(360, 360) * 0.5f;
                    newDirection.Y = (float)random.Next(360, 360);
                    newDirection.Z = (float)random.Next(360, 360) * 0.5f;
                    newDirection = Vector3.Transform(newDirection, unitMatrix);
                    newDirection.Normalize();
                    debris.debrisType = 8;
                    operatedPosition = new Vector3(-17.0f, 4.0f+0.0f, 0.0f*0) * 100 * sourceObject.size;
                    operatedPosition = Vector3.Transform(operatedPosition, unitMatrix);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1,content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                }
                // Both pieces start from the same fixed heading, so this outward lean, taken from
                // their different offsets, is the only thing that separates their flight
                // directions.
                Vector3 temp6 = operatedPosition;
                temp6.Normalize();
                newDirection += temp6;
                newDirection.Normalize();



                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = newDirection;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].directionRadians = unitRotation + new Vector3(0, 0, 0);
            }



            //explosion locations
            operatedPosition = new Vector3(0, 0, 0);

            //main sprites
            SpriteEffectExplosion2 sparkle;
            // Six SpriteEffectExplosion2 effects at the object's centre, because operatedPosition
            // was just reset to zero. Each has explode true and no timeToExplode, a doubled
            // lifespan and explodeRate multiplied by 20.
            for (iter = 0; iter < 6; iter++)
            {
                // From here on direction holds a random rotation per effect, each component from 0
                // to 359, instead of the half-turned unit rotation.
                direction = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                sparkle = new SpriteEffectExplosion2();
                game1.ActiveSpriteEffects.Add(sparkle);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1,content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 2;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
            }


            SpriteEffectExplosion3 explode;
            // These ten SpriteEffectExplosion3 effects draw no new rotation, so all of them use
            // the last direction chosen in the loop above and start at the same centre point. Each
            // gets lifespan times 2.5 and explodeRate times 10.
            for (iter = 0; iter < 10; iter++)
            {
                explode = new SpriteEffectExplosion3();
                game1.ActiveSpriteEffects.Add(explode);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1,content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 2.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 10;
            }


            // Reuses the rear offset of debrisType 3, so five fireballs with fresh random
            // rotations start at that point. The next loop does the same at the debrisType 4
            // offset.
            operatedPosition = new Vector3(-28.537f, -2.572f, -8.254f) * 100 * sourceObject.size;
            operatedPosition = Vector3.Transform(operatedPosition, unitMatrix);
            SpriteEffectExplosion3 explodeRear;
            for (iter = 0; iter < 5; iter++)
            {
                direction = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                explodeRear = new SpriteEffectExplosion3();
                game1.ActiveSpriteEffects.Add(explodeRear);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1,content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 2.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 10;
            }
            operatedPosition = new Vector3(-28.537f, -2.572f, 8.254f) * 100 * sourceObject.size;
            operatedPosition = Vector3.Transform(operatedPosition, unitMatrix);
            SpriteEffectExplosion3 explodeRear2;
            for (iter = 0; iter < 5; iter++)
            {
                direction = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                explodeRear2 = new SpriteEffectExplosion3();
                game1.ActiveSpriteEffects.Add(explodeRear2);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1,content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 2.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 10;
            }




            //explosion locations
            for (int kter = 0; kter < 7; kter++)
            {
                // Seven points run along local X. kter 0 gives 17.817, the X of the debrisType 1
                // offset, and each step subtracts 7, so kter 6 gives -24.183. Y stays 1.362 and Z
                // stays 0 before the usual scaling and rotation.
                operatedPosition = new Vector3(17.817f-kter*7, 1.362f, 0) * 100 * sourceObject.size;
                operatedPosition = Vector3.Transform(operatedPosition, unitMatrix);

                // At each point four pairs are added, and both effects of a pair share one random
                // rotation. Each pair is a SpriteEffectExplosion3 with size 25 and baseAlpha 0.75
                // and a SpriteEffectExplosion2 with size 125 and baseAlpha 0.5.
                for (iter = 0; iter < 4; iter++)
                {
                    direction = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                    explodeRear2 = new SpriteEffectExplosion3();
                    game1.ActiveSpriteEffects.Add(explodeRear2);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 4;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 10;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                    // explode is false, and timeToExplode grows by 0.2 per point: 0.25 at kter 0,
                    // 0.45 at kter 1, up to 1.45 at kter 6. Each point along the hull therefore
                    // gets a later delay than the point before it, from the +X end toward -X.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.25f+kter*0.2f;
                    // size and baseAlpha are written after Initialize, so these fixed values
                    // replace whatever Initialize set.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = 25;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 0.75f;

                    sparkle = new SpriteEffectExplosion2();
                    game1.ActiveSpriteEffects.Add(sparkle);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 2;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                    // The sparkle's delay is always 0.1 above that of the fireball at the same
                    // point: 0.35 at kter 0, up to 1.55 at kter 6.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.35f + kter * 0.2f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = 125;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;

                }


                //shockwave
                SpriteEffectSphereExplosion1 shockwaveSphere = new SpriteEffectSphereExplosion1();
                // One SpriteEffectSphereExplosion1 per point, outside the inner loop, so seven in
                // all. It takes the rotation left by the last inner iteration and the fireball's
                // delay of 0.25 + kter × 0.2. Its explodeRate is halved and its lifespan is left
                // alone.
                game1.ActiveSpriteEffects.Add(shockwaveSphere);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.25f + kter*0.2f;
            }

            // Back to the front offset of debrisType 0. The seven fireballs, six sparkles and one
            // sphere that follow all start here with timeToExplode 0.75, between the delays of
            // kter 2 (0.65) and kter 3 (0.85) in the chain.
            operatedPosition = new Vector3(-21.779f, 1.362f, 0) * 100 * sourceObject.size;
            operatedPosition = Vector3.Transform(operatedPosition, unitMatrix);

            for (iter = 0; iter < 7; iter++)
            {
                direction = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                explodeRear2 = new SpriteEffectExplosion3();
                game1.ActiveSpriteEffects.Add(explodeRear2);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 2;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                // These seven fireballs each get their own random rotation, a doubled lifespan and
                // explodeRate times 20.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.75f;
            }


            //final clean up bursts now
            SpriteEffectExplosion2 sparkle2;
            for (iter = 0; iter < 6; iter++)
            {
                direction = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                sparkle2 = new SpriteEffectExplosion2();
                game1.ActiveSpriteEffects.Add(sparkle2);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 2;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 15;
                // explode was written true four lines up and is written false here. The later
                // assignment is the one that stays, so these sparkles also end with explode false
                // and a delay of 0.75.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.75f;
            }


            //volumetric shockwaves
            direction = new Vector3(0, 0, 0);
            // The direction was just zeroed and operatedPosition still holds the front offset, so
            // this sphere sits at the same point as the bursts just above. Its lifespan and
            // explodeRate stay as Initialize left them.
            SpriteEffectSphereExplosion1 sphereExplosion2;
            sphereExplosion2 = new SpriteEffectSphereExplosion1();
            game1.ActiveSpriteEffects.Add(sphereExplosion2);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
            // As with the sparkles, this false overwrites the true set three lines up, so the
            // sphere keeps explode false with a delay of 0.75.
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.75f;


            //++big expanding middle one
            operatedPosition = new Vector3(0, 0, 0);
            // This second sphere is centred on the object. It keeps explode true and is given no
            // timeToExplode, unlike the front sphere.
            direction = new Vector3(0, 0, 0);
            sphereExplosion2 = new SpriteEffectSphereExplosion1();
            game1.ActiveSpriteEffects.Add(sphereExplosion2);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;


            //++shrapnel
            for (int sparkleIter = 0; sparkleIter<100; sparkleIter++)
            {
                // Each of the 100 iterations adds two SpriteEffectExplosion4 pieces at the centre
                // that share one speed (25 to 74) and one unit heading but get separate random
                // rotations. This makes 200 pieces on 100 headings.
                speed = random.Next(25, 75);
                newDirection.X = (float)random.Next(-360, 360);
                newDirection.Y = (float)random.Next(-360, 360);
                newDirection.Z = (float)random.Next(-360, 360);
                newDirection.Normalize();

                //randomly initialize
                direction = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                SpriteEffectExplosion4 sparkle3 = new SpriteEffectExplosion4();
                game1.ActiveSpriteEffects.Add(sparkle3);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                // A delay of 0.1 is the smallest in the method, ahead of the first chain point at
                // 0.25.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                // lifespan is scaled by 1.25 after Initialize, and currentLife and counter are
                // zeroed so every piece starts fresh.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = newDirection;

                // The second piece of the pair reuses speed and newDirection from the first and
                // draws only a new rotation.
                direction = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                sparkle3 = new SpriteEffectExplosion4();
                game1.ActiveSpriteEffects.Add(sparkle3);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = newDirection;
            }


            //++shrapnel
            operatedPosition = new Vector3(-21.779f, 1.362f, 0) * 100 * sourceObject.size;
            // Shrapnel from the front offset: 25 iterations of two pieces each, so 50 pieces.
            // Their speed runs from 55 to 124, faster than the centre shrapnel, and their delay of
            // 0.75 matches the front bursts above.
            operatedPosition = Vector3.Transform(operatedPosition, unitMatrix);
            for (int sparkleIter = 0; sparkleIter < 25; sparkleIter++)
            {
                speed = random.Next(55, 125);
                newDirection.X = (float)random.Next(-360, 360);
                newDirection.Y = (float)random.Next(-360, 360);
                newDirection.Z = (float)random.Next(-360, 360);
                newDirection.Normalize();

                //randomly initialize
                direction = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                SpriteEffectExplosion4 sparkle3 = new SpriteEffectExplosion4();
                game1.ActiveSpriteEffects.Add(sparkle3);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.75f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = newDirection;

                // As in the centre loop, the second piece shares speed and heading and differs
                // only in its random rotation.
                direction = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                sparkle3 = new SpriteEffectExplosion4();
                game1.ActiveSpriteEffects.Add(sparkle3);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.75f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = newDirection;
            }


            //++shrapnel
            for (int sparkleIter = 0; sparkleIter < 25; sparkleIter++)
            {
                // A third group of 50 pieces at the same speeds, each pair starting at its own
                // random point.
                speed = random.Next(55, 125);
                newDirection.X = (float)random.Next(-360, 360);
                newDirection.Y = (float)random.Next(-360, 360);
                newDirection.Z = (float)random.Next(-360, 360);
                newDirection.Normalize();

                // Each component runs from -10000 to 9999 in world units. It is neither scaled by
                // sourceObject.size nor turned by unitMatrix, so the pairs are spread through a
                // fixed-size cube around the object whatever its size or rotation. Example: draws
                // 5000, -2000, 100 place a pair at the object's position plus (5000, -2000, 100).
                operatedPosition = new Vector3((float)random.Next(-10000, 10000), (float)random.Next(-10000, 10000), (float)random.Next(-10000, 10000));

                //randomly initialize
                direction = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                SpriteEffectExplosion4 sparkle3 = new SpriteEffectExplosion4();
                game1.ActiveSpriteEffects.Add(sparkle3);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.75f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = newDirection;

                direction = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                sparkle3 = new SpriteEffectExplosion4();
                game1.ActiveSpriteEffects.Add(sparkle3);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.75f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = newDirection;
            }

            //++big expanding middle one
            operatedPosition = new Vector3(0, 0, 0);
            // Ten SpriteEffectRingExplosion1 rings stacked along world +Y. explosionSize starts
            // again at 10 here and is changed before each ring is created.
            explosionSize = 10;
            direction = new Vector3(0, 0, 0);
            for (iter = 0; iter < 5; iter++)
            {
                // direction.Y adds one draw from 0 to 359 per ring and is never wrapped. The
                // second loop keeps adding, so after all ten rings it can reach 3590.
                direction.Y = direction.Y + (float)random.Next(0, 360);
                // Offsets rise by 1000 per ring in world Y and are not scaled by sourceObject.size
                // or rotated. This loop uses 1000 through 5000 and the next uses 6000 through
                // 10000.
                operatedPosition.Y = operatedPosition.Y + 1000;
                // The size is incremented before use, so this loop's rings get sizes 15, 20, 25,
                // 30 and 35.
                explosionSize += 5;

                SpriteEffectRingExplosion1 sphereExplosion = new SpriteEffectRingExplosion1();
                game1.ActiveSpriteEffects.Add(sphereExplosion);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                // size is written after Initialize, so the stepped value replaces the ring's own.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = explosionSize;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                // All ten rings share a delay of 0.75, the same as the front bursts.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.75f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0.0f;

            }
            for (iter = 0; iter < 5; iter++)
            {
                direction.Y = direction.Y + (float)random.Next(0, 360);
                operatedPosition.Y = operatedPosition.Y + 1000;
                // Continues from 35 and decrements before use, giving 30, 25, 20, 15 and 10.
                // Across both loops the largest ring, 35, sits at Y 5000 near the middle of the
                // stack.
                explosionSize -= 5;

                SpriteEffectRingExplosion1 sphereExplosion = new SpriteEffectRingExplosion1();
                game1.ActiveSpriteEffects.Add(sphereExplosion);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + operatedPosition, direction, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = explosionSize;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.75f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0.0f;
            }

            // Five identical requests for the explosion2 sound at the object's position. Their
            // fourth argument is 0.75, where the opening sound passed 0.
            for (iter = 0; iter < 5; iter++)
            {
                game1.soundController.PlaySoundEffect("Sounds\\SE\\explosion2", sourceObject.position, 1, 0.75f, 5,false);
            }

        }


    }
}
