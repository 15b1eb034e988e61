/*
 * Makes a cruiser wheel a weapon part that never turns to aim and never launches anything, and
 * advances its own spin angle every frame. Initialize loads the model and stats before handing off
 * to the base weapon setup, and Update adds the spin before the base update runs.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// One of the union cruiser's two wheels, treated as a weapon so it turns with the hull and
    /// spins on its own. It has zero range and never spawns projectiles.
    /// </summary>
    public class UCruiserWheel : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            hasModel = true;
            canRotate = false;
            firesWithoutTarget = true;

            drawTransparent = false;
            objectModel = content.Load<Model>("M\\Ships\\unionCruiser1Wheel");
            size = 12.5f;
            modelRadius = 4000;
            selectionSize = 0.5f;
            weaponTurningSpeed = 0f;
            typeOfObject = "UCruiserWheel";
            baseDamage = 100f;
            // Range, charge and reload are all zero, so resetTime of 0.333 s is the only firing
            // delay set here.
            range = 0f;
            chargeTime = 0f;
            reloadTime = 0f;
            resetTime = 0.333f;
            firingCone = 15f;
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            // The earlier 15 is overwritten, so the cone ends at 360 degrees.
            firingCone = 360f;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }
        public override void Update(AdjustedGameTime gameTime)
        {
            // The spin angle rises by 2 radians per second of game time. A 16.7 ms frame adds
            // about 0.033, so a full turn takes about 3.1 s. Once the angle reaches 2π it is set
            // back to 0 rather than wrapped, and that frame adds no spin.
            if (wSpin.Z < Math.PI * 2)
            {
                wSpin.Z += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 2;
            }
            else
            {
                wSpin.Z = 0;
            }
            

            base.Update(gameTime);
        }
        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return base.CheckTarget(checkTarget, overrideCurrent);
        }
        public override void FireWeapon()
        {
            base.FireWeapon();
        }
        public override void SpawnProjectile()
        {
        }
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
