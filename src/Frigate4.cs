/*
 * Defines a frigate selection group and a separate frigate unit. Frigate4GroupU loads an icon
 * model and sets group stats. It then creates six Frigate4U members at the group's spawn point
 * before the base class finishes setup. Frigate4 loads a laser frigate model and mounts one heavy
 * laser cannon and two engines as entries in its Weapons list, each tied back to the frigate
 * through ownerObject.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class Frigate4GroupU : SelectionGroup
    {
        /// <summary>
        /// Members are built before base.Initialize runs, so selectionObjects already holds all six
        /// when the base class sets up the group.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            objectModel = content.Load<Model>("M\\Icons\\FrigateGroup4");
            
            //selection properties
            valueMetal = 15000;
            valueCredits = 15000;
            maxRange = 170000;

            // 1000 * 250 gives the group 250000 health.
            maxHealth = 1000 * 250;
            currentHealth = 1000 * 250;
            speed = 30f;
            turningSpeed = 0.002f;
            size = 30f;
            isSelectable = true;
            modelRadius = 2000f;
            selectionSize = 0.09f;
            healthBarSize = 2.5f;
            currentEnergy = 100;
            maxEnergy = 100;
            typeOfObject = "frigate4GroupU";
            movable = true;
            spacing = 12500;
            
            Frigate4U unitToAdd = new Frigate4U();
            // All six members share the group's initPosition, initRotation and objectID, and each
            // copies the group's owner as it stands before base.Initialize. Every member is put in
            // the solar system that FindSolarSystemWithIndex(0) resolves to, whatever system the
            // group spawns in.
            for (int i = 0; i < 6; i++)
            {
                unitToAdd = new Frigate4U();
                unitToAdd.owner = owner;
                unitToAdd.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                unitToAdd.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
                selectionObjects.Add(unitToAdd);
            }

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
    public class Frigate4 : Unit
    {
        /// <summary>
        /// Mounts are set up before base.Initialize, so the base class sees a full Weapons list.
        /// Each mount starts at initPosition with a relativePosition offset from the hull and
        /// copies the frigate's owner as it stands at this point.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            typeOfObject = "frigate4";
            objectModel = content.Load<Model>("M\\Ships\\EmpireLaserFrigate");
            glassModel = content.Load<Model>("M\\Ships\\EmpireLaserFrigateGlass");
            
            // 5000 * 1.5 gives 7500 health; the range below, 1000 * 180, gives 180000.
            maxHealth = 5000 * 1.5f;
            currentHealth = 5000 * 1.5f;
            speed = 30f;
            turningSpeed = 0.001f;
            size = 2.9f;
            isSelectable = true;
            modelRadius = 3000f;
            selectionSize = 0.35f;
            healthBarSize = 0.75f;

            maxRange = 1000 * 180;

            // The cannon sits forward and above centre at (-4000, 1800, 0), facing negative Z.
            HeavyLaserBurstCannon1 wepToAdd = new HeavyLaserBurstCannon1();
            wepToAdd.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            wepToAdd.position = initPosition;
            wepToAdd.relativePosition = new Vector3(-4000, 1800, 0);
            wepToAdd.weaponDirection = new Vector3(0, 0, -1);
            wepToAdd.owner = owner;
            wepToAdd.ownerObject = this;
            Weapons.Add(wepToAdd);

            // Engines are stored in Weapons like guns. The pair sits aft at X 7500, mirrored at Z
            // -500 and +500, both facing positive X.
            EngineFrigate weptoAdd1 = new EngineFrigate();
            weptoAdd1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            weptoAdd1.position = initPosition;
            weptoAdd1.relativePosition = new Vector3(7500, 50, -500);
            weptoAdd1.weaponDirection = new Vector3(1, 0, 0);
            weptoAdd1.owner = owner;
            weptoAdd1.ownerObject = this;
            Weapons.Add(weptoAdd1);

            EngineFrigate weptoAdd = new EngineFrigate();
            weptoAdd.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            weptoAdd.position = initPosition;
            weptoAdd.relativePosition = new Vector3(7500, 50, 500);
            weptoAdd.weaponDirection = new Vector3(1, 0, 0);
            weptoAdd.owner = owner;
            weptoAdd.ownerObject = this;
            Weapons.Add(weptoAdd);

            movable = true;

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
