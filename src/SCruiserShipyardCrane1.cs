/*
 * A fixed shipyard crane arm, built as a Weapon that is marked firing on every update yet creates
 * no projectile, with six light children hung along it. Initialize sets the arm's stats, builds
 * the lights from the crane's start position and rotation, lines them up along -Z and adds them to
 * Weapons. Only then does it call base.Initialize. Each later Update forces isFiring before the
 * base update. CheckTarget, FireWeapon and Draw pass through to Weapon, and SpawnProjectile is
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
    /// Union cruiser shipyard crane arm, built on Weapon: it fires every frame but spawns nothing.
    /// It carries six SCruiserShipyardLights1 children along the arm, which the shipyard fades in
    /// and sizes while it builds (SModuleCruiserShipyard.Update) and the grid draws as lights.
    /// </summary>
    public class SCruiserShipyardCrane1 : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            canRotate = false;
            hasModel = true;

            typeOfObject = "SCruiserShipyardCrane1";

            objectModel = content.Load<Model>("M\\B\\U\\UCruiserShipyardCrane1");

            // size must be set before the lights below, because their offsets are multiplied by
            // it. With size 10 the six lights sit at Z offsets from -1500 to -9000.
            size = 10;
            modelRadius = 4000;
            selectionSize = 0.5f;

            numProjectiles = 5;
            // Together with isFiring forced in Update, this marks the arm as firing even with no
            // target. Whatever numProjectiles and baseDamage feed into, SpawnProjectile below
            // launches nothing.
            firesWithoutTarget = true;

            baseDamage = 200;
            range = 201000;
            chargeTime = 0;
            reloadTime = 0.1f;
            resetTime = 0.5f;
            firingCone = 360;
            hasFiringSound = false;

            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");

            // Lights along the arm start fully transparent; the shipyard fades them in only while
            // it builds. Their offsets are measured from the crane, scaled by its size.
            SCruiserShipyardLights1 light;
            // Each light gets the crane's start position, rotation and objectID, and starts with
            // wSpin.Y at zero. It also gets copies of the crane's owner and ownerObject as they
            // stand at this point, before base.Initialize; this code does not carry a later change
            // to the crane's owner over to the lights.
            light = new SCruiserShipyardLights1();
            light.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            light.position = initPosition;
            // Worked example: (0, 0, -150) * 10 gives (0, 0, -1500), and each following light sits
            // 1500 further along -Z.
            light.relativePosition = new Vector3(0, 0, -150) * size;
            light.weaponDirection = new Vector3(1, 0, 0);
            light.wSpin.Y = 0;
            light.objectAlpla = 0;
            light.ambientOnly = true;
            light.owner = owner;
            light.ownerObject = ownerObject;
            Weapons.Add(light);
            light = new SCruiserShipyardLights1();
            light.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            light.position = initPosition;
            light.relativePosition = new Vector3(0, 0, -300) * size;
            light.weaponDirection = new Vector3(1, 0, 0);
            light.wSpin.Y = 0;
            light.objectAlpla = 0;
            light.ambientOnly = true;
            light.owner = owner;
            light.ownerObject = ownerObject;
            Weapons.Add(light);
            light = new SCruiserShipyardLights1();
            light.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            light.position = initPosition;
            light.relativePosition = new Vector3(0, 0, -450) * size;
            light.weaponDirection = new Vector3(1, 0, 0);
            light.wSpin.Y = 0;
            light.objectAlpla = 0;
            light.ambientOnly = true;
            light.owner = owner;
            light.ownerObject = ownerObject;
            Weapons.Add(light);
            light = new SCruiserShipyardLights1();
            light.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            light.position = initPosition;
            light.relativePosition = new Vector3(0, 0, -600) * size;
            light.weaponDirection = new Vector3(1, 0, 0);
            light.wSpin.Y = 0;
            light.objectAlpla = 0;
            light.ambientOnly = true;
            light.owner = owner;
            light.ownerObject = ownerObject;
            Weapons.Add(light);
            light = new SCruiserShipyardLights1();
            light.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            light.position = initPosition;
            light.relativePosition = new Vector3(0, 0, -750) * size;
            light.weaponDirection = new Vector3(1, 0, 0);
            light.wSpin.Y = 0;
            light.objectAlpla = 0;
            light.ambientOnly = true;
            light.owner = owner;
            light.ownerObject = ownerObject;
            Weapons.Add(light);
            light = new SCruiserShipyardLights1();
            light.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            light.position = initPosition;
            // Last light: (0, 0, -900) * 10 = (0, 0, -9000), the far end of the row. Weapons now
            // holds the six lights in order from nearest to farthest.
            light.relativePosition = new Vector3(0, 0, -900) * size;
            light.weaponDirection = new Vector3(1, 0, 0);
            light.wSpin.Y = 0;
            light.objectAlpla = 0;
            light.ambientOnly = true;
            light.owner = owner;
            light.ownerObject = ownerObject;
            Weapons.Add(light);

            // Runs after the lights are added, so the Weapons list already holds all six when the
            // base setup runs.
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
        /// Empty, so this arm creates no projectile however often it fires; it stands as a model
        /// that carries its lights.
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
