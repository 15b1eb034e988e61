using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// A weapon that fires a continuous beam instead of bolts. Each shot (SpawnProjectile) hits
    /// the target at once; a negative damage repairs it instead. Beams aimed at units are drawn
    /// instanced by the object grid, which also moves randBeamPosition and the beamPulse values;
    /// DrawBeam draws the ground-target beams of the super weapons.
    /// </summary>
    public class BeamWeapon : Weapon
    {
        public Model beamModel;
        public Model beamHitModel;
        /// <summary>
        /// Colour channels on a 0-255 scale.
        /// </summary>
        public Vector3 beamColor = new Vector3(255, 255, 255);
        public float beamWidth = 30000;
        /// <summary>
        /// Milliseconds per pulse step: a larger value makes the beam's width swing slower.
        /// </summary>
        public float beamFrequency = 10f;
        public float beamPulseCounter = 0;
        public int beamPulseDirection = 1;
        /// <summary>
        /// The hit glow is drawn at the weapon's end of the beam rather than at the target.
        /// </summary>
        public bool beamHitAtWeapon = false;
        /// <summary>
        /// Random walk offset of the beam's end around the target, kept within the target's size.
        /// </summary>
        public Vector3 randBeamPosition = new Vector3(0, 0, 0);

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            isBeam = true;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        /// <summary>
        /// The beam hits the target the moment it fires. A negative damage repairs, up to the
        /// target's maximum health.
        /// </summary>
        public override void SpawnProjectile()
        {
            if (weaponTarget == null)
            {
                return;
            }
            if (damage < 0)
            {
                if (weaponTarget.currentHealth < weaponTarget.maxHealth)
                {
                    weaponTarget.currentHealth -= damage;
                    if (weaponTarget.currentHealth > weaponTarget.maxHealth)
                    {
                        weaponTarget.currentHealth = weaponTarget.maxHealth;
                    }
                }
            }
            else
            {
                weaponTarget.ApplyDamage(damage, weaponTarget.position, worldPosition, this);
            }
        }

        /// <summary>
        /// Draws one beam from worldPosition to weaponTargetPos, with the hit glow at the far end
        /// (or at the weapon with beamHitAtWeapon). Only ground-target beams are drawn here;
        /// beams on units are drawn instanced by the object grid.
        /// </summary>
        public override void DrawBeam(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (beamModel == null || (!superWeaponFiring && groundTargetTime <= 0))
            {
                return;
            }

            Vector3 bDirection = Vector3.Subtract(worldPosition, weaponTargetPos);
            float meas = bDirection.Length();
            if (meas == 0)
            {
                return;
            }
            Vector3 beamPosition = worldPosition + ((weaponTargetPos - worldPosition) / 2);
            float yaw = (float)Math.Atan2(-bDirection.Z, bDirection.X);
            float pitch = (float)Math.Asin(MathHelper.Clamp(bDirection.Y / meas, -1, 1));

            if (beamPulseCounter > 30f)
                beamPulseDirection = -1;
            if (beamPulseCounter < -30f)
                beamPulseDirection = 1;
            beamPulseCounter += (float)gameTime.ElapsedGameTime.TotalMilliseconds / beamFrequency * beamPulseDirection;
            float width = beamWidth * ((150f + beamPulseCounter) / 100f);

            graphicsDevice.BlendState = BlendState.Additive;
            graphicsDevice.DepthStencilState = DepthStencilState.DepthRead;

            Matrix beamWorld = Matrix.CreateScale(new Vector3(meas, width * 0.0005f, width * 0.0005f)) *
                               Matrix.CreateRotationZ(pitch) *
                               Matrix.CreateRotationY(yaw) *
                               Matrix.CreateTranslation(beamPosition);
            DrawBeamModel(beamModel, beamWorld, View, Projection, 1f);

            if (beamHitModel != null)
            {
                Vector3 hitPosition = weaponTargetPos;
                if (beamHitAtWeapon)
                {
                    hitPosition = worldPosition;
                }
                Matrix hitWorld = Matrix.CreateScale(width * 0.00033f) * Matrix.CreateTranslation(hitPosition);
                DrawBeamModel(beamHitModel, hitWorld, View, Projection, 0.25f);
            }

            graphicsDevice.BlendState = BlendState.Opaque;
            graphicsDevice.DepthStencilState = DepthStencilState.Default;
        }

        public void DrawBeamModel(Model model, Matrix world, Matrix View, Matrix Projection, float alpha)
        {
            Matrix[] transforms = new Matrix[model.Bones.Count];
            model.CopyAbsoluteBoneTransformsTo(transforms);
            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (BasicEffect effect in mesh.Effects)
                {
                    effect.LightingEnabled = false;
                    effect.DiffuseColor = beamColor / 255f;
                    effect.Alpha = alpha * ((beamPulseCounter + 30f) / 60f * 0.5f + 0.5f);
                    effect.World = transforms[mesh.ParentBone.Index] * world;
                    effect.View = View;
                    effect.Projection = Projection;
                }
                mesh.Draw();
            }
        }
    }
}
