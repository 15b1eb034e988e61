/*
 * A ship-building module of type "FShredder1" that carries five spinning FShredderW weapons and
 * two tractor beams, plus six collapsible cover meshes drawn around the hull. Initialize fills in
 * the stats, mounts the weapons and stores the cover offsets. Update runs the ability charge
 * countdown, spins the shredders, lets the tractor beams drain targets and hands a shared target
 * off to a closer sibling module on the same command ship. FireAbility and DrawCover share the
 * charge and firing timers, so the same values decide when the ability ends and how far the covers
 * are squashed in Y. FireAbilitySpawnProjectile launches one rocket aimed behind the module, with
 * matching particle effects.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
namespace EmpyreanFrontier
{
    /// <summary>
    /// Weapons are child objects placed by relativePosition, which is multiplied by size; the
    /// weapon list is filled before base.Initialize is called at the end of Initialize.
    /// </summary>
    public class FModuleShredder1 : ShipBuildingModule
    {
        /// <summary>
        /// A single cover mesh that DrawCover renders once for each entry in coverOffsets.
        /// </summary>
        Model laserCoverModel;
        /// <summary>
        /// Hull-space offsets of the six covers, already multiplied by size (10, so 179.2 becomes
        /// 1792); DrawCover rotates each one by the module's orientation before translating.
        /// </summary>
        List<Vector3> coverOffsets = new List<Vector3>();
        
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            laserCoverModel = content.Load<Model>("M\\B\\U\\FArtillery1Cover");

            // The superweapon timers start at zero; the ability instead uses the charge timer (20
            // s) and firing timer (2 s) below, which Update and FireAbility count down in seconds.
            hasSuperWeaponTimer = true;
            superWeaponCountdown = 0f;
            superWeaponMaxTime = 0f;

            abilityModuleChargeTimerMax = 20f;
            abilityModuleChargeTimer = abilityModuleChargeTimerMax;
            // 20 * 5000 gives a ground radius of 100000.
            abilityGroundRadius = 20 * 5000f;
            abilityModuleEnergyCost = 25f;
            abilityModuleFiringTimerMax = 2f;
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
            objectModel = content.Load<Model>("M\\B\\U\\FShredder1");
            glassModel = content.Load<Model>("M\\B\\U\\FShredder1Glass");
            objectGlassTextureString = "u1";
            maxHealth = 225000;
            currentHealth = 225000;
            speed = 1f;
            size = 10.0f;
            modelRadius = 8000f;
            selectionSize = 0.25f;
            healthBarSize = 1.25f;
            // The rally point sits 50000 units along -Z from the spawn position and also becomes
            // the initial destination.
            rallyPoint = initPosition + new Vector3(0, 0, -50 * 1000f);
            typeOfObject = "FShredder1";

            // Health from the unit type table replaces the 225000 set above, so the table value is
            // the one that counts.
            UnitTypeInfo objInfo = game1.LookupUnitTypeInfo(typeOfObject);
            this.maxHealth = objInfo.maxHealth;
            this.currentHealth = objInfo.maxHealth;

            destination = rallyPoint;

            // The covers come in pairs mirrored in Z (±120), at three heights along Y.
            coverOffsets.Add(new Vector3(0, -179.2f * size, -120f * size));
            coverOffsets.Add(new Vector3(0, -179.2f * size, 120f * size));
            coverOffsets.Add(new Vector3(0, 147f * size, -120f * size));
            coverOffsets.Add(new Vector3(0, 147f * size, 120f * size));
            coverOffsets.Add(new Vector3(0, 464.2f * size, -120f * size));
            coverOffsets.Add(new Vector3(0, 464.2f * size, 120f * size));


            // This 175000 is replaced near the end by the tractor beam's range.
            maxRange = 175000f;

            // Four shredders sit at the corners (±250, ±400) times size, which is ±2500 in Y and
            // ±4000 in Z, and all face local +X.
            FShredderW weapon1 = new FShredderW();
            weapon1.currentSystem = currentSystem;
            weapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            weapon1.position = initPosition;

            weapon1.relativePosition = new Vector3(0, 250, 400) * size;
            weapon1.weaponDirection = new Vector3(1, 0, 0);
            weapon1.owner = this.owner;
            this.Weapons.Add(weapon1);

            weapon1 = new FShredderW();
            weapon1.currentSystem = currentSystem;
            weapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            weapon1.position = initPosition;

            weapon1.relativePosition = new Vector3(0, -250, 400) * size;
            weapon1.weaponDirection = new Vector3(1, 0, 0);
            weapon1.owner = this.owner;
            this.Weapons.Add(weapon1);

            weapon1 = new FShredderW();
            weapon1.currentSystem = currentSystem;
            weapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            weapon1.position = initPosition;

            weapon1.relativePosition = new Vector3(0, 250, -400) * size;
            weapon1.weaponDirection = new Vector3(1, 0, 0);
            weapon1.owner = this.owner;
            this.Weapons.Add(weapon1);

            weapon1 = new FShredderW();
            weapon1.currentSystem = currentSystem;
            weapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            weapon1.position = initPosition;

            weapon1.relativePosition = new Vector3(0, -250, -400) * size;
            weapon1.weaponDirection = new Vector3(1, 0, 0);
            weapon1.owner = this.owner;
            this.Weapons.Add(weapon1);

            weapon1 = new FShredderW();
            weapon1.currentSystem = currentSystem;
            weapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            weapon1.position = initPosition;

            // The fifth shredder sits at the centre and is drawn 25 percent larger in Y and Z.
            weapon1.relativePosition = new Vector3(0, 0, 0) * size;
            weapon1.wSize.Y *= 1.25f;
            weapon1.wSize.Z *= 1.25f;
            weapon1.weaponDirection = new Vector3(1, 0, 0);
            weapon1.owner = this.owner;
            this.Weapons.Add(weapon1);

            // The two tractor beams sit at (-12000, ±3750, 0) after scaling and face local -Z;
            // ownerObject links each one back to this module.
            TractorBeam tractor = new TractorBeam();
            tractor.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tractor.position = initPosition;

            tractor.relativePosition = new Vector3(-1200, 375, 0) * size;
            tractor.weaponDirection = new Vector3(0, 0, -1);
            tractor.owner = this.owner;
            tractor.ownerObject = this;
            tractor.baseDamage = 1.5f; // medium damage overtime
            this.Weapons.Add(tractor);

            tractor = new TractorBeam();
            tractor.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tractor.position = initPosition;

            tractor.relativePosition = new Vector3(-1200, -375, 0) * size;
            tractor.weaponDirection = new Vector3(0, 0, -1);
            tractor.owner = this.owner;
            tractor.ownerObject = this;
            tractor.baseDamage = 1.5f; // medium damage overtime
            this.Weapons.Add(tractor);

            // The module's range follows the tractor beam's range, which overrides 175000.
            maxRange = tractor.range;

            // base.Initialize runs after the weapons are in the list; isNonCombat is set
            // afterwards, so any value base.Initialize leaves there is overwritten.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            this.isNonCombat = false;

        }

        /// <summary>
        /// Runs before base.Update each frame and handles the ability countdown, the weapon
        /// animation and tractor beam targeting.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            // While the ability is ordered, the charge timer drops by elapsed seconds; once it is
            // at or below zero, FireAbility is called every frame until it clears
            // superWeaponToldToFire.
            if((superWeaponToldToFire))
            {
                abilityModuleChargeTimer -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds * 0.001);
                if (abilityModuleChargeTimer <= 0f)
                {
                    FireAbility();
                }
            }
            // Weapons are active while the ability is ordered, or at any time for the player's
            // modules; otherwise the else branch shuts the tractor beams off.
            if (superWeaponToldToFire || owner == "player")
            {
                for (int i = 0; i < Weapons.Count; i++)
                {


                    if (Weapons[i].typeOfObject == "FShredderW")
                    {
                        // The spin advances 5 radians per second and wraps to 0 after passing 2π,
                        // which is about 1.26 s per turn.
                        if (Weapons[i].wSpin.X < 2 * Math.PI)
                            Weapons[i].wSpin.X += (float)(gameTime.ElapsedGameTime.TotalMilliseconds *
                                                        0.001) * 5f;
                        else
                        {
                            Weapons[i].wSpin.X = 0;
                        }
                    }
                    if (Weapons[i].typeOfObject == "tractorBeam" && Weapons[i].weaponTarget != null)
                    {
                        // Damage is 5000 per second of elapsed time, and it is applied only within
                        // 10000 units of a target that still has health; the beam's own baseDamage
                        // is not used here.
                        float dist = Vector3.Distance(Weapons[i].weaponTarget.position, Weapons[i].position);
                        if (Weapons[i].weaponTarget.currentHealth > 0 && dist < 10000)
                        {
                            Weapons[i].weaponTarget.ApplyDamage(5000f * (float)(gameTime.ElapsedGameTime.TotalMilliseconds * 0.001), Weapons[i].position, Weapons[i].position, Weapons[i]);
                        }
                        // for singular target, make sure none of the other tractor beams are already tracking the target
                        bool tractorTargetSet = true;
                        // A hand-off only happens when the module belongs to a command ship;
                        // without one, each beam keeps its target.
                        if (this.ownerCommandShip != null)
                        {
                            for (int j = 0; j < ownerCommandShip.shipBuildingModules.Count; j++)
                            {
                                // Scans sibling modules of the same type (different id) for a
                                // tractor beam locked on the same unit (same id and groupMemberID)
                                // that is closer to it than this beam is. One such beam is enough,
                                // so k is pushed to Count to leave the loop.
                                if (ownerCommandShip.shipBuildingModules[j].typeOfObject == this.typeOfObject && ownerCommandShip.shipBuildingModules[j].id != this.id)
                                {
                                    for (int k = 0; k < ownerCommandShip.shipBuildingModules[j].Weapons.Count; k++)
                                    {
                                        if (ownerCommandShip.shipBuildingModules[j].Weapons[k].typeOfObject == "tractorBeam" && ownerCommandShip.shipBuildingModules[j].Weapons[k].weaponTarget != null)
                                        {
                                            if (ownerCommandShip.shipBuildingModules[j].Weapons[k].weaponTarget.id == Weapons[i].weaponTarget.id
                                                && ownerCommandShip.shipBuildingModules[j].Weapons[k].weaponTarget.groupMemberID == Weapons[i].weaponTarget.groupMemberID
                                                && Vector3.Distance(ownerCommandShip.shipBuildingModules[j].Weapons[k].weaponTarget.position, ownerCommandShip.shipBuildingModules[j].Weapons[k].position) < dist)
                                            {
                                                tractorTargetSet = false;
                                                k = ownerCommandShip.shipBuildingModules[j].Weapons.Count;
                                            }
                                        }
                                    }
                                }
                            }
                            
                            // When the target is lost, the beam first tries another member of the
                            // target's selection group, then any potential target with a different
                            // id, and otherwise clears its target.
                            if (tractorTargetSet == false)
                            {
                                bool foundNewTarget = false;
                                if (Weapons[i].weaponTarget.isInGroup == true)
                                {
                                    // Picks the first index that differs from the current
                                    // groupMemberID; setting h to the new target's group count
                                    // ends the loop.
                                    for (int h = 0; h < Weapons[i].weaponTarget.ownerSelectionGroup.selectionObjects.Count; h++)
                                    {
                                        if (Weapons[i].weaponTarget.groupMemberID != h)
                                        {
                                            foundNewTarget = true;
                                            Weapons[i].weaponTarget = (Unit)Weapons[i].weaponTarget.ownerSelectionGroup.selectionObjects[h];
                                            h = Weapons[i].weaponTarget.ownerSelectionGroup.selectionObjects.Count;
                                        }
                                    }
                                }
                                if (foundNewTarget == false)
                                {
                                    // Takes the first entry of PotentialTargets whose id differs;
                                    // an empty list falls through to null.
                                    for (int h = 0; h < PotentialTargets.Count; h++)
                                    {
                                        if (Weapons[i].weaponTarget.id != PotentialTargets[h].id)
                                        {
                                            foundNewTarget = true;
                                            Weapons[i].weaponTarget = PotentialTargets[h];
                                            h = PotentialTargets.Count;
                                        }
                                    }
                                }
                                if (foundNewTarget == false)
                                {
                                    Weapons[i].weaponTarget = null;
                                }
                            }
                        }

                    }

                }
            }
            else // turn off tractor beams and reset rotation
            {
                // Tractor beams are disabled with a 0.5 s disabledTimer on every frame this branch
                // runs, so they stay off; targets are dropped only when ownerCommandShip is set.
                for (int i = 0; i < Weapons.Count; i++)
                {
                    if (Weapons[i].typeOfObject == "tractorBeam")
                    {
                        Weapons[i].isDisabled = true;
                        Weapons[i].disabledTimer = 0.5f;
                        if (Weapons[i].weaponTarget != null && ownerCommandShip != null)
                        {
                            if (Weapons[i].weaponTarget != null)
                            {

                                Weapons[i].weaponTarget = null;
                            }
                        }
                    }
                }
            }

            // base.Update runs after the weapon changes above.
            base.Update(gameTime);
        }
        /// <summary>
        /// The check comes before the decrement, so on the call after the firing timer first
        /// reaches zero or below, the ability ends: the charge timer is refilled and
        /// superWeaponToldToFire is cleared. The firing timer is decremented by the frame time read
        /// from game.time.
        /// </summary>
        public void FireAbility()
        {
            if (abilityModuleFiringTimer <= 0f)
            {
                abilityModuleChargeTimer = abilityModuleChargeTimerMax;
                superWeaponToldToFire = false;
            }
            abilityModuleFiringTimer -= (float)(game.time.ElapsedGameTime.TotalMilliseconds * 0.001);
        }
        /// <summary>
        /// Launches one ArtilleryRocket from a random point on the module's local -X face toward a
        /// point 200000 units behind the module. It then adds two particle effects at the launch
        /// point unless particle quality is 0.
        /// </summary>
        public void FireAbilitySpawnProjectile()
        {
            ArtilleryRocket projectile = new ArtilleryRocket();
            float damage = 100;
            // This local range hides the maxRange field and only sets the rocket's lifespan.
            float maxRange = 175000;
            Matrix orientationMatrix = Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z);
            // Subtracting the rotated +X vector puts the aim point 200000 units along the module's
            // local -X.
            Vector3 targetBehind = position - Vector3.Transform(new Vector3(200000f, 0, 0), orientationMatrix);

            Random random = new Random(game.RandomSeed());
            
            projectile.owner = owner;
            projectile.damage = damage;
            Vector3 firingPositionOffset = new Vector3(0f, 0f, 0f);
            // The launch point is at local X -6200, Y from -4600 to 4590 and Z from -2200 to 2190,
            // rotated with the hull. Random.Next excludes its upper bound, and size is 10.
            firingPositionOffset = Vector3.Transform(new Vector3(-620f * this.size, random.Next(-460, 460) * this.size, random.Next(-220, 220) * this.size), orientationMatrix);
            
            projectile.currentSystem = currentSystem;

            projectile.Initialize(game, game.Content, game.GraphicsDevice, position + firingPositionOffset, directionRadians, id);
            projectile.damage = damage;
            projectile.objectAlpla = 0.5f;

            projectile.currentSystem = currentSystem;

            // The spread on each axis is distance × (1 - 0.9915) × (n - 5), with n from 0 to 9. At
            // a distance of 200000 each step is 1700, so X and Z move between -8500 and 6800, and
            // Y moves by half of that.
            float randomSpread = 0.9915f;
            Vector3 targetRandomFactor = Vector3.Zero;
                random = new Random(game.RandomSeed());
                targetRandomFactor.X = Vector3.Distance(targetBehind, position) * (1f - randomSpread) * (random.Next(0,10) - 5);  
                targetRandomFactor.Y = Vector3.Distance(targetBehind, position) * (1f -randomSpread) * 0.5f * (random.Next(0, 10) - 5);
                targetRandomFactor.Z = Vector3.Distance(targetBehind, position) * (1f - randomSpread) * (random.Next(0, 10) - 5);

            projectile.size *= 1f;
            projectile.displaySize *= 1f;
            
            // Each pass overwrites modelRadius, so the bounding sphere of the last mesh sets it.
            for (int a = 0; a < projectile.getObjectModel().Meshes.Count; a++)
            {
                projectile.modelRadius = projectile.getObjectModel().Meshes[a].BoundingSphere.Radius * 100f * projectile.size;
            }
            
            // Adding firingPositionOffset keeps the flight path parallel to the module's -X axis
            // before the spread is added.
            projectile.destination = targetBehind + firingPositionOffset + targetRandomFactor;


            projectile.speed = 40f; // slower torpedo speed
            // Lifespan = 175000 / (40 × 1000) = 4.375.
            projectile.lifespan = maxRange / (projectile.speed * 1000f);

            projectile.SetMovementDirection();
            projectile.owner = owner;
            // Buffs are added after all the base stats of the rocket are set.
            AddBuffsToProjectile(projectile);
            game.ActiveProjectiles.Add(projectile);


            bool canDrawParticle = true;
            if(game.gameSettings.particleQuality == 0)
            {
                canDrawParticle = false;
            }
            if (canDrawParticle == true)
            {
                // Each effect is configured through the last index of ActiveSpriteEffects, so
                // these lines must follow the Add with nothing else appended in between.
                SpriteEffectExplosion5 usNegative = new SpriteEffectExplosion5();
                this.game.ActiveSpriteEffects.Add(usNegative);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 100f; // reduced damage because multiple explosions at roughly same position to obscure movements
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = false;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position + firingPositionOffset, directionRadians, 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                // The explosion runs 20 times faster for a fifth of its lifespan and fades from
                // the midpoint at alpha 0.2.
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 20f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 5;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].fadeStart = game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan / 2;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 0.2f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = new Vector3(255, 255, 255);

                // The dark clouds take their damage, upgrade flag and colour from the rocket and
                // last 1.5 times longer.
                SpriteEffectDarkClouds darkClouds = new SpriteEffectDarkClouds();
                this.game.ActiveSpriteEffects.Add(darkClouds);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, position + firingPositionOffset, new Vector3(0, 0, 0), 0);
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 3f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor;
            }
        }
        /// <summary>
        /// Draws the cover mesh at each of the six offsets, lit by the system's sun. The Y scale
        /// comes from the ability timers, so the covers flatten while charging and grow back during
        /// the last half of firing; nothing is drawn for display models.
        /// </summary>
        public void DrawCover(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (isDisplayModel == false)
            {
                BlendState blend = new BlendState();
                DepthStencilState dss = new DepthStencilState();
                // Absolute bone transforms place each mesh in model space before the module's own
                // scale, rotation and translation are applied.
                Matrix[] transforms = new Matrix[laserCoverModel.Bones.Count];
                laserCoverModel.CopyAbsoluteBoneTransformsTo(transforms);

                bool drawTransLocal = drawTransparent;
                if (isBuilding == true)
                {
                    drawTransparentAlpha = 1f;
                }

                if (percentBuilt < 100)
                {
                    drawTransLocal = true;
                    drawTransparentAlpha = percentBuilt / 100;
                }

                dss = new DepthStencilState();
                dss = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = dss;
                graphicsDevice.BlendState = BlendState.Opaque;

                // The opaque blend state is replaced at once, so the covers draw with AlphaBlend
                // and default depth testing.
                graphicsDevice.BlendState = BlendState.AlphaBlend;

                dss = new DepthStencilState();
                dss = DepthStencilState.Default;
                graphicsDevice.DepthStencilState = dss;

                for (int i = 0; i < this.coverOffsets.Count; i++)
                {
                    foreach (var mesh in laserCoverModel.Meshes)
                    {
                        foreach (BasicEffect effect in mesh.Effects)
                        {
                            // The last assignment wins here: covers are drawn with alpha 1
                            // whatever objectAlpla or the build progress give.
                            effect.Alpha = objectAlpla;
                            if (drawTransLocal == true)
                            {
                                effect.Alpha = drawTransparentAlpha;
                            }
                            effect.Alpha = 1;
                            effect.LightingEnabled = true;
                            effect.DirectionalLight0.DiffuseColor = currentSystem.systemLight;
                            effect.DirectionalLight0.Direction = direction;

                            // The light points from the sun toward the module; for anything other
                            // than an asteroid, the normalized direction is then scaled by 1.5.
                            Vector3 sunDirection = position - currentSystem.Sun.position;
                            sunDirection.Normalize();

                            effect.DirectionalLight0.Direction = sunDirection;
                            if(typeOfObject != "asteroid")
                                effect.DirectionalLight0.Direction *= 1.5f;

                            if (isUnit == true)
                            {
                                Vector3 lightingColor = new Vector3(1.15f, 1.15f, 1.15f);

                                effect.DiffuseColor = lightingColor;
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
                            // Disabled modules get a red ambient light.
                            if (isDisabled == true)
                            {
                                effect.AmbientLightColor = new Vector3(1, 0, 0);

                            }
                            effect.TextureEnabled = true;
                            
                            // coverRotationPercentage scales the cover in Y. While charging it
                            // equals timer/max, so 5 of 20 s left gives 0.25.
                            float coverRotationPercentage  = 1f;
                            if(abilityModuleChargeTimerMax != 0)
                            {
                                coverRotationPercentage = 1f - (abilityModuleChargeTimerMax - abilityModuleChargeTimer) / abilityModuleChargeTimerMax;
                            }
                            // In the second half of firing (timer below 1 s of 2) the cover grows
                            // back: 0.25 s left gives (1 - 0.25) / 1 = 0.75. In the first half,
                            // with the charge at or below zero, the value is 0.
                            if(abilityModuleFiringTimer < abilityModuleFiringTimerMax * 0.5f)
                            {
                                coverRotationPercentage = (abilityModuleFiringTimerMax * 0.5f - abilityModuleFiringTimer) / (abilityModuleFiringTimerMax * 0.5f);
                            }
                            else if (abilityModuleChargeTimer <= 0f)
                            {
                                coverRotationPercentage = 0f;
                            }
                            // Without an ability order, the covers stay at full height.
                            if(superWeaponToldToFire == false)
                            {
                                coverRotationPercentage = 1f;
                            }

                            Matrix orientationMatrix = Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z);

                            Vector3 offsetPosition = new Vector3(0f, 0f, 0f);
                            // The offset is rotated with the hull so the covers stay attached when
                            // the module turns.
                            offsetPosition = Vector3.Transform(this.coverOffsets[i], orientationMatrix);

                            // The order is bone, scale (with Y squashed), rotation, then
                            // translation to position plus warpOffset plus the rotated offset.
                            // Swapping scale and rotation would squash along a world axis instead
                            // of the cover's own axis.
                            effect.World = transforms[mesh.ParentBone.Index] 
                                * Matrix.CreateScale(size * this.buildingScale * warpScale * new Vector3(1f, coverRotationPercentage, 1f))
                                * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z)
                                * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z)
                                + warpOffset + offsetPosition); 


                            effect.View = View;
                            effect.Projection = Projection;


                        }

                        // The effects are set even when the module is invisible; only the Draw
                        // call depends on visible.
                        if (visible == true)
                            mesh.Draw();
                    }
                }
            }
        }
        /// <summary>
        /// The covers are drawn after the hull, and the blend and depth states that DrawCover sets
        /// are left on the device.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
            DrawCover(gameTime, graphicsDevice, View, Projection);
        }
    }
}
