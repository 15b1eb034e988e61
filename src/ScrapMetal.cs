using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    /*
     * Scrap metal: wreckage in the scrap belts and what is left of destroyed ships.
     * Harvested like asteroids (and found wherever asteroids are looked for), but only "scrap"
     * pays credits as well as ore.
     *
     * Scrap is an Asteroid with its own type and model: its size is derived from its health, and
     * its id (0-7) picks the model and texture it is drawn with.
     */
    class ScrapMetal : Asteroid
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice,
                            Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // The asteroid set-up comes first (size from currentHealth, spin, position); the scrap
            // type and model then replace the rock's.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            typeOfObject = "scrap";

            // Ids 0-3 are the four scrap hulks; 4-7 keep the low asteroid model.
            if (objectID == 0)
            {
                objectModel = content.Load<Model>(@"M\Misc\scrap1");
            }
            else if (objectID == 1)
            {
                objectModel = content.Load<Model>(@"M\Misc\scrap2");
            }
            else if (objectID == 2)
            {
                objectModel = content.Load<Model>(@"M\Misc\scrap3");
            }
            else if (objectID == 3)
            {
                objectModel = content.Load<Model>(@"M\Misc\scrap4");
            }
        }
    }
}
