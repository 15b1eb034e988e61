/*
 * Sets up a stationary, buildable defence building with one wave cannon mounted above it and a
 * ring of six building nodes around it. Initialize fills in the stats, builds the weapon and
 * copies its range before it calls the base initializer. It then places the nodes using the
 * position and game reference held after that call. Update re-lays the nodes only while a mouse
 * button is held, and Draw leaves all drawing to the base class.
 */
namespace EmpyreanFrontier
{
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;

    public class TDWaveTurret : MainBuildingModule
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            this.valueCredits = 30000;
            this.valueMetal = 30000;

            this.powerGenerated = 5;
            this.powerNeeded = 5;

            this.currentPowerGenerated = 5;
            this.currentPowerNeeded = 5;

            this.isBuilding = true;
            this.isSelectable = true;
            this.canBuild = true;

            this.objectModel = content.Load<Microsoft.Xna.Framework.Graphics.Model>(@"M\B\E\EWeaponNode");

            this.maxHealth = 800000;
            this.currentHealth = this.maxHealth;

            this.speed = 1f;

            this.size = 12.5f;
            this.modelRadius = 8000;
            this.selectionSize = 0.25f;

            this.healthBarSize = 1.5f;

            // The rally point and the starting destination both sit 50000 units along negative Z
            // from the spawn position.
            this.rallyPoint = initPosition + new Vector3(0, 0, -50000);
            this.typeOfObject = "waveTurret";

            this.destination = this.rallyPoint;

            TDWaveCannon1 newWeapon1 = new TDWaveCannon1();
            // currentSystem and owner are copied from this object before base.Initialize runs, so
            // the weapon receives whatever values they hold at that moment.
            newWeapon1.currentSystem = this.currentSystem;
            newWeapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            newWeapon1.position = initPosition;
            // Scaled by size: (0, 700, 0) × 12.5 gives (0, 8750, 0) above the building.
            newWeapon1.relativePosition = new Vector3(0, 700, 0) * this.size;
            newWeapon1.weaponDirection = new Vector3(1, 0, 0);
            newWeapon1.owner = this.owner;
            this.Weapons.Add(newWeapon1);

            this.maxRange = newWeapon1.range;


            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            this.isNonCombat = false;

            float start = 0;
            // The nodes sit at equal angles, start = 2π/6 × bn, so bn = 1 gives about 1.047
            // radians (60°). Each node is yawed by its own angle.
            for (int bn = 0, max = 6; bn < max; bn++)
            {
                BuildingNode newNode = new BuildingNode();
                start = (float)(2 * System.Math.PI / max * bn);

                Vector3 newNodePosition = new Vector3(0, 0, 0);
                // angle holds buildingRadius and is used as each node's distance from the centre.
                float angle = this.buildingRadius;

                System.Random m_Random = new System.Random(this.game.RandomSeed());

                newNodePosition.X = (float)(angle * System.Math.Cos(start));
                newNodePosition.Y = 0;
                newNodePosition.Z = (float)(angle * System.Math.Sin(start));

                newNodePosition += this.position;

                newNode.Initialize(this.game, content, graphicsDevice, newNodePosition, new Vector3(0, start, 0));
                newNode.nodeOwner = this;

                this.buildingNodes.Add(newNode);
            }
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            MouseState newMouseState = Microsoft.Xna.Framework.Input.Mouse.GetState();

            if (newMouseState.RightButton == ButtonState.Pressed || Microsoft.Xna.Framework.Input.Mouse.GetState().LeftButton == ButtonState.Pressed)
            {
                this.UpdateNodes();
            }

            base.Update(gameTime);
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
