/*
 * Defines a building module that launches a cluster missile at a ground target after a charge
 * delay. Update counts the charge timer down only while superWeaponToldToFire is set; when it runs
 * out, FireAbility resets the timer and flag. FireAbilitySpawnProjectile then builds the missile
 * with a first move order to a point high above the launcher and a final destination at
 * groundTargetPosition, and registers it in game.ActiveProjectiles. It also plays a launch sound
 * and, unless particle quality is 0, adds a launch flash. Draw adds a cover model whose height
 * follows the remaining charge.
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
    public class FModuleClusterMissile1 : ShipBuildingModule
    {
        /// <summary>
        /// Extra mesh drawn over the launcher; Draw scales its height by the charge fraction.
        /// </summary>
        Model laserCoverModel;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            laserCoverModel = content.Load<Model>("M\\B\\U\\FClusterMissile1Cover");

            hasSuperWeaponTimer = true;
            superWeaponCountdown = 0;
            superWeaponMaxTime = 0;
            // Five seconds from fire order to launch; Draw also reads this pair to size the cover.
            abilityModuleChargeTimerMax = 5.0f;
            abilityModuleChargeTimer = abilityModuleChargeTimerMax;
            abilityGroundRadius = 100000;
            abilityModuleEnergyCost = 25;


            valueCredits = 20000;
            valueMetal = 40000;
            powerGenerated = 0;
            powerNeeded = 0;
            currentPowerGenerated = 0;
            currentPowerNeeded = 0;
            isBuilding = true;
            isSelectable = true;
            canBuild = true;
            objectModel = content.Load<Model>("M\\B\\U\\FClusterMissile1");
            glassModel = content.Load<Model>("M\\B\\U\\FClusterMissile1Glass");
            objectGlassTextureString = "u1";

            maxHealth = 225000;
            currentHealth = 225000;
            speed = 1.0f;
            size = 10.0f;
            modelRadius = 8000;
            selectionSize = 0.25f;
            healthBarSize = 1.25f;

            rallyPoint = initPosition + new Vector3(0, 0, -50000);

            typeOfObject = "FClusterMissile1";
            // The health values set above are replaced by the unit type's looked-up maxHealth.
            UnitTypeInfo unitTypeInfo = game1.LookupUnitTypeInfo(typeOfObject);
            maxHealth = unitTypeInfo.maxHealth;
            currentHealth = unitTypeInfo.maxHealth;

            destination = rallyPoint;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }
        public override void Update(AdjustedGameTime gameTime)
        {
            // The timer only counts while an order stands and is reset only by FireAbility, so an
            // order cleared mid-count leaves the partial countdown in place.
            if (superWeaponToldToFire)
            {
                abilityModuleChargeTimer -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
                if (abilityModuleChargeTimer <= 0)
                {
                    FireAbility();
                }
            }

            base.Update(gameTime);
        }

        public void FireAbility()
        {
            // Re-arming the timer and clearing the order here means one order yields one missile.
            abilityModuleChargeTimer = abilityModuleChargeTimerMax;
            superWeaponToldToFire = false;

            FireAbilitySpawnProjectile();
        }

        public void FireAbilitySpawnProjectile()
        {
            FClusterMissile1P clusterMissileProjectile = new FClusterMissile1P();
            float damage = 1500;

            float time = 175000;
            Matrix rotationMatrix = Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z);
            Random rand = new Random(game.RandomSeed());

            clusterMissileProjectile.owner = owner;
            clusterMissileProjectile.damage = damage;
            Vector3 direction = new Vector3(0, 0, 0);
            // Launch point offset, rotated with the module's facing; with size 10 the local offset
            // is (-6500, 2000, 0).
            direction = Vector3.Transform(new Vector3(-650 * size, 200 * size, 0), rotationMatrix);

            Vector3 launchOffset = new Vector3(0, 0, 0);
            launchOffset = new Vector3(0, 50000, 0);

            clusterMissileProjectile.explodesAtTargetLocation = true;
            // The explosion point sits 50000 above the ground target.
            clusterMissileProjectile.targetPosition = groundTargetPosition + launchOffset;
            clusterMissileProjectile.currentSystem = currentSystem;
            clusterMissileProjectile.Initialize(game, game.Content, game.GraphicsDevice, position + direction, directionRadians, id);

            clusterMissileProjectile.damage = damage;
            clusterMissileProjectile.collidable = false;
            clusterMissileProjectile.objectAlpla = 0.5f;
            clusterMissileProjectile.currentSystem = currentSystem;

            rand = new Random(game.RandomSeed());

            clusterMissileProjectile.size *= 1;
            clusterMissileProjectile.displaySize *= 6;

            // Each pass overwrites modelRadius, so the last mesh's bounding sphere wins: radius ×
            // 100 × size.
            for (int mesh = 0; mesh < clusterMissileProjectile.getObjectModel().Meshes.Count; mesh++)
            {
                clusterMissileProjectile.modelRadius = clusterMissileProjectile.getObjectModel().Meshes[mesh].BoundingSphere.Radius * 100 * clusterMissileProjectile.size;
            }

            clusterMissileProjectile.destination = groundTargetPosition;
            clusterMissileProjectile.speed = 30;

            // 175000 / (30 × 1000) ≈ 5.83, then × 10 gives a lifespan of about 58.3.
            clusterMissileProjectile.lifespan = time / (clusterMissileProjectile.speed * 1000);
            clusterMissileProjectile.lifespan *= 10;

            clusterMissileProjectile.SetMovementDirection();
            clusterMissileProjectile.owner = owner;

            // First leg is a formation move straight up: the offset puts it 50000 above the
            // module, and adding launchOffset's length to Y raises it to 100000.
            MoveOrder nextOrder = new MoveOrder();
            nextOrder.isFormationOrder = true;
            nextOrder.destination = position + launchOffset;
            nextOrder.destination.Y = nextOrder.destination.Y + launchOffset.Length();

            clusterMissileProjectile.moveOrders.Add(nextOrder);
            // Buffs are applied before the projectile joins ActiveProjectiles.
            AddBuffsToProjectile(clusterMissileProjectile);
            game.ActiveProjectiles.Add(clusterMissileProjectile);

            bool showWeaponEffects = true;

            // Particle quality 0 skips the launch flash but not the sound.
            if (game.gameSettings.particleQuality == 0)
            {
                showWeaponEffects = false;
            }

            //SOUND
            firingSoundType = "Sounds\\SE\\rocket1";
            game.soundController.PlaySoundEffect(firingSoundType, position, 1, 0, 5, false);
            //END SOUND


            //SPRITE
            if (showWeaponEffects)
            {
                // The flash is configured through the last element of ActiveSpriteEffects, so
                // nothing may be appended between the Add and the lines that follow.
                SpriteEffectExplosion5 missileExplosion = new SpriteEffectExplosion5();

                //Loads the explosion
                game.ActiveSpriteEffects.Add(missileExplosion);
                //Sets the explosion's damage
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 100;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = false;
                //Sets the explosion's position to the launch point.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game,
                    game.Content, game.GraphicsDevice,
                    position + direction, directionRadians, 0);

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;

                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                // Faster, shorter effect: explode rate × 20, lifespan halved, fading from the
                // midpoint of that shortened lifespan, at half alpha and white.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 2;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan / 2;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.50f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 255, 255);
            }
        }
        /// <summary>
        /// Draws the base model, then, except for display models, the cover mesh with its own
        /// lighting and a transform driven by the charge timer.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);

            if (!isDisplayModel)
            {
                BlendState blendState = new BlendState();
                DepthStencilState depthState = new DepthStencilState();

                // Absolute bone transforms place each cover mesh relative to the model root.
                Matrix[] laserCoverTransforms = new Matrix[laserCoverModel.Bones.Count];
                laserCoverModel.CopyAbsoluteBoneTransformsTo(laserCoverTransforms);

                bool drawTransparent2 = drawTransparent;
                if (isBuilding)
                {
                    drawTransparentAlpha = 1.0f;
                }
                if (percentBuilt < 100)
                {
                    drawTransparent2 = true;
                    drawTransparentAlpha = percentBuilt / 100;
                }

                #region TurretArea
                depthState = new DepthStencilState();
                depthState = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = depthState;
                graphicsDevice.BlendState = BlendState.Opaque;

                // The cover is drawn alpha-blended with default depth testing.
                graphicsDevice.BlendState = BlendState.AlphaBlend; ;
                depthState = new DepthStencilState();
                depthState = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = depthState;

                foreach (ModelMesh mesh in laserCoverModel.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        effect.Alpha = objectAlpla;
                        if (drawTransparent2)
                        {
                            effect.Alpha = drawTransparentAlpha;
                        }
                        effect.Alpha = 0.75f;
                        effect.LightingEnabled = true;
                        effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                        effect.DirectionalLight0.Direction = direction;
                        // Light direction runs from the system's sun to this module.
                        Vector3 directionFromSun = position - currentSystem.Sun.position;
                        directionFromSun.Normalize();
                        effect.DirectionalLight0.Direction = directionFromSun;
                        if (typeOfObject != "asteroid")
                        {
                            effect.DirectionalLight0.Direction *= 1.5f;
                        }

                        if (isUnit)
                        {
                            Vector3 diffusecolor = new Vector3(1.15f, 1.15f, 1.15f);
                            effect.DiffuseColor = diffusecolor;
                        }
                        effect.DirectionalLight0.SpecularColor = new Vector3(1, 1, 1);
                        effect.SpecularPower = 128.0f;

                        effect.AmbientLightColor = ambientColor;

                        if (isDisplayModel)
                        {
                            effect.DiffuseColor = new Vector3(1, 1, 1);
                        }
                        if (ambientOnly)
                        {
                            effect.DirectionalLight0.SpecularColor = new Vector3(.01f, .01f, .01f);
                            effect.DirectionalLight0.DiffuseColor = new Vector3(.01f, .01f, .01f);
                        }
                        // Disabled modules get a red ambient tint.
                        if (isDisabled)
                        {
                            effect.AmbientLightColor = new Vector3(1, 0, 0);
                        }
                        effect.TextureEnabled = true;

                        // Reduces to timer / timerMax: 1 before the countdown starts, 0.5 halfway
                        // through the 5 s, and 1 again once firing resets it. The non-zero check
                        // avoids dividing by zero.
                        float percentReady = 1.0f;
                        if (abilityModuleChargeTimerMax  != 0)
                        {
                            percentReady = 1.0f - ((abilityModuleChargeTimerMax - abilityModuleChargeTimer) / abilityModuleChargeTimerMax);
                        }

                        Matrix currentRotationTest = Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z);
                        Vector3 localOffsetTest = new Vector3(0, 0, 0);
                        // The cover is raised by (1 − percentReady) × size; with size 10 and
                        // percentReady 0.5, local Y is 5000 + 5 = 5005, rotated with the module.
                        localOffsetTest = Vector3.Transform(new Vector3(0, 500 * size + (1-percentReady) * size, 0), currentRotationTest);

                        // Only the Y scale follows percentReady, so the cover shrinks in height as
                        // the countdown runs.
                        effect.World = laserCoverTransforms[mesh.ParentBone.Index]
                            * Matrix.CreateScale(size * buildingScale * warpScale * new Vector3(1, percentReady, 1))
                            * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z)
                            * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z) + warpOffset + localOffsetTest);

                        effect.View = View;
                        effect.Projection = Projection;
                    }
                    // Effects are set up even when invisible; only the draw call is skipped.
                    if (visible)
                    {
                        mesh.Draw();
                    }
                }
                #endregion
            }
        }
    }
}
