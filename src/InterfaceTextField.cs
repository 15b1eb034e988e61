/*
 * Provides a selectable text-entry box: a click inside selects it and a click outside deselects
 * it. While selected, it passes itself to controller.UpdateTextField every frame and keeps its
 * highlight sprite shown. InitTextField must run before Interact uses that sprite, and Update
 * drops the controller's focus from the field once it is hidden.
 */
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class InterfaceTextField : InterfaceObject
    {
        public bool selected;

        /// <summary>
        /// Adds a hidden highlight sprite loaded from the T\IT folder; Interact treats the last
        /// sprite as the highlight.
        /// </summary>
        public void InitTextField(string filename, ContentManager content)
        {
            hasText = true;
            InterfaceSprite textfieldSprite = new InterfaceSprite();
            textfieldSprite.visible = false;
            string folder = "T\\IT\\" + filename;
            textfieldSprite.texture = content.Load<Texture2D>(folder);
            textfieldSprite.sprite = new SpriteBatch(Graphics_Device.GraphicsDevice);
            textfieldSprite.textureWidth = textfieldSprite.texture.Width;
            textfieldSprite.textureHeight = textfieldSprite.texture.Height;
            interfaceSprites.Add(textfieldSprite);
        }

        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            // Focus is matched by name and cleared while this field is not visible.
            if (controller.activeObject != null && controller.activeObject.name == this.name &&
                this.isVisible == false)
            {
                controller.activeObject = null;
            }

            base.Update(mX, mY, mL, mR);
        }


        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            if (mX > upperLeft.X && mX < lowerRight.X && mY > upperLeft.Y && mY < lowerRight.Y)
            {
                if (interfaceSprites.Count > 0)
                {
                    interfaceSprites.Last().visible = true;
                }
                if (selected)
                {
                }
                if (mL)
                {
                    selected = true;
                }
            }
            else
            {
                // Only a left click outside deselects the field; merely moving the pointer away
                // keeps the selection.
                if (mL)
                {
                    selected = false;
                }
                if (interfaceSprites.Count > 0)
                {
                    interfaceSprites.Last().visible = false;
                }
            }
            // This runs every frame while the field is selected, whether the pointer is inside the
            // box or not.
            if (selected)
            {
                controller.UpdateTextField(interfaceName, name, 1, this);
                interfaceSprites.Last().visible = true;
            }
            base.Interact(mX, mY, mL, mR);
        }
    }
}
