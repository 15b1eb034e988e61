/*
 * Builds a building module that mounts a plasma cannon and its matching gun piece, and surrounds
 * itself with six building nodes. Initialize sets cost, power and health, and creates both weapons
 * at the same mount point. It takes its range from the cannon, runs the MainBuildingModule
 * initializer, and only then places the nodes. Each Update copies the aim of any weapon typed
 * "plasmaTurret3Base" onto those typed "plasmaTurret3Gun", refreshes the nodes while a mouse
 * button is down, and then updates the base. Draw is empty, so this override draws nothing.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;


namespace EmpyreanFrontier
{
    public class TDPlasmaTurret : MainBuildingModule
    {

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            valueCredits = 20000f;
            valueMetal = 20000f;
            powerGenerated = 5f;
            powerNeeded = 5f;
            currentPowerGenerated = powerGenerated;
            currentPowerNeeded = powerNeeded;
            isBuilding = true;
            isSelectable = true;
            canBuild = true;
            objectModel = content.Load<Model>("M\\B\\E\\EWeaponNode");
            maxHealth = 600000f;
            currentHealth = maxHealth;
            speed = 1f;
            size = 12.5f;
            modelRadius = 8000f;
            selectionSize = 0.25f;
            healthBarSize = 1.5f;

            // The rally point, and so the initial destination, lies 50000 along negative Z from
            // the spawn position.
            rallyPoint = initPosition + new Vector3(0f, 0f, -50000f);


            typeOfObject = "plasmaTurret";
            destination = rallyPoint;
            TDPlasmaCannon1 cannon1 = new TDPlasmaCannon1();

            // currentSystem is assigned before the weapon's Initialize call. Position, offset,
            // direction and owner are assigned afterwards.
            cannon1.currentSystem = currentSystem;
            cannon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            cannon1.position = initPosition;
            // (0, 795, 0) * 12.5 puts the mount 9937.5 up the Y axis from the module. The gun uses
            // the same offset so both parts sit together.
            cannon1.relativePosition = new Vector3(0, 795, 0) * size;
            cannon1.weaponDirection = new Vector3(1, 0, 0);
            // owner is copied from whatever the module holds at this point, which is before
            // base.Initialize runs.
            cannon1.owner = owner;

            Weapons.Add(cannon1);

            // Range is taken from the cannon only; the gun's range does not enter maxRange.
            maxRange = cannon1.range;

            TDPlasmaCannon1Gun cannon1G = new TDPlasmaCannon1Gun();

            cannon1G.currentSystem = currentSystem;
            cannon1G.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            cannon1G.position = initPosition;
            cannon1G.relativePosition = new Vector3(0, 795, 0) * size;
            cannon1G.weaponDirection = new Vector3(1, 0, 0);
            cannon1G.owner = owner;

            Weapons.Add(cannon1G);

            

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            isNonCombat = false;
            float buildingAngle = 0f;

            // Six nodes are spaced 2π/6 ≈ 1.047 rad apart on a circle of radius buildingRadius in
            // the XZ plane around position. For example, node 1 at π/3 sits at offset (0.5r, 0,
            // 0.866r). Each node's Y rotation equals its angle.
            float numBuildingNodes = 6;
            for (int i = 0; i < numBuildingNodes; i++)
            {
                BuildingNode bNode = new BuildingNode();
                buildingAngle = (float)((2 * Math.PI / numBuildingNodes) * i);
                Vector3 tempPos = new Vector3(0, 0, 0);
                float tempR = buildingRadius;
                Random rnd = new Random(game.RandomSeed());
                tempPos.X = (float)(tempR * Math.Cos(buildingAngle));
                tempPos.Y = 0f;
                tempPos.Z = (float)(tempR * Math.Sin(buildingAngle));
                tempPos += position;
                bNode.Initialize(game, content, graphicsDevice, tempPos, new Vector3(0, buildingAngle, 0));
                bNode.nodeOwner = this;
                buildingNodes.Add(bNode);
            }






        }
        public override void Update(AdjustedGameTime gameTime)
        {
            Vector3 bestRadians = new Vector3(0f, 0f, 0f);
            // If several base weapons exist, the last one's directionRadians wins. With none, the
            // guns are set to a zero rotation.
            for (int i = 0; i < Weapons.Count; i++)
            {
                if (Weapons[i].typeOfObject == "plasmaTurret3Base")
                {
                    bestRadians = Weapons[i].directionRadians;
                }
            }
            for (int w = 0; w < Weapons.Count; w++)
            {
                if (Weapons[w].typeOfObject == "plasmaTurret3Gun")
                {
                    Weapons[w].directionRadians = bestRadians;
                }
            }


            MouseState ms = Mouse.GetState();
            // Either mouse button held down triggers UpdateNodes on every frame it stays pressed.
            if (ms.RightButton == ButtonState.Pressed || Mouse.GetState().LeftButton == ButtonState.Pressed)
            {
                UpdateNodes();
            }
            base.Update(gameTime);
        }
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {

        }
    }
}
