/*
 * Defines a buildable module that, once told to fire its super weapon, waits out a three-second
 * charge and then launches a 15 by 30 grid of laser bolts along its facing. When particle quality
 * is above zero it also adds a 5 by 5 grid of explosion sprites. Initialize sets the building's
 * stats and loads its body, glass and cover models, then hands off to the base module. Update
 * drains the charge timer only while superWeaponToldToFire is set, and FireAbility resets both the
 * timer and that flag. Draw reads the same timer to shrink and slide the cover model, so the cover
 * shows charge progress.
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
    public class FModuleLaserGrid1 : ShipBuildingModule
    {
        /// <summary>
        /// Separate cover mesh drawn over the body in Draw; its vertical scale follows the charge
        /// timer.
        /// </summary>
        Model laserCoverModel;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            laserCoverModel = content.Load<Model>("M\\B\\U\\FLaserGrid1Cover");

            hasSuperWeaponTimer = true;
            superWeaponCountdown = 0;
            superWeaponMaxTime = 0;

            // The charge lasts 3 seconds of game time. Starting the timer at its maximum makes the
            // first shot wait the full charge, and Draw shows the cover at full height
            // (percentCharged 1) until the timer starts running.
            abilityModuleChargeTimerMax = 3;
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

            objectModel = content.Load<Model>("M\\B\\U\\FLaserGrid1");
            glassModel = content.Load<Model>("M\\B\\U\\FLaserGrid1Glass");
            objectGlassTextureString = "u1";
            maxHealth = 225000;
            currentHealth = maxHealth;

            speed = 1.0f;
            size = 10;
            modelRadius = 8000;
            selectionSize = 0.25f;
            healthBarSize = 1.25f;

            // The rally point sits 50000 units along world -Z from the spawn point, not rotated by
            // initRotation, and also becomes the initial destination below.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);

            typeOfObject = "FLaserGrid1";
            // The unit-type table has the final say on health: its maxHealth replaces the 225000
            // set above, and current health restarts at full.
            UnitTypeInfo unitTypeInfo = game1.LookupUnitTypeInfo(typeOfObject);
            maxHealth = unitTypeInfo.maxHealth;
            currentHealth = unitTypeInfo.maxHealth;
            destination = rallyPoint;

            maxRange = 125000;

            // The base initializer is called last, with every field above already assigned.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // superWeaponToldToFire is set outside this class; until it is, the timer stays where
            // Initialize or FireAbility left it.
            if (superWeaponToldToFire == true)
            {
                // Elapsed milliseconds are turned into seconds, so with a maximum of 3 the shot
                // comes after about 180 frames at 60 frames per second, each frame taking off
                // about 0.0167.
                abilityModuleChargeTimer -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
                // Fires in the frame the timer reaches zero or below; FireAbility refills it to
                // the maximum before base.Update runs.
                if (abilityModuleChargeTimer <= 0)
                {
                    FireAbility();
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Spawns the ability's volley. It first resets the charge timer and the fire flag, so one
        /// order gives one volley and the next volley needs a new order. It then adds 450 bolts to
        /// game.ActiveProjectiles and, when particle quality allows, 25 sprite explosions to
        /// game.ActiveSpriteEffects.
        /// </summary>
        public void FireAbility()
        {
            firingSoundType = "Sounds\\SE\\shotgun1";
            game.soundController.PlaySoundEffect(firingSoundType, position, 1.0f, 0, 5, false);

            
            abilityModuleChargeTimer = abilityModuleChargeTimerMax;
            superWeaponToldToFire = false;

            Projectile bulletToSpawn;
            if (veterancyLevel3)
            {
                bulletToSpawn = new LaserBolt1Blue();
            }
            else
            {
                bulletToSpawn = new LaserBolt1();
            }
            
            float damage = 100;
            // This local hides the module's speed field inside this method; it only serves as the
            // numerator of each bolt's lifespan.
            float speed = 125000;

            Matrix rotationMatrix = Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z);
            // sourcePosition lies 200000 units from the module along its rotated local -X axis.
            // Because a rotation keeps lengths, its distance to position is 200000, and that
            // distance scales the aim spread below.
            Vector3 sourcePosition = position - Vector3.Transform(new Vector3(200000, 0, 0), rotationMatrix);

            Random rand = new Random(game.RandomSeed());

            float spawnRadius = 15.0f;
            float spawnHeight = 30.0f;

            // 15 columns by 30 rows gives 450 bolts centred on the module. Row j offsets local Y
            // by j*300-4500 (-4500 to 4200) and column i offsets local Z by i*50-375 (-375 to
            // 325); the offset is then rotated to the module's facing.
            for (int i = 0; i < spawnRadius; i++)
            {
                for (int j = 0; j < spawnHeight; j++)
                {
                    if (veterancyLevel3)
                    {
                        bulletToSpawn = new LaserBolt1Blue();
                    }
                    else
                    {
                        bulletToSpawn = new LaserBolt1();
                    }
                    bulletToSpawn.owner = owner;
                    bulletToSpawn.damage = damage;
                    Vector3 bulletSpawnOffset = new Vector3(0, 0, 0);
                    bulletSpawnOffset = Vector3.Transform(new Vector3(0, (j * 300) - (spawnHeight * 0.5f * 300), (i * 50) - (spawnRadius * 0.5f * 50)), rotationMatrix);

                    bulletToSpawn.Initialize(game, game.Content, game.GraphicsDevice, position + bulletSpawnOffset, directionRadians, id);
                    bulletToSpawn.damage = damage;
                    // Regular bolts get a green hit colour whose red and blue parts vary from 0.05
                    // to 0.149, that is 0.1 plus (0..99 - 50)/1000. Third-level veterans replace
                    // it with a fixed blue.
                    bulletToSpawn.hitColor = new Vector3(0.1f + ((rand.Next(0, 100) - 50) / 1000.0f), 255f, 0.1f + ((rand.Next(0, 100) - 50) / 1000.0f));

                    if (veterancyLevel3)
                    {
                        bulletToSpawn.hitColor = new Vector3(64f, 128f, 255f);
                    }
                    // Bolts are drawn at half alpha.
                    bulletToSpawn.objectAlpla = 0.5f;
                    bulletToSpawn.currentSystem = currentSystem;

                    float randomness = 0.95f;
                    Vector3 targetOffset = Vector3.Zero;
                    // Each bolt reseeds rand from game.RandomSeed() plus i+j before picking its
                    // aim offset and speed.
                    rand = new Random(game.RandomSeed() + i + j);
                    // With randomness 0.95 the spread factor is 0.05, and rand.Next(0,10)-5 gives
                    // -5 to 4. Over the 200000 source distance the X and Z offsets therefore span
                    // -50000 to 40000, and Y, halved, spans -25000 to 20000.
                    targetOffset.X = Vector3.Distance(sourcePosition, position) * ((1.0f - randomness) * ((float)rand.Next(0, 10) - 5));
                    targetOffset.Y = Vector3.Distance(sourcePosition, position) * ((1.0f - randomness) * 0.5f * ((float)rand.Next(0, 10) - 5));
                    targetOffset.Z = Vector3.Distance(sourcePosition, position) * ((1.0f - randomness) * ((float)rand.Next(0, 10) - 5));

                    // Bolts are enlarged: size tripled and displaySize quadrupled, and modelRadius
                    // is then derived from the enlarged size.
                    bulletToSpawn.size *= 3;
                    bulletToSpawn.displaySize *= 4;

                    for (int b = 0; b < bulletToSpawn.getObjectModel().Meshes.Count; b++)
                    {
                        bulletToSpawn.modelRadius = (bulletToSpawn.getObjectModel().Meshes[b].BoundingSphere.Radius * 100) * bulletToSpawn.size; 
                    }

                    // Each bolt aims at the point matching its own grid cell around
                    // sourcePosition, plus its random spread.
                    bulletToSpawn.destination = sourcePosition + bulletSpawnOffset + targetOffset;
                    // speedRandom is 0 to 3.9 in steps of 0.1, so bolt speed is 80 minus its
                    // square, from 80 down to 64.79. Lifespan = 125000/(speed*1000) then runs from
                    // 1.5625 at speed 80 to about 1.93 at the slowest, so slower bolts live
                    // longer.
                    float speedRandom = (float)(rand.Next(0, 40) * 0.1f);
                    bulletToSpawn.speed = 80 - (speedRandom * speedRandom);

                    bulletToSpawn.lifespan = speed / (bulletToSpawn.speed * 1000);

                    // Called only after destination and speed are assigned. AddBuffsToProjectile
                    // then applies the module's buffs before the bolt joins the active list.
                    bulletToSpawn.SetMovementDirection();
                    AddBuffsToProjectile(bulletToSpawn);
                    game.ActiveProjectiles.Add(bulletToSpawn);
                }
            }


            // A particleQuality of 0 skips the explosion sprites; the bolts above are spawned
            // either way.
            bool particleEffects = true;
            if(game.gameSettings.particleQuality == 0)
            {
                particleEffects = false;
            }

            if(particleEffects == true)
	        {

            // A 5 by 5 grid of 25 explosions sits behind the module at local X -650*size (-6500 at
            // size 10). Y runs from -6000 to 3600 in steps of 2400 and Z from -500 to 300 in steps
            // of 200.
            spawnRadius = 5.0f;
            spawnHeight = 5.0f;

            for (int i = 0; i < spawnRadius; i++)
            {
                for (int j = 0; j < spawnHeight; j++)
                {
                    Vector3 bulletSpawnOffset = new Vector3(0, 0, 0);
                    bulletSpawnOffset = Vector3.Transform(new Vector3(-650 * size, (j * 300*8) - (spawnHeight * 0.5f * 300 * 8), (i * 50*4) - (spawnRadius * 0.5f * 50*4)), rotationMatrix);

                    // Each effect is added first and then configured through the list's last
                    // index, so these assignments must stay directly after the Add.
                    game.ActiveSpriteEffects.Add(new SpriteEffectExplosion5());
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 100;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = false;

                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game,
                                                                                            game.Content,
                                                                                            game.GraphicsDevice,
                                                                                            position + bulletSpawnOffset,
                                                                                            directionRadians,
                                                                                            0);

                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    // Explosions grow 20 times faster and last a quarter as long. fadeStart is
                    // taken from the already shortened lifespan, so fading begins halfway through
                    // it.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 4;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan / 2;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.1f;
                    // Tinted with the same green scheme as the bolts, using the generator the last
                    // bolt reseeded.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(0.1f + ((rand.Next(0, 100) - 50) / 1000.0f), 255f, 0.1f + ((rand.Next(0, 100) - 50) / 1000.0f));
                }
            }
	        }
        }

        /// <summary>
        /// Draws the base model, then the charge cover on its own; the cover is skipped for display
        /// models.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);

            if (isDisplayModel == false)
            {
                BlendState blendingState = new BlendState();
                DepthStencilState depthStencil = new DepthStencilState();

                // Bone transforms are copied once per draw so each cover mesh can be placed
                // relative to its parent bone.
                Matrix[] transforms = new Matrix[laserCoverModel.Bones.Count];
                laserCoverModel.CopyAbsoluteBoneTransformsTo(transforms);


                bool transparent = drawTransparent;
                if (isBuilding == true)
                {
                    drawTransparentAlpha = 1.0f;
                }
                // While under construction, the shared drawTransparentAlpha field is set to
                // percentBuilt/100; for example, 40 gives 0.4.
                if (percentBuilt < 100)
                {
                    transparent = true;
                    drawTransparentAlpha = ((float)percentBuilt / 100.0f);
                }
                depthStencil = new DepthStencilState();
                depthStencil = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = depthStencil;
                graphicsDevice.BlendState = BlendState.Opaque;
                graphicsDevice.BlendState = BlendState.AlphaBlend;
                depthStencil = new DepthStencilState();
                depthStencil = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = depthStencil;

                foreach (ModelMesh mesh in laserCoverModel.Meshes)
                {
                    foreach (BasicEffect currentEffect in mesh.Effects)
                    {
                        currentEffect.Alpha = objectAlpla;
                        if (transparent == true)
                        {
                            currentEffect.Alpha = drawTransparentAlpha;
                        }
                        currentEffect.Alpha = 0.5f;

                        currentEffect.LightingEnabled = true;
                        currentEffect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                        currentEffect.DirectionalLight0.Direction = direction;

                        // The light direction points from the sun to this module and is normalized
                        // first. For any object not typed "asteroid" it is then lengthened by 1.5.
                        Vector3 sunDirection = this.position - currentSystem.Sun.position;
                        sunDirection.Normalize();

                        currentEffect.DirectionalLight0.Direction = sunDirection;
                        if (typeOfObject != "asteroid")
                        {
                            currentEffect.DirectionalLight0.Direction = currentEffect.DirectionalLight0.Direction * 1.5f;
                        }

                        if (isUnit == true)
                        {
                            Vector3 tempVector3 = new Vector3(1.15f, 1.15f, 1.15f);
                            currentEffect.DiffuseColor = tempVector3;
                        }

                        currentEffect.DirectionalLight0.SpecularColor = new Vector3(1.0f, 1.0f, 1.0f);
                        currentEffect.SpecularPower = 128.0f;
                        currentEffect.AmbientLightColor = ambientColor;

                        if (isDisplayModel == true)
                        {
                            currentEffect.DiffuseColor = new Vector3(1.0f, 1.0f, 1.0f);
                        }
                        if (ambientOnly == true)
                        {
                            currentEffect.DirectionalLight0.SpecularColor = new Vector3(0.01f, 0.01f, 0.01f);
                            currentEffect.DirectionalLight0.DiffuseColor = new Vector3(0.01f, 0.01f, 0.01f);
                        }
                        // A disabled module gets a pure red ambient colour, replacing the
                        // ambientColor set above.
                        if (isDisabled == true)
                        {
                            currentEffect.AmbientLightColor = new Vector3(1f, 0f, 0f);
                        }

                        currentEffect.TextureEnabled = true;

                        // percentCharged reduces to timer/max: 1 while the timer is at its maximum
                        // and 0 when it runs out. The zero check keeps a zero maximum from
                        // dividing by zero and leaves the cover at full size.
                        float percentCharged = 1.0f;
                        if(abilityModuleChargeTimerMax != 0)
                        {
                            percentCharged = 1.0f - ((abilityModuleChargeTimerMax - abilityModuleChargeTimer) / abilityModuleChargeTimerMax);
                        }


                        Matrix rotationMatrix = Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z);

                        Vector3 offset = new Vector3(0, 0, 0);
                        // With size 10 the cover sits 6000 units along local -X. Its Y offset
                        // moves from -4800 with the timer at maximum to +4800 at zero, passing 0
                        // at timer 1.5, while the Y scale shrinks to percentCharged, so the cover
                        // shortens and slides as the timer runs.
                        offset = Vector3.Transform(new Vector3(-600 * size, (-480 * size) + ((1.0f - percentCharged) * 960 * size), 0), rotationMatrix);

                        // Transform order is bone, then scale (Y multiplied by percentCharged),
                        // then facing rotation, then translation to position plus warpOffset and
                        // the charge offset.
                        currentEffect.World = transforms[mesh.ParentBone.Index] * Matrix.CreateScale((size * buildingScale * warpScale) * new Vector3(1f, percentCharged, 1f)) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z) + warpOffset + offset);
                        currentEffect.View = View;
                        currentEffect.Projection = Projection;
                    }
                    // Effects are set up even when the module is invisible; only the draw call is
                    // skipped.
                    if (visible == true)
                    {
                        mesh.Draw();
                    }
                }
            } //close  if (isDisplayModel == false)

        }
    }
}
