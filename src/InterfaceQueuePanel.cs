/*
 * Builds a horizontal row of queue portraits that fill the panel side by side, each with a
 * progress bar image and a tinted border. The count comes from numQueueObjects, which is read only
 * during Init, so changing it later adds or removes nothing.
 */
using System.IO.Compression;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class InterfaceQueuePanel : InterfaceObject
    {
        public List<InterfaceQueuePortrait> queueObjects = new List<InterfaceQueuePortrait>();
        public float numQueueObjects = 5f;

        public override void Init(string currentInterfaceName, string currentName,
                        ContentManager content, GraphicsDeviceManager GraphicsDevice,
			            int Sw, int Sh,
                        double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename,
                        InterfaceObject currentParent, InterfaceController currentController)
        {
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);
            interfaceObjectType = "InterfaceQueuePanel";

            for (int i = 0; i < numQueueObjects; i++)
            {
                InterfaceQueuePortrait newImage = new InterfaceQueuePortrait();
                newImage.usesBorders = true;
                newImage.borderPercentOfSW = 0.0025f;
                newImage.borderFolder = "B2W";
                newImage.hasBorderColor = true;
                // Border green grows by 18 per slot (0, 18, 36, 54 and 72 for five slots), shading
                // the borders from red toward orange.
                newImage.borderColor = new Color(192, 18 * i, 0);
                // Slot i starts at i/5 of the width and is 1/5 wide, spanning the full height.
                newImage.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, i * (1f / numQueueObjects), 0, 1f / numQueueObjects, 1, "MM\\WhiteBar", this, currentController);
                newImage.InitButton("MM\\ProgressBar", content);
                newImage.visible = true;
                newImage.objectColor = new Color(64, 64, 64);
                queueObjects.Add(newImage);
                // Each portrait goes into both lists: queueObjects for indexed access by slot, and
                // interfaceObjects as this panel's general child list.
                interfaceObjects.Add(newImage);
            }
        }

    }
}
