/*
 * Builds one large, timed explosion out of sprite effects for a destroyed object. A single
 * Initialize call plays two sounds and appends 540 configured effects to
 * game1.ActiveSpriteEffects; the loop bounds fix that count. Every effect is placed relative to
 * sourceObject.position and tagged with its currentSystem. Each effect is created, added to the
 * shared list, initialized, and then tuned through the list's last entry, so many settings scale
 * whatever Initialize left there. Effects either start at once (explode true) or wait for
 * timeToExplode, which staggers the show from an immediate core through delayed debris, smoke,
 * rings and cones. A Random seeded from game1.RandomSeed() drives the scatter, and unitRotation
 * orients the glass and the three rings of debris pieces.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using System;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Declares no fields of its own; all of its work happens in the Initialize override, which
    /// reads the unitRotation member as a Vector3 to orient the cockpit pieces and the debris
    /// circles.
    /// </summary>
    public class CCExplosionEffect : ExplosionEffects
    {
        /// <summary>
        /// Spawns the whole explosion in one pass and keeps no handle on what it creates, so all
        /// timing is fixed up front through explode, timeToExplode, lifespan, fades and explodeRate
        /// on each effect. sourceObject supplies position, currentSystem and owner. Most blocks
        /// pass the content and graphicsDevice parameters to each effect's Initialize, while the
        /// glass, cone and first ring blocks pass game1.Content and game1.GraphicsDevice. Nothing
        /// is returned and no failure is reported.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, GameObject sourceObject)
        {
            // All scatter below comes from this one generator. Because it is seeded from
            // game1.RandomSeed(), the same seed and the same sequence of Next and NextDouble calls
            // reproduce the same layout. Adding, removing or reordering any draw anywhere in the
            // method shifts every later value.
            Random random = new Random(game1.RandomSeed());
            // rotation, posOffset, scale, direction and speed are working variables shared by the
            // blocks below. Most blocks reassign them before use, but some deliberately carry
            // values forward, such as the second loop of each ring stack continuing posOffset.Y,
            // scale and rotation.Y from the first.
            Vector3 rotation = new Vector3(0, 0, 0);
            Vector3 posOffset = new Vector3(0, 0, 0);
            float scale = 10;
            Vector3 direction = new Vector3(1, 0, 0);
            float speed = random.Next(10, 40);

            // The opening explosion sound is played once, at the source position, before any
            // effect is created.
            for (int i = 0; i < 1; i++)
            {
                game1.soundController.PlaySoundEffect("Sounds\\SE\\explosion3", sourceObject.position, 1, 0, 5, false);
            }

        // Draws the speed (1 to 9, since Next's upper bound is exclusive) and direction used by
        // the delayed cockpit debris piece. Each component starts in -360..359, and halving Y
        // before Normalize flattens the spread toward the horizontal plane. For example, raw (200,
        // 300, -100) becomes (200, 150, -100) and normalizes to about (0.74, 0.56, -0.37).
        speed = random.Next(1, 10);
            direction.X = random.Next(-360, 360);
            direction.Y = random.Next(-360, 360) * 0.5f;
            direction.Z = random.Next(-360, 360);
            direction.Normalize();

            // Orientation shared by the glass panes and both cockpit debris pieces: the unit's
            // rotation negated, plus a half turn of pi around Y. For unitRotation (0, 0.5, 0) this
            // gives (0, about 2.64, 0).
            rotation = (-unitRotation + new Vector3(0, (float)Math.PI, 0));
            // timeShatterDelay is the timeToExplode of every delayed debris piece, and
            // glassFlyDuration is the lifespan of every immediate debris piece. Numerically 750
            // equals 0.75 on the thousandths scale that smokeTime / 1000 uses further down to turn
            // a lifespan into a timeToExplode.
            float timeShatterDelay = 0.75f;
            float glassFlyDuration = 750;

            // Cockpit Glass
            for (int i = 0; i < 3; i++)
            {
                // Three glass layers share one position and rotation and differ only by pass
                // index. Pass 0 lives 1800 with explodeRate scaled by 0.005. Pass 1 lives 1100
                // with explodeRate zeroed and is given speed 0.05 straight down. Pass 2 lives 1400
                // with explodeRate zeroed.
                SpriteEffectCCGlass1 ss = new SpriteEffectCCGlass1();
                // The effect is added before Initialize, and every later setting goes through
                // ActiveSpriteEffects[Count - 1]. Nothing may be appended to the list between the
                // Add and the last assignment, or the settings land on the wrong effect. The same
                // add-initialize-tune order is used for every effect in the method, and reordering
                // it would change any value that is scaled with *=.
                game1.ActiveSpriteEffects.Add(ss);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, game1.Content, game1.GraphicsDevice, sourceObject.position + posOffset, rotation);
                // All 540 effects receive the source object's currentSystem, so they all belong to
                // the system the object was in when Initialize ran.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = 20;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                // Base lifespan is 800 plus 300 per pass, giving 800, 1100 and 1400. Pass 0 is
                // then raised to 1800 in the branch below, where i * 300 is zero.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = 800 + (i * 300);
                if (i == 0)
                {
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = 1800 + (i * 300);
                    // explodeRate is multiplied rather than assigned, so these factors are
                    // relative to whatever Initialize set: pass 0 keeps half a percent of that
                    // rate.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.005f;
                }
                else if (i == 1)
                {
                    // Passes 1 and 2 end with an explodeRate of exactly zero whatever Initialize
                    // chose. Only pass 1 also receives an explicit speed and a downward direction
                    // (0, -1, 0).
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = 0.05f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = new Vector3(0, -1, 0);
                }
                else
                {
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0f;
                }

                // Fade values are fractions of the final lifespan, so they must come after the
                // lifespan branch. Pass 0 (1800) gets fadeInEnd 18, fadeStart 1800 and
                // fadeOutStart 1260. Pass 1 gives 11, 1100 and 770, and pass 2 gives 14, 1400 and
                // 980. effectAlpha then starts at 0.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeInEnd = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.01f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlpha = 0f;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeStart = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOut = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOutStart = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.7f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 0.3f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fractionOfTextureToScroll = 1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fractionScrollRateIncrease = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].reColor = true;
                // The default tint (100, 255, 225) is on a 0-255 scale, the same scale as the byte
                // R, G and B of the player colour used below.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color = new Vector3(100, 255, 225);
                // Owner tint: if level1 returns PlayerData for sourceObject.owner, its colour
                // replaces the default. When gameSettings.colorReplacement is exactly "On", an
                // ordinal and case-sensitive comparison, the level's replacement colour is used
                // instead. With no PlayerData the default tint stays. The lookup is repeated for
                // each of the three panes.
                PlayerData playerData = game1.level1.getPlayerData(sourceObject.owner);
                if (playerData != null)
                {
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color = new Vector3(playerData.color.R, playerData.color.G, playerData.color.B);
                    if (game1.gameSettings.colorReplacement == "On")
                    {
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color = game1.level1.GetReplacementColorV(game1, playerData);
                    }
                }
            }
            // Debris #1
            SpriteEffectCCDebris ds = new SpriteEffectCCDebris();
            // First of two cockpit debris pieces (debrisType 0), which share the glass's position
            // and rotation. The type is set on the new object before it is added and initialized.
            // This piece starts at once, has speed 0, and takes unitRotation directly as
            // directionRadians.
            ds.debrisType = 0;
            game1.ActiveSpriteEffects.Add(ds);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset, rotation);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
            // Assigned, not scaled, so Initialize's lifespan is replaced by 750 for this piece.
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = glassFlyDuration;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = 0;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].directionRadians = unitRotation;

            // The twin starts with explode false and waits timeShatterDelay. Its lifespan is
            // Initialize's value tripled, and it moves along the flattened random direction at a
            // tenth of the drawn speed, so 1..9 becomes 0.1..0.9.
            ds = new SpriteEffectCCDebris();
            ds.debrisType = 0;
            game1.ActiveSpriteEffects.Add(ds);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset, rotation);
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = timeShatterDelay;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 3;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed * 0.1f;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;
            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].directionRadians = unitRotation;

            scale = 2;
            // Fifty twisting cones at the exact source position, with no offset, each with three
            // random rotation angles from 0..359. They start at once, and their lifespans are
            // staggered by 10 per cone, from 2700 to 3190. Each keeps a tenth of Initialize's
            // explodeRate.
            for (int i = 0; i < 50; i++)
            {
                rotation = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                SpriteEffectTwistingCone1 ss = new SpriteEffectTwistingCone1();
                game1.ActiveSpriteEffects.Add(ss);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, game1.Content, game1.GraphicsDevice, sourceObject.position, rotation);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = 50;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = 2700 + (i * 10);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.1f;

                // Fades scale with each cone's lifespan. For i = 0 (2700), fadeInEnd is 1620 and
                // fadeOutStart 2160. For i = 49 (3190) they are 1914 and 2552.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeInEnd = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.6f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlpha = 0f;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeStart = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOut = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOutStart = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.8f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 0.75f;
                // Half the texture scrolls, with a scroll rate increase of 0.5. Unlike the glass,
                // these cones always keep the fixed tint and never look up the owner's colour.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fractionOfTextureToScroll = 0.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fractionScrollRateIncrease = 0.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].reColor = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color = new Vector3(100, 255, 225);
            }
            // Twenty-five flat cones, all waiting for timeToExplode. The first 18 form an even fan
            // around Y at 0, 20, ..., 340 and take a random randAdjust of 0..29. The last 7 take a
            // random Y rotation and use their own index (18..24) as randAdjust, so their timing is
            // fixed rather than random.
            for (int i = 0; i < 25; i++)
            {
                rotation = new Vector3(0, (float)random.Next(0, 360), 0);
                int randAdjust = i;
                if (i < 18)
                {
                    rotation = new Vector3(0, (float)(i * 20), 0);
                    randAdjust = random.Next(0, 30);
                }
                SpriteEffectFlatCone1 ss = new SpriteEffectFlatCone1();
                game1.ActiveSpriteEffects.Add(ss);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, game1.Content, game1.GraphicsDevice, sourceObject.position, rotation);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = 10;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                // randAdjust staggers both start and length together. For example, randAdjust 10
                // gives timeToExplode 2.65 and lifespan 1200. Across the fan the ranges are
                // 2.6..2.745 and 1100..1390, and i = 24 gives 2.72 and 1340.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 2.6f + (randAdjust * 0.005f);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = 1100 + (randAdjust * 10);
                
                // Fan cones scale explodeRate by 0.3. The extra seven add 0.001 per index, so i =
                // 18 gives 0.318 and i = 24 gives 0.324.
                if (i < 18)
                {
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.3f;
                }
                else
                {
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.3f + (i * 0.001f);
                }

                // Fades follow the final lifespan. For 1100, the fade-in ends at 220 and the
                // fade-out begins at 770.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeInEnd = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.2f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlpha = 0f;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeStart = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOut = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOutStart = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.7f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 0.5f;
                // A negative fraction, -2, is passed for texture scrolling.
                // fractionScrollRateIncrease is not assigned for these cones, so it keeps whatever
                // value it had after Initialize.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fractionOfTextureToScroll = -2f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].reColor = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color = new Vector3(100, 255, 225);
            }

            rotation = new Vector3(0, 0, 0);
            posOffset = new Vector3(0, 0, 0);
            scale = 2;

            rotation = new Vector3(0, 0, 0);
            // First ring stack of SpriteEffectRingExplosion1. In this loop posOffset.Y steps by
            // 600 (600..3000) and size grows 6, 10, 14, 18, 22. rotation.Y accumulates a random
            // 0..359 per ring instead of being reset. Starts are 2.55 plus 0.1 per ring
            // (2.55..2.95), with tint (50, 200, 255).
            for (int i = 0; i < 5; i++)
            {
                rotation.Y += random.Next(0, 360);
                posOffset.Y += 600;
                scale += 4;
                SpriteEffectRingExplosion1 ss = new SpriteEffectRingExplosion1();
                game1.ActiveSpriteEffects.Add(ss);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, game1.Content, game1.GraphicsDevice, sourceObject.position + posOffset, rotation);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = scale;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 2.55f + (i * 0.1f);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                // Lifespan and explodeRate are relative to Initialize's values: 1.5 times as long
                // and 0.53 of the rate. The second loop applies the same factors.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.53f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].reColor = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color = new Vector3(50, 200, 255);
            }
            // Continues from the first loop's posOffset, scale and rotation, stacking rings at
            // 3600..6000 with sizes shrinking 18, 14, 10, 6, 2, so the stack widens and then
            // narrows. Starts step by 0.05 (2.55..2.75), and the tint is (150, 200, 255). Swapping
            // or separating the two loops would change every offset and size.
            for (int i = 0; i < 5; i++)
            {
                rotation.Y += random.Next(0, 360);
                posOffset.Y += 600;
                scale -= 4;
                SpriteEffectRingExplosion1 ss = new SpriteEffectRingExplosion1();
                game1.ActiveSpriteEffects.Add(ss);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, game1.Content, game1.GraphicsDevice, sourceObject.position + posOffset, rotation);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = scale;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 2.55f + (i * 0.05f);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.53f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].reColor = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color = new Vector3(150, 200, 255);
            }
            //convex debris left
            {
                // Left debris set (debrisType 1): three pieces on a horizontal circle about 31427
                // units from the source. They start from unitRotation.Y and advance 2.0943951
                // (2*pi/3) per pass, so they sit 120 degrees apart. The negative radius puts each
                // piece on the side opposite its angle, facing the right-side piece that uses the
                // same angle with a positive radius.
                float compassRot = 0 + rotation.Y;
                compassRot = (unitRotation.Y);//just some compensation
                for (int i = 0; i < 3; i++)
                {
                    // Example with unitRotation.Y = 0: the pass angles are 0, 2.094 and 4.189,
                    // giving offsets of about (-31427, 10, 0), (15714, 10, -27217) and (15714, 10,
                    // 27217).
                    posOffset.X = (float)(-31427.000045776367 * Math.Cos(compassRot));
                    posOffset.Y = 10;
                    posOffset.Z = (float)(-31427.000045776367 * Math.Sin(compassRot));


                    rotation = new Vector3(0, 0, 0);
                    Vector3 rotation1 = rotation;
                    // Each piece's own Y rotation is its angle negated plus a half turn. Angles 0,
                    // 2.094 and 4.189 give rotation1.Y of about 3.142, 1.047 and -1.047.
                    rotation1.Y = -compassRot + 3.1415927f;


                    // Speed here is 0.5..4.5 in half steps. The random direction, with Y halved,
                    // is normalized; then the outward unit vector of posOffset is added and the
                    // sum normalized again, which biases flight away from the source. For example,
                    // random (0, 0, 1) plus outward (-1, 0, 0) gives about (-0.707, 0, 0.707).
                    speed = random.Next(1, 10) * 0.5f;
                    direction.X = random.Next(-360, 360);
                    direction.Y = random.Next(-360, 360) * 0.5f;
                    direction.Z = random.Next(-360, 360);
                    direction.Normalize();
                    Vector3 normP = posOffset;
                    normP.Normalize();
                    direction += normP;
                    direction.Normalize();



                    // The immediate piece of the pair gets lifespan glassFlyDuration, speed 0 and
                    // the biased direction. Unlike the cockpit debris, directionRadians is not set
                    // for these pieces.
                    ds = new SpriteEffectCCDebris();
                    ds.debrisType = 1;
                    game1.ActiveSpriteEffects.Add(ds);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset, rotation1);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = glassFlyDuration;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;


                    // The delayed twin waits timeShatterDelay and moves at the drawn speed. The
                    // trailing smoke below copies its speed and direction and derives its timing
                    // from this twin's lifespan.
                    ds = new SpriteEffectCCDebris();
                    ds.debrisType = 1;
                    game1.ActiveSpriteEffects.Add(ds);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset, rotation1);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = timeShatterDelay;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    // Initialize's lifespan is multiplied by (1.8 + 0..0.49) * 1.5, a factor from
                    // 2.7 to about 3.435.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= (1.8f + random.Next(0, 50) / 100f) * 1.5f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;

                    //smoke
                    float smokeTime = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.8f;
                    // smokeTime, read just above from the twin's final lifespan times 0.8, feeds
                    // the trailing groups as smokeTime / 1000 in timeToExplode. For a twin
                    // lifespan of 2000, smokeTime is 1600 and the first trailing puff waits 1.6.
                    // Each left piece gets 54 smoke effects across four groups.
                    for (int p = 0; p < 10; p++)
                    {
                        rotation = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));

                        Vector3 posOffsetB = new Vector3(0, 0, 0);
                        // First group: ten Explosion2 puffs centred at 0.75 of posOffset, about
                        // 23570 units out for this radius. Each is jittered by -5000..4999 on
                        // every axis and starts between 0.6 and 0.69, so they fire before the twin
                        // at 0.75.
                        posOffsetB.X = random.Next(-5000, 5000);
                        posOffsetB.Y = random.Next(-5000, 5000);
                        posOffsetB.Z = random.Next(-5000, 5000);

            SpriteEffectExplosion2 ss = new SpriteEffectExplosion2();
                        game1.ActiveSpriteEffects.Add(ss);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset * 0.75f + posOffsetB, rotation);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = (p * 0.01f) + 0.6f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 0.75f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 10f;
                    }
                    // Four pairs of Explosion3 at the same 0.75 radius. Each pair shares one
                    // offset of up to 5000 in X and Z but -35000..29999 in Y, which makes a tall
                    // column. They start at 0.6 plus 0.01 per pair and take the twin's speed;
                    // direction is not assigned, so it stays as it was after Initialize.
                    for (int p = 0; p < 4; p++)
                    {
                        Vector3 posOffsetB = new Vector3(0, 0, 0);
                        posOffsetB.X = random.Next(-5000, 5000);
                        posOffsetB.Y = random.Next(-35000, 30000);
                        posOffsetB.Z = random.Next(-5000, 5000);
                        Vector3 directionB = new Vector3(((float)random.NextDouble() - 0.5f) * 0.1f, ((float)random.NextDouble() - 0.5f) * 0.1f, ((float)random.NextDouble() - 0.5f) * 0.1f);
                        for (int i2 = 0; i2 < 2; i2++)
                        {
                            rotation = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                            SpriteEffectExplosion3 ss = new SpriteEffectExplosion3();
                            game1.ActiveSpriteEffects.Add(ss);
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset * 0.75f + posOffsetB, rotation);
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = (p * 0.01f) + 0.6f;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 0.75f;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 10f;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                        }
                    }
                    // Eight pairs of Explosion2 at the twin's full offset with only vertical
                    // spread. They share its speed and use its direction nudged by up to ±0.005
                    // per axis, without renormalizing. moveWhileNotExploded is set, and baseAlpha
                    // is 0.75.
                    for (int p = 0; p < 8; p++)
                    {
                        Vector3 posOffsetB = new Vector3(0, 0, 0);
                        posOffsetB.Y = random.Next(-35000, 30000);
                        Vector3 directionB = new Vector3(((float)random.NextDouble() - 0.5f) * 0.01f, ((float)random.NextDouble() - 0.5f) * 0.01f, ((float)random.NextDouble() - 0.5f) * 0.01f);
                        for (int i2 = 0; i2 < 2; i2++)
                        {
                            rotation = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                            SpriteEffectExplosion2 ss = new SpriteEffectExplosion2();
                            game1.ActiveSpriteEffects.Add(ss);
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset + posOffsetB, rotation);
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                            // Starts step by 0.1 per pair after smokeTime / 1000. With smokeTime
                            // 1600, pair 0 starts at 1.6 and pair 7 at 2.3.
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = smokeTime / 1000 + (p * 0.1f);
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 20f;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction + directionB;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].moveWhileNotExploded = true;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 0.75f;
                        }
                    }
                    // Ten more pairs of Explosion3 at the twin's offset, spread on all axes with
                    // the tall Y range. Their direction is nudged by up to ±0.05, starts step
                    // every 0.05 from smokeTime / 1000, and lifespan is 1.35 times Initialize's.
                    for (int p = 0; p < 10; p++)
                    {
                        Vector3 posOffsetB = new Vector3(0, 0, 0);
                        posOffsetB.X = random.Next(-5000, 5000);
                        posOffsetB.Y = random.Next(-35000, 30000);
                        posOffsetB.Z = random.Next(-5000, 5000);
                        Vector3 directionB = new Vector3(((float)random.NextDouble() - 0.5f) * 0.1f, ((float)random.NextDouble() - 0.5f) * 0.1f, ((float)random.NextDouble() - 0.5f) * 0.1f);
                        for (int i2 = 0; i2 < 2; i2++)
                        {
                            rotation = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                            SpriteEffectExplosion3 ss = new SpriteEffectExplosion3();
                            game1.ActiveSpriteEffects.Add(ss);
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset + posOffsetB, rotation);
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = smokeTime / 1000 + (p * 0.05f);
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.35f;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 10f;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction + directionB;
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].moveWhileNotExploded = true;
                        }
                    }

                    // Moves to the next third of the circle, so the three passes cover 0, 120 and
                    // 240 degrees from unitRotation.Y.
                    compassRot += 2.0943951f;
                }
            }
            //convex debris right
            rotation = unitRotation + new Vector3(0, (float)Math.PI, 0);
            {
                // Right debris set (debrisType 2): the same three angles from unitRotation.Y at
                // radius about +31112, which puts each piece across the source from its left
                // counterpart. Example with unitRotation.Y = 0: the first offset is about (31112,
                // 10, 0).
                float compassRot = 0 + rotation.Y;
                compassRot = (unitRotation.Y);//just some compensation
                for (int i = 0; i < 3; i++)
                {
                    posOffset.X = (float)(31111.99951171875 * Math.Cos(compassRot));
                    posOffset.Y = 10;
                    posOffset.Z = (float)(31111.99951171875 * Math.Sin(compassRot));


                    rotation = new Vector3(0, 0, 0);
                    Vector3 rotation1 = rotation;
                    rotation1.Y = -compassRot + 3.1415927f;


                    speed = random.Next(1, 10) * 0.5f;
                    direction.X = random.Next(-360, 360);
                    direction.Y = random.Next(-360, 360) * 0.5f;
                    direction.Z = random.Next(-360, 360);
                    direction.Normalize();
                    Vector3 normP = posOffset;
                    normP.Normalize();
                    direction += normP;
                    direction.Normalize();



                    ds = new SpriteEffectCCDebris();
                    ds.debrisType = 2;
                    game1.ActiveSpriteEffects.Add(ds);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset, rotation1);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = glassFlyDuration;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;


                    ds = new SpriteEffectCCDebris();
                    ds.debrisType = 2;
                    game1.ActiveSpriteEffects.Add(ds);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset, rotation1);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = timeShatterDelay;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    // The lifespan factor here is (1.6 + 0..0.49) * 1.5, from 2.4 to about 3.135,
                    // somewhat shorter than the left set's.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= (1.6f + random.Next(0, 50) / 100f) * 1.5f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;

                    //smoke
                    float smokeTime = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.8f;
                    // Right-side smoke: ten Explosion2 puffs at the full offset with ±5000 spread
                    // on every axis. They drift with the twin, its direction nudged by up to
                    // ±0.005, start every 0.1 after smokeTime / 1000, and last 1.75 times
                    // Initialize's lifespan at 15 times its explodeRate.
                    for (int p = 0; p < 10; p++)
                    {
                        rotation = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));

                        Vector3 posOffsetB = new Vector3(0, 0, 0);
                        posOffsetB.X = random.Next(-5000, 5000);
                        posOffsetB.Y = random.Next(-5000, 5000);
                        posOffsetB.Z = random.Next(-5000, 5000);
                        Vector3 directionB = new Vector3(((float)random.NextDouble() - 0.5f) * 0.01f, ((float)random.NextDouble() - 0.5f) * 0.01f, ((float)random.NextDouble() - 0.5f) * 0.01f);


                        SpriteEffectExplosion2 ss = new SpriteEffectExplosion2();
                        game1.ActiveSpriteEffects.Add(ss);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset + posOffsetB, rotation);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = smokeTime / 1000 + (p * 0.1f);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.75f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 15f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction + directionB;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].moveWhileNotExploded = true;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 0.75f;
                    }
                    // Five Explosion3 with wider direction nudges of up to ±0.05, starting every
                    // 0.05 after smokeTime / 1000. Each right piece therefore has 15 smoke
                    // effects, against 54 on the left.
                    for (int p = 0; p < 5; p++)
                    {
                        rotation = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));

                        Vector3 posOffsetB = new Vector3(0, 0, 0);
                        posOffsetB.X = random.Next(-5000, 5000);
                        posOffsetB.Y = random.Next(-5000, 5000);
                        posOffsetB.Z = random.Next(-5000, 5000);
                        Vector3 directionB = new Vector3(((float)random.NextDouble() - 0.5f) * 0.1f, ((float)random.NextDouble() - 0.5f) * 0.1f, ((float)random.NextDouble() - 0.5f) * 0.1f);


                        SpriteEffectExplosion3 ss = new SpriteEffectExplosion3();
                        game1.ActiveSpriteEffects.Add(ss);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset + posOffsetB, rotation);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = smokeTime / 1000 + (p * 0.05f);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 15f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction + directionB;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].moveWhileNotExploded = true;
                    }
                    compassRot += 2.0943951f;
                }
            }
            //convex debris bowtie section
            rotation = unitRotation + new Vector3(0, (float)Math.PI, 0);
            {
                // Bowtie debris set (debrisType 3): three pieces on the same angles at radius
                // about 19547. They lie on the same side as the right set but closer in, and they
                // have no smoke.
                float compassRot = 0 + rotation.Y;
                compassRot = (unitRotation.Y);//just some compensation
                for (int i = 0; i < 3; i++)
                {
                    posOffset.X = (float)(19547.000885009766 * Math.Cos(compassRot));
                    posOffset.Y = 10;
                    posOffset.Z = (float)(19547.000885009766 * Math.Sin(compassRot));


                    rotation = new Vector3(0, 0, 0);
                    Vector3 rotation1 = rotation;
                    rotation1.Y = -compassRot + 3.1415927f;


                    speed = random.Next(1, 10) * 0.5f;
                    direction.X = random.Next(-360, 360);
                    direction.Y = random.Next(-360, 360) * 0.5f;
                    direction.Z = random.Next(-360, 360);
                    direction.Normalize();
                    Vector3 normP = posOffset;
                    normP.Normalize();
                    // The outward vector is added twice, so flight leans harder away from the
                    // source. Random (0, 0, 1) with outward (1, 0, 0) becomes about (0.894, 0,
                    // 0.447) instead of the single-add (0.707, 0, 0.707).
                    direction += normP;
                    direction += normP;
                    direction.Normalize();



                    ds = new SpriteEffectCCDebris();
                    ds.debrisType = 3;
                    game1.ActiveSpriteEffects.Add(ds);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset, rotation1);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = glassFlyDuration;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;


                    ds = new SpriteEffectCCDebris();
                    ds.debrisType = 3;
                    game1.ActiveSpriteEffects.Add(ds);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset, rotation1);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = timeShatterDelay;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    // Factor (1.5 + 0..0.49) * 1.5, from 2.25 to about 2.985, the shortest of the
                    // three debris sets.
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= (1.5f + random.Next(0, 50) / 100f) * 1.5f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;

                    compassRot += 2.0943951f;
                }
            }




            // Core bursts at the source itself, with posOffset cleared. Six Explosion2 start at
            // once with 2.25 times Initialize's lifespan, and six more wait 1.0 with 1.25 times.
            // Ten Explosion3 follow at once with 2.5 times. Each has a random three-axis rotation.
            posOffset = new Vector3(0, 0, 0);
            for (int i = 0; i < 6; i++)
            {
                rotation = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                SpriteEffectExplosion2 ss = new SpriteEffectExplosion2();
                game1.ActiveSpriteEffects.Add(ss);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset, rotation);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 2.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 20f;
            }
            for (int i = 0; i < 6; i++)
            {
                rotation = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                SpriteEffectExplosion2 ss = new SpriteEffectExplosion2();
                game1.ActiveSpriteEffects.Add(ss);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset, rotation);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 1.0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 20f;
            }
            for (int i = 0; i < 10; i++)
            {
                rotation = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                SpriteEffectExplosion3 ss = new SpriteEffectExplosion3();
                game1.ActiveSpriteEffects.Add(ss);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset, rotation);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 2.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 10f;
            }


            rotation = new Vector3(0, 0, 0);

            // Three sphere explosions with identical settings and no random input, all at the
            // source with zero rotation. They start at once with 1.5 times Initialize's lifespan
            // and 0.75 of its explodeRate.
            for (int i = 0; i < 3; i++)
            {
                SpriteEffectSphereExplosion1 ss = new SpriteEffectSphereExplosion1();
                game1.ActiveSpriteEffects.Add(ss);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset, rotation);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.75f;
            }

            // Forty passes, each adding two Explosion4 at the source that share one speed (35..84)
            // and one direction but differ in rotation. Y is not halved here, so directions cover
            // the full sphere rather than a flattened one.
            for (int i = 0; i < 40; i++)
            {
                speed = random.Next(35, 85);
                direction.X = random.Next(-360, 360);
                direction.Y = random.Next(-360, 360);
                direction.Z = random.Next(-360, 360);
                direction.Normalize();

                rotation = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                SpriteEffectExplosion4 ss = new SpriteEffectExplosion4();
                game1.ActiveSpriteEffects.Add(ss);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset, rotation);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;
                rotation = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                ss = new SpriteEffectExplosion4();
                game1.ActiveSpriteEffects.Add(ss);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset, rotation);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;
            }
            // Forty more pairs, delayed to 2.75. Each pair starts at a shared random point within
            // ±10000 of the source on every axis and flies faster, at 55..154. Within a pair only
            // the lifespan factor differs, 1.5 and 1.25. posOffset keeps the last random point,
            // which is why it is cleared again below.
            for (int i = 0; i < 40; i++)
            {
                speed = random.Next(55, 155);
                direction.X = random.Next(-360, 360);
                direction.Y = random.Next(-360, 360);
                direction.Z = random.Next(-360, 360);
                direction.Normalize();

                posOffset = new Vector3((float)random.Next(-10000, 10000), (float)random.Next(-10000, 10000), (float)random.Next(-10000, 10000));

                rotation = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                SpriteEffectExplosion4 ss = new SpriteEffectExplosion4();
                game1.ActiveSpriteEffects.Add(ss);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset, rotation);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 2.75f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;
                rotation = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                ss = new SpriteEffectExplosion4();
                game1.ActiveSpriteEffects.Add(ss);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset, rotation);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 2.75f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.25f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = speed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction = direction;
            }

            // Ten Explosion3 at the source with typeOfExpansion 0, all starting at 2.85 with
            // doubled lifespan and 15 times the explodeRate.
            posOffset = new Vector3(0, 0, 0);
            for (int i = 0; i < 10; i++)
            {
                rotation = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                SpriteEffectExplosion3 ss = new SpriteEffectExplosion3();
                game1.ActiveSpriteEffects.Add(ss);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset, rotation);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 2.85f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 2.0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 15f; ;
            }
            // Ten scattered clusters, each at a random point within ±30000 on every axis. Each
            // cluster holds two Explosion3, and each of those draws its own start from 0.5 up to
            // but not including 2.5 (NextDouble * 2 + 0.5).
            for (int j = 0; j < 10; j++)
            {
                posOffset = new Vector3((float)random.Next(-30000, 30000), (float)random.Next(-30000, 30000), (float)random.Next(-30000, 30000));
                for (int i = 0; i < 2; i++)
                {
                    rotation = new Vector3((float)random.Next(0, 360), (float)random.Next(0, 360), (float)random.Next(0, 360));
                    SpriteEffectExplosion3 ss = new SpriteEffectExplosion3();
                    game1.ActiveSpriteEffects.Add(ss);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset, rotation);
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = (float)random.NextDouble() * 2f + 0.5f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.0f;
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 15f; ;
                }
            }

            rotation = new Vector3(0, 0, 0);
            posOffset = new Vector3(0, 0, 0);
            scale = 10;

            rotation = new Vector3(0, 0, 0);
            // Second ring stack, larger and earlier than the first: rings step 1000 units up. In
            // this loop the sizes are 15, 20, 25, 30 and 35. Every ring starts at 0.75 and keeps
            // Initialize's lifespan and explodeRate, and none set reColor or color.
            for (int i = 0; i < 5; i++)
            {
                rotation.Y += random.Next(0, 360);
                posOffset.Y += 1000;
                scale += 5;
                SpriteEffectRingExplosion1 ss = new SpriteEffectRingExplosion1();
                game1.ActiveSpriteEffects.Add(ss);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset, rotation);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = scale;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.75f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
            }
            // Continues from the first loop's posOffset.Y (5000) and scale (35), adding rings at
            // 6000..10000 with sizes 30, 25, 20, 15, 10. It must stay after the first loop.
            for (int i = 0; i < 5; i++)
            {
                rotation.Y += random.Next(0, 360);
                posOffset.Y += 1000;
                scale -= 5;
                SpriteEffectRingExplosion1 ss = new SpriteEffectRingExplosion1();
                game1.ActiveSpriteEffects.Add(ss);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffset, rotation);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = scale;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.75f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0;
            }
            for (int i = 0; i < 5; i++)
            {
                // Closing sound: the second explosion sound is requested five times in a row at
                // the source position, with 0.75 as the fourth argument where the opening sound
                // used 0.
                game1.soundController.PlaySoundEffect("Sounds\\SE\\explosion2", sourceObject.position, 1, 0.75f, 5, false);
            }



        }
    }
}
