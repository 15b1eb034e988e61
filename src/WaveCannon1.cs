/*
 * Builds a turret weapon whose shot is made of many short-lived pieces rather than one travelling
 * object. Initialize loads the turret models, registers the charging and firing sounds, and sets
 * the range, timing and damage fields before handing off to the Weapon base. Update, CheckTarget
 * and FireWeapon only call their base versions. SpawnProjectile does the real work. It picks a
 * muzzle point 12500 units toward the target in the horizontal plane. It then fills
 * game.ActiveProjectiles with WavePulse1 pieces and game.ActiveSpriteEffects with glow sprites,
 * all laid out along the line from that muzzle point to the target.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class WaveCannon1 : Weapon
    {
        /// <summary>
        /// Every field is set before base.Initialize runs, so the values are already in place
        /// during the base setup. Both sound paths are registered with the sound controller first
        /// and only then named as the charging and firing sounds.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation,
            int objectID)
        {

            hasModel = true;
            objectModel = content.Load<Model>("M\\B\\E\\EWaveTurret");
            glassModel = content.Load<Model>("M\\B\\E\\EWaveTurretGlass");

            size = 10.0f;
            modelRadius = 4000;
            selectionSize = 0.5f;//selection range

            typeOfObject = "waveCannon";

            numProjectiles = 1;
            baseDamage = 150;
            // range also shapes the shot. SpawnProjectile multiplies it by 1.6 to get the length
            // the pieces spread over, and divides it by 100000 for each pulse's lifespan, about 2
            // for 201000.
            range = 201000;

            minimumRange = 50000;

            chargeTime = 0.50f; //time to charge
            reloadTime = 0.00f; //time before next shot
            resetTime = 3.50f; //time till ready to track a new target if they go out of range

            baseWeaponVolume = 1.00f;

            firingCone = 360.00f;

            soundImportance = 1;
            game1.soundController.AddSound("Sounds\\SE\\waveCannonCharging1");
            hasChargingSound = true;
            game1.soundController.AddSound("Sounds\\SE\\waveCannonFiring1");
            chargingSoundType = "Sounds\\SE\\waveCannonCharging1";
            firingSoundType = "Sounds\\SE\\waveCannonFiring1";


            soundPriority = 1;//for 3d positional sounds priorties sounds. (higher priority will override other sounds if they are being played)

            base.Initialize(game1, content, graphicsDevice, initPosition,
                initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {

            base.Update(gameTime);
        }

        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {

            bool result = base.CheckTarget(checkTarget: checkTarget, overrideCurrent: overrideCurrent);
            return result;
        }
        public override void FireWeapon()
        {
            base.FireWeapon();

        }

        /// <summary>
        /// aimDirection, targetDirection, distToRest and projectileDirection are computed once at
        /// the top and then reused by every loop below. All pieces of one shot therefore share the
        /// same muzzle point and starting rotation.
        /// </summary>
        public override void SpawnProjectile()
        {
            Vector3 aimDirection = new Vector3(0, 0, 0);
            Vector3 targetDirection = new Vector3(0, 0, 0);
            float distToRest = 0;
            // Without a target the vectors stay zero and projectileDirection keeps whatever value
            // it held before this call.
            if (weaponTarget != null)
            {
                // The muzzle offset is the horizontal direction from the turret to the target,
                // normalized and scaled to 12500. For example, a target at relative (30000, 8000,
                // 40000) flattens to length 50000 and gives (7500, 0, 10000).
                aimDirection = (weaponTarget.position) - position;
                aimDirection.Y = 0;
                aimDirection.Normalize();
                aimDirection *= 12500;
                aimDirection.Y = 0;

                // targetDirection runs from the muzzle point (worldPosition plus the offset) to
                // the target, and its length is kept in distToRest before it is normalized.
                targetDirection = (weaponTarget.position) - (worldPosition + aimDirection);
                distToRest = targetDirection.Length();
                targetDirection.Normalize();
                // Yaw and pitch are in radians from the unit direction: Atan2(-Z, X) gives the
                // heading in the XZ plane and Asin(Y) the elevation. Every piece spawned below
                // uses these as its initial rotation.
                projectileDirection.Y = (float)Math.Atan2(-targetDirection.Z, targetDirection.X);
                projectileDirection.Z = (float)Math.Asin(targetDirection.Y);
            }

            float extraLength = 40.00f;

            // Forty trail pulses, each placed range × 1.6 × (1 − 1/40 − i/40) from the muzzle
            // along the line to the target. Dividing by the float extraLength keeps the factor
            // fractional, so it steps by 0.025. With range 201000, i = 0 sits 313560 units out and
            // i = 39 sits at the muzzle itself.
            for (int i = 0; i < extraLength; i++)
            {

                WavePulse1 modelProjectile1 = new WavePulse1();
                modelProjectile1.owner = owner;
                modelProjectile1.damage = damage;
                Vector3 aimDirection13 = new Vector3(0, 0, 0);

                aimDirection13 =  (weaponTarget.position) - (worldPosition + aimDirection);
                aimDirection13.Normalize();
                aimDirection13 *= range * 1.60f * (1.00f - 1.00f / extraLength - i / extraLength);

                // Alpha must be set before Initialize, because WavePulse1.Initialize copies
                // objectAlpla into its fade baseline. Here it runs from 0.1 at i = 0 to about 1.87
                // at i = 39 after the doubling below.
                modelProjectile1.objectAlpla = (float)(i / (extraLength * 1.1f))  + 0.05f ;
                // The fourth root of i/40 gives 0 for the outermost piece, about 0.40 for i = 1,
                // and close to 1 near the muzzle.
                modelProjectile1.projectileAlphaMultiplier = (float)Math.Sqrt( Math.Sqrt((i / extraLength)) );

                modelProjectile1.objectAlpla = modelProjectile1.objectAlpla * 2;

                modelProjectile1.Initialize(game, goContent, goGraphics, worldPosition + aimDirection + aimDirection13, projectileDirection, id);
                // Damage is set again because WavePulse1.Initialize overwrites it with 5.
                modelProjectile1.damage = damage;
                modelProjectile1.currentSystem = currentSystem;

                accuracy = 0.9995f;
                rand = new Random(game.RandomSeed());

                rand.Next(0, 10);
                rand.Next(0, 10);
                rand.Next(0, 10);


                // Scaling comes after Initialize, which resets size to 5 and displaySize to 4.5,
                // so these pieces end at 25 and 18.
                modelProjectile1.size *= 5.0f;
                modelProjectile1.displaySize *= 4;

                // Each pass overwrites modelRadius, so the value left is the last mesh's bounding
                // radius × 100 × the scaled size.
                for (int m = 0; m < modelProjectile1.getObjectModel().Meshes.Count; m++)
                {
                    modelProjectile1.modelRadius =
                        (modelProjectile1.getObjectModel().Meshes[m]).BoundingSphere.Radius * 100 * modelProjectile1.size;

                }

                // The destination lies past the target by the muzzle-to-target distance, which
                // mirrors the muzzle point through the target. Setting collidable to false sends
                // the piece down WavePulse1's non-colliding fade and growth path.
                modelProjectile1.destination = weaponTarget.position +(distToRest * targetDirection);
                modelProjectile1.collidable = false;
                modelProjectile1.speed = 0f;
                modelProjectile1.lifespan = range / 100000;

                modelProjectile1.SetMovementDirection();

                AddBuffsToProjectile(modelProjectile1);
                game.ActiveProjectiles.Add(modelProjectile1);
            }


            extraLength = 40.00f;
            // A second set of forty pulses on the same positions, scaled only 1.5× (size 7.5,
            // displaySize 6.75). Their alpha runs from 0.1 at i = 0 to about 1.825 at i = 39 after
            // doubling.
            for (int i = 0; i < extraLength; i++)
            {

                WavePulse1 modelProjectile2 = new WavePulse1();
                modelProjectile2.owner = owner;
                modelProjectile2.damage = damage;

                Vector3 aimDirection22 = new Vector3(0, 0, 0);

                aimDirection22 =  (weaponTarget.position) - (worldPosition + aimDirection);
                aimDirection22.Normalize();
                aimDirection22 *= range * 1.60f * (1.00f - 1.00f / extraLength - i / extraLength);

                modelProjectile2.objectAlpla = (float)(i / (extraLength * (1.10f + 0.10f)) + 0.10f);
                modelProjectile2.projectileAlphaMultiplier = (float)Math.Sqrt(Math.Sqrt((i / extraLength)));

                modelProjectile2.objectAlpla = modelProjectile2.objectAlpla * 2;

                modelProjectile2.Initialize(game1: game, content: goContent, graphicsDevice: goGraphics, initPosition: worldPosition + aimDirection + aimDirection22, initRotation: projectileDirection, objectID: id);
                modelProjectile2.damage = damage;
                modelProjectile2.currentSystem = currentSystem;


                accuracy = 0.9995f;
                rand = new Random(game.RandomSeed());

                rand.Next(0, 10);
                rand.Next(0, 10);
                rand.Next(0, 10);

                modelProjectile2.size *= 1.50f;
                modelProjectile2.displaySize *= 1.50f;


                for (int m = 0; m < modelProjectile2.getObjectModel().Meshes.Count; m++)
                {
                    modelProjectile2.modelRadius =
                        (modelProjectile2.getObjectModel().Meshes[m]).BoundingSphere.Radius * 100 * modelProjectile2.size;

                }

                modelProjectile2.destination = weaponTarget.position + (distToRest * targetDirection);
                modelProjectile2.collidable = false;
                modelProjectile2.speed = 0f;
                modelProjectile2.lifespan = range / 100000;

                modelProjectile2.SetMovementDirection();

                AddBuffsToProjectile(modelProjectile2);
                game.ActiveProjectiles.Add(modelProjectile2);

            }

            // wispy tendrils
            extraLength = 15f;
            // Fourteen glow sprites, i = 0 to 13, because the bound is 15 − 1. Their offsets run
            // from range × 1.6 × 14/15 = 300160 units down to 21440 units for i = 13.
            for (int i = 0; i < extraLength - 1; i++)
            {

                Vector3 aimDirection12 = new Vector3(0, 0, 0);

                aimDirection12 = (weaponTarget.position) - (worldPosition + aimDirection);
                aimDirection12.Normalize();
                aimDirection12 *= range * 1.60f * (1.00f - 1.00f / extraLength - i / extraLength);

                SpriteEffectMovingWave1 glowSprite = new SpriteEffectMovingWave1();

                // Each sprite is added first and then configured through the last list entry, so
                // nothing may be added to ActiveSpriteEffects between the Add and these
                // assignments.
                game.ActiveSpriteEffects.Add(glowSprite);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game: game, content: goContent, gDevice: goGraphics, initPosition: worldPosition + aimDirection + aimDirection12, initRotation: projectileDirection, objectID: id);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = 265.0f;

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                // lifespan is scaled after Initialize sets it, from × 3 for i = 0 down to about ×
                // 2.07 for i = 13. The fade points below are fractions of this result, so they
                // must come after this line.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 3f - (float)Math.Sqrt(i / extraLength);

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate = 0.2f;

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].effectAlpha = (float)Math.Sqrt(i / extraLength);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].effectAlphaMax = (float)Math.Sqrt(Math.Sqrt((i + 0.10f) / extraLength));

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].effectAlphaMax = (float)Math.Sqrt((i + 0.10f) / extraLength);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].displayShape = new Vector3(0.35f, 1f, 1.00f);

                // This explodeRate replaces the 0.2 set above and grows by 0.1 per sprite, from
                // 1.0 to 2.3.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate = 1 + i * 0.10f;

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeInEnd = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan * 0.10f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].effectAlpha = (float)Math.Sqrt(i / extraLength);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeOut = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeOutStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan * 0.75f;

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 1.00f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fractionOfTextureToScroll = 1.00f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fractionScrollRateIncrease = 0.00f;

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 0.75f;


            }

            extraLength = 20f;
            // Twelve sprites, i = 8 to 19, starting at 20 − 12. Their offsets run from 0.55 ×
            // 321600 = 176880 units at i = 8 down to zero at i = 19.
            for (int i = (int)extraLength - 12; i < extraLength; i++)
            {

                Vector3 aimDirection12 = new Vector3(0, 0, 0);

                aimDirection12 = (weaponTarget.position) - (worldPosition + aimDirection);
                aimDirection12.Normalize();
                aimDirection12 *= range * 1.60f * (1.00f - 1.00f / extraLength - i / extraLength);

                SpriteEffectMovingWave2 glowSprite = new SpriteEffectMovingWave2();

                game.ActiveSpriteEffects.Add(glowSprite);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game: game, content: goContent, gDevice: goGraphics, initPosition: worldPosition + aimDirection + aimDirection12, initRotation: projectileDirection, objectID: id);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = 30.0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                // The delay is (−0.1 + (20 − i) × 0.1) × 0.5, which gives 0.55 at i = 8 and 0 at i
                // = 19. Sprites at the muzzle start at once, and those farther out wait longer.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = (float)(-0.1f + (extraLength - i )* 0.10f); // delay
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode *= 0.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 3f - (float)Math.Sqrt(i / extraLength);

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate = 0.5f + i * 0.10f;

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeInEnd = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan * 0.3f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].effectAlpha = (float)0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeOut = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeOutStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan * 0.5f;

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 1.00f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fractionOfTextureToScroll = 1.00f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fractionScrollRateIncrease = 0.00f;


                // The final multiplier is 0.25 + 0.5 × i/20, which gives 0.45 at i = 8 and 0.725
                // at i = 19.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 0.25f + ((i / extraLength) * 0.50f);
                
            }

            extraLength = 20f;
            // Ten sprites, i = 10 to 19, packed near the muzzle. The extra × 0.1 below shrinks
            // their offsets to 14472 units at i = 10 and down to 0 at i = 19.
            for (int i = (int)extraLength - 10; i < extraLength; i++)
            {

                Vector3 aimDirection12 = new Vector3(0, 0, 0);

                aimDirection12 = (weaponTarget.position) - (worldPosition + aimDirection);
                aimDirection12.Normalize();
                aimDirection12 *= range * 1.60f * (1.00f - 1.00f / extraLength - i / extraLength);

                aimDirection12 *= 0.10f;

                SpriteEffectMovingWave2 glowSprite = new SpriteEffectMovingWave2();

                game.ActiveSpriteEffects.Add(glowSprite);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game: game, content: goContent, gDevice: goGraphics, initPosition: worldPosition + aimDirection + aimDirection12, initRotation: projectileDirection, objectID: id);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].size = 30.0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = false;
                // The delay is 0.45 at i = 10 down to 0 at i = 19. lifespan is halved after its
                // usual 3 − √(i/20) scaling.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode = (float)(-0.1f + (extraLength - i) * 0.10f); // delay
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].timeToExplode *= 0.5f;

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 3f - (float)Math.Sqrt(i / extraLength);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 0.5f;

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate = 1f + i * 0.10f;

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeInEnd = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan * 0.30f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].effectAlpha = (float)(Math.Sqrt(i / extraLength));
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeOut = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeOutStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan * 0.5f;

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 1.00f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fractionOfTextureToScroll = 1.00f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fractionScrollRateIncrease = 0.00f;

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].effectAlphaMultiplier = 0.75f;

            }

            extraLength = (float)10;
            // Ten travelling pulses, all launched from the muzzle point toward the target's
            // current position at speed 90. Unlike the trail pieces, collidable is not set here.
            for (int z = 0; z < extraLength; z++)
            {

                WavePulse1 modelProjectile4 = new WavePulse1();
                modelProjectile4.owner = owner;
                modelProjectile4.damage = damage * 4;

                // This is set before Initialize so WavePulse1 takes z/10 as its fade baseline. The
                // later objectAlpla = 1 only replaces the current value, not that baseline.
                modelProjectile4.objectAlpla = (float)( z / extraLength ) ;


                modelProjectile4.Initialize(game1: game,content: goContent, graphicsDevice: goGraphics, initPosition: worldPosition + aimDirection , initRotation: projectileDirection, objectID: id);
                // Damage goes back to 4× after Initialize resets it. The branch below lowers z = 0
                // to 5 back to 1×, which leaves the four pulses z = 6 to 9 at 4×.
                modelProjectile4.damage = damage * 4;
                modelProjectile4.currentSystem = currentSystem;

                accuracy = 0.9995f;
                rand = new Random(game.RandomSeed());

                rand.Next(0, 10);
                rand.Next(0, 10);
                rand.Next(0, 10);


                // Sizes start from Initialize's 5. z = 0 gives 6.25 and z = 5 gives 25, z = 6
                // keeps 5, and z = 7 to 9 give 76.25 to 83.75.
                if (z <= 5)
                {
                    modelProjectile4.damage = damage * 1;
                    modelProjectile4.size *= 1.00f + (z / extraLength) * 6;
                    modelProjectile4.size *= 1.25f;
                    modelProjectile4.displaySize *= 1.00f + (z / extraLength) * 6;
                    modelProjectile4.displaySize /= 1.25f;
                }
                else if (z <= 6)
                {
                modelProjectile4.size *= 1.00f;
                    modelProjectile4.displaySize *= 8 +  (z / extraLength) * 6;
                    modelProjectile4.displaySize /= 1.25f;
                    }
                else
                {
                    modelProjectile4.size *= 8 + (z / extraLength) * 6;
                    modelProjectile4.size *= 1.25f;
                    modelProjectile4.displaySize *= 8 + (z / extraLength) * 6;
                    modelProjectile4.displaySize /= 1.25f;
                }

                // This replaces the displaySize computed in the branches above, giving 10 for z =
                // 0 up to 55 for z = 9.
                modelProjectile4.displaySize = 10 + z * 5;

                for (int m = 0; m < modelProjectile4.getObjectModel().Meshes.Count; m++)
                {
                    modelProjectile4.modelRadius =
                        (modelProjectile4.getObjectModel().Meshes[m]).BoundingSphere.Radius * 100 * modelProjectile4.size;

                }

                modelProjectile4.destination = weaponTarget.position;
                modelProjectile4.speed = 90f;
                modelProjectile4.lifespan = range / 100000;

                modelProjectile4.SetMovementDirection();


                modelProjectile4.objectAlpla = 1.00f;

                // This starts at 0.50 and rises by 0.01 per pulse to 0.59 at z = 9.
                modelProjectile4.projectileAlphaMultiplier = 0.50f + (z / extraLength) * 0.10f;

                AddBuffsToProjectile(modelProjectile4);
                game.ActiveProjectiles.Add(modelProjectile4);

                // The burst sprite is only created when the turret is visible to the player. It
                // copies the pulse's damage and upgrade flag and starts at the pulse's position.
                if (visibleToPlayer == true)
                {
                    SpriteEffectExplosion5 explosion = new SpriteEffectExplosion5();
                    game.ActiveSpriteEffects.Add(explosion);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = modelProjectile4.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = modelProjectile4.isUpgraded;
                    // The rotation uses three draws from rand, each 0 to 359 per axis. rand was
                    // seeded from game.RandomSeed() and has already been advanced three times
                    // above.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, modelProjectile4.position,
                        new Vector3((float)rand.Next(0, 360), (float)rand.Next(0, 360), (float)rand.Next(0, 360)), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = modelProjectile4.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    // The explosion rate is multiplied by 5 and the lifespan doubled relative to
                    // what Initialize set. The color sums to (5.7, 15, 5.7).
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 5f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 0.5f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(0.7f, 10f, 0.7f) + new Vector3(5f, 5f, 5f);
                }
            }

        }

        /// <summary>
        /// Empty and without a base call, so this weapon draws nothing itself and the Weapon base
        /// Draw is skipped.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
        }
    }
}
