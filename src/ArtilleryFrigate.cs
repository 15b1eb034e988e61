/*
 * Sets up an artillery frigate unit: loads its hull and glass models, fixes its combat and
 * movement stats, and attaches one artillery cannon and three frigate engines to the shared
 * Weapons list before handing off to the base Unit setup. Each mounted part starts at the ship's
 * spawn position and is linked back to this ship as its owner object. Each frame the ship adds the
 * scaled elapsed seconds to stillTimer and then runs the base update.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class ArtilleryFrigate : Unit
    {
        /// <summary>
        /// Accumulates seconds from the adjusted frame time; a 16 ms frame at timeFactor 1 adds
        /// 0.016.
        /// </summary>
        public float stillTimer;
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            objectModel = content.Load<Model>("M\\Ships\\empireArtilleryFrigate");
            glassModel = content.Load<Model>("M\\Ships\\empireArtilleryFrigateGlass");
            objectTextureString = "e1";
            maxRange = 250000.0f;
            maxHealth = 3000.0f;
            currentHealth = 3000.0f;
            speed = 27.5f;
            turningSpeed = 0.005f;
            size = 3.25f;
            isSelectable = true;
            modelRadius = 2000;
            selectionSize = .2f;
            healthBarSize = .3f;


            //initialize weapons and add them to the weapon list
            ArtilleryCannon artilleryCannon1 = new ArtilleryCannon();
            artilleryCannon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            artilleryCannon1.position = initPosition;
            // The cannon offset is scaled by the hull size, so it sits at x = -500 * 3.25 = -1625
            // from the ship's origin; the engine offsets below are used unscaled.
            artilleryCannon1.relativePosition = new Vector3(-500, 0, 0) * size;
            artilleryCannon1.weaponDirection = new Vector3(0, 0, 1);
            // owner is copied from the ship at this point, so the part gets whatever owner value
            // the ship holds before base.Initialize runs.
            artilleryCannon1.owner = owner;
            artilleryCannon1.ownerObject = this;
            Weapons.Add(artilleryCannon1);

            //engines
            EngineFrigate engineFrigate1 = new EngineFrigate();
            engineFrigate1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineFrigate1.position = initPosition;
            engineFrigate1.relativePosition = new Vector3(-3000, 0, -3000);
            engineFrigate1.weaponDirection = new Vector3(1, 0, 0);
            engineFrigate1.owner = owner;
            engineFrigate1.ownerObject = this;
            Weapons.Add(engineFrigate1);

            // The same local variable is reused for each engine; each new instance is added to
            // Weapons before the variable is reassigned, so all three engines stay in the list.
            engineFrigate1 = new EngineFrigate();
            engineFrigate1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineFrigate1.position = initPosition;
            engineFrigate1.relativePosition = new Vector3(3000, 0, 3000);
            engineFrigate1.weaponDirection = new Vector3(1, 0, 0);
            engineFrigate1.owner = owner;
            engineFrigate1.ownerObject = this;
            Weapons.Add(engineFrigate1);

            engineFrigate1 = new EngineFrigate();
            engineFrigate1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            engineFrigate1.position = initPosition;
            engineFrigate1.relativePosition = new Vector3(2000, 500, 0);
            engineFrigate1.weaponDirection = new Vector3(1, 0, 0);
            engineFrigate1.owner = owner;
            engineFrigate1.ownerObject = this;
            Weapons.Add(engineFrigate1);

            typeOfObject = "artilleryFrigate";

            movable = true;

            // Base setup runs last, after the models, stats and every mounted part have been
            // assigned.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // TotalMilliseconds / 1000 gives seconds, so stillTimer follows the time-scaled clock
            // rather than wall time.
            stillTimer += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000.0d);

            base.Update(gameTime);
        }


        /// <summary>
        /// Adds no drawing of its own; it passes straight through to the base Draw.
        /// </summary>
        public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {

            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
