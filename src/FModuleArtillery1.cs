/*
 * Builds an artillery module that, once told to fire its ability, charges for a few seconds and
 * then launches a timed volley of 48 rockets. Six covers on its hull shrink and regrow to show the
 * charge and firing state. Initialize sets stats, loads the main and cover models, takes health
 * from the game's unit table and records the cover offsets. Update counts down the charge timer
 * while superWeaponToldToFire is set and, once it reaches zero, calls FireAbility each frame;
 * FireAbility walks the firing timer down and spawns a projectile for each rocket whose release
 * time was crossed. Draw renders the base module, then the covers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    public class FModuleArtillery1 : ShipBuildingModule
    {
        /// <summary>
        /// Model drawn once for each entry in coverOffsets, on top of the base module.
        /// </summary>
        Model laserCoverModel;
        /// <summary>
        /// Cover positions in unrotated model space, already multiplied by size; DrawCover rotates
        /// each one with the module.
        /// </summary>
        List<Vector3> coverOffsets = new List<Vector3>();
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            laserCoverModel = content.Load<Model>("M\\B\\U\\FArtillery1Cover");
            hasSuperWeaponTimer = true;
            superWeaponCountdown = 0f;
            superWeaponMaxTime = 0f;
            // Timers are in seconds: 3 s of charge before the volley, then a 2 s firing window
            // that FireAbility consumes.
            abilityModuleChargeTimerMax = 3f;
            abilityModuleChargeTimer = abilityModuleChargeTimerMax;
            abilityGroundRadius = 100000f;
            abilityModuleEnergyCost = 25f;
            abilityModuleFiringTimerMax = 2f;
            abilityModuleFiringTimer = abilityModuleFiringTimerMax;
            valueCredits = 20000f;
            valueMetal = 40000f;
            powerGenerated = 0f;
            powerNeeded = 0f;
            currentPowerGenerated = 0f;
            currentPowerNeeded = 0f;
            isBuilding = true;
            isSelectable = true;
            canBuild = true;
            objectModel = content.Load<Model>("M\\B\\U\\FArtillery1");
            glassModel = content.Load<Model>("M\\B\\U\\FArtillery1Glass");
            objectGlassTextureString = "u1";
            maxHealth = 225000f;
            currentHealth = 225000f;
            speed = 1f;
            size = 10f;
            modelRadius = 8000f;
            selectionSize = .25f;
            healthBarSize = 1.25f;
            // The rally point, and so the first destination, lies 50000 units along negative Z
            // from the spawn position.
            rallyPoint = initPosition + new Vector3(0, 0, -50000f);
            typeOfObject = "FArtillery1";

            // Health from the unit-type table replaces the 225000 assigned above.
            UnitTypeInfo unitInfo = game1.LookupUnitTypeInfo(typeOfObject);
            maxHealth = unitInfo.maxHealth;
            currentHealth = unitInfo.maxHealth;

            destination = rallyPoint;
            // With size 10 the first cover sits at (0, -1792, -1200). The six entries form three
            // rows along Y, each with a pair at Z = ±1200.
            coverOffsets.Add(new Vector3(0, -179.2f * size, -120f * size));
            coverOffsets.Add(new Vector3(0, -179.2f * size, 120f * size));
            coverOffsets.Add(new Vector3(0, 147f * size, -120f * size));
            coverOffsets.Add(new Vector3(0, 147f * size, 120f * size));
            coverOffsets.Add(new Vector3(0, 464.2f * size, -120f * size));
            coverOffsets.Add(new Vector3(0, 464.2f * size, 120f * size));
            maxRange = 175000f;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        /// <summary>
        /// Converts elapsed milliseconds to seconds for the charge countdown; for example, a 16.7
        /// ms frame takes 0.0167 from the 3 s timer. Once the timer is at or below zero,
        /// FireAbility is called on every update until it clears superWeaponToldToFire.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            if (superWeaponToldToFire == true)
            {
                abilityModuleChargeTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000f;
                if (abilityModuleChargeTimer <= 0)
                {
                    FireAbility();
                }
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// Advances the firing window by one frame and releases every rocket whose scheduled time
        /// falls inside that frame. The check at the top runs on the first call after the firing
        /// timer has passed zero. It refills the charge timer and clears superWeaponToldToFire,
        /// which stops Update from calling this method.
        /// </summary>
        public void FireAbility()
        {
            if (abilityModuleFiringTimer <= 0)
            {
                abilityModuleChargeTimer = abilityModuleChargeTimerMax;
                superWeaponToldToFire = false;
            }
            // Keeping the timer value from before this frame means each rocket's threshold is
            // crossed, and the rocket fired, only once.
            float abilityModuleFiringTimerPast = abilityModuleFiringTimer;
            abilityModuleFiringTimer -= (float)game.time.ElapsedGameTime.TotalMilliseconds / 1000f;

            float rocketsToFire = 48f;
            for (int i = 0; i < rocketsToFire; i++)
            {
                // Rocket i fires when the firing timer drops past 0.4·max + 0.6·max·(1 − i/48).
                // With max = 2, rocket 0 fires at 2.0 s (the very first frame) and rocket 47 at
                // 0.825 s, one rocket every 0.025 s; none fire in the last 0.8 s. A long frame can
                // cross several thresholds and fire several rockets at once.
                if (abilityModuleFiringTimer - (abilityModuleFiringTimerMax * .4f) < abilityModuleFiringTimerMax * .6f * (1f - (float)i / rocketsToFire) &&
                    abilityModuleFiringTimerPast - (abilityModuleFiringTimerMax * .4f) >= abilityModuleFiringTimerMax * .6f * (1f - (float)i / rocketsToFire))
                {
                    FireAbilitySpawnProjectile();
                    // The sound plays for indices 0, 3, 6 … 45, so at most 16 sounds play per
                    // volley.
                    if (i % 3 == 0)
                    {
                        firingSoundType = "Sounds\\SE\\rocket1";
                        game.soundController.PlaySoundEffect(firingSoundType, position, 1f, 0f, 5, false);
                    }
                }
            }

        }

        /// <summary>
        /// Creates one artillery rocket near the module and aims it at a scattered point far ahead.
        /// It then registers the rocket as an active projectile and, unless particle quality is 0,
        /// adds a launch flash and a smoke cloud at the spawn point.
        /// </summary>
        public void FireAbilitySpawnProjectile()
        {
            Random r;
            ArtilleryRocket testBullet = new ArtilleryRocket();
            float damagePerRay = 100f;
            float projectileRange = 175000f;

            // Create a matrix for the turret rotation
            Matrix rotationMatrix = Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z);

            // Determine the center forward point of the platform
            Vector3 forwardStraight = position - Vector3.Transform(new Vector3(200000f, 0, 0), rotationMatrix);

            // Determine a random offset from the forward
            r = new Random(game.RandomSeed());
            testBullet.owner = this.owner;
            testBullet.damage = damagePerRay;
            Vector3 randomOffset = new Vector3(0, 0, 0);
            // The spawn offset is built in model space and then rotated. X is fixed at −620·size;
            // Y is an integer from −460 to 459 and Z from −220 to 219, each times size. With size
            // 10, Y spans −4600 to 4590.
            randomOffset = Vector3.Transform(new Vector3(-620f * size, (float)r.Next(-460, 460) * size, (float)r.Next(-220, 220) * size), rotationMatrix);

            // Create a ray starting at the muzzle going towards the forward direction + offset
            testBullet.currentSystem = this.currentSystem;
            testBullet.Initialize(game, game.Content, game.GraphicsDevice, position + randomOffset, directionRadians, this.id);
            testBullet.damage = damagePerRay;
            testBullet.objectAlpla = .5f;
            testBullet.currentSystem = currentSystem;
            float divergeSpeed = .9915f;
            Vector3 awayDirection = Vector3.Zero;
            // A second Random is made from a fresh game.RandomSeed value, separate from the one
            // used for the spawn offset.
            r = new Random(game.RandomSeed());
            // forwardStraight lies 200000 units from position along the rotated negative X axis,
            // so each scatter step is 200000·(1 − 0.9915), about 1700. r.Next(0, 10) − 5 ranges
            // from −5 to 4, which gives X and Z offsets from about −8500 to 6800, and half that on
            // Y.
            awayDirection.X = (Vector3.Distance(forwardStraight, position) * (1f - divergeSpeed)) * ((float)r.Next(0, 10) - 5f);
            awayDirection.Y = (Vector3.Distance(forwardStraight, position) * (1f - divergeSpeed)) * .5f * ((float)r.Next(0, 10) - 5f);
            awayDirection.Z = (Vector3.Distance(forwardStraight, position) * (1f - divergeSpeed)) * ((float)r.Next(0, 10) - 5f);
            testBullet.size *= 1f;
            testBullet.displaySize *= 1f;
            // Each pass overwrites modelRadius, so the value left is the last mesh's bounding
            // radius × 100 × size.
            for (int i = 0; i < testBullet.getObjectModel().Meshes.Count; i++)
            {
                testBullet.modelRadius = (testBullet.getObjectModel().Meshes[i].BoundingSphere.Radius * 100f * testBullet.size);
            }

            // The target is the forward point shifted by the same offset as the spawn point, plus
            // the scatter, so the rockets fan out around parallel paths.
            testBullet.destination = forwardStraight + randomOffset + awayDirection;
            testBullet.speed = 40;
            // With speed 40 and range 175000, this gives 175000 / 40000 = 4.375.
            testBullet.lifespan = (projectileRange / (testBullet.speed * 1000f));
            testBullet.SetMovementDirection();

            testBullet.owner = this.owner;
            // Buffs are applied before the rocket joins ActiveProjectiles.
            AddBuffsToProjectile(testBullet);
            game.ActiveProjectiles.Add(testBullet);

            // Add sprites
            bool explode = true;
            // Particle quality 0 skips both sprite effects, but the rocket is still spawned.
            if (game.gameSettings.particleQuality == 0)
            {
                explode = false;
            }

            if (explode == true)
            {
                // Each effect is configured through index Count − 1, so its setup must stay
                // directly after its Add, with no other additions in between.
                game.ActiveSpriteEffects.Add(new SpriteEffectExplosion5());
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 100f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position + randomOffset, directionRadians, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = this.currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20f;
                // lifespan is shortened before fadeStart is taken as half of it, so the fade
                // begins halfway through the shortened life.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan / 2f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = .2f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 255, 255);

                // The smoke cloud takes its damage, upgrade flag, system and color from the
                // rocket.
                game.ActiveSpriteEffects.Add(new SpriteEffectDarkClouds());
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = testBullet.damage;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = testBullet.isUpgraded;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position + randomOffset, new Vector3(0, 0, 0), 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = testBullet.currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 3f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = testBullet.hitColor;
            }
        }
        /// <summary>
        /// Draws the cover model at each offset, rotated with the module, unless this is a display
        /// model. Each cover is squashed along its local Y axis by a factor derived from the charge
        /// and firing timers. The covers shrink while charging, lie flat through the first half of
        /// firing and regrow in the second half.
        /// </summary>
        public void DrawCover(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {

            if (isDisplayModel == false)
            {
                // Build the transformations
                BlendState blendState = new BlendState();
                DepthStencilState dss = new DepthStencilState();
                Matrix[] transforms = new Matrix[laserCoverModel.Bones.Count];
                laserCoverModel.CopyAbsoluteBoneTransformsTo(transforms);

                bool drawTrans = drawTransparent;
                if (isBuilding == true)
                {
                    drawTransparentAlpha = 1f;
                }
                // A partly built module uses its build progress as alpha; for example,
                // percentBuilt 40 gives 0.4. This overrides the 1 set for isBuilding and writes
                // the shared drawTransparentAlpha field.
                if (percentBuilt < 100f)
                {
                    drawTrans = true;
                    drawTransparentAlpha = percentBuilt / 100f;
                }
                dss = new DepthStencilState();
                dss = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = dss;

                graphicsDevice.BlendState = BlendState.Opaque;
                graphicsDevice.BlendState = BlendState.AlphaBlend;
                dss = new DepthStencilState();
                dss = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = dss;

                for (int j = 0; j < coverOffsets.Count; j++)
                {
                    // Get the transform matrix for this mesh
                    foreach (ModelMesh mesh1 in laserCoverModel.Meshes)
                    {

                        foreach (BasicEffect effect in mesh1.Effects)
                        {
                            effect.Alpha = objectAlpla;
                            if (drawTrans == true)
                            {
                                effect.Alpha = drawTransparentAlpha;
                            }

                            effect.Alpha = 1f;
                            effect.LightingEnabled = true;
                            effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                            effect.DirectionalLight0.Direction = direction;
                            // Light shines from the sun toward the module and is scaled by 1.5 for
                            // every type except "asteroid".
                            Vector3 lightSourcePosition = position - currentSystem.Sun.position;
                            lightSourcePosition.Normalize();
                            effect.DirectionalLight0.Direction = lightSourcePosition;
                            if (typeOfObject != "asteroid")
                            {
                                effect.DirectionalLight0.Direction *= 1.5f;
                            }
                            // Units get a diffuse of 1.15, slightly brighter than full white.
                            if (isUnit == true)
                            {
                                Vector3 colorVector = new Vector3(1.15f, 1.15f, 1.15f);
                                effect.DiffuseColor = colorVector;
                            }
                            effect.DirectionalLight0.SpecularColor = new Vector3(1f, 1f, 1f);
                            effect.SpecularPower = 128f;
                            effect.AmbientLightColor = ambientColor;
                            if (isDisplayModel == true)
                            {
                                effect.DiffuseColor = new Vector3(1f, 1f, 1f);
                            }
                            if (ambientOnly == true)
                            {
                                effect.DirectionalLight0.SpecularColor = new Vector3(.01f, .01f, .01f);
                                effect.DirectionalLight0.DiffuseColor = new Vector3(.01f, .01f, .01f);
                            }
                            if (isDisabled == true)
                            {
                                effect.AmbientLightColor = new Vector3(1f, 0f, 0f);
                            }
                            effect.TextureEnabled = true;
                            float alpha = 1f;
                            // The base factor is the fraction of charge time left; for example,
                            // 1.5 s of 3 s gives 0.5. The zero check avoids dividing by zero.
                            if (abilityModuleChargeTimerMax != 0)
                            {
                                alpha = 1f - ((abilityModuleChargeTimerMax - abilityModuleChargeTimer) / abilityModuleChargeTimerMax);
                            }
                            // In the second half of the firing window the factor grows back toward
                            // 1. With max 2, a firing timer of 0.25 gives (1 − 0.25) / 1 = 0.75.
                            // Earlier, once the charge is spent, the factor is 0.
                            if (abilityModuleFiringTimer < abilityModuleFiringTimerMax * .5f)
                            {
                                alpha = (abilityModuleFiringTimerMax * .5f - abilityModuleFiringTimer) / (abilityModuleFiringTimerMax * .5f);
                            }
                            else if (abilityModuleChargeTimer <= 0f)
                            {
                                alpha = 0f;
                            }
                            // When the ability is not active, the covers are full height.
                            if (superWeaponToldToFire == false)
                            {
                                alpha = 1f;
                            }


                            Matrix junk1 = Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z);

                            Vector3 newCoverOffset = new Vector3(0, 0, 0);
                            // Rotating the offset with the module keeps each cover attached to the
                            // hull as it turns. The world matrix below scales Y by the cover
                            // factor before rotating, so each cover flattens along its own axis.
                            newCoverOffset = Vector3.Transform(coverOffsets[j], junk1);

                            // Copy over the animation transform matrix for this bone
                            effect.World = transforms[mesh1.ParentBone.Index] *
                                                   Matrix.CreateScale(size * buildingScale * warpScale * new Vector3(1f, alpha, 1f)) *

                                junk1 * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z) + warpOffset + newCoverOffset);

                            effect.View = View;
                            effect.Projection = Projection;

                        }
                        // Meshes are drawn only while the object's visible flag is true.
                        if (visible == true)
                        {
                            mesh1.Draw();
                        }

                    }
                }

            }
        }
        /// <summary>
        /// The base module is drawn first, then its covers.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
            DrawCover(gameTime, graphicsDevice, View, Projection);
        }
    }
}
