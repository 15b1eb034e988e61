/*
 * Builds an interface panel with repair and sell toggle buttons, a mouse-action indicator with
 * left and right highlight overlays, and a full-size cover image. Each toggle button gets a hover
 * tooltip (a gold title and a smaller description), which is stored in menuBottomBackground
 * instead of this panel. It also gets a translucent dark-red overlay as its own child. The
 * indicator's tooltip text panels start empty. Update follows the input controller's left- and
 * right-click action flags: it keeps at most one of isLeftAction and isRightAction set, fills in
 * the tooltip hints and shows the matching highlight. Update also shows the panel only when
 * nothing movable is selected and the visible system is not a solar system.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System;

namespace EmpyreanFrontier
{
    public class UnitsBaseOptionsPanel : InterfaceObject
    {
        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            // The base Init runs first, so this panel is set up before the children that name it
            // as their parent.
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);
            InterfaceToggleButton interfaceToggleButton = new InterfaceToggleButton();
            InterfaceObject interfaceObject = new InterfaceObject();
            interfaceToggleButton = new InterfaceToggleButton();
            // Repair button at offset 0.035, 0.066 with size 0.445 by 0.4. The sell button below
            // uses the same size at offset 0.035, 0.533.
            interfaceToggleButton.Init("Game", "repairCursorButton", content, GraphicsDevice, Sw, Sh, 0.035, 0.066, 0.445, 0.4, "MM\\BRepairButton", this, currentController);
            interfaceToggleButton.InitButton("MM\\BlankWideButtonDown", content);
            interfaceToggleButton.mouseOverInfo = new InterfacePanel();
            // The tooltip is parented to menuBottomBackground rather than this panel, offset by
            // -0.25 vertically, and starts hidden.
            interfaceToggleButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -0.25, 0.5, 0.25, "MM\\MenuMouseOverPanelLeft", this.menuBottomBackground, currentController);
            interfaceToggleButton.mouseOverInfo.visible = false;
            InterfacePanel interfacePanel = new InterfacePanel();
            // Tooltip title in gold at 0.975 of the default font size. The description panel below
            // it uses 0.75 of the default size and font type 2.
            interfacePanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.125, 0.0, 0.75, 1.1, "MM\\BlankPanel", interfaceToggleButton.mouseOverInfo, currentController);
            interfacePanel.visible = true;
            interfacePanel.hasText = true;
            interfacePanel.fontSize *= 0.975f;
            interfacePanel.objectText = "Repair";
            interfacePanel.textCentered = false;
            interfacePanel.textColor = new Microsoft.Xna.Framework.Color( 237, 217, 127, 255);
            interfaceToggleButton.mouseOverInfo.interfaceObjects.Add(interfacePanel);
            interfacePanel = new InterfacePanel();
            interfacePanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", interfaceToggleButton.mouseOverInfo, currentController);
            interfacePanel.visible = true;
            interfacePanel.hasText = true;
            interfacePanel.fontSize *= 0.75f;
            interfacePanel.objectText = "-Spend Ore to repair building modules";
            interfacePanel.textCentered = false;
            interfacePanel.fontType = 2;
            interfaceToggleButton.mouseOverInfo.interfaceObjects.Add(interfacePanel);
            this.menuBottomBackground.interfaceObjects.Add(interfaceToggleButton.mouseOverInfo);
            interfaceToggleButton.mouseOverInfo2 = new InterfacePanel();
            // Covers the whole button (offset 0, size 1) with a white bar tinted dark red at half
            // alpha. It is added to the button's own children.
            interfaceToggleButton.mouseOverInfo2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\WhiteBar", interfaceToggleButton, currentController);
            interfaceToggleButton.mouseOverInfo2.visible = true;
            interfaceToggleButton.mouseOverInfo2.objectColor = new Microsoft.Xna.Framework.Color(0.6f, 0.1f, 0.1f);
            interfaceToggleButton.mouseOverInfo2.alpha = 0.5f;
            interfaceToggleButton.interfaceObjects.Add(interfaceToggleButton.mouseOverInfo2);
            interfaceToggleButton.visible = true;
            interfaceToggleButton.alpha = 1f;
            base.interfaceObjects.Add(interfaceToggleButton);
            interfaceToggleButton = new InterfaceToggleButton();
            // Sell button, built the same way as the repair button above, with its own tooltip and
            // overlay.
            interfaceToggleButton.Init("Game", "sellCursorButton", content, GraphicsDevice, Sw, Sh, 0.035, 0.533, 0.445, 0.4, "MM\\BSellButton", this, currentController);
            interfaceToggleButton.InitButton("MM\\BlankWideButtonDown", content);
            interfaceToggleButton.mouseOverInfo = new InterfacePanel();
            interfaceToggleButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -0.25, 0.5, 0.25, "MM\\MenuMouseOverPanelLeft", this.menuBottomBackground, currentController);
            interfaceToggleButton.mouseOverInfo.visible = false;
            interfacePanel = new InterfacePanel();
            interfacePanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.125, 0.0, 0.75, 1.1, "MM\\BlankPanel", interfaceToggleButton.mouseOverInfo, currentController);
            interfacePanel.visible = true;
            interfacePanel.hasText = true;
            interfacePanel.fontSize *= 0.975f;
            interfacePanel.objectText = "Sell";
            interfacePanel.textCentered = false;
            interfacePanel.textColor = new Microsoft.Xna.Framework.Color(237, 217, 127, 255);
            interfaceToggleButton.mouseOverInfo.interfaceObjects.Add(interfacePanel);
            interfacePanel = new InterfacePanel();
            interfacePanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", interfaceToggleButton.mouseOverInfo, currentController);
            interfacePanel.visible = true;
            interfacePanel.hasText = true;
            interfacePanel.fontSize *= 0.75f;
            interfacePanel.objectText = "-Sell building module";
            interfacePanel.textCentered = false;
            interfacePanel.fontType = 2;
            interfaceToggleButton.mouseOverInfo.interfaceObjects.Add(interfacePanel);
            this.menuBottomBackground.interfaceObjects.Add(interfaceToggleButton.mouseOverInfo);
            interfaceToggleButton.mouseOverInfo2 = new InterfacePanel();
            interfaceToggleButton.mouseOverInfo2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\WhiteBar", interfaceToggleButton, currentController);
            interfaceToggleButton.mouseOverInfo2.visible = true;
            interfaceToggleButton.mouseOverInfo2.objectColor = new Microsoft.Xna.Framework.Color(0.6f, 0.1f, 0.1f);
            interfaceToggleButton.mouseOverInfo2.alpha = 0.5f;
            interfaceToggleButton.interfaceObjects.Add(interfaceToggleButton.mouseOverInfo2);
            interfaceToggleButton.visible = true;
            interfaceToggleButton.alpha = 1f;
            base.interfaceObjects.Add(interfaceToggleButton);
            
            // Shared rectangle for the indicator base and the left and right overlays, so the
            // three images stack exactly.
            double currentPercentOffsetW = 0.55;
            double currentPercentOffsetH = 0.125;
            double currentPercentSizeW = 0.375;
            double currentPercentSizeH = 0.75;

            this.mouseTypeBase = new InterfaceButton();
            this.mouseTypeBase.Init("Game", "mouseTypeBase", content, GraphicsDevice, Sw, Sh, currentPercentOffsetW, currentPercentOffsetH, currentPercentSizeW, currentPercentSizeH, "MM\\MouseTypeBase", this, currentController);
            this.mouseTypeBase.InitButton("MM\\MouseTypeBase", content);
            this.mouseTypeBase.mouseOverInfo = new InterfacePanel();
            this.mouseTypeBase.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -0.25, 0.5, 0.25, "MM\\MenuMouseOverPanelLeft", this.menuBottomBackground, currentController);
            this.mouseTypeBase.mouseOverInfo.visible = false;
            // The two tooltip text panels start empty. Update writes the current action and the
            // deselect hint into them.
            this.mouseActionMouseOver = new InterfacePanel();
            this.mouseActionMouseOver.Init("Game", "mouseActionMouseOver", content, GraphicsDevice, Sw, Sh, 0.125, 0.0, 0.75, 1.1, "MM\\BlankPanel", this.mouseTypeBase.mouseOverInfo, currentController);
            this.mouseActionMouseOver.visible = true;
            this.mouseActionMouseOver.hasText = true;
            this.mouseActionMouseOver.fontSize *= 0.975f;
            this.mouseActionMouseOver.objectText = "";
            this.mouseActionMouseOver.textCentered = false;
            this.mouseActionMouseOver.textColor = new Microsoft.Xna.Framework.Color(237, 217, 127, 255);
            this.mouseTypeBase.mouseOverInfo.interfaceObjects.Add(this.mouseActionMouseOver);
            this.mouseDeselectMouseOver = new InterfacePanel();
            this.mouseDeselectMouseOver.Init("Game", "mouseDeselectMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", this.mouseTypeBase.mouseOverInfo, currentController);
            this.mouseDeselectMouseOver.visible = true;
            this.mouseDeselectMouseOver.hasText = true;
            this.mouseDeselectMouseOver.fontSize *= 0.75f;
            this.mouseDeselectMouseOver.objectText = "";
            this.mouseDeselectMouseOver.textCentered = false;
            this.mouseDeselectMouseOver.fontType = 2;
            this.mouseTypeBase.mouseOverInfo.interfaceObjects.Add(this.mouseDeselectMouseOver);
            this.menuBottomBackground.interfaceObjects.Add(this.mouseTypeBase.mouseOverInfo);
            this.mouseTypeBase.visible = true;
            this.mouseTypeBase.alpha = 1f;
            interfaceObjects.Add(this.mouseTypeBase);
            
            
            // The overlays are initialised visible, but Update sets their visibility from
            // isLeftAction and isRightAction every frame.
            this.mouseTypeLeft = new InterfaceObject();
            this.mouseTypeLeft.Init("Game", "mouseTypeLeft", content, GraphicsDevice, Sw, Sh, currentPercentOffsetW, currentPercentOffsetH, currentPercentSizeW, currentPercentSizeH, "MM\\MouseTypeLeft", this, currentController);
            this.mouseTypeLeft.visible = true;
            this.mouseTypeLeft.alpha = 1f;
            interfaceObjects.Add(this.mouseTypeLeft);
            this.mouseTypeRight = new InterfaceObject();
            this.mouseTypeRight.Init("Game", "mouseTypeRight", content, GraphicsDevice, Sw, Sh, currentPercentOffsetW, currentPercentOffsetH, currentPercentSizeW, currentPercentSizeH, "MM\\MouseTypeRight", this, currentController);
            this.mouseTypeRight.visible = true;
            this.mouseTypeRight.alpha = 1f;
            interfaceObjects.Add(this.mouseTypeRight);

            interfaceObject = new InterfaceObject();
            // Full-size cover, added last among this panel's children.
            interfaceObject.Init("Game", "CGCover", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3", this, currentController);
            interfaceObject.visible = true;
            base.interfaceObjects.Add(interfaceObject);
        }

        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            if (mX > this.upperLeft.X && mX < this.lowerRight.X && mY > this.upperLeft.Y && mY < this.lowerRight.Y && this.isVisible)
            {
                for (int i = 0; i < this.interfaceObjects.Count; i++)
                {
                    if (this.interfaceObjects[i].visible)
                    {
                    }
                }
            }

            // The base interaction runs for every pointer position, whether or not it is inside
            // the bounds.
            base.Interact(mX, mY, mL, mR);
        }

        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            // First drops any remembered action whose input flag has turned off. Only the action
            // line is cleared; the deselect hint keeps its last text.
            if (this.isLeftAction && !this.controller.controllerGame.inputController.actionIsLeftClick)
            {
                this.mouseActionMouseOver.objectText = "";
                this.isLeftAction = false;
            }
            if (this.isRightAction && !this.controller.controllerGame.inputController.actionIsRightClick)
            {
                this.mouseActionMouseOver.objectText = "";
                this.isRightAction = false;
            }
            // A newly raised flag sets both texts and clears the other side. If both flags are
            // raised, the right-click branch runs last and wins, on this frame and on later ones.
            if (!this.isLeftAction && this.controller.controllerGame.inputController.actionIsLeftClick)
            {
                this.mouseActionMouseOver.objectText = "Left Click Action";
                this.mouseDeselectMouseOver.objectText = "-Right Click to deselect";
                this.isLeftAction = true;
                this.isRightAction = false;
            }
            if (!this.isRightAction && this.controller.controllerGame.inputController.actionIsRightClick)
            {
                this.mouseActionMouseOver.objectText = "Right Click Action";
                this.mouseDeselectMouseOver.objectText = "-Left Click to deselect";
                this.isRightAction = true;
                this.isLeftAction = false;
            }
            if (this.isLeftAction)
            {
                this.mouseTypeLeft.visible = true;
            }
            else
            {
                this.mouseTypeLeft.visible = false;
            }
            if (this.isRightAction)
            {
                this.mouseTypeRight.visible = true;
            }
            else
            {
                this.mouseTypeRight.visible = false;
            }
            bool hasMovableSelection = false;
            // A selection counts as movable only if some selected id still resolves in
            // ActiveObjects and that object is movable. Ids that are no longer found are ignored.
            for (int i = 0; i < this.controller.controllerGame.selectedObjects.Count; i++)
            {
                if (this.controller.controllerGame.FindObjectWithIndex(this.controller.controllerGame.selectedObjects[i]) != -1 && this.controller.controllerGame.ActiveObjects[this.controller.controllerGame.FindObjectWithIndex(this.controller.controllerGame.selectedObjects[i])].movable)
                {
                    hasMovableSelection = true;
                }
            }
            // The panel is hidden by default each frame. It is shown only when there is no movable
            // selection and the system found for level1.visibleSystem has isSolarSystem false.
            // base.Update runs even while the panel is hidden.
            this.visible = false;
            if (!hasMovableSelection && !this.controller.controllerGame.level1.solarSystems[this.controller.controllerGame.FindSolarSystemWithIndex(this.controller.controllerGame.level1.visibleSystem)].isSolarSystem)
            {
                this.visible = true;
            }
            base.Update(mX, mY, mL, mR);
        }
        
        public override void DrawUnitsPanel(Game1 game, int mW, int mH)
        {
            
        }


        /// <summary>
        /// Created at construction and not initialised here or added to this panel. It only
        /// collects the three tooltips built in Init.
        /// </summary>
        public InterfaceObject menuBottomBackground = new InterfaceObject();

        /// <summary>
        /// Indicator button whose tooltip holds the action and deselect text panels.
        /// </summary>
        public InterfaceButton mouseTypeBase;

        public InterfaceObject mouseTypeLeft;

        public InterfaceObject mouseTypeRight;

        /// <summary>
        /// Text panels inside the indicator's tooltip, rewritten by Update.
        /// </summary>
        public InterfaceObject mouseActionMouseOver;

        public InterfaceObject mouseDeselectMouseOver;

        /// <summary>
        /// Click action currently shown. Update leaves at most one of the two flags true.
        /// </summary>
        public bool isLeftAction;

        public bool isRightAction;
    }
}
