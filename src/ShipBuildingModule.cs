/*
 * Base class for modules of a capital ship's command structure. Initialize sets the texture key
 * "u1" before the base setup. ApplyDamage splits damage when a non-player building module belongs
 * to a flagship: 10% goes to the command ship and 90% stays on the module. If the flagship's
 * weakest "armorBuff" has strength exactly 0, the hit is dropped entirely. Any other case takes
 * the full damage through the base class.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;


namespace EmpyreanFrontier
{
    /// <summary>
    /// inherits from building module, mostly meant for modules in the command structure of capital ships
    /// </summary>
    public class ShipBuildingModule : BuildingModule
    {
        public float initialRotation = 0;
        
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            objectTextureString = "u1";
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void ApplyDamage(float inDamage, Vector3 inPosition, Vector3 inLastPosition, GameObject inDamageSource)
        {
            // Strength starts at 1 and only lower armorBuff values replace it, so it ends as the
            // minimum found, or 1 when there is none.
            if (isBuilding && owner != "player" && ownerCommandShip != null && ownerCommandShip.typeOfObject == "flagship")
            {
                float buffStrength = 1;
                for (int i = 0; i < ownerCommandShip.buffs.Count; i++)
                {
                    if (ownerCommandShip.buffs[i].type == "armorBuff")
                    {
                        if (ownerCommandShip.buffs[i].strength < buffStrength)
                        {
                            buffStrength = ownerCommandShip.buffs[i].strength;
                        }
                    }
                }
                // Only a strength of exactly 0 blocks damage. Positive values, such as the 0.5
                // from FModuleArmorBoost1, still get the normal split.
                if (buffStrength == 0)
                {
                    return;
                }
                // For example, 1000 damage puts 100 on the flagship and 900 on this module.
                ownerCommandShip.ApplyDamage(inDamage * 0.1f, inPosition, inLastPosition, inDamageSource);
                base.ApplyDamage(inDamage * 0.9f, inPosition, inLastPosition, inDamageSource);
            }
            else
            {
                base.ApplyDamage(inDamage, inPosition, inLastPosition, inDamageSource);
            }
        }
    }
}
