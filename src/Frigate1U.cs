/*
 * Configures one ship type before it enters play. Initialize fills the inherited stat, model and
 * selection fields, then builds one laser weapon and two engine objects placed relative to the
 * hull. It adds all three parts to the inherited Weapons list and only then calls the base
 * Initialize. Update and Draw pass straight through to the base class.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Class for an example first stage unit from the Union
    /// </summary>
    public class Frigate1U : Unit
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            this.typeOfObject = "frigate1U";

            this.objectModel = content.Load<Model>("M\\Ships\\UnionShotgunFrigate");
            this.glassModel = content.Load<Model>("M\\Ships\\UnionShotgunFrigateGlass");
            this.objectTextureString = "u1";

            this.ramDamage = 200.0f;
            this.maxHealth = 8500;
            this.currentHealth = 8500f;

            this.speed = 25.0f;
            this.turningSpeed = 0.0025f;
            // Size also scales the mounted parts: it is copied to the weapon and multiplies both
            // engine offsets below.
            this.size = 1.6f;

            this.isSelectable = true;

            this.modelRadius = 3000f;

            this.selectionSize = 0.35f;
            this.healthBarSize = 0.75f;

            this.maxRange = 130000.0f;

            //Load in weapons
            ShotgunLaser1 newWeapon1 = new ShotgunLaser1();
            // Copied before the weapon's own Initialize, so the value is already in place while
            // that call runs.
            newWeapon1.size = this.size;
            newWeapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            newWeapon1.position = initPosition;
            newWeapon1.relativePosition = new Vector3(0, 0, 0) * this.size;
            newWeapon1.weaponDirection = new Vector3(1, 0, 0);
            // Reads this.owner as it stands now, before the base.Initialize call at the end of
            // this method has run.
            newWeapon1.owner = this.owner;
            newWeapon1.ownerObject = this;
            Weapons.Add(newWeapon1);

            EngineFrigate newEng = new EngineFrigate();
            newEng.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            newEng.position = initPosition;
            // With size 1.6 this puts the engine at (-2160, 3600, 0) relative to the hull; the
            // second engine mirrors it at (-2160, -3600, 0).
            newEng.relativePosition = new Vector3(-1350f * this.size, 2250 * this.size, 0);
            newEng.weaponDirection = new Vector3(1, 0, 0);
            newEng.owner = this.owner;
            newEng.ownerObject = this;
            Weapons.Add(newEng);
            // The variable is reused; the first engine stays in Weapons because the list holds its
            // own reference to it.
            newEng = new EngineFrigate();
            newEng.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            newEng.position = initPosition;
            newEng.relativePosition = new Vector3(-1350f * this.size, -2250 * this.size, 0);
            newEng.weaponDirection = new Vector3(1, 0, 0);
            newEng.owner = this.owner;
            newEng.ownerObject = this;
            Weapons.Add(newEng);

            this.movable = true;

            // Called last, after every field and mounted part above has been set.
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
