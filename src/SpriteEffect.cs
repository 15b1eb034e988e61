using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Base of every short-lived visual effect kept in game.ActiveSpriteEffects. An effect waits
    /// timeToExplode seconds (counted by counter) with explode false, then explodes: from then on
    /// currentLife runs in milliseconds, the effect moves along direction at speed, grows by
    /// explodeRate and fades. Game1 removes it once currentLife reaches lifespan (a lifespan of 0
    /// never expires). Most kinds are drawn instanced by ParticleInstance, found by typeOfObject;
    /// the debris kinds are drawn one by one through Draw.
    /// </summary>
    public class SpriteEffect : GameObject
    {
        public float currentLife = 0;
        public float lifespan = 1000;
        public float counter = 0;
        public float timeToExplode = 0;
        public bool explode = false;
        public float explodeRate = 10;
        /// <summary>
        /// 0 grows at a steady rate, 1 slows down towards the end of life, 2 speeds up towards it.
        /// </summary>
        public int typeOfExpansion = 0;
        public float damage = 0;
        public bool isUpgraded = false;

        public bool hasSound = false;
        public SoundEffectInstance explodeSound;
        public float baseEffectVolume = 0.5f;
        public bool soundPlayed = false;

        public float baseAlpha = 1;
        public float baseSize = 1;
        public Vector3 displayShape = new Vector3(1, 1, 1);
        public Vector3 explosionColor = new Vector3(0, 0, 0);

        /// <summary>
        /// Drawn alpha is effectAlpha / 2 * baseAlpha. After fadeStart the alpha falls to 0 at the
        /// end of life; with fadeInEnd set it first rises to effectAlphaMax * effectAlphaMultiplier,
        /// and with fadeOut it falls from fadeOutStart instead.
        /// </summary>
        public float effectAlpha = 1;
        public float effectAlphaMax = 1;
        public float effectAlphaMultiplier = 1;
        public float fadeStart = 0;
        public float fadeInEnd = 0;
        public bool fadeOut = false;
        public float fadeOutStart = 0;

        public bool isMovingTexture = false;
        public bool usesColorForSpeed = false;
        public bool reColor = false;
        public bool usesAlphaBlend = false;
        public bool isLowQuality = false;
        public float fractionOfTextureToScroll = 1;
        public float fractionScrollRateIncrease = 0;
        public bool usesFixedTimer = false;
        public float fixedTimer = 0;
        public float fixedTimerMultiplier = 1;

        public bool followsUnit = false;
        public int unitIDToFollow = -1;
        public bool alsoFollowsUnitWeapon = false;
        public int weaponIndexToFollow = 0;
        public bool timeBasedOnUnitProductionBar = false;
        /// <summary>
        /// The queue entry whose build bar drives this effect; the effect ends when that entry
        /// leaves the head of the queue.
        /// </summary>
        public UnitQueueObject followedQueueObject;

        public bool moveWhileNotExploded = false;
        public bool spins = false;
        public float spinSpeed = 0;
        public Vector3 spinDirection = new Vector3(0, 1, 0);
        public float gravitySpeed = 0;

        public bool drawBeforeExplode = false;
        public DepthStencilState depthStateType = DepthStencilState.DepthRead;

        /// <summary>
        /// The leaves set their model, lifespan and sound before calling this, and some call it a
        /// second time after choosing size and colour. The defaults for fadeStart and explodeRate
        /// are set here, so a leaf sets its own values after the last call.
        /// </summary>
        public override void Initialize(Game1 game, ContentManager content, GraphicsDevice gDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            this.game = game;
            goContent = content;
            goGraphics = gDevice;

            isSpriteEffect = true;
            id = objectID;
            position = initPosition;
            lastPosition = initPosition;
            destination = initPosition;
            directionRadians = initRotation;

            counter = 0;
            effectAlpha = effectAlphaMax;
            fadeStart = 0;
            explodeRate = 10;

            if (hasSound && explodeSound != null)
            {
                explodeSound.Volume = MathHelper.Clamp(baseEffectVolume * game.masterVolume * game.effectsVolume, 0, 1);
            }
        }

        /// <summary>
        /// Same as the full Initialize with an id of 0.
        /// </summary>
        public void Initialize(Game1 game, ContentManager content, GraphicsDevice gDevice, Vector3 initPosition, Vector3 initRotation)
        {
            Initialize(game, content, gDevice, initPosition, initRotation, 0);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalMilliseconds;

            lastPosition = position;

            if (followsUnit)
            {
                // The effect ends with the unit it follows.
                int index = game.FindObjectWithIndex(unitIDToFollow);
                if (index == -1)
                {
                    currentLife = lifespan;
                    return;
                }
                GameObject followed = game.ActiveObjects[index];
                position = followed.position;
                if (alsoFollowsUnitWeapon && weaponIndexToFollow < followed.Weapons.Count)
                {
                    position = followed.Weapons[weaponIndexToFollow].position;
                }
                if (timeBasedOnUnitProductionBar)
                {
                    // Life follows the build bar of the unit at the head of the queue. The effect
                    // ends when that unit is done, because the next unit gets its own effects.
                    if (followed.buildingQueue.Count > 0 && followedQueueObject == null)
                    {
                        followedQueueObject = followed.buildingQueue[0];
                    }
                    if (followed.buildingQueue.Count == 0 || followed.buildingQueue[0] != followedQueueObject)
                    {
                        currentLife = lifespan;
                        return;
                    }
                    if (followed.buildingQueue[0].buildTime > 0)
                    {
                        currentLife = lifespan * (followed.buildingQueue[0].currentBuildTime / followed.buildingQueue[0].buildTime);
                    }
                }
            }

            if (!explode)
            {
                counter += elapsed / 1000;
                if (moveWhileNotExploded)
                {
                    position += direction * speed * elapsed;
                }
                if (counter >= timeToExplode)
                {
                    explode = true;
                }
                if (!explode)
                {
                    return;
                }
            }

            if (hasSound && !soundPlayed)
            {
                soundPlayed = true;
                PlayExplodeSound();
            }

            if (!(followsUnit && timeBasedOnUnitProductionBar))
            {
                currentLife += elapsed;
            }

            if (!followsUnit)
            {
                position += direction * speed * elapsed;
            }

            if (spins)
            {
                directionRadians += spinDirection * spinSpeed * (elapsed / 1000);
            }

            // Growth, in size units per second.
            float lifeFraction = 0;
            if (lifespan > 0)
            {
                lifeFraction = MathHelper.Clamp(currentLife / lifespan, 0, 1);
            }
            float growth = explodeRate * (elapsed / 1000);
            if (typeOfExpansion == 1)
            {
                growth *= 1 - lifeFraction;
            }
            else if (typeOfExpansion == 2)
            {
                growth *= lifeFraction * 2;
            }
            size += growth;

            fractionOfTextureToScroll += fractionScrollRateIncrease * (elapsed / 1000);
            if (usesFixedTimer)
            {
                fixedTimer += fixedTimerMultiplier * (elapsed / 1000);
                while (fixedTimer > 1f) { fixedTimer -= 1f; }
                while (fixedTimer < -1f) { fixedTimer += 1f; }
            }

            UpdateAlpha(elapsed);
        }

        /// <summary>
        /// Fade in to effectAlphaMax * effectAlphaMultiplier until fadeInEnd, hold, then fade out
        /// to 0 at the end of life from fadeOutStart (fadeOut) or from fadeStart.
        /// </summary>
        public void UpdateAlpha(float elapsed)
        {
            float alphaTop = effectAlphaMax * effectAlphaMultiplier;
            if (fadeInEnd > 0 && currentLife < fadeInEnd)
            {
                effectAlpha += alphaTop * (elapsed / fadeInEnd);
                if (effectAlpha > alphaTop)
                {
                    effectAlpha = alphaTop;
                }
                return;
            }

            float fadeFrom = fadeStart;
            if (fadeOut)
            {
                fadeFrom = fadeOutStart;
            }

            if (currentLife >= fadeFrom && lifespan > fadeFrom)
            {
                effectAlpha = alphaTop * (1 - (currentLife - fadeFrom) / (lifespan - fadeFrom));
                if (effectAlpha < 0)
                {
                    effectAlpha = 0;
                }
            }
            else
            {
                effectAlpha = alphaTop;
            }
        }

        public virtual void PlayExplodeSound()
        {
            if (explodeSound != null)
            {
                explodeSound.Volume = MathHelper.Clamp(baseEffectVolume * game.masterVolume * game.effectsVolume, 0, 1);
                explodeSound.Play();
            }
        }

        /// <summary>
        /// Draws the model on its own, blended additively over the scene. Most kinds are drawn
        /// instanced by ParticleInstance instead and never reach this.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (objectModel == null)
            {
                return;
            }
            if (explode || drawBeforeExplode)
            {
                graphicsDevice.DepthStencilState = depthStateType;
                if (usesAlphaBlend)
                {
                    graphicsDevice.BlendState = BlendState.AlphaBlend;
                }
                else
                {
                    graphicsDevice.BlendState = BlendState.Additive;
                }

                Matrix[] transforms = new Matrix[objectModel.Bones.Count];
                objectModel.CopyAbsoluteBoneTransformsTo(transforms);

                foreach (ModelMesh mesh in objectModel.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        effect.LightingEnabled = false;
                        effect.Alpha = MathHelper.Clamp((effectAlpha / 2) * baseAlpha, 0, 1);
                        effect.DiffuseColor = reColor ? color / 255f : Vector3.One;
                        effect.World = transforms[mesh.ParentBone.Index] *
                            Matrix.CreateScale(displayShape * (size * baseSize)) *
                            Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) *
                            Matrix.CreateTranslation(position);
                        effect.View = View;
                        effect.Projection = Projection;
                    }
                    mesh.Draw();
                }

                graphicsDevice.BlendState = BlendState.Opaque;
                graphicsDevice.DepthStencilState = DepthStencilState.Default;
            }
        }
    }
}
