using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Pickup icon that rises out of a collected crate. objectID picks the icon: 0 credits,
    /// 1 experience, 2 weapon upgrade, 3 homing missiles, 4 double projectiles. Each icon is its
    /// own typeOfObject, so the object grid draws each kind in its own batch.
    /// </summary>
    public class SpriteEffectUpgrade1 : SpriteEffect
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            if (objectID == 0)
            {
                typeOfObject = "upgradeSpriteCredits";
            }
            else if (objectID == 1)
            {
                typeOfObject = "upgradeSpriteExp";
            }
            else if (objectID == 3)
            {
                typeOfObject = "upgradeSpriteW1";
            }
            else if (objectID == 4)
            {
                typeOfObject = "upgradeSpriteDoubleP";
            }
            else
            {
                typeOfObject = "upgradeSprite1";
            }

            typeOfExpansion = 0;
            hasSound = false;
            currentLife = 0;
            lifespan = 1000f;

            objectModel = game1.Content.Load<Model>("M\\P\\" + typeOfObject);

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            size = 1.0f;
            baseEffectVolume = 0.5f;

            // The icon floats straight up and fades over the second half of its life.
            direction = new Vector3(0, 1, 0);
            fadeStart = lifespan * 0.5f;
            explodeRate = 0;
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
}
