/*
 * Builds a selectable frigate group made of six BombFrigate members plus one booster weapon on the
 * group itself. Each member is created with the same owner, position, rotation and object id,
 * placed in the solar system found for index 0, and added to selectionObjects. The booster is
 * placed at a fixed offset and points along negative Z. SelectionGroup's own Initialize runs last,
 * after members and weapon exist.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier {
	public class Frigate2Group:SelectionGroup {
		public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID) {
			currentEnergy = 100;
			maxEnergy = 100;
			objectModel = content.Load<Model>(@"M\Icons\FrigateGroup2");
			valueMetal = 15000;
			valueCredits = 20000;
			maxRange = 5000;

			maxHealth = 200000;
			currentHealth = 200000;
			speed = 21;
			turningSpeed = 0.002f;
			size = 30;
			isSelectable = true;
			modelRadius = 2000;
			selectionSize = 0.1f;
			healthBarSize = 2.5f;
			typeOfObject = "frigate2Group";
			movable = true;
			spacing = 17500;
			BombFrigate fighterFrig = new BombFrigate();

			int i;
			for(i=0; i<6;i++) {
				fighterFrig = new BombFrigate();
				// owner is read here before base.Initialize runs, so callers must set the group's
				// owner before calling Initialize or the members get whatever owner the group held
				// then.
				fighterFrig.owner = owner;
				fighterFrig.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
				fighterFrig.currentSystem = game1.level1.solarSystems[game1.FindSolarSystemWithIndex(0)];
				selectionObjects.Add(fighterFrig);
			}
			ShipBoosters1 weap7 = new ShipBoosters1();
			weap7.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
			weap7.position = initPosition;
			// The offset is relative to the group and is paired with a direction along negative Z.
			weap7.relativePosition = new Vector3(250, -400, 500);
			weap7.weaponDirection=new Vector3(0,0,-1);
			weap7.owner = owner;
			weap7.ownerObject = this;
			Weapons.Add(weap7);

			base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
		}

		public override void Update(AdjustedGameTime gameTime) {
            base.Update(gameTime);
        }

		public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection) {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
