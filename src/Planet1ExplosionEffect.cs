/*
 * Builds a planet's destruction as one burst of spawned effects. Initialize turns planetSize into
 * a cube-root scale factor, then reads the particle quality setting to choose how many copies of
 * each explosion layer to spawn and how faint each copy is. It then appends over three hundred
 * sprite effects to game1.ActiveSpriteEffects and issues explosion sounds at the source position.
 * Each layer adds an effect, calls its Initialize with the source position and a rotation, and
 * then overrides or scales its timing, lifespan, expansion rate, alpha and color fields. Layers
 * stagger their start through timeToExplode, so spawn order here does not fix on-screen order, and
 * one seeded Random feeds every random choice in sequence.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Overrides only Initialize. The whole effect is produced in that one call, which appends
    /// effects to game1.ActiveSpriteEffects and plays sounds; no per-frame logic appears in this
    /// class.
    /// </summary>
    public class Planet1ExplosionEffect : ExplosionEffects
    {
        /// <summary>
        /// Input to Initialize. It is read first to compute sizeRatio and again when sizing debris,
        /// so the caller must set it before Initialize runs. Left at the default 1.0, sizeRatio
        /// comes out near 0.27, which shortens and slows every scaled layer.
        /// </summary>
        public float planetSize = 1.0f;
        /// <summary>
        /// Overwritten on every Initialize call. Afterwards it holds the scale that every
        /// size-dependent layer was multiplied by, which is 1.0 for a planet of size 50.
        /// </summary>
        public float sizeRatio = 1.0f;
        /// <summary>
        /// Spawns the layers in a fixed order, each reading the shared locals expansionMod,
        /// visualMod, sizeRatio and rand. Several later layers reuse randomRotation, posOffSet and
        /// baseSpeed as running totals, so a layer's values can depend on the layers before it.
        /// sourceObject supplies only position and currentSystem; game1 supplies the settings, the
        /// effect list, the sound controller and the seed.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, GameObject sourceObject)
        {
            
            sizeRatio = planetSize / 6.6666f;
            if (sizeRatio < 1.0f)
            {
                sizeRatio = (2.0f * sizeRatio + 1.0f) / 3.0f;
            }
            // The scale actually used is the cube root of planetSize over the cube root of 50, so
            // it grows slowly: size 50 gives 1.0, size 400 gives about 2.0 and size 6.25 about
            // 0.5. A planetSize of 0 makes it 0, which turns the debris baseSize division into 0/0
            // and so NaN. A negative planetSize makes Math.Pow return NaN.
            sizeRatio = (float)(Math.Pow(planetSize, 0.3333) / Math.Pow(50, 0.3333));
            // Every random value below comes from this one instance in call order, so adding,
            // removing or reordering any rand.Next call shifts the values every later layer
            // receives. The same seed from game1.RandomSeed gives the same sequence.
            Random rand = new Random(game1.RandomSeed());
            Vector3 randomRotation =  new Vector3(0f,0f,0f);
            // posOffSet stays at zero for every layer before the ring stacks, which are the only
            // code that moves it.
            Vector3 posOffSet = new Vector3(0f, 0f, 0f);
            float baseSpeed = 10;
            Vector3 randomRotationRate = new Vector3(1f, 0f, 0f);
            float randomSpeed =  rand.Next(10, 40);
            // expansionMod multiplies the copy count of each quality-scaled layer and divides the
            // ring spacing. visualMod divides those layers' baseAlpha, so more copies means each
            // copy is fainter.
            float expansionMod = 1.0f;
            float visualMod = 1.0f;
            // Quality 0 to 3 maps expansionMod to 1, 2, 3, 4 and visualMod to 1.1, 1.41, 1.73, 2;
            // for quality 1 to 3 that is the square root of expansionMod. Any other value keeps
            // both at 1.0, so it spawns like quality 0 but at alpha 1.0 instead of about 0.91.
            // Example: quality 2 gives 15 copies of a 5-copy layer at baseAlpha 1/1.73, about
            // 0.58.
            if (game1.gameSettings.particleQuality == 0)
            {
                expansionMod = 1.0f;
                visualMod = 1.1f;
            }
            if (game1.gameSettings.particleQuality == 1)
            {
                expansionMod = 2f;
                visualMod = 1.41f;
            }
            if (game1.gameSettings.particleQuality == 2)
            {
                expansionMod = 3.0f;
                visualMod = 1.73f;
            }
            if (game1.gameSettings.particleQuality == 3)
            {
                expansionMod = 4f;
                visualMod = 2f;
            }
            // Five overlapping calls for the same clip at the source position stack the opening
            // blast. The count does not depend on quality or size.
            for (int i = 0; i < 5; i++)
            {
                game1.soundController.PlaySoundEffect("Sounds\\SE\\explosion2", sourceObject.position, 1.0f, 0f, 5, false);
            }
            
            // First of three cone rings, 25 cones each. Cones 0 to 17 sit at Y rotations 0, 20,
            // ..., 340, an even fan of 18 steps covering 360, each with a random delay of 0 to 29.
            // Cones 18 to 24 take a random Y of 0 to 359 and use their own index as delay.
            for (int i = 0; i < 25; i++)
            {
                // This draw happens for every cone, including the 18 whose rotation is replaced
                // below, so each cone consumes a fixed number of rand values.
                Vector3 randomUnitRotation = new Vector3(0f,(float)rand.Next(0,360),0);
                int randomDelay = i;
                if (i < 18)
                {
                    randomUnitRotation = new Vector3(0f, i * 20, 0);
                    randomDelay = rand.Next(0, 30);
                }

                // Each effect is appended and then reached as the last list element. This holds
                // only while nothing else appends to ActiveSpriteEffects inside this loop body.
                game1.ActiveSpriteEffects.Add(new SpriteEffectFlatCone1());
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                // Cone layers pass game1's own Content and GraphicsDevice, while later layers pass
                // the content and graphicsDevice arguments. Fields assigned after this call
                // override what the effect holds after Initialize, and each *= below scales that
                // value, so moving these lines above Initialize could change the result.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, game1.Content, game1.GraphicsDevice, sourceObject.position, randomUnitRotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;

                // Cone size, delays and lifespans are fixed numbers, not multiplied by sizeRatio,
                // so the cone rings look the same for every planet size.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = (10);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                // Start delay is 0.5 plus 0.005 per delay unit. A fan cone with delay 29 waits
                // 0.645, and tail cones 18 to 24 wait 0.59 to 0.62.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 0.5f + ((float)randomDelay * 0.005f);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                // Lifespan is 2500 plus 10 per delay unit, for example 2790 for delay 29, so
                // later-starting cones also last longer.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = 2500 + randomDelay * 10;
                // Fan cones get a flat 0.3 of their expansion rate. Tail cones get 0.35 plus 0.001
                // per index, which is 0.368 to 0.374, so they spread slightly faster than the fan.
                if (i < 18)
                {
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.3f;
                }
                else
                {
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.35f + (i * 0.001f);
                }
                // Fade points are fractions of this cone's own lifespan, so they must be computed
                // after lifespan is set. For 2500, fade-in ends at 750 and fade-out starts at
                // 1500. effectAlpha is zeroed as the fade-in's starting point.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeInEnd = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.3f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlpha = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeStart = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOut = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOutStart = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.6f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 0.4f;
                // The three cone rings differ in scroll amount and direction (-1.5, -0.75, 0.5)
                // and in color, going from (255, 200, 150) here to (255, 100, 50) and then (175,
                // 100, 50). Colors are on a 0 to 255 scale with reColor enabled.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fractionOfTextureToScroll = -1.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].reColor = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color = new Vector3(255f, 200f, 150f);
            }
            // The second cone ring repeats the first with its own rand draws. It starts later at
            // 1.25 and expands faster, at 0.4 for the fan and 0.45 plus 0.001 per index for the
            // tail. It fades in over the first 20 percent of its life and out from 65 percent.
            for (int i = 0; i < 25; i++)
            {
                Vector3 randomUnitRotation = new Vector3(0f, (float)rand.Next(0, 360), 0);
                int randomDelay = i;
                if (i < 18)
                {
                    randomUnitRotation = new Vector3(0f, i * 20, 0);
                    randomDelay = rand.Next(0, 30);
                }

                game1.ActiveSpriteEffects.Add(new SpriteEffectFlatCone1());
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, game1.Content, game1.GraphicsDevice, sourceObject.position, randomUnitRotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = (10);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 1.25f + ((float)randomDelay * 0.005f);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = 2500 + randomDelay * 10;
                if (i < 18)
                {
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.4f;
                }
                else
                {
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.45f + (i * 0.001f);
                }
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeInEnd = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.2f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlpha = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeStart = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOut = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOutStart = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.65f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 0.4f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fractionOfTextureToScroll = -0.75f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].reColor = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color = new Vector3(255f, 100f, 50f);
            }
            // The third cone ring starts last at 1.5 and lives 3000 plus 10 per delay unit. It
            // expands slowest at 0.2, holds until 85 percent of its life before fading out, and
            // has the highest alpha multiplier, 0.5.
            for (int i = 0; i < 25; i++)
            {
                Vector3 randomUnitRotation = new Vector3(0f,(float)rand.Next(0,360),0);
                int randomDelay = i;
                if (i < 18)
                {
                    randomUnitRotation = new Vector3(0f, i * 20, 0);
                    randomDelay = rand.Next(0, 30);
                }

                game1.ActiveSpriteEffects.Add(new SpriteEffectFlatCone1());
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, game1.Content, game1.GraphicsDevice, sourceObject.position, randomUnitRotation, 0);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = (10);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 1.5f + ((float)randomDelay * 0.005f);
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan = 3000 + randomDelay * 10;
                if (i < 18)
                {
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.2f;
                }
                else
                {
                    game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.2f + (i * 0.001f);
                }
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeInEnd = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.2f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlpha = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeStart = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOut = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fadeOutStart = game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan * 0.85f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 0.5f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].fractionOfTextureToScroll = 0.50f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].reColor = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color = new Vector3(175f, 100f, 50f);
            }
            // Quality-scaled burst of 5 times expansionMod copies, each with three random rotation
            // components of 0 to 359. The loop bound compares against a float, but expansionMod
            // only takes whole values, so quality 3 gives exactly 20 copies.
            for (int i = 0; i < 5f * expansionMod; i++)
            {
                //rotation
                randomRotation = new Vector3((float)rand.Next(0, 360), (float)rand.Next(0, 360), (float)rand.Next(0, 360));
                game1.ActiveSpriteEffects.Add(new SpriteEffectExplosion2());
                
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffSet, randomRotation, 0);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                // Delay, lifespan and expansion rate all scale with sizeRatio, so a bigger
                // planet's burst starts later, lasts longer and spreads faster. At sizeRatio 2 it
                // waits 4.0 and its explodeRate is multiplied by 150.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 2.0f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 2f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 75f * sizeRatio;
                // Dividing by visualMod makes each of the extra copies at higher quality fainter:
                // 1.0 / 2 = 0.5 at quality 3.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1f /visualMod;
            }
            // The red burst layer starts at half the previous layer's delay, 1.0 times sizeRatio,
            // and expands faster at 100 times sizeRatio.
            for (int i = 0; i < 5f * expansionMod; i++)
            {
                //rotation
                randomRotation = new Vector3((float)rand.Next(0, 360), (float)rand.Next(0, 360), (float)rand.Next(0, 360));
                game1.ActiveSpriteEffects.Add(new SpriteEffectExplosionPlanetRed());

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffSet, randomRotation, 0);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 1.0f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 100f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1f /visualMod;
            }
            randomRotationRate.X = rand.Next(-360, 360);
            randomRotationRate.Y = rand.Next(-360, 360) * 0.5f;
            randomRotationRate.Z = rand.Next(-360, 360);
            randomRotationRate.Normalize();
            randomRotation = unitRotation +  new Vector3(0, 0, 0);
            randomRotation = new Vector3(0, 0, 0);
            // Debris shell: 2 halves times 4 quadrants times 11 debris types, with two pieces per
            // step, gives 176 pieces. randomRotation starts at zero and is stepped rather than
            // drawn, so piece directions follow a fixed pattern and only speed and lifespan are
            // random.
            for (int k = 0; k < 2; k++)
            {
                for (int j = 0; j < 4; j++)
                {
                    // i doubles as debrisType 0 to 10, so each quadrant receives one piece of each
                    // type in both the inner and the outer set.
                    for (int i = 0; i < 11; i++)
                    {
                        // Inner pieces move at 30 to 49 times sizeRatio.
                        randomSpeed = rand.Next(30, 50) * sizeRatio;
                        // debrisType and baseSize are set before Initialize, unlike the fields
                        // below, so they are already in place when Initialize runs.
                        game1.ActiveSpriteEffects.Add(new SpriteEffectPlanet1Debris());
                        ((SpriteEffectPlanet1Debris)game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).debrisType = i;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                        // baseSize is planetSize / 8 / sizeRatio. A size 50 planet gives 6.25 and
                        // a size 400 planet about 25, so pieces grow with the square of sizeRatio
                        // rather than linearly with planetSize.
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseSize = planetSize / (8f)/ sizeRatio;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffSet, randomRotation, 0);

                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                        // Inner pieces start at a fixed 1.0 and outer pieces at 1.15; neither is
                        // scaled by sizeRatio.
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 1f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                        // Lifespan gets a random factor of 1.01 to 1.49 times sizeRatio:
                        // rand.Next(1, 50) yields 1 to 49, which is divided by 100f. Dividing the
                        // int by a float avoids truncation to zero.
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= ((1f + rand.Next(1, 50) / 100f)) * sizeRatio;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f * sizeRatio;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = randomSpeed;
                        // directionRadians receives the same rotation that was passed to
                        // Initialize.
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].directionRadians = randomRotation;
                        // In the second half, direction is negated and then its Y is negated
                        // again. The net change flips X and Z while keeping Y, so (1, 2, 3)
                        // becomes (-1, 2, -3), which mirrors the horizontal part of each
                        // direction.
                        if (k > 0)
                        {
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction *= -1;

                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction.Y *= -1;
                        }

                        // Outer pieces are smaller, at planetSize / 14 / sizeRatio (about 3.57 for
                        // size 50), and faster, at 50 to 59 times sizeRatio. They are rotated a
                        // further PI/4 so they fall between the inner pieces' quadrant directions,
                        // and ambientColor * 1.5 makes them brighter.
                        randomSpeed = rand.Next(50, 60) * sizeRatio;
                        game1.ActiveSpriteEffects.Add(new SpriteEffectPlanet1Debris());
                        ((SpriteEffectPlanet1Debris)game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).debrisType = i;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseSize = planetSize / (14f)/ sizeRatio;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffSet, randomRotation + new Vector3(0, (float)Math.PI / 4f, 0), 0);

                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 1.15f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= ((1f + rand.Next(1, 50) / 100f)) * sizeRatio;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f * sizeRatio;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].speed = randomSpeed;
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].directionRadians = randomRotation + new Vector3(0, (float)Math.PI / 4f, 0);
                        game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].ambientColor *= 1.5f;
                        if (k > 0)
                        {
                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction *= -1;

                            game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].direction.Y *= -1;
                        }

                    }
                    // After each quadrant, Y advances by a quarter turn in radians, giving 0,
                    // PI/2, PI and 3PI/2 in the first half. Y is not reset between halves, so the
                    // second half uses 2PI to 3.5PI, the same angles one turn on.
                    randomRotation.Y += (float)Math.PI / 2f;
                }
                // X advances by PI once per half, so the second half's rotations are turned over
                // relative to the first.
                randomRotation.X += (float)Math.PI;
            }
            // This Explosion2 layer has 3 times expansionMod copies and sets explode true with no
            // timeToExplode, unlike the delayed layers, which set explode false plus a delay. Its
            // lifespan is stretched by 5 times sizeRatio and its rate by 20 times sizeRatio.
            for (int i = 0; i < 3f * expansionMod; i++)
            {
                //rotation
                randomRotation = new Vector3((float)rand.Next(0, 360), (float)rand.Next(0, 360), (float)rand.Next(0, 360));
                game1.ActiveSpriteEffects.Add(new SpriteEffectExplosion2());

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffSet, randomRotation, 0);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 5f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 20f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1f /visualMod;
            }
            // Red counterpart, also with explode true, with lifespan times 2.5 and rate times 30,
            // both scaled by sizeRatio.
            for (int i = 0; i < 3f * expansionMod; i++)
            {
                //rotation
                randomRotation = new Vector3((float)rand.Next(0, 360), (float)rand.Next(0, 360), (float)rand.Next(0, 360));
                game1.ActiveSpriteEffects.Add(new SpriteEffectExplosionPlanetRed());

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffSet, randomRotation, 0);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 2.5f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 30f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1f /visualMod;
            }
            // Explosion5 layer with 2 times expansionMod copies. typeOfExpansion is set through a
            // cast after Initialize. baseAlpha is a low 0.25 over visualMod with white color,
            // giving a faint white shell.
            for (int i = 0; i < 2f * expansionMod; i++)
            {
                //rotation
                randomRotation = new Vector3((float)rand.Next(0, 360), (float)rand.Next(0, 360), (float)rand.Next(0, 360));
                game1.ActiveSpriteEffects.Add(new SpriteEffectExplosion5());

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffSet, randomRotation, 0);

                ((SpriteEffectExplosion5)game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).typeOfExpansion = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 1.15f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 2.75f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 25f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 0.25f /visualMod;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color = new Vector3(255f, 255f, 255f);
            }
            // Three spheres at zero rotation. The count is fixed and ignores the quality setting;
            // explode is true and the rate is 0.5 times sizeRatio.
            for (int i = 0; i < 3; i++)
            {
                //rotation
                randomRotation = new Vector3(0,0,0);
                game1.ActiveSpriteEffects.Add(new SpriteEffectSphereExplosion1());

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffSet, randomRotation, 0);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = true;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 2f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 0.5f * sizeRatio;
            }
            //final explosion
            posOffSet = new Vector3(0, 0, 0);
            // Explosion3 layer of 2 times expansionMod copies, delayed 1.5 times sizeRatio, with a
            // rate of 120 times sizeRatio.
            for (int i = 0; i < 2f * expansionMod; i++)
            {
                //rotation
                randomRotation = new Vector3((float)rand.Next(0, 360), (float)rand.Next(0, 360), (float)rand.Next(0, 360));
                game1.ActiveSpriteEffects.Add(new SpriteEffectExplosion3());

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffSet, randomRotation, 0);

                ((SpriteEffectExplosion3)game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).typeOfExpansion = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 1.5f* sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 2.75f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 120f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1f /visualMod;
            }
            // Four times expansionMod more Explosion3 copies, delayed further to 2.0 times
            // sizeRatio and expanding at 150 times sizeRatio, the largest rate multiplier in this
            // method.
            for (int i = 0; i < 4f * expansionMod; i++)
            {
                //rotation
                randomRotation = new Vector3((float)rand.Next(0, 360), (float)rand.Next(0, 360), (float)rand.Next(0, 360));
                game1.ActiveSpriteEffects.Add(new SpriteEffectExplosion3());

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffSet, randomRotation, 0);

                ((SpriteEffectExplosion3)game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).typeOfExpansion = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 2f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 2.75f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= (150f) * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1f /visualMod;
            }
            // Very faint white Explosion5 shell at baseAlpha 0.15 over visualMod, with the longest
            // lifespan factor here, 5.75 times sizeRatio.
            for (int i = 0; i < 2f * expansionMod; i++)
            {
                //rotation
                randomRotation = new Vector3((float)rand.Next(0, 360), (float)rand.Next(0, 360), (float)rand.Next(0, 360));
                game1.ActiveSpriteEffects.Add(new SpriteEffectExplosion5());

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffSet, randomRotation, 0);

                ((SpriteEffectExplosion5)game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1]).typeOfExpansion = 0;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 1.5f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 5.75f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 30f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 0.15f /visualMod;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].color = new Vector3(255f, 255f, 255f);
            }
            // Last burst layer: 4 times expansionMod Explosion2 copies, with delay 1.25 and rate
            // 65, both times sizeRatio.
            for (int i = 0; i < 4f * expansionMod; i++)
            {
                //rotation
                randomRotation = new Vector3((float)rand.Next(0, 360), (float)rand.Next(0, 360), (float)rand.Next(0, 360));
                game1.ActiveSpriteEffects.Add(new SpriteEffectExplosion2());

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffSet, randomRotation, 0);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 1.25f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 2.25f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 65f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1f /visualMod;
            }
            // The ring stacks use posOffSet and baseSpeed as running totals, so both are reset
            // before each pair of ring loops. Here baseSpeed is written to the ring's size.
            posOffSet = new Vector3(0, 0, 0);
            baseSpeed = 10f * sizeRatio;
            randomRotation = new Vector3(0, 0, 0);
            // Rising half of the first stack. Each ring sits (1000 / expansionMod) times sizeRatio
            // above the previous one and is 5 times sizeRatio wider. At quality 0 and sizeRatio 1,
            // the 5 rings sit at Y 1000 to 5000 with sizes 15 to 35. At quality 1 there are 10
            // rings 500 apart reaching the same 5000, so quality adds density, not height, and
            // every ring lies above the source.
            for (int i = 0; i < 5f * expansionMod; i++)
            {
                // Each ring's Y rotation adds a random 0 to 359 to the previous ring's.
                randomRotation.Y += rand.Next(0, 360);
                posOffSet.Y += (1000f / expansionMod) * sizeRatio;
                baseSpeed += 5f * sizeRatio;
                game1.ActiveSpriteEffects.Add(new SpriteEffectRingExplosion1());

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffSet, randomRotation, 0);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = baseSpeed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 1f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 2.25f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                // Ring expansion rate is scaled by a fixed 1.66 rather than by sizeRatio, while
                // delay and lifespan are scaled by sizeRatio.
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1.66f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1f /visualMod;
            }

            // The falling half continues from where the rising half ended, since posOffSet and
            // baseSpeed are not reset. At quality 0 and sizeRatio 1 it adds rings at Y 6000 to
            // 10000 with sizes 30 down to 10. Equal up and down counts bring baseSpeed back to 10
            // times sizeRatio.
            for (int i = 0; i < 5f * expansionMod; i++)
            {
                randomRotation.Y += rand.Next(0, 360);
                posOffSet.Y += (1000f / expansionMod) * sizeRatio;
                baseSpeed -= 5f * sizeRatio;
                game1.ActiveSpriteEffects.Add(new SpriteEffectRingExplosion1());

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffSet, randomRotation, 0);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = baseSpeed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 1f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 2.25f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1.66f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1f /visualMod;
            }

            // A second, shorter stack: after the reset, 3 times expansionMod rings go up and as
            // many come down, reaching 6000 times sizeRatio. At quality 0 and sizeRatio 1 they
            // grow to 25 and shrink back to 10, with the rate scaled by 1.33. Its rings start at
            // the same heights as the first stack, so the lower parts overlap.
            posOffSet = new Vector3(0, 0, 0);
            baseSpeed = 10f * sizeRatio;
            randomRotation = new Vector3(0, 0, 0);
            for (int i = 0; i < 3f * expansionMod; i++)
            {
                randomRotation.Y += rand.Next(0, 360);
                posOffSet.Y += (1000f / expansionMod) * sizeRatio;
                baseSpeed += 5f * sizeRatio;
                game1.ActiveSpriteEffects.Add(new SpriteEffectRingExplosion1());

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffSet, randomRotation, 0);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = baseSpeed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 1f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 2.25f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1.33f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1f /visualMod;
            }

            for (int i = 0; i < 3f * expansionMod; i++)
            {
                randomRotation.Y += rand.Next(0, 360);
                posOffSet.Y += (1000f / expansionMod) * sizeRatio;
                baseSpeed -= 5f * sizeRatio;
                game1.ActiveSpriteEffects.Add(new SpriteEffectRingExplosion1());

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffSet, randomRotation, 0);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = baseSpeed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 1f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 2.25f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1.33f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].baseAlpha = 1f /visualMod;
            }
            // A final single sphere at the source with zero rotation; the one-pass loop runs its
            // body once.
            posOffSet = new Vector3(0, 0, 0);
            for (int i = 0; i < 1; i++)
            {
                baseSpeed = (rand.Next(10, 100) * sizeRatio);
                // The sphere's size is a fixed 50, while its delay, lifespan and expansion rate
                // scale with sizeRatio.
                baseSpeed = (50);
                randomRotation.Y += rand.Next(0, 360);
                randomRotation = new Vector3(0, 0, 0);
                game1.ActiveSpriteEffects.Add(new SpriteEffectSphereExplosion1());

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].damage = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].Initialize(game1, content, graphicsDevice, sourceObject.position + posOffSet, randomRotation, 0);

                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentSystem = sourceObject.currentSystem;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].size = baseSpeed;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explode = false;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].timeToExplode = 1.25f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].lifespan *= 3f * sizeRatio;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].counter = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                game1.ActiveSpriteEffects[game1.ActiveSpriteEffects.Count - 1].explodeRate *= 1f * sizeRatio;
            }
            // Closing sounds: three explosion3 calls and five explosionP1 calls at the source
            // position, issued in the same Initialize call as the opening five.
            for (int i = 0; i < 3; i++)
            {
                game1.soundController.PlaySoundEffect("Sounds\\SE\\explosion3", sourceObject.position, 1.0f, 0f*sizeRatio, 5, false);
            }
            for (int i = 0; i < 5; i++)
            {
                // The fourth argument scales with planet size here, at 0.25 times sizeRatio (for
                // example 0.5 at sizeRatio 2), while the explosion3 calls pass 0.
                game1.soundController.PlaySoundEffect("Sounds\\SE\\explosionP1", sourceObject.position, 1.0f, 0.25f * sizeRatio, 5, false);
            }
        }
        
    }
}
