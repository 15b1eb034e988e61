/*
 * Sets up a non-combat, selectable and movable unit. Initialize loads its two models, sets its
 * value, health, speed and size, then attaches three cruiser engines at offsets scaled by size
 * before handing off to the base Initialize. Update and Draw add nothing of their own.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
namespace EmpyreanFrontier
{
  public class ColonyShip4 : Unit
  {

    public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
    {

      isNonCombat = true;
      valueCredits = 10000;
      valueMetal = 15000;
      typeOfObject = "colonyShip4";
      objectModel = content.Load<Model>("M\\Ships\\empireTradePortLander");
      glassModel = content.Load<Model>("M\\Ships\\empireTradePortLanderGlass");
      ramDamage = 200;
      maxHealth = 10000;
      // Health starts full, so this must come after maxHealth is set.
      currentHealth = maxHealth;
      speed = 55f;
      turningSpeed = 0.005f;
      size = 3f;
      displayScale = 0.833f;
      isSelectable = true;
      modelRadius = 3000f;
      selectionSize = 0.5f;
      healthBarSize = 0.75f;
      maxRange = 0;

      // Engines go into the Weapons list, placed by relativePosition times size; with size 3,
      // (300, -1212, 0) becomes (900, -3636, 0), so size must be set before this point.
      EngineCruiser e = new EngineCruiser();
      e.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
      e.position = initPosition;
      e.relativePosition = new Vector3(300f, -1212f, 0f) * size;
      e.weaponDirection = new Vector3(1f, 0f, 0f);
      e.owner = owner;
      Weapons.Add(e);

      e = new EngineCruiser();
      e.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
      e.position = initPosition;
      // This engine and the next mirror each other across z, ending at (900, 1818, ±3150) after
      // scaling.
      e.relativePosition = new Vector3(300f, 606f, 1050f) * size;
      e.weaponDirection = new Vector3(1f, 0f, 0f);
      e.owner = owner;
      Weapons.Add(e);

      e = new EngineCruiser();
      e.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
      e.position = initPosition;
      e.relativePosition = new Vector3(300f, 606f, -1050f) * size;
      e.weaponDirection = new Vector3(1f, 0f, 0f);
      e.owner = owner;
      Weapons.Add(e);

      movable = true;
      // The base call comes last, after every field and engine here is set.
      base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
    }

    public override void Update(AdjustedGameTime gameTime)
    {
      // Only passes gameTime to the base.
      base.Update(gameTime);
    }
    public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
    {
    
      // Only passes its arguments to the base.
      base.Draw(gameTime, graphicsDevice, View, Projection);
    }
  }
}
