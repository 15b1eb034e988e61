/*
 * Implements a building module whose ability charges for a set time and then fires a burst of five
 * heavy red bolts along its facing axis, animating a cover model that shrinks and a barrel model
 * that slides as it charges and recoils. Update drives the sequence: while superWeaponToldToFire
 * is set it counts abilityModuleChargeTimer down and, once that reaches zero, calls FireAbility
 * each frame until the firing timer runs out. FireAbility spawns each shot through
 * FireAbilitySpawnProjectile as the firing timer crosses fixed fractions, and it moves the barrel
 * through gunBarrelPos and the barrelTimer fields. Draw renders the base model, then DrawCover and
 * DrawGun read the charge timer and gunBarrelPos to scale and place the two extra models.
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
    public class FModulePlasmaGun1 : ShipBuildingModule
    {
        /// <summary>
        /// Extra models drawn on top of the base model: the cover, scaled along its depth by the
        /// charge timer in DrawCover, and the barrel, offset by gunBarrelPos in DrawGun.
        /// </summary>
        Model laserCoverModel;
        Model gunBarrelModel;

        /// <summary>
        /// Barrel offset in the building's local frame; only X changes, from 250 × size at rest
        /// (2500 at size 10) toward 0 as the ability charges.
        /// </summary>
        Vector3 gunBarrelPos = new Vector3(0, 0, 0);
        /// <summary>
        /// Recoil animation state used by FireAbility: barrelTimer counts down over barrelTimerMax
        /// seconds, and barrelMoveDir picks the motion, with −1 sliding out to 250 × size after a
        /// shot, 1 sliding back toward 0, and 0 holding at 250 × size.
        /// </summary>
        float barrelTimer;
        float barrelTimerMax = 0.1f;
        float barrelMoveDir = 1;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            laserCoverModel = content.Load<Model>("M\\B\\U\\FPlasmaCannon1Cover");
            gunBarrelModel = content.Load<Model>("M\\B\\U\\FPlasmaCannon1Gun");

            // Charging takes 3 seconds and the firing sequence 1 second; both timers start full,
            // so the first charge runs its whole length.
            hasSuperWeaponTimer = true;
            superWeaponCountdown = 0;
            superWeaponMaxTime = 0;
            abilityModuleChargeTimerMax = 3;
            abilityModuleChargeTimer = abilityModuleChargeTimerMax;
            abilityGroundRadius = 100000;
            abilityModuleEnergyCost = 25;
            abilityModuleFiringTimerMax = 1;
            abilityModuleFiringTimer = abilityModuleFiringTimerMax;

            valueCredits = 20000;
            valueMetal = 40000;

            powerGenerated = 0;
            powerNeeded = 0;

            currentPowerGenerated = 0;
            currentPowerNeeded = 0;

            isBuilding = true;
            isSelectable = true;

            canBuild = true;

            objectModel = content.Load<Model>("M\\B\\U\\FPlasmaCannon1");
            glassModel = content.Load<Model>("M\\B\\U\\FPlasmaCannon1Glass");
            objectGlassTextureString = "u1";

            maxHealth = 225000;
            currentHealth = maxHealth;
            speed = 1;
            size = 10.0f;
            modelRadius = 8000;
            selectionSize = 0.25f;
            healthBarSize = 1.25f;

            // The rally point sits 50000 units along world −Z from the start position, not rotated
            // with the building, and becomes the initial destination.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);

            typeOfObject = "FPlasmaGun1";

            // typeOfObject must be set before this lookup; the looked-up maxHealth replaces the
            // 225000 assigned above.
            UnitTypeInfo data = game1.LookupUnitTypeInfo(typeOfObject);
            maxHealth = data.maxHealth;
            currentHealth = data.maxHealth;

            destination = rallyPoint;

            maxRange                = 125000;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            //
            // if the abilityModuleChargeTimer is still counting down
            //
            if (superWeaponToldToFire == true)
            {
                // Counts down in seconds, with milliseconds divided by 1000.
                abilityModuleChargeTimer -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0f);

                //
                // if it is done charging, fire ability
                //
                if (abilityModuleChargeTimer <= 0)
                {
                    // Once charged, FireAbility is called on each Update until it clears
                    // superWeaponToldToFire at the end of the firing sequence.
                    FireAbility();   
                }
                else
                {
                    // The barrel retracts in proportion to the charge left: with size 10 and 1.5
                    // of 3 seconds left, X = 0.5 × 250 × 10 = 1250, reaching 0 when charging ends.
                    gunBarrelPos.X = (abilityModuleChargeTimer / abilityModuleChargeTimerMax) * 250 * size;
                }
            }
            else
            {
                // Idle position, fully out at 250 × size; this is also where the barrel returns in
                // the frame after a burst ends.
                gunBarrelPos.X = (250) * size;
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Runs one frame of the firing sequence: it counts abilityModuleFiringTimer down, fires a
        /// shot whenever the timer crosses a fifth of its maximum, and animates the barrel recoil.
        /// It reads elapsed time from game.time because it takes no gameTime parameter.
        /// </summary>
        public void FireAbility()
        {
            //
            // if the firing sequence is over, start the charge timer over
            //
            if (abilityModuleFiringTimer <= 0)
            {
                // Sequence over: recharge from full and stop being told to fire, so Update stops
                // calling this method. This check runs before the decrement, so it takes effect in
                // the frame after the timer reaches 0 or less.
                abilityModuleChargeTimer = abilityModuleChargeTimerMax;
                superWeaponToldToFire = false;
            }

            // The old value is kept so each threshold test below fires only in the one frame where
            // the timer crosses it.
            float oldTimer = abilityModuleFiringTimer;

            //
            // count the timer down
            //
            abilityModuleFiringTimer -= (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000.0f);

            //
            // fire at specific times
            //
            if (abilityModuleFiringTimer < abilityModuleFiringTimerMax * 1.0f && oldTimer >= abilityModuleFiringTimerMax * 1.0f)
            {
                // Five shots per sequence, at 1.0, 0.8, 0.6, 0.4 and 0.2 of the firing maximum;
                // with a 1 second maximum they come about 0.2 seconds apart. The first lands in
                // the first frame when the timer starts at the maximum, as Initialize sets it. A
                // long frame that crosses two thresholds fires both shots in that frame.
                FireAbilitySpawnProjectile();

                // Each shot starts a recoil of 0.05 × max seconds with direction −1.
                barrelTimerMax = abilityModuleFiringTimerMax * 0.05f;
                barrelTimer = barrelTimerMax;
                barrelMoveDir = -1;
            }

            if (abilityModuleFiringTimer < abilityModuleFiringTimerMax * 0.8f && oldTimer >= abilityModuleFiringTimerMax * 0.8f)
            {
                FireAbilitySpawnProjectile();

                barrelTimerMax = abilityModuleFiringTimerMax * 0.05f;
                barrelTimer = barrelTimerMax;
                barrelMoveDir = -1;
            }

            if (abilityModuleFiringTimer < abilityModuleFiringTimerMax * 0.6f && oldTimer >= abilityModuleFiringTimerMax * 0.6f)
            {
                FireAbilitySpawnProjectile();

                barrelTimerMax = abilityModuleFiringTimerMax * 0.05f;
                barrelTimer = barrelTimerMax;
                barrelMoveDir = -1;
            }

            if (abilityModuleFiringTimer < abilityModuleFiringTimerMax * 0.4f && oldTimer >= abilityModuleFiringTimerMax * 0.4f)
            {
                FireAbilitySpawnProjectile();

                barrelTimerMax = abilityModuleFiringTimerMax * 0.05f;
                barrelTimer = barrelTimerMax;
                barrelMoveDir = -1;
            }

            if (abilityModuleFiringTimer < abilityModuleFiringTimerMax * 0.2f && oldTimer >= abilityModuleFiringTimerMax * 0.2f)
            {
                FireAbilitySpawnProjectile();

                barrelTimerMax = abilityModuleFiringTimerMax * 0.05f;
                barrelTimer = barrelTimerMax;
                barrelMoveDir = -1;
            }

            //
            // move barrel
            //
            barrelTimer -= (float)(game.time.ElapsedGameTime.TotalMilliseconds / 1000.0f);
            // Barrel X = (barrelTimer / barrelTimerMax) × barrelMoveDir × 250 × size, plus 250 ×
            // size when the direction is −1 or 0. At size 10 with direction −1, X goes from 0 just
            // after a shot to 2500 as the timer runs out; with direction 1 it goes from 2500 back
            // to 0; with direction 0 it stays at 2500.
            gunBarrelPos.X = (barrelTimer / barrelTimerMax) * barrelMoveDir * 250 * size;
            if (barrelMoveDir <= 0)
            {
                gunBarrelPos.X += 250 * size;
            }

            if (barrelTimer <= 0)
            {
                // After the recoil, the barrel slides back over 0.2 × max seconds while more than
                // a quarter of the firing time remains; otherwise it holds at rest.
                if (abilityModuleFiringTimer > abilityModuleFiringTimerMax * 0.25f)
                {
                    barrelTimerMax = abilityModuleFiringTimerMax * 0.2f;
                    barrelTimer = barrelTimerMax;
                    barrelMoveDir = 1;
                }
                else
                {
                    barrelMoveDir = 0;
                }
            }
        }

        /// <summary>
        /// Fires one bolt along the building's facing axis, which is −X of the yaw/pitch/roll
        /// rotation, plays the firing sound and, unless particle quality is 0, adds a muzzle smoke
        /// effect.
        /// </summary>
        public void FireAbilitySpawnProjectile()
        {
            Projectile proj   = new LaserBolt1Red();
            float projDamage    = 5000;
            float range         = 150000;
            //
            // get targetPoint
            //
            Matrix _m = Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z);
            // The aim point lies 200000 units from position along the rotated −X axis.
            Vector3 targetPoint = position - Vector3.Transform(new Vector3(200000, 0, 0), _m);

            Random rand = new Random(game.RandomSeed());

            proj.owner          = owner;
            proj.damage         = projDamage;

            Vector3 barrelPos = new Vector3(0, 0, 0);
            // The muzzle offset lies along the same axis; at size 10 it is 12000 units out from
            // position.
            barrelPos = Vector3.Transform(new Vector3(-1200 * size, 0, 0), _m);
            proj.Initialize(game, game.Content, game.GraphicsDevice, position + barrelPos, directionRadians, id);
            // Damage is set again after Initialize so the 5000 holds whatever Initialize assigns.
            proj.damage         = projDamage;
            // Red is fixed at 255; green and blue are each 0.1 + (0 to 99 − 50) / 1000, so each
            // falls between 0.05 and 0.149.
            proj.hitColor       = new Vector3(255.0f, 0.1f + (rand.Next(0, 100) - 50) / 1000.0f, 0.1f + (rand.Next(0, 100) - 50) / 1000.0f);
            proj.objectAlpla = 0.5f;

            proj.currentSystem = currentSystem;

            Vector3 shootResult = Vector3.Zero;

            rand = new Random(game.RandomSeed());
            shootResult.X = (Vector3.Distance(targetPoint, position) / 35000) * (rand.Next(0, 10));

            shootResult.Z = (Vector3.Distance(targetPoint, position) / 35000) * (rand.Next(0, 10));

            shootResult.Y = (Vector3.Distance(targetPoint, position) / 35000) * (rand.Next(0, 10));

            proj.size       *= 20;
            proj.displaySize *= 20;

            for (int i = 0; i < proj.getObjectModel().Meshes.Count; i++)
            {
                // Each pass overwrites modelRadius, so the value left is the last mesh's bounding
                // radius × 100 × the already enlarged size.
                proj.modelRadius = proj.getObjectModel().Meshes[i].BoundingSphere.Radius * 100 * proj.size;
            }

            // The aim point is shifted by the muzzle offset as well, so the path from muzzle to
            // destination equals targetPoint − position and runs parallel to the facing axis.
            proj.destination = targetPoint + barrelPos;
            proj.speed = 110;
            // Lifespan in seconds: 150000 / (110 × 1000) ≈ 1.36.
            proj.lifespan = range / (proj.speed * 1000);

            proj.SetMovementDirection();

            AddBuffsToProjectile(proj);

            game.ActiveProjectiles.Add(proj);

            bool spawnSmoke = true;
            // particle quality
            if (game.gameSettings.particleQuality == 0)
            {
                spawnSmoke = false;
            }

            // The firing sound plays on every shot, whether or not the smoke effect is spawned.
            firingSoundType = "Sounds\\SE\\heavyGun";
            game.soundController.PlaySoundEffect(firingSoundType, position, 1, 0, 5, false);

            if (spawnSmoke == true)
            {
                Vector3 barrelTipPos = new Vector3(0, 0, 0);
                barrelTipPos = Vector3.Transform(new Vector3(-1200 * size, 0, 0), _m);

                SpriteEffectExplosion5 effect = new SpriteEffectExplosion5();
                // The effect is added to the list first and then reached through the last index,
                // so the following lines configure it as long as nothing else is appended in
                // between.
                game.ActiveSpriteEffects.Add(effect);
                // damage and isUpgraded are set before Initialize; the remaining fields are set
                // after it, so they override or scale what Initialize assigns.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 100;

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = false;

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position + barrelTipPos, directionRadians, 0);

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode      = true;

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter      = 0;
                // The explosion rate is multiplied by 20 and the lifespan halved, with fading
                // starting at half of the halved lifespan: a lifespan L becomes L/2 and fading
                // begins at L/4.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate  *= 20;

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 2;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan / 2.0f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.5f;

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color            = new Vector3(255.0f, 0.1f + (rand.Next(0, 100) - 50) / 1000.0f, 0.1f + (rand.Next(0, 100) - 50) / 1000.0f);
            }
        }

        /// <summary>
        /// Draws the cover model with sun lighting, scaling it along local Z by the charge left so
        /// that it shrinks to nothing as the ability charges; it draws nothing for display models.
        /// </summary>
        public void DrawCover(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (isDisplayModel == false)
            {
                //
                // bone transforms
                //
                Matrix[] transforms = new Matrix[laserCoverModel.Bones.Count];
                laserCoverModel.CopyAbsoluteBoneTransformsTo(transforms);

                BlendState objectBlendState = new BlendState();
                DepthStencilState objectDepthStencilState = new DepthStencilState();

                bool drawFillMode = drawTransparent;
                if (isBuilding)
                {
                    drawTransparentAlpha = 1.0f;
                }

                if (percentBuilt < 100)
                {
                    drawFillMode = true;
                    drawTransparentAlpha = (percentBuilt / 100);
                }

                //
                // object blending
                //        
                objectDepthStencilState = new DepthStencilState();
                objectDepthStencilState = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = objectDepthStencilState;

                graphicsDevice.BlendState = BlendState.Opaque;
                // The device is left on AlphaBlend with default depth testing for the translucent
                // cover.
                graphicsDevice.BlendState = BlendState.AlphaBlend;

                objectDepthStencilState = new DepthStencilState();
                objectDepthStencilState = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = objectDepthStencilState;

                //
                // draw object
                //
                foreach (ModelMesh mesh in laserCoverModel.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        effect.Alpha = objectAlpla;
                        if (drawFillMode == true)
                        {
                            effect.Alpha = drawTransparentAlpha;
                        }

                        // The cover's alpha always ends at 0.75, replacing objectAlpla and the
                        // build-progress value set just above.
                        effect.Alpha = 0.75f;

                        effect.LightingEnabled = true;
                        effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;

                        effect.DirectionalLight0.Direction = direction;

                        //
                        // directional light setup; tells it to treat the sun as the light source regardless of where the sun is
                        //
                        Vector3 trueLightDirection = position - currentSystem.Sun.position;
                        // Normalized so the sun-to-building direction has length 1 before the 1.5
                        // scale for anything not typed as an asteroid.
                        trueLightDirection.Normalize();
                        effect.DirectionalLight0.Direction = trueLightDirection;
                        if (typeOfObject != "asteroid")
                        {
                            effect.DirectionalLight0.Direction *= 1.5f;
                        }

                        if (isUnit == true)
                        {
                            Vector3 brightness = new Vector3(1.15f, 1.15f, 1.15f);
                            effect.DiffuseColor = brightness;
                        }

                        effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                        effect.SpecularPower = 128;
                        effect.AmbientLightColor = ambientColor;

                        if (isDisplayModel == true)
                        {
                            effect.DiffuseColor = new Vector3(1, 1, 1);
                        }

                        // ambientOnly dims diffuse and specular light to 0.01 so that only the
                        // ambient color shows; isDisabled below turns the ambient color red.
                        if (ambientOnly == true)
                        {
                            effect.DirectionalLight0.SpecularColor = new Vector3(0.01f, 0.01f, 0.01f);
                            effect.DirectionalLight0.DiffuseColor = new Vector3(0.01f, 0.01f, 0.01f);
                        }

                        if (isDisabled == true)
                        {
                            effect.AmbientLightColor = new Vector3(1, 0, 0);
                        }

                        //
                        // texture setup
                        //
                        effect.TextureEnabled = true;

                        float zSize = 1;
                        if (abilityModuleChargeTimerMax != 0)
                        {
                            // This simplifies to charge / max: with 1.5 of 3 seconds left, zSize =
                            // 1 − 1.5 / 3 = 0.5. The non-zero check avoids dividing by zero, and
                            // while not charging the timer sits at max, giving 1.
                            zSize = 1.0f - ((abilityModuleChargeTimerMax - abilityModuleChargeTimer) / abilityModuleChargeTimerMax);
                        }

                        if (abilityModuleChargeTimer <= 0)
                        {
                            // Once fully charged, and while firing, the cover is flattened to zero
                            // depth.
                            zSize = 0.0f;
                        }

                        //
                        // world matrix; this tells where in the 3D world the model is and what orientation it is in
                        //
                        Matrix _m = Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z);
                        Vector3 pos = new Vector3(0, 0, 0);
                        // The cover sits −221.8 × size along the rotated Z axis, 2218 units at
                        // size 10.
                        pos = Vector3.Transform(new Vector3(0, 0, -221.8f * size), _m);
                        // XNA multiplies row vectors left to right: bone transform, then scale
                        // (with zSize on Z only), then rotation, then translation to position plus
                        // warpOffset plus the cover offset.
                        effect.World = transforms[mesh.ParentBone.Index]
                                    * Matrix.CreateScale(size * buildingScale * warpScale * new Vector3(1, 1, zSize))
                                    * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z)
                                    * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z)
                                        + warpOffset
                                        + pos);

                        //
                        // matrices; the matrices are what you use to rotate and transform the 3D model
                        //
                        effect.View = View;
                        effect.Projection = Projection;
                    }

                    //
                    // draw?
                    //
                    if (visible == true)
                    {
                        // Effect settings are updated even when hidden; only the draw call depends
                        // on visible.
                        mesh.Draw();
                    }
                }
            }
        }

        /// <summary>
        /// Draws the barrel model opaque at full alpha, moved by gunBarrelPos rotated into the
        /// building's frame, so it follows the charge and recoil animation set in Update and
        /// FireAbility.
        /// </summary>
        public void DrawGun(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (isDisplayModel == false)
            {
                //
                // bone transforms
                //
                Matrix[] transforms = new Matrix[gunBarrelModel.Bones.Count];
                gunBarrelModel.CopyAbsoluteBoneTransformsTo(transforms);

                BlendState objectBlendState = new BlendState();
                DepthStencilState objectDepthStencilState = new DepthStencilState();

                bool drawFillMode = drawTransparent;
                if (isBuilding)
                {
                    drawTransparentAlpha = 1.0f;
                }

                if (percentBuilt < 100)
                {
                    drawFillMode = true;
                    drawTransparentAlpha = (percentBuilt / 100);
                }

                //
                // object blending
                //        
                objectDepthStencilState = new DepthStencilState();
                objectDepthStencilState = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = objectDepthStencilState;

                // Opaque is set here instead of being inherited, so the AlphaBlend left by
                // DrawCover does not carry over to the barrel.
                graphicsDevice.BlendState = BlendState.Opaque;

                objectDepthStencilState = new DepthStencilState();
                objectDepthStencilState = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = objectDepthStencilState;

                //
                // draw object
                //
                foreach (ModelMesh mesh in gunBarrelModel.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        effect.Alpha = objectAlpla;
                        if (drawFillMode == true)
                        {
                            effect.Alpha = drawTransparentAlpha;
                        }

                        // Barrel alpha is always 1.0, replacing objectAlpla and the build-progress
                        // value.
                        effect.Alpha = 1.0f;

                        effect.LightingEnabled = true;
                        effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;

                        effect.DirectionalLight0.Direction = direction;

                        //
                        // directional light setup; tells it to treat the sun as the light source regardless of where the sun is
                        //
                        Vector3 trueLightDirection = position - currentSystem.Sun.position;
                        trueLightDirection.Normalize();
                        effect.DirectionalLight0.Direction = trueLightDirection;
                        if (typeOfObject != "asteroid")
                        {
                            effect.DirectionalLight0.Direction *= 1.5f;
                        }

                        if (isUnit == true)
                        {
                            Vector3 brightness = new Vector3(1.15f, 1.15f, 1.15f);
                            effect.DiffuseColor = brightness;
                        }

                        effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                        effect.SpecularPower = 128;
                        effect.AmbientLightColor = ambientColor;

                        if (isDisplayModel == true)
                        {
                            effect.DiffuseColor = new Vector3(1, 1, 1);
                        }

                        if (ambientOnly == true)
                        {
                            effect.DirectionalLight0.SpecularColor = new Vector3(0.01f, 0.01f, 0.01f);
                            effect.DirectionalLight0.DiffuseColor = new Vector3(0.01f, 0.01f, 0.01f);
                        }

                        if (isDisabled == true)
                        {
                            effect.AmbientLightColor = new Vector3(1, 0, 0);
                        }

                        //
                        // texture setup
                        //
                        effect.TextureEnabled = true;

                        //
                        // world matrix; this tells where in the 3D world the model is and what orientation it is in
                        //

                        Matrix _m = Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z);
                        Vector3 pos = new Vector3(0, 0, 0);
                        // gunBarrelPos rotated with the building: at rest X = 250 × size, which is
                        // 2500 units along the rotated X axis at size 10.
                        pos = Vector3.Transform(gunBarrelPos, _m);
                        effect.World = transforms[mesh.ParentBone.Index]
                                    * Matrix.CreateScale(size * buildingScale * warpScale * new Vector3(1, 1, 1))
                                    * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z)
                                    * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z)
                                        + warpOffset
                                        + pos);

                        //
                        // matrices; the matrices are what you use to rotate and transform the 3D model
                        //
                        effect.View = View;
                        effect.Projection = Projection;
                    }

                    //
                    // draw?
                    //
                    if (visible == true)
                    {
                        mesh.Draw();
                    }
                }
            }
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            // The base model draws first, then the cover and the barrel; each helper sets its own
            // blend and depth state, so the device ends on Opaque with default depth.
            base.Draw(gameTime, graphicsDevice, View, Projection);

            DrawCover(gameTime, graphicsDevice, View, Projection);
            DrawGun(gameTime, graphicsDevice, View, Projection);
        }
    }
}
