/*
 * Implements a horizontal slider built from three children: a bordered track panel, a draggable
 * bar button and a full-size back panel. Each frame, Update places the bar from sliderPosition and
 * turns mouse movement during a drag into a new position. It then clamps that position between
 * minSliderPosition and maxSliderPosition and runs its own interaction and every child's update. A
 * drag is measured from the mouse x and the position saved on the last frame the bar was not
 * pressed.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class InterfaceSlider : InterfaceUnitPanel
    {
        /// <summary>
        /// These are the drag anchors: the mouse x and slider position captured while the bar is
        /// up.
        /// </summary>
        public double lastMouseX;
        public double lastScrollX;
        public int sliderDirection;

        public float sliderPosition;
        public float lastSliderPosition;
        public float maxSliderPosition;
        /// <summary>
        /// With maxSliderPosition left at its default of 0, positions run from −1 to 0.
        /// </summary>
        public float minSliderPosition = -1f;
        /// <summary>
        /// When set, sliderPositionOnRelease is applied once on the next frame the bar is not
        /// pressed, and then the flag clears.
        /// </summary>
        public bool setOnRelease;
        public float sliderPositionOnRelease;

        public InterfaceButton sliderBar = new InterfaceButton();
        public InterfaceButton backPanel = new InterfaceButton();
        public InterfacePanel sliderPanel = new InterfacePanel();
        public float sliderBarWidth = 0.1f;
        public bool usesSliderBorders = true;

        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            // The filename argument is replaced, so every slider and its back panel use the blank
            // panel.
            filename = "MM\\BlankPanel";
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);

            sliderPanel.usesBorders = usesSliderBorders;
            sliderPanel.borderPercentOfSW = borderPercentOfSW;
            sliderPanel.borderFolder = "B2";
            sliderPanel.Init(currentInterfaceName, "sliderPanel", content, GraphicsDevice, Sw, Sh, 0, 0.1, 1, 0.8, "MM\\BlankPanel", this, currentController);
            interfaceObjects.Add(sliderPanel);

            sliderBar.Init("Game", "sliderBar", content, GraphicsDevice, Sw, Sh, 0, 0, this.sliderBarWidth, 1, "MM\\ScrollButtonUp", this, currentController);
            sliderBar.InitButton("MM\\ScrollButtonDown", content);
            sliderBar.fullscreen = false;
            sliderBar.releaseWhenMouseOff = false;
            interfaceObjects.Add(sliderBar);
            backPanel.Init("Game", "backPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, filename, this, currentController);
            backPanel.fullscreen = false;
            interfaceObjects.Add(backPanel);
        }

        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            sliderBar.pixelDimensions = sliderBar.GetParentPixelDimensions();
            // Offset = −sliderPosition × (1/width − 1) × the bar's percent width. With width 0.1
            // and a bar percent width of 0.1, this is −0.9 × sliderPosition, so −1 puts the bar at
            // the far right and 0 at the left. It is computed before this frame's drag, so it
            // shows the previous frame's position.
            sliderBar.percentOffset.X = -this.sliderPosition * (1f / this.sliderBarWidth - 1f) * this.sliderBar.percentDimensions.X;
            sliderBar.pixelOffset = sliderBar.GetParentPixelOffset();

            if (sliderBar.pressed)
            {
                float sizeRatio = 1f / this.sliderBarWidth;
                // The size terms cancel when the bar is sliderBarWidth of the back panel, leaving
                // pixels moved divided by free track width. With a 200-pixel back and a 20-pixel
                // bar, a 90-pixel drag to the right gives 0.5, and subtracting it lowers the
                // position, which moves the bar right.
                float mouseDiff = (float)((mX - this.lastMouseX) / (this.backPanel.pixelDimensions.X - this.sliderBar.pixelDimensions.X));
                mouseDiff *= (this.backPanel.pixelDimensions.X / this.sliderBar.pixelDimensions.X) / sizeRatio;
                this.sliderPosition = (float)(this.lastScrollX - mouseDiff);

            }
            else
            {
                if (this.setOnRelease)
                {
                    this.sliderPosition = this.sliderPositionOnRelease;
                    this.setOnRelease = false;
                }
                this.lastMouseX = mX;
                this.lastScrollX = this.sliderPosition;
            }

            // posNeedsUpdate is raised when the position changed since the last frame or is above
            // 1; this check uses the value before clamping.
            if (this.lastSliderPosition != this.sliderPosition || this.sliderPosition > 1)
            {
                this.posNeedsUpdate = true;
            }
            this.lastSliderPosition = this.sliderPosition;
            if (this.sliderPosition > this.maxSliderPosition)
            {
                this.sliderPosition = this.maxSliderPosition;
            }
            if (this.sliderPosition < this.minSliderPosition)
            {
                this.sliderPosition = this.minSliderPosition;
            }

            Interact(mX, mY, mL, mR);

            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                interfaceObjects[i].Update(mX, mY, mL, mR);
            }

            isVisible = checkIfVisible();

            base.Update(mX, mY, mL, mR);

            // While the bar is dragged, the hover info of the slider and both buttons stays shown
            // even if the pointer leaves them.
            if (sliderBar.pressed)
            {
                if (mouseOverInfo != null)
                {
                    mouseOverInfo.visible = true;
                }
                if (sliderBar.mouseOverInfo != null)
                {
                    sliderBar.mouseOverInfo.visible = true;
                }
                if (backPanel.mouseOverInfo != null)
                {
                    backPanel.mouseOverInfo.visible = true;
                }
            }
        }
    }
}
