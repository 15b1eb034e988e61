/*
 * Defines a movable frigate unit. Initialize sets its model and combat stats, builds the parts it
 * carries and then hands off to the base Unit initialization. Update and Draw only forward to the
 * base class.
 */
namespace EmpyreanFrontier
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;

    public class Frigate1 : Unit
    {
        /// <summary>
        /// All fields and child parts are set up before base.Initialize, which is called last.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            this.typeOfObject = "frigate1";
            this.objectModel = content.Load<Model>(@"M\Ships\EmpireGatlingFrigate");
            this.glassModel = content.Load<Model>(@"M\Ships\EmpireGatlingFrigateGlass");
            this.objectTextureString = "e1";
            this.ramDamage = 200f;
            this.maxHealth = 8500f;
            this.currentHealth = 8500f;
            this.speed = 25f;
            this.turningSpeed = 0.0025f;
            this.size = 2.25f;
            this.isSelectable = true;
            this.modelRadius = 3000f;
            this.selectionSize = 0.35f;
            this.healthBarSize = 0.75f;
            this.maxRange = 130000f;
            // The gatling weapon has two levels. The GatlingLaser3 mount sits at the hull origin,
            // since a zero offset times size stays zero, and carries the GatlingLaser3Gun in its
            // own Weapons list. Only the mount goes into the frigate's list.
            GatlingLaser3 item = new GatlingLaser3();
            item.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            item.position = initPosition;
            item.relativePosition = new Vector3(0f, 0f, 0f) * this.size;
            item.weaponDirection = new Vector3(1f, 0f, 0f);
            // owner is copied from this.owner at this moment, so each part takes whatever owner
            // the frigate holds at that point. ownerObject links the part back to the frigate.
            item.owner = this.owner;
            item.ownerObject = this;
            GatlingLaser3Gun 
            gun = new GatlingLaser3Gun();
            gun.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            gun.position = initPosition;
            gun.relativePosition = new Vector3(0f, 0f, 0f) * this.size;
            gun.weaponDirection = new Vector3(1f, 0f, 0f);
            gun.owner = this.owner;
            gun.ownerObject = this;
            item.Weapons.Add(gun);
            this.Weapons.Add(item);
            // Two engine parts are also held in Weapons, at offsets (-500, 7000, 0) and (-500,
            // -5000, 0) from the hull. The variable is reused for the second instance after the
            // first has been added.
            EngineFrigate frigate = new EngineFrigate();
            frigate.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            frigate.position = initPosition;
            frigate.relativePosition = new Vector3(-500f, 7000f, 0f);
            frigate.weaponDirection = new Vector3(1f, 0f, 0f);
            frigate.owner = this.owner;
            frigate.ownerObject = this;
            this.Weapons.Add(frigate);
            frigate = new EngineFrigate();
            frigate.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            frigate.position = initPosition;
            frigate.relativePosition = new Vector3(-500f, -5000f, 0f);
            frigate.weaponDirection = new Vector3(1f, 0f, 0f);
            frigate.owner = this.owner;
            frigate.ownerObject = this;
            this.Weapons.Add(frigate);
            this.movable = true;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
