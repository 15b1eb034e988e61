/*
 * Sets up a non-selectable weapon building whose weapons depend on typeOfObject. Each of the four
 * string checks that matches creates a shotgun turret, or a plasma mount with a gun nested inside
 * it, then adds it to Weapons and takes maxRange from it. Health comes from the game's unit type
 * table, which replaces the defaults set first. Update hides the module by zeroing displayScale
 * unless it is a display model. Both draw passes draw only the child weapons, and only for display
 * models.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public class FWModuleWeapon : ShipBuildingModule
    {
        public bool harvesterIsDocked;
        public GameObject harvesterDocked;

        /// <summary>
        /// Order matters here. Every field and child weapon is set before base.Initialize runs at
        /// the end. isNonCombat is forced to false only after base.Initialize, so any value
        /// base.Initialize gives it is replaced.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition,
            Vector3 initRotation, int objectID)
        {
            this.isProductionBuilding = true;

            valueCredits = 20000;
            valueMetal = 40000;

            powerGenerated = 0;
            powerNeeded = 0;

            currentPowerGenerated = 0;
            currentPowerNeeded = 0;

            isBuilding = true;
            isSelectable = false;
            canBuild = true;

            //Model and Texture
            objectModel = content.Load<Model>(@"M\selectionCylinderUp1");

            // These health defaults are replaced a few lines below by the values from the unit
            // type table.
            maxHealth = 75000;
            currentHealth = 75000;

            //Selection, Movement and Management Variables
            speed = 1;
            size = 4;

            modelRadius = 8000;
            selectionSize = 0.25f;
            healthBarSize = 1.25f;

            // The rally point sits 50000 units along −Z from the spawn point. For example, a spawn
            // at (0, 0, 0) gives (0, 0, −50000), and the module's first destination is that same
            // point.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);
            destination = rallyPoint;

            // typeOfObject is read here and in the branches below, but this method never assigns
            // it. So it must already name the unit type when Initialize is called. The table's
            // maxHealth then becomes both the maximum and the current health.
            UnitTypeInfo unitTypeInfoT = game1.LookupUnitTypeInfo(typeOfObject);
            this.maxHealth = unitTypeInfoT.maxHealth;
            this.currentHealth = unitTypeInfoT.maxHealth;

            // The four checks compare against different strings, so at most one branch runs. If
            // none matches, nothing is added to Weapons here and maxRange keeps whatever value it
            // already held.
            if (typeOfObject == "FWShotgun1")
            {
                FWWeaponShotgun1 weapon1 = new FWWeaponShotgun1();
                weapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                weapon1.position = initPosition;
                // The offset scales with the turret's own size. With FWWeaponShotgun2's size of 6,
                // the turret sits at (0, 3000, 0).
                weapon1.relativePosition = new Vector3(0, 500, 0) * weapon1.size;
                weapon1.weaponDirection = new Vector3(1, 0, 0);
                // owner is copied at this moment, so the child gets the right owner only if this
                // module's owner was already set before Initialize.
                weapon1.owner = this.owner;
                weapon1.isDisplayModel = true;
                this.Weapons.Add(weapon1);

                maxRange = weapon1.range;
            }

            // The plasma variants have two levels. The mount (weapon2) goes into this module's
            // Weapons. The gun (weapon1) goes into the mount's own Weapons at zero offset from it.
            // Range is taken from the mount, not from the gun.
            if (typeOfObject == "FWPlasma1")
            {
                FWWeaponPlasma1 weapon2 = new FWWeaponPlasma1();
                weapon2.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                weapon2.position = initPosition;
                weapon2.relativePosition = new Vector3(0, 500, 0) * weapon2.size;
                weapon2.weaponDirection = new Vector3(1, 0, 0);
                weapon2.owner = this.owner;
                weapon2.isDisplayModel = true;
                maxRange = weapon2.range;

                FWWeaponPlasma1Gun weapon1 = new FWWeaponPlasma1Gun();
                weapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                weapon1.position = initPosition;
                weapon1.relativePosition = new Vector3(0, 0, 0) * weapon1.size;
                weapon1.weaponDirection = new Vector3(1, 0, 0);
                weapon1.owner = this.owner;
                weapon1.isDisplayModel = true;
                weapon2.Weapons.Add(weapon1);

                this.Weapons.Add(weapon2);
            }

            if (typeOfObject == "FWShotgun2")
            {
                FWWeaponShotgun2 weapon1 = new FWWeaponShotgun2();
                weapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                weapon1.position = initPosition;
                weapon1.relativePosition = new Vector3(0, 500, 0) * weapon1.size;
                weapon1.weaponDirection = new Vector3(1, 0, 0);
                weapon1.owner = this.owner;
                weapon1.isDisplayModel = true;
                this.Weapons.Add(weapon1);

                maxRange = weapon1.range;
            }

            // This uses the same two-level layout as FWPlasma1, with the tier-2 mount and gun
            // classes.
            if (typeOfObject == "FWPlasma2")
            {
                FWWeaponPlasma2 weapon2 = new FWWeaponPlasma2();
                weapon2.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                weapon2.position = initPosition;
                weapon2.relativePosition = new Vector3(0, 500, 0) * weapon2.size;
                weapon2.weaponDirection = new Vector3(1, 0, 0);
                weapon2.owner = this.owner;
                weapon2.isDisplayModel = true;
                maxRange = weapon2.range;

                FWWeaponPlasma2Gun weapon1 = new FWWeaponPlasma2Gun();
                weapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                weapon1.position = initPosition;
                weapon1.relativePosition = new Vector3(0, 0, 0) * weapon1.size;
                weapon1.weaponDirection = new Vector3(1, 0, 0);
                weapon1.owner = this.owner;
                weapon1.isDisplayModel = true;
                weapon2.Weapons.Add(weapon1);

                this.Weapons.Add(weapon2);
            }

            isWeapon = true;
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            this.isNonCombat = false;
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            // A module that isn't a display model gets a display scale of zero every frame, before
            // base.Update runs.
            if (isDisplayModel == false)
            {
                displayScale = 0;
            }

            // Experience is cleared every frame before base.Update runs, so nothing carried over
            // from the previous frame survives.
            veterancyExp = 0;

            base.Update(gameTime);
        }

        /// <summary>
        /// Only the child weapons' glass is drawn, in list order. base.DrawGlass is not called, and
        /// nothing is drawn when isDisplayModel is false.
        /// </summary>
        public override void DrawGlass(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (isDisplayModel == true)
            {
                for (int i = 0; i < this.Weapons.Count; i++)
                {
                    this.Weapons[i].DrawGlass(gameTime, graphicsDevice, View, Projection);
                }
            }
        }

        /// <summary>
        /// This mirrors DrawGlass: only the children are drawn, and only for display models.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (isDisplayModel == true)
            {
                for (int i = 0; i < this.Weapons.Count; i++)
                {
                    this.Weapons[i].Draw(gameTime, graphicsDevice, View, Projection);
                }
            }
        }
    }
}
