/*
 * A fixed frigate shipyard crane, built as a Weapon that is marked firing on every update yet
 * creates no projectile, with six light children in a two-by-three grid. Initialize sets the
 * crane's stats and builds each light from the crane's start position, rotation and objectID. It
 * adds each light to Weapons and calls base.Initialize last. Update forces isFiring before the
 * base update. CheckTarget, FireWeapon and Draw pass straight to Weapon, and SpawnProjectile is
 * empty.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Union frigate shipyard crane, built on Weapon: it fires every frame but spawns nothing. It
    /// carries one SFrigateShipyardLights1 child over each of the six frigate berths, which the
    /// shipyard fades in while it builds and the grid draws as lights.
    /// </summary>
    public class SFrigateShipyardCrane1 : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            canRotate = false;
            hasModel = true;

            typeOfObject = "SFrigateShipyardCrane1";

            objectModel = content.Load<Model>("M\\B\\U\\UFrigateShipyardCrane1");

            // Must stay ahead of the light setup, since every light offset is multiplied by size;
            // changing it rescales the whole grid.
            size = 10;
            modelRadius = 4000;
            selectionSize = 0.5f;

            numProjectiles = 5;
            // firesWithoutTarget plus the isFiring set in Update mark the crane as firing with no
            // target at all.
            firesWithoutTarget = true;

            baseDamage = 200;
            range = 201000;
            chargeTime = 0;
            reloadTime = 0.1f;
            resetTime = 0.5f;
            firingCone = 360;
            hasFiringSound = false;

            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            // Registers the same gatling sound path used by the other shipyard cranes, while
            // hasFiringSound is false above.
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            // One light over each berth (two rows of three, as the shipyard lays out its ghosts),
            // fully transparent until the shipyard fades them in. Offsets are scaled by the crane's
            // size.
            SFrigateShipyardLights1 light;
            // Every light copies the crane's owner and ownerObject as they are at this point in
            // Initialize, starts with wSpin.Y at zero and faces +X.
            light = new SFrigateShipyardLights1();
            light.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            light.position = initPosition;
            // Worked example: (65, 0, -112.5) * 10 = (650, 0, -1125). The grid has two rows, at X
            // = +650 and X = -650, each with lights at Z = -1125, 0 and +1125.
            light.relativePosition = new Vector3(65, 0, -112.5f) * size;
            light.weaponDirection = new Vector3(1, 0, 0);
            light.wSpin.Y = 0;
            light.objectAlpla = 0;
            light.ambientOnly = true;
            light.owner = owner;
            light.ownerObject = ownerObject;
            Weapons.Add(light);
            light = new SFrigateShipyardLights1();
            light.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            light.position = initPosition;
            light.relativePosition = new Vector3(65, 0, 0) * size;
            light.weaponDirection = new Vector3(1, 0, 0);
            light.wSpin.Y = 0;
            light.objectAlpla = 0;
            light.ambientOnly = true;
            light.owner = owner;
            light.ownerObject = ownerObject;
            Weapons.Add(light);
            light = new SFrigateShipyardLights1();
            light.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            light.position = initPosition;
            light.relativePosition = new Vector3(65, 0, 112.5f) * size;
            light.weaponDirection = new Vector3(1, 0, 0);
            light.wSpin.Y = 0;
            light.objectAlpla = 0;
            light.ambientOnly = true;
            light.owner = owner;
            light.ownerObject = ownerObject;
            Weapons.Add(light);
            // The second row starts here, mirrored across X: (-65, 0, -112.5) * 10 = (-650, 0,
            // -1125). Weapons ends up holding the +X row from -Z to +Z, then the -X row in the
            // same order.
            light = new SFrigateShipyardLights1();
            light.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            light.position = initPosition;
            light.relativePosition = new Vector3(-65, 0, -112.5f) * size;
            light.weaponDirection = new Vector3(1, 0, 0);
            light.wSpin.Y = 0;
            light.objectAlpla = 0;
            light.ambientOnly = true;
            light.owner = owner;
            light.ownerObject = ownerObject;
            Weapons.Add(light);
            light = new SFrigateShipyardLights1();
            light.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            light.position = initPosition;
            light.relativePosition = new Vector3(-65, 0, 0) * size;
            light.weaponDirection = new Vector3(1, 0, 0);
            light.wSpin.Y = 0;
            light.objectAlpla = 0;
            light.ambientOnly = true;
            light.owner = owner;
            light.ownerObject = ownerObject;
            Weapons.Add(light);
            light = new SFrigateShipyardLights1();
            light.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            light.position = initPosition;
            light.relativePosition = new Vector3(-65, 0, 112.5f) * size;
            light.weaponDirection = new Vector3(1, 0, 0);
            light.wSpin.Y = 0;
            light.objectAlpla = 0;
            light.ambientOnly = true;
            light.owner = owner;
            light.ownerObject = ownerObject;
            Weapons.Add(light);

            // Called only after all six lights are in Weapons.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // Forced on every update, so the base always treats this weapon as firing.
            isFiring = true;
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

        /// <summary>
        /// Empty, so the crane launches nothing each time it fires.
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
