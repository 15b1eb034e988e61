/*
 * Turns one projectile hit into its aftermath, choosing the effects by the projectile's type
 * string. It first decides whether visual sprites may be spawned at all, from the visibility of
 * the hit object or projectile and the camera distance limit in the game settings. Each known type
 * may then append a PlasmaExplosion to game.explosionProjectiles and, only when sprites are
 * allowed, one or more sprite effects to game.ActiveSpriteEffects. Explosions do not depend on the
 * sprite gate, so they are added even when nothing is drawn. An unrecognised type adds nothing to
 * either list.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;


namespace EmpyreanFrontier
{
    /// <summary>
    /// Holds no fields, so a single instance can serve every hit.
    /// </summary>
    public class ProjectileHitEffects
    {

        /// <summary>
        /// Called once per hit and returns nothing; its whole result is the entries it appends to
        /// the game's shared lists. The game supplies those lists, the camera position and the
        /// settings. The hit object is read for visibility and, for shockwavePart, for placement.
        /// The projectile supplies type, position, owner, system, damage, upgrade flag and hit
        /// colour. Calling it twice for the same hit appends a second, separate set of effects,
        /// because nothing here checks for entries already added.
        /// </summary>
        public void SpawnExplosion(Game1 game, GameObject gameObject, Projectile projectile)
        {
            // Stays false unless both the visibility test and the distance test below pass; every
            // sprite block checks it, but explosion creation does not.
            bool spawnSprite = false;

            // Either the struck object or the projectile being visible is enough. When neither is
            // visible the distance is never measured and no sprites are spawned, however close the
            // camera is.
            if (gameObject.visible || projectile.currentlyVisible)
            {
                // Straight-line distance between impact point and camera. Example: projectile at
                // (300, 400, 0) and camera at the origin gives 500.
                float distanceFromCamera = Vector3.Distance(projectile.position, game.cameraPosition);
                // A slider value of 4000000 or more removes the distance limit entirely. With the
                // slider at 1000, the example distance of 500 passes; with the slider at 400 it
                // fails unless the slider is at least 4000000.
                if (distanceFromCamera < game.gameSettings.effectsViewSlider || game.gameSettings.effectsViewSlider >= 4000000)
                {
                    spawnSprite = true;
                }
            }

            // Seeded from the game's own seed source on every call; below, it supplies the random
            // rotations for the extra trail sprites of laserBolt1RedTrail.
            Random rand = new Random(game.RandomSeed());
            if (game.frameRate < 35)
            {
                if (rand.Next(0, 100) > 75)
                {
                }
            }
            else if (game.frameRate < 40)
            {
                if (rand.Next(0, 100) > 50)
                {
                }
            }
            else if (game.frameRate < 45)
            {
                if (rand.Next(0, 100) > 25)
                {
                }
            }

            // - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - 

            if (projectile.projectileType == "artilleryBolt")
            {
                // The types are tested with separate if statements rather than else-if. Because
                // each compares against a different literal, at most one block runs per call.
                PlasmaExplosion pe = new PlasmaExplosion();
                // Initialize gets the projectile's id as its last argument and a zero rotation.
                // Owner and system are copied afterwards, so the explosion carries the same owner
                // and system as the projectile that caused it.
                pe.Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), projectile.id);
                pe.owner = projectile.owner;
                pe.currentSystem = projectile.currentSystem;
                // The size is doubled relative to whatever Initialize set, and the damage stays at
                // Initialize's value.
                pe.size *= 2;
                pe.damage *= 1.0f;
                // Added before and regardless of the sprite gate, so a far-away or unseen
                // artillery hit still produces its explosion.
                game.explosionProjectiles.Add(pe);

                // Only the visual sprite depends on visibility and camera distance.
                if (spawnSprite)
                {
                    SpriteEffectExplosion1 sprite = new SpriteEffectExplosion1();
                    // The sprite is added first and then reached through the last list index.
                    // Every later line therefore edits this newly added entry, provided nothing
                    // else is appended in between.
                    game.ActiveSpriteEffects.Add(sprite);
                    // damage and isUpgraded are assigned before Initialize, so they are already in
                    // place when Initialize runs.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), 0);
                    // currentSystem, explode, counter, explodeRate, lifespan and color are set
                    // after Initialize, so they replace or scale whatever Initialize put there.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    // Scales the values Initialize left. For example, an explodeRate of 2 becomes
                    // 6, and a lifespan of 40 becomes 100 after the ×2.5 below.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 3;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 2.5f;
                    // Every sprite in this method is tinted with the projectile's hitColor.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor;
                }
            }

            // - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -
            if (projectile.projectileType == "rocket")
            {
                // Rocket hits get a smaller explosion than artillery bolts.
                PlasmaExplosion pe = new PlasmaExplosion();
                pe.Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), projectile.id);
                pe.owner = projectile.owner;
                pe.currentSystem = projectile.currentSystem;
                // Both size and damage are halved from Initialize's values. For example, a default
                // damage of 60 becomes 30.
                pe.size *= 0.5f;
                pe.damage *= 0.5f;
                game.explosionProjectiles.Add(pe);

                // When allowed, a rocket spawns two sprites: the explosion flash and a dark cloud,
                // each given identical rate, lifespan and colour settings.
                if (spawnSprite)
                {
                    SpriteEffectExplosion1 sprite = new SpriteEffectExplosion1();
                    game.ActiveSpriteEffects.Add(sprite);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 3;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 2.5f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor;

                    // The dark cloud is appended after the flash, so it occupies the next list
                    // slot. It is configured through the same shared fields, which means the
                    // list's element type must expose them for both sprite classes.
                    SpriteEffectDarkClouds sprite2 = new SpriteEffectDarkClouds();
                    game.ActiveSpriteEffects.Add(sprite2);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 3;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 2.5f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor;
                }
            }

            // - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - -  - - -- - - - - - - - - - - - - 
            if (projectile.projectileType == "artilleryRocket")
            {
                // Same doubled size as artilleryBolt, but the damage is handled differently below.
                PlasmaExplosion pe = new PlasmaExplosion();
                pe.Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), projectile.id);
                pe.owner = projectile.owner;
                pe.currentSystem = projectile.currentSystem;
                pe.size *= 2;
                // Damage is overwritten with a fixed 100 instead of being scaled, so the
                // projectile's own damage has no effect on this explosion's damage.
                pe.damage = 100;
                game.explosionProjectiles.Add(pe);

                if (spawnSprite)
                {
                    SpriteEffectExplosion1 sprite = new SpriteEffectExplosion1();
                    game.ActiveSpriteEffects.Add(sprite);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 3;
                    // The lifespan is doubled here, rather than multiplied by 2.5 as for rocket
                    // and artilleryBolt, so artillery rocket sprites fade sooner.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 2;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor;

                    // The cloud uses the same ×3 rate and ×2 lifespan as the flash before it.
                    SpriteEffectDarkClouds sprite2 = new SpriteEffectDarkClouds();
                    game.ActiveSpriteEffects.Add(sprite2);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 3;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 2;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor;
                }
            }

            // Adds no explosion, only a dark cloud sprite, and only when the sprite gate passed.
            // Otherwise the call leaves both lists unchanged.
            if (projectile.projectileType == "assaultDrone")
            {
                if (spawnSprite)
                {
                    SpriteEffectDarkClouds sprite2 = new SpriteEffectDarkClouds();
                    game.ActiveSpriteEffects.Add(sprite2);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    // Same ×3 rate and ×2 lifespan as the artillery rocket cloud.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 3;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 2;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor;
                }
            }

            // - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - 

            if (projectile.projectileType == "plasmaBall")
            {
                // The largest single explosion scaling in this method: both size and damage are
                // tripled.
                PlasmaExplosion pe = new PlasmaExplosion();
                pe.Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), projectile.id);
                pe.owner = projectile.owner;
                pe.currentSystem = projectile.currentSystem;
                pe.size *= 3;
                // Example: a default damage of 60 becomes 180.
                pe.damage *= 3;
                game.explosionProjectiles.Add(pe);

                // Two explosion sprites are layered at the same point with different timing.
                if (spawnSprite)
                {
                    SpriteEffectExplosion1 sprite = new SpriteEffectExplosion1();
                    game.ActiveSpriteEffects.Add(sprite);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    // First layer: rate ×5 and lifespan ×2.5.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 5;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 2.5f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor;

                    // The sprite variable is reused for a second, separate instance; the first
                    // stays in the list. This layer expands faster (×7) but lives shorter (×1.5)
                    // than the first.
                    sprite = new SpriteEffectExplosion1();
                    game.ActiveSpriteEffects.Add(sprite);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 7;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.5f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor;
                }
            }

            // No explosion; one sprite when allowed.
            if (projectile.projectileType == "plasmaBall2")
            {
                if (spawnSprite)
                {
                    SpriteEffectExplosion1 sprite = new SpriteEffectExplosion1();
                    game.ActiveSpriteEffects.Add(sprite);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    // explodeRate and lifespan are left exactly as Initialize set them, the only
                    // sprite here with no timing changes.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor;
                }
            }

            // No explosion; one Explosion1 sprite when allowed.
            if (projectile.projectileType == "laserBolt2")
            {
                if (spawnSprite)
                {
                    SpriteEffectExplosion1 sprite = new SpriteEffectExplosion1();
                    game.ActiveSpriteEffects.Add(sprite);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    // Only the expansion rate changes (×2.5), and the lifespan stays at
                    // Initialize's value.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 2.5f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor;
                }
            }

            // The laserBolt1 family switches to SpriteEffectExplosion5 and adds no explosion, so
            // these hits are visual only here.
            if (projectile.projectileType == "laserBolt1")
            {
                if (spawnSprite)
                {
                    SpriteEffectExplosion5 sprite = new SpriteEffectExplosion5();
                    game.ActiveSpriteEffects.Add(sprite);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    // A ×10 rate combined with a divided lifespan gives a quick, short burst.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 10f;
                    // Division shortens the life. For example, 40 becomes 16.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 2.5f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor;
                }
            }


            // Red, Blue and Purple use exactly the laserBolt1 settings. Their different appearance
            // comes only from each projectile's hitColor.
            if (projectile.projectileType == "laserBolt1Red")
            {
                if (spawnSprite)
                {
                    SpriteEffectExplosion5 sprite = new SpriteEffectExplosion5();
                    game.ActiveSpriteEffects.Add(sprite);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 10f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 2.5f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor;
                }
            }

            if (projectile.projectileType == "laserBolt1Blue")
            {
                if (spawnSprite)
                {
                    SpriteEffectExplosion5 sprite = new SpriteEffectExplosion5();
                    game.ActiveSpriteEffects.Add(sprite);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 10f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 2.5f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor;
                }
            }

            if (projectile.projectileType == "laserBolt1Purple")
            {
                if (spawnSprite)
                {
                    SpriteEffectExplosion5 sprite = new SpriteEffectExplosion5();
                    game.ActiveSpriteEffects.Add(sprite);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 10f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 2.5f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor;
                }
            }

            // Same sprite as laserBolt1, but its timing depends on the projectile's damage.
            if (projectile.projectileType == "laserBoltWhite1")
            {
                if (spawnSprite)
                {
                    SpriteEffectExplosion5 sprite = new SpriteEffectExplosion5();
                    game.ActiveSpriteEffects.Add(sprite);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;

                    // The threshold is 150. A damage of 149 takes the ×7 rate and lifespan ÷3.5
                    // (40 becomes about 11.4). A damage of 150 or more takes the ×10 and ÷2.5
                    // settings used by laserBolt1.
                    if (projectile.damage < 150)
                    {
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 7f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 3.5f;
                    }
                    else
                    {
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 10f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 2.5f;
                    }
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor;
                }
            }

            // Follows the same damage-150 split as laserBolt1White1, but places the sprite
            // differently.
            if (projectile.projectileType == "shockwavePart")
            {
                if (spawnSprite)
                {
                    SpriteEffectExplosion5 sprite = new SpriteEffectExplosion5();
                    game.ActiveSpriteEffects.Add(sprite);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                    // The spawn point is a weighted average that lies nine tenths of the way from
                    // the projectile to the hit object. Example: projectile at (0, 0, 0) and
                    // object at (100, 0, 0) gives (90, 0, 0).
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, (projectile.position + gameObject.position * 9) / 10, new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;

                    // Same threshold of 150 and the same two timing sets as the white bolt.
                    if (projectile.damage < 150)
                    {
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 7f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 3.5f;
                    }
                    else
                    {
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 10f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 2.5f;
                    }
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor;
                }
            }

            // A main burst followed by three randomly rotated extra bursts, all only when sprites
            // are allowed.
            if (projectile.projectileType == "laserBolt1RedTrail")
            {
                if (spawnSprite)
                {
                    SpriteEffectExplosion5 sprite = new SpriteEffectExplosion5();
                    game.ActiveSpriteEffects.Add(sprite);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 10f;
                    // Lifespan ÷3 sits between the ÷2.5 of the plain laser bolts and the ÷3.5 of
                    // the weak white bolt.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan /= 3f;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor;

                    // Exactly three extra sprites are appended after the main one, each in its own
                    // list slot.
                    for (int i = 0; i < 3; i++)
                    {
                        // Each rotation component comes from Next(0, 360), whose upper bound is
                        // exclusive, so values run from 0 to 359.
                        Vector3 rotation = new Vector3(rand.Next(0, 360), rand.Next(0, 360), rand.Next(0, 360));
                        SpriteEffectExplosion5 sprite2 = new SpriteEffectExplosion5();
                        game.ActiveSpriteEffects.Add(sprite2);
                        // The extra sprites get damage 0, and isUpgraded is not assigned for them
                        // at all, unlike every other sprite in this method.
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile.position, rotation, 0);
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                        // These extras live longer (×1.2) and expand more slowly (×4) than the
                        // main burst set just above.
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 1.2f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 4f;
                        // baseAlpha is set only on these trail extras; no other sprite here
                        // touches it.
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].baseAlpha = 1.25f;
                        game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor;
                    }
                }
            }

            // - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - - 

            if (projectile.projectileType == "plasmaBall3")
            {
                PlasmaExplosion pe = new PlasmaExplosion();
                pe.Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), projectile.id);
                pe.owner = projectile.owner;
                pe.currentSystem = projectile.currentSystem;
                pe.damage *= 5;
                pe.size *= 1.0f;

                pe = new PlasmaExplosion();
                pe.Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), projectile.id);
                pe.owner = projectile.owner;
                pe.currentSystem = projectile.currentSystem;
                pe.damage *= 1;
                pe.size *= 3;
                // Only this explosion reaches explosionProjectiles: three times Initialize's size,
                // with damage left at Initialize's value.
                game.explosionProjectiles.Add(pe);

                // A single sprite, gated like the others.
                if (spawnSprite)
                {
                    SpriteEffectExplosion1 sprite = new SpriteEffectExplosion1();
                    game.ActiveSpriteEffects.Add(sprite);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = projectile.damage;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].isUpgraded = projectile.isUpgraded;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, game.GraphicsDevice, projectile.position, new Vector3(0, 0, 0), 0);
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = projectile.currentSystem;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                    // The rate is ×5, as in plasmaBall's first layer, with a longer ×3 lifespan.
                    // For example, 40 becomes 120.
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 5;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 3;
                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].color = projectile.hitColor;
                }
            }

        }
    }
}
