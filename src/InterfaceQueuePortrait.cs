/*
 * Interface button whose background texture follows the portrait it should show. Draw picks a menu
 * panel image when unitPortraitToDisplay is the text null and a progress bar image otherwise. It
 * loads that image only when the value has changed, then lets InterfaceButton draw.
 */
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class InterfaceQueuePortrait : InterfaceButton
    {
        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);
        }

        public override void Draw()
        {
            // Default for the case with no portrait; it is replaced below when a portrait name is
            // set.
            string backFileName = "T\\IT\\MM\\MenuPanel2";

            // Compares with the literal text null, not a null reference.
            if (unitPortraitToDisplay == "null")
            {
                // unitPortraitToDisplayLast remembers the value the current texture was loaded
                // for, so Content.Load runs once per change instead of on every frame.
                if (unitPortraitToDisplayLast != unitPortraitToDisplay)
                {
                    backgroundTexture = controller.controllerGame.Content.Load<Texture2D>(backFileName);
                    unitPortraitToDisplayLast = unitPortraitToDisplay;
                }
            }
            else
            {
                backFileName = "T\\IT\\MM\\ProgressBar";

                // Any change of name reloads, even a change between two non-null names that share
                // the same progress bar image.
                if (unitPortraitToDisplayLast != unitPortraitToDisplay)
                {
                    backgroundTexture = controller.controllerGame.Content.Load<Texture2D>(backFileName);
                    unitPortraitToDisplayLast = unitPortraitToDisplay;
                }
            }

            base.Draw();
        }
    }
}
