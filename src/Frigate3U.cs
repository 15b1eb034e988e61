/*
 * Builds a movable, selectable frigate unit. It loads a hull model and a glass model, and sets
 * health, speed and size. It then mounts four parts in its Weapons list: a RocketLauncher1, a
 * TractorBeam and two EngineFrigate units. Each part gets this unit's system and owner, and each
 * is linked back through ownerObject before base.Initialize runs. Update and Draw defer to Unit.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public class Frigate3U : Unit 
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "frigate3U";
            objectModel = content.Load<Model>(@"M\Ships\UnionTractorFrigate");
            glassModel = content.Load<Model>(@"M\Ships\UnionTractorFrigateGlass");
            objectTextureString = "u1";
            maxHealth = 8500;
            // Current health starts equal to max health, so the unit spawns undamaged.
            currentHealth = 8500;
            speed = 27.5f;
            turningSpeed = .005f;
            // Size has to be set before the engines below, because their offsets are multiplied by
            // it.
            size = 3.75f;
            isSelectable = true;
            modelRadius = 3000.0f;
            selectionSize = 0.35f;
            healthBarSize = 0.75f;
            maxRange = 110000;

            RocketLauncher1 fusionBeam1 = new RocketLauncher1();
            // The launcher copies the hull size and sits at the unit's origin, facing -Z.
            fusionBeam1.size = size;
            fusionBeam1.currentSystem = currentSystem;
            fusionBeam1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            fusionBeam1.position = initPosition;
            fusionBeam1.relativePosition = new Vector3(0, 0, 0);
            fusionBeam1.weaponDirection = new Vector3(0, 0, -1);
            fusionBeam1.owner = this.owner;
            fusionBeam1.ownerObject = this;
            Weapons.Add(fusionBeam1);

            TractorBeam tractorBeam1 = new TractorBeam();
            tractorBeam1.currentSystem = currentSystem;
            tractorBeam1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            tractorBeam1.position = initPosition;
            tractorBeam1.relativePosition = new Vector3(0, 0, 0);
            tractorBeam1.weaponDirection = new Vector3(0, 0, -1);
            tractorBeam1.owner = this.owner;
            tractorBeam1.ownerObject = this;
            Weapons.Add(tractorBeam1);

            EngineFrigate engineFrigate1 = new EngineFrigate();
            engineFrigate1.currentSystem = currentSystem;
            engineFrigate1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineFrigate1.position = initPosition;
            // The engine offsets scale with size. At 3.75, (-708, 478) becomes (-2655, 1792.5),
            // and the second engine mirrors it at -1792.5. Both engines face +X.
            engineFrigate1.relativePosition = new Vector3(-708 * size, 478 * size, 0);
            engineFrigate1.weaponDirection = new Vector3(1, 0, 0);
            engineFrigate1.owner = this.owner;
            engineFrigate1.ownerObject = this;
            Weapons.Add(engineFrigate1);

            // The local variable is reused. The first engine is already in Weapons, so reassigning
            // the local does not affect it.
            engineFrigate1 = new EngineFrigate();
            engineFrigate1.currentSystem = currentSystem;
            engineFrigate1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineFrigate1.position = initPosition;
            engineFrigate1.relativePosition = new Vector3(-708 * size, -478 * size, 0);
            engineFrigate1.weaponDirection = new Vector3(1, 0, 0);
            engineFrigate1.owner = this.owner;
            engineFrigate1.ownerObject = this;
            Weapons.Add(engineFrigate1);

            movable = true; 

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        /// <summary>
        /// This method is declared without override. It runs only when called through a Frigate3U
        /// reference, and a call made through a base-typed reference goes to the base method.
        /// </summary>
        public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }

    }
}
