using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Cruiser shield generator module (upgrade 5 on cruiser1 and uCruiser1). It fires nothing;
    /// while it is working it recharges the shields of its own hull and of friendly units within
    /// range, also while they are under fire, when the hull's own regeneration is paused.
    /// </summary>
    public class ShieldGenerator1 : Weapon
    {
        /// <summary>
        /// Shield points a second restored to each unit in range.
        /// </summary>
        public float shieldRechargeRate = 150f;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            canRotate = true;
            objectModel = content.Load<Model>("M\\W\\shieldGenerator1");

            size = 3.5f;
            modelRadius = 4000;
            selectionSize = 0.5f;

            typeOfObject = "shieldGenerator1";
            baseDamage = 0;
            range = 60000;
            chargeTime = 0;
            reloadTime = 0;
            resetTime = 1.0f;
            firingCone = 360;
            // It cycles with or without a target, but spawns nothing.
            firesWithoutTarget = true;
            hasFiringSound = false;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);

            if (ownerObject == null || isDisabled)
            {
                return;
            }

            // A slow spin shows the generator is running.
            wSpin.Y += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 0.5f;
            if (wSpin.Y > 2 * Math.PI)
            {
                wSpin.Y = 0;
            }

            float recharge = shieldRechargeRate * (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
            for (int i = 0; i < game.ActiveObjects.Count; i++)
            {
                GameObject other = game.ActiveObjects[i];
                if (other.currentSystem != ownerObject.currentSystem || other.currentHealth <= 0)
                {
                    continue;
                }
                if (other.owner != owner && game.level1.getPlayersRelationship(other.owner, owner) != "allies")
                {
                    continue;
                }
                if (other.isGroup)
                {
                    // Groups hold no shields of their own; their members do.
                    for (int j = 0; j < other.selectionObjects.Count; j++)
                    {
                        RechargeShields(other.selectionObjects[j], recharge);
                    }
                }
                else
                {
                    RechargeShields(other, recharge);
                }
            }
        }

        /// <summary>
        /// Adds the recharge to one unit inside range, clamped to its maximum shields.
        /// </summary>
        private void RechargeShields(GameObject target, float recharge)
        {
            if (target.maxShields <= 0 || target.currentShields >= target.maxShields)
            {
                return;
            }
            if (Vector3.Distance(target.position, worldPosition) > range)
            {
                return;
            }
            target.currentShields += recharge;
            if (target.currentShields > target.maxShields)
            {
                target.currentShields = target.maxShields;
            }
        }

        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return base.CheckTarget(checkTarget, overrideCurrent);
        }

        public override void FireWeapon()
        {
            base.FireWeapon();
        }

        /// <summary>
        /// Left empty: the generator works in Update and never spawns a projectile.
        /// </summary>
        public override void SpawnProjectile()
        {
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
