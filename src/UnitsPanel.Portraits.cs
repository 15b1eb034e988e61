/*
 * Builds the widget tree for one entry in the units panel's list: a portrait button, a hover panel
 * above the list, and text panels drawn over a shared description background. Each method creates
 * an InterfaceUnitButton sized 0.13 by 0.35 of this panel and fills its mouseOverInfo with title
 * and description text. It adds that hover panel to this panel's interfaceObjects before the
 * button, then hangs further panels off the button. Upgrade entries are tagged "upgrade" and carry
 * the portrait text in the hover panel. Unit entries show that text on the description background,
 * and fleet entries add a scroll panel there instead.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public partial class UnitsPanel : InterfaceObject
    {
        /// <summary>
        /// Adds exactly two objects to this panel: the hover panel, then the button. The button and
        /// its hover panel start hidden. Every child's geometry comes from fixed fractions here
        /// rather than from the percentOffset and percentSize arguments.
        /// </summary>
        public void InitUpgradePortrait(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController, InterfaceObject unitDescriptionBackground, string unitFullName, string mouseOverDescription, string unitPortraitDescription)
        {
            InterfaceUnitButton UnitButton = new InterfaceUnitButton();
            InterfacePanel MouseOverPanel = new InterfacePanel();
            InterfacePanel TextPanel2 = new InterfacePanel();

            // put the button in place
            UnitButton = new InterfaceUnitButton();
            // Parent is this panel, at offset 0,0 and 13% by 35% of its size. The image comes from
            // filename, so the caller decides which portrait is shown.
            UnitButton.Init("Game", currentName, content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.13, 0.35, filename, this, currentController);
            // Loads a second texture for the button. The same path is used by all three entry
            // kinds, so only the main image varies between entries.
            UnitButton.InitButton("UnitP\\PortraitButtonDown", content);
            UnitButton.visible = false;
            UnitButton.hasParentScrollPanel = true;
            // Only upgrade entries set objectDataType. Unit and fleet buttons keep whatever
            // default the class gives, which is what lets other code tell the kinds apart.
            UnitButton.objectDataType = "upgrade";
            // Copies the reference unitsScrollPanel holds at call time; reassigning the field
            // later does not update this button.
            UnitButton.parentScrollPanel = unitsScrollPanel;

            UnitButton.mouseOverInfo = new InterfacePanel();
            // Parented to this panel, not the button. Its offset and size are therefore measured
            // against the units panel: full width, a quarter of the height, shifted up by a
            // quarter so the strip ends where the panel begins.
            UnitButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelRight", this, currentController);
            UnitButton.mouseOverInfo.visible = false;

            // title
            MouseOverPanel = new InterfacePanel();
            // The title starts at 0.3 and is 0.75 wide, so it reaches 1.05, slightly past the
            // hover strip's right edge. Its height of 1.1 also overruns the strip.
            MouseOverPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.3, 0.0, 0.75, 1.1, "MM\\BlankPanel", UnitButton.mouseOverInfo, currentController);
            MouseOverPanel.visible = false;
            MouseOverPanel.hasText = true;
            // Scales whatever size Init assigned; 0.975 shrinks the title slightly, while the body
            // text below uses 0.75.
            MouseOverPanel.fontSize *= 0.975f;
            MouseOverPanel.objectText = unitFullName;
            MouseOverPanel.textCentered = false;
            // The same colour is used for the title on the description background, so both titles
            // match.
            MouseOverPanel.textColor = new Color(237, 217, 127);
            UnitButton.mouseOverInfo.interfaceObjects.Add(MouseOverPanel);

            // description
            MouseOverPanel = new InterfacePanel();
            // This description starts at x 0.125 and spans to 1.025, wider than the unit and fleet
            // versions, which start at 0.325. It is also the only one given its own name instead
            // of "UpgradeButtonMouseOver".
            MouseOverPanel.Init("Game", "upgradeDescriptionMouseOver", content, GraphicsDevice, Sw, Sh, 0.125, 0.5, 0.9, 0.7, "MM\\BlankPanel", UnitButton.mouseOverInfo, currentController);
            MouseOverPanel.visible = false;
            MouseOverPanel.hasText = true;
            MouseOverPanel.fontSize *= 0.75f;
            MouseOverPanel.objectText = mouseOverDescription;
            MouseOverPanel.textCentered = false;
            MouseOverPanel.fontType = 2;
            UnitButton.mouseOverInfo.interfaceObjects.Add(MouseOverPanel);

            // Strength of Unit Portrait
            MouseOverPanel = new InterfacePanel();
            // A narrow column from 0.75 to 1.0, right of the description and overlapping it from
            // 0.75 to 1.025. It holds unitPortraitDescription, which unit entries draw on the
            // description background instead.
            MouseOverPanel.Init("Game", "upgradeStrengthMouseOver", content, GraphicsDevice, Sw, Sh, 0.75, 0.15, 0.25, 0.85, "MM\\BlankPanel", UnitButton.mouseOverInfo, currentController);
            MouseOverPanel.visible = false;
            MouseOverPanel.hasText = true;
            MouseOverPanel.fontSize *= 0.75f;
            MouseOverPanel.objectText = unitPortraitDescription;
            MouseOverPanel.textCentered = false;
            MouseOverPanel.fontType = 2;
            UnitButton.mouseOverInfo.interfaceObjects.Add(MouseOverPanel);

            // Only the container joins this panel's list; its children are reached through
            // mouseOverInfo.interfaceObjects. Because it is added before the button, any in-order
            // walk of interfaceObjects meets the hover panel first.
            interfaceObjects.Add(UnitButton.mouseOverInfo);

            // put the text to the left of the button image
            TextPanel2 = new InterfacePanel();
            // Offset 0.5,0.5 with size 0.5 puts this panel over the button's lower-right quarter,
            // from 0.5 to 1.0 on both axes. It starts with a single space of text and is the only
            // child that starts visible.
            TextPanel2.Init("Game", "unitNumber", content, GraphicsDevice, Sw, Sh, 0.5, 0.5, 0.50, 0.50, "MM\\BlankPanel", UnitButton, currentController);
            TextPanel2.visible = true;
            TextPanel2.hasText = true;
            TextPanel2.fontSize *= 1.0f;        // just keep the button text small
            TextPanel2.objectText = " ";
            TextPanel2.textCentered = true;
            TextPanel2.textCenteredVert = true;
            // Carries the same scroll-panel link as the button, unlike the panels on the
            // description background.
            TextPanel2.hasParentScrollPanel = true;
            TextPanel2.parentScrollPanel = unitsScrollPanel;
            UnitButton.interfaceObjects.Add(TextPanel2);

            // Title for unit
            TextPanel2 = new InterfacePanel();
            // Placed against unitDescriptionBackground (x 0.31 to 0.94, top quarter) yet stored in
            // the button's list. Its position therefore follows the background while its lifetime
            // and any visibility toggling follow the button.
            TextPanel2.Init("Game", "unitTitle", content, GraphicsDevice, Sw, Sh, 0.31, 0.0, 0.63f, 0.25, "MM\\BlankPanel", unitDescriptionBackground, currentController);
            TextPanel2.visible = false;
            TextPanel2.hasText = true;
            TextPanel2.fontSize *= 0.975f;
            TextPanel2.objectText = unitFullName;
            TextPanel2.textCentered = true;
            TextPanel2.textCenteredVert = true;
            TextPanel2.textColor = new Color(237, 217, 127);
            UnitButton.interfaceObjects.Add(TextPanel2);

            // The button joins the list last, after its hover panel.
            interfaceObjects.Add(UnitButton);
        }

        /// <summary>
        /// Same layout as the upgrade entry except for four things. objectDataType is not set, and
        /// the hover panel has only a title and description. The portrait text moves to the
        /// description background, and a framed panel is added behind it.
        /// </summary>
        public void InitUnitPortrait(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController, InterfaceObject unitDescriptionBackground, string unitFullName, string mouseOverDescription, string unitPortraitDescription)
        {
            InterfaceUnitButton UnitButton = new InterfaceUnitButton();
            InterfacePanel MouseOverPanel = new InterfacePanel();
            InterfacePanel TextPanel2 = new InterfacePanel();

            // put the button in place
            UnitButton = new InterfaceUnitButton();
            UnitButton.Init("Game", currentName, content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.13, 0.35, filename, this, currentController);
            UnitButton.InitButton("UnitP\\PortraitButtonDown", content);
            UnitButton.visible = false;
            UnitButton.hasParentScrollPanel = true;
            UnitButton.parentScrollPanel = unitsScrollPanel;

            UnitButton.mouseOverInfo = new InterfacePanel();
            UnitButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelRight", this, currentController);
            UnitButton.mouseOverInfo.visible = false;

            // title
            MouseOverPanel = new InterfacePanel();
            MouseOverPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.3, 0.0, 0.75, 1.1, "MM\\BlankPanel", UnitButton.mouseOverInfo, currentController);
            MouseOverPanel.visible = false;
            MouseOverPanel.hasText = true;
            MouseOverPanel.fontSize *= 0.975f;
            MouseOverPanel.objectText = unitFullName;
            MouseOverPanel.textCentered = false;
            MouseOverPanel.textColor = new Color(237, 217, 127);
            UnitButton.mouseOverInfo.interfaceObjects.Add(MouseOverPanel);

            // description
            MouseOverPanel = new InterfacePanel();
            // Starts at 0.325 and spans 0.9, reaching 1.225, well past the hover strip's right
            // edge.
            MouseOverPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.325, 0.5, 0.9, 0.7, "MM\\BlankPanel", UnitButton.mouseOverInfo, currentController);
            MouseOverPanel.visible = false;
            MouseOverPanel.hasText = true;
            MouseOverPanel.fontSize *= 0.75f;
            MouseOverPanel.objectText = mouseOverDescription;
            MouseOverPanel.textCentered = false;
            MouseOverPanel.fontType = 2;
            UnitButton.mouseOverInfo.interfaceObjects.Add(MouseOverPanel);

            interfaceObjects.Add(UnitButton.mouseOverInfo);

            // put the text to the left of the button image
            TextPanel2 = new InterfacePanel();
            TextPanel2.Init("Game", "unitNumber", content, GraphicsDevice, Sw, Sh, 0.5, 0.5, 0.50, 0.50, "MM\\BlankPanel", UnitButton, currentController);
            TextPanel2.visible = true;
            TextPanel2.hasText = true;
            TextPanel2.fontSize *= 1.0f;        // just keep the button text small
            TextPanel2.objectText = " ";
            TextPanel2.textCentered = true;
            TextPanel2.textCenteredVert = true;
            TextPanel2.hasParentScrollPanel = true;
            TextPanel2.parentScrollPanel = unitsScrollPanel;
            UnitButton.interfaceObjects.Add(TextPanel2);

            // put the unit description text
            MouseOverPanel = new InterfacePanel();
            // Framed panel covering x 0.31 to 0.94 at full height of the description background.
            // The title below (same x range, height 0.25) sits over its top quarter.
            MouseOverPanel.Init("Game", "unitDescription", content, GraphicsDevice, Sw, Sh, 0.31, 0.0, 0.63f, 1.0, "MM\\MenuPanel3", unitDescriptionBackground, currentController);
            MouseOverPanel.visible = false;
            MouseOverPanel.hasText = true;
            // Multiplying by 1.0 leaves the size Init gave unchanged.
            MouseOverPanel.fontSize *= 1.0f;        // just keep the button text small
            MouseOverPanel.objectText = " ";
            MouseOverPanel.textCentered = true;
            UnitButton.interfaceObjects.Add(MouseOverPanel);

            // Title for unit
            TextPanel2 = new InterfacePanel();
            TextPanel2.Init("Game", "unitTitle", content, GraphicsDevice, Sw, Sh, 0.31, 0.0, 0.63f, 0.25, "MM\\BlankPanel", unitDescriptionBackground, currentController);
            TextPanel2.visible = false;
            TextPanel2.hasText = true;
            TextPanel2.fontSize *= 0.975f;
            TextPanel2.objectText = unitFullName;
            TextPanel2.textCentered = true;
            TextPanel2.textCenteredVert = true;
            TextPanel2.textColor = new Color(237, 217, 127);
            UnitButton.interfaceObjects.Add(TextPanel2);

            // Description of unit portrait
            TextPanel2 = new InterfacePanel();
            // Spans x 0.325 to 0.879 (0.325 + 0.554), inside the frame with 0.015 margin on the
            // left and 0.061 on the right. It starts at y 0.25, just under the title's bottom
            // edge, and its height of 1.0 carries it to 1.25.
            TextPanel2.Init("Game", "unitDescription", content, GraphicsDevice, Sw, Sh, 0.325, 0.25, 0.554f, 1.0, "MM\\BlankPanel", unitDescriptionBackground, currentController);
            TextPanel2.visible = false;
            TextPanel2.hasText = true;
            TextPanel2.fontSize *= 0.75f;
            TextPanel2.objectText = unitPortraitDescription;
            TextPanel2.textCentered = false;
            TextPanel2.fontType = 2;
            // Added after the frame and title, so it comes later in the button's list than the
            // panels it overlaps.
            UnitButton.interfaceObjects.Add(TextPanel2);

            // As in the other methods, the button is added after its hover panel.
            interfaceObjects.Add(UnitButton);
        }

        /// <summary>
        /// Matches the unit entry up to the framed panel on the description background. In place of
        /// a title and portrait text, it puts a scroll panel inside that frame.
        /// </summary>
        public void InitFleetPortrait(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController, InterfaceObject unitDescriptionBackground, string unitFullName, string mouseOverDescription, string unitPortraitDescription)
        {
            InterfaceUnitButton UnitButton = new InterfaceUnitButton();
            InterfacePanel MouseOverPanel = new InterfacePanel();
            InterfacePanel TextPanel2 = new InterfacePanel();

            // put the button in place
            UnitButton = new InterfaceUnitButton();
            UnitButton.Init("Game", currentName, content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.13, 0.35, filename, this, currentController);
            UnitButton.InitButton("UnitP\\PortraitButtonDown", content);
            UnitButton.visible = false;
            UnitButton.hasParentScrollPanel = true;
            UnitButton.parentScrollPanel = unitsScrollPanel;

            UnitButton.mouseOverInfo = new InterfacePanel();
            UnitButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelRight", this, currentController);
            UnitButton.mouseOverInfo.visible = false;

            // title
            MouseOverPanel = new InterfacePanel();
            MouseOverPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.3, 0.0, 0.75, 1.1, "MM\\BlankPanel", UnitButton.mouseOverInfo, currentController);
            MouseOverPanel.visible = false;
            MouseOverPanel.hasText = true;
            MouseOverPanel.fontSize *= 0.975f;
            MouseOverPanel.objectText = unitFullName;
            MouseOverPanel.textCentered = false;
            MouseOverPanel.textColor = new Color(237, 217, 127);
            UnitButton.mouseOverInfo.interfaceObjects.Add(MouseOverPanel);

            // description
            MouseOverPanel = new InterfacePanel();
            MouseOverPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.325, 0.5, 0.9, 0.7, "MM\\BlankPanel", UnitButton.mouseOverInfo, currentController);
            MouseOverPanel.visible = false;
            MouseOverPanel.hasText = true;
            MouseOverPanel.fontSize *= 0.75f;
            MouseOverPanel.objectText = mouseOverDescription;
            MouseOverPanel.textCentered = false;
            MouseOverPanel.fontType = 2;
            UnitButton.mouseOverInfo.interfaceObjects.Add(MouseOverPanel);

            interfaceObjects.Add(UnitButton.mouseOverInfo);

            // put the text to the left of the button image
            TextPanel2 = new InterfacePanel();
            TextPanel2.Init("Game", "unitNumber", content, GraphicsDevice, Sw, Sh, 0.5, 0.5, 0.50, 0.50, "MM\\BlankPanel", UnitButton, currentController);
            TextPanel2.visible = true;
            TextPanel2.hasText = true;
            TextPanel2.fontSize *= 1.0f;        // just keep the button text small
            TextPanel2.objectText = " ";
            TextPanel2.textCentered = true;
            TextPanel2.textCenteredVert = true;
            TextPanel2.hasParentScrollPanel = true;
            TextPanel2.parentScrollPanel = unitsScrollPanel;
            UnitButton.interfaceObjects.Add(TextPanel2);

            // put the unit description text
            MouseOverPanel = new InterfacePanel();
            // This framed panel becomes the parent of the fleet scroll panel, so it must be
            // initialised before the scroll panel below.
            MouseOverPanel.Init("Game", "unitDescription", content, GraphicsDevice, Sw, Sh, 0.31, 0.0, 0.63f, 1.0, "MM\\MenuPanel3", unitDescriptionBackground, currentController);
            MouseOverPanel.visible = false;
            MouseOverPanel.hasText = true;
            MouseOverPanel.fontSize *= 1.0f;        // just keep the button text small
            MouseOverPanel.objectText = " ";
            MouseOverPanel.textCentered = true;
            UnitButton.interfaceObjects.Add(MouseOverPanel);

            // Fleet Info panel
            InterfaceScrollPanel FleetInfoPanel = new InterfaceScrollPanel();
            // Assigned before Init, so any use Init makes of them sees these values rather than
            // the class defaults.
            FleetInfoPanel.scrollItemHeight = 0.125f;
            FleetInfoPanel.arrowScale = 0.075f;
            // Offset 0,0 and size 1,1 make the scroll panel fill the framed panel exactly.
            FleetInfoPanel.Init("Game", "fleetInfoPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel2", MouseOverPanel, currentController);
            // Visible from the start, unlike its framed parent, which starts hidden.
            FleetInfoPanel.visible = true;
            FleetInfoPanel.objectText = "";
            FleetInfoPanel.hasText = true;
            // Added to the framed panel's list, not the button's, so it is reached only through
            // that panel.
            MouseOverPanel.interfaceObjects.Add(FleetInfoPanel);

            // The button is added last, after its hover panel.
            interfaceObjects.Add(UnitButton);
        }
    }
}
