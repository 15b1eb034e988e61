/*
 * Builds one unit portrait entry for the units panel: a clickable portrait button, a hover panel
 * showing the unit's name and description, a text slot on the portrait, and a tabbed detail area.
 * The detail area has an upgrade tab and a sell tab. The unit name passed in does two jobs: it
 * names the button, and it picks which pair of upgrade buttons goes in the upgrade tab. Children
 * are built bottom-up and only then added to their parents, with the finished portrait added to
 * this panel last.
 */
using System;
using System.IO.Compression;
using System.Xml.Serialization;
using Steamworks;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public partial class UnitsPanel : InterfaceObject
    {


        /// <summary>
        /// Every widget here is placed by Init with an offset and a size as fractions, plus a
        /// parent. Sw and Sh are passed through unchanged to every Init call. The hover panel for
        /// the portrait goes into this panel's own child list, not into the portrait's. The tab
        /// area is handed unitDescriptionBackground as its Init parent but is stored in the
        /// portrait's child list.
        /// </summary>
        public void InitUpgradableUnitPortrait2(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController, InterfaceObject unitDescriptionBackground, string unitFullName, string mouseOverDescription, string unitPortraitDescription)
        {
            InterfaceUnitButton unit = new InterfaceUnitButton();
            InterfacePanel imagePanel = new InterfacePanel();
            InterfacePanel textPanel = new InterfacePanel();




            // The portrait button is named after currentName, so the same string that names it
            // also selects the upgrade branch further down.
            unit = new InterfaceUnitButton();
            // The portrait takes 0.15 of its parent's width and 0.35 of its height at offset (0,
            // 0). The filename argument is the unit's portrait image, and this panel is its
            // parent.
            unit.Init("Game", currentName, content, GraphicsDevice, Sw, Sh, 0, 0, .15f, .35f, filename, this, currentController);
            // Every button in this method uses the same pressed-state image, loaded through the
            // shared ContentManager.
            unit.InitButton("UnitP\\PortraitButtonDown", content);
            unit.visible = true;
            // The portrait is linked to the units scroll panel so it is treated as scrolling
            // content. Only the portrait and its number text set this link here.
            unit.hasParentScrollPanel = true;
            unit.parentScrollPanel = unitsScrollPanel;



            //unit mouse over info
            unit.mouseOverInfo = new InterfacePanel();
            // The hover panel is full width (1) and 0.25 tall at vertical offset -0.25, so its box
            // runs from -0.25 to 0 in its parent's units. Its parent is this panel, not the
            // button.
            unit.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -.25f, 1, .25f, "MM\\MenuMouseOverPanelRight", this, currentController);
            // The hover panel starts hidden; nothing in this method makes it visible.
            unit.mouseOverInfo.visible = false;

            imagePanel = new InterfacePanel();
            // Name line of the hover panel: it starts 0.3 across and is 0.75 wide and 1.1 tall, so
            // it runs past the hover panel's right and bottom edges in those units.
            imagePanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .3f, 0, .75f, 1.1f, "MM\\BlankPanel", unit.mouseOverInfo, currentController);
            imagePanel.visible = true;
            imagePanel.hasText = true;
            // Font sizes are always scaled from the size Init set. For example, a base of 20 gives
            // 19.5 here, and 15 with the 0.75 factor used for description lines.
            imagePanel.fontSize = imagePanel.fontSize * 0.975f;
            imagePanel.objectText = unitFullName;
            imagePanel.textCentered = false;
            // This opaque gold-ish colour is used for every title line in the method: the unit
            // name here, the tab title, and each upgrade name.
            imagePanel.textColor = new Color(237, 217, 127, 255);
            // The panel is added to the hover panel's children as soon as it is set up; the local
            // variable is then reused for the next panel.
            unit.mouseOverInfo.interfaceObjects.Add(imagePanel);

            imagePanel = new InterfacePanel();
            // Description line of the hover panel, placed halfway down (offset 0.5) and 0.9 wide,
            // holding mouseOverDescription.
            imagePanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .325f, .5f, .9f, .7f, "MM\\BlankPanel", unit.mouseOverInfo, currentController);
            imagePanel.visible = true;
            imagePanel.hasText = true;
            imagePanel.fontSize = imagePanel.fontSize * 0.75f;
            imagePanel.objectText = mouseOverDescription;
            imagePanel.textCentered = false;
            // Font type 2 is set on every description-style line here, while title lines keep the
            // default from Init.
            imagePanel.fontType = 2;
            unit.mouseOverInfo.interfaceObjects.Add(imagePanel);

            // The hover panel is registered with this panel only after both of its text lines are
            // attached.
            this.interfaceObjects.Add(unit.mouseOverInfo);






            textPanel = new InterfacePanel();
            // Unit number slot: offset and size of 0.5 each put it in the lower-right quarter of
            // the portrait (0.5 to 1.0 on both axes).
            textPanel.Init("Game", "unitNumber", content, GraphicsDevice, Sw, Sh, .5f, .5f, .5f, .5f, "MM\\BlankPanel", unit, currentController);
            textPanel.visible = true;
            textPanel.hasText = true;
            textPanel.fontSize = 1 * textPanel.fontSize;
            // The text starts as a single space rather than a number; nothing in this method
            // writes a count into it.
            textPanel.objectText = " ";
            textPanel.textCentered = true;
            textPanel.textCenteredVert = true;
            // Like the portrait, this text panel is linked to the units scroll panel.
            textPanel.hasParentScrollPanel = true;
            textPanel.parentScrollPanel = unitsScrollPanel;
            unit.interfaceObjects.Add(textPanel);





            InterfaceTabPanel upgradeTabs = new InterfaceTabPanel();
            // Tab container: offset 0.035 and width 0.904 span 0.035 to 0.939 horizontally at full
            // height, drawn on the MenuPanel3 background.
            upgradeTabs.Init("Game", "upgradeTabs", content, GraphicsDevice, Sw, Sh, 3.5f / 100, 0, .904f, 1, "MM\\MenuPanel3", unitDescriptionBackground, currentController);
            upgradeTabs.visible = true;
            // resetWhenInvisible is turned on for the tab container; what it resets is decided by
            // InterfaceTabPanel.
            upgradeTabs.resetWhenInvisible = true;

            //title of unit panel
            textPanel = new InterfacePanel();
            // Title at offset 1 with width 5.25 and height 1, in the portrait's units. It is a
            // child of the portrait, not of the tab container.
            textPanel.Init("Game", "unitTitle", content, GraphicsDevice, Sw, Sh, 1, 0, 5.25f, 1f, "MM\\BlankPanel", unit, currentController);
            textPanel.visible = true;
            textPanel.hasText = true;
            // The title font is 1.25 times the base size, the largest text in the entry apart from
            // the sell tab's "$".
            textPanel.fontSize = 1.25f * textPanel.fontSize;
            textPanel.objectText = unitFullName;
            textPanel.textCentered = true;
            textPanel.textCenteredVert = true;
            textPanel.textColor = new Color(237, 217, 127, 255);
            unit.interfaceObjects.Add(textPanel);


            //first tab, default tab
            InterfaceTabButton mainUpgradeTab = new InterfaceTabButton();
            // Upgrade tab button in the top-left corner of the tab container: 0.15 wide and 0.4
            // tall.
            mainUpgradeTab.Init("Game", "mainUpgradeTab", content, GraphicsDevice, Sw, Sh, 0, 0, .15f, .4f, "MM\\BlankPanel", upgradeTabs, currentController);
            mainUpgradeTab.InitButton("UnitP\\PortraitButtonDown", content);
            mainUpgradeTab.parentPanel = upgradeTabs;
            mainUpgradeTab.visible = true;
            // buttonDown is true here and false on the sell tab, so the upgrade tab starts as the
            // pressed one.
            mainUpgradeTab.buttonDown = true;
            upgradeTabs.interfaceObjects.Add(mainUpgradeTab);

            InterfacePanel tabPanel2 = new InterfacePanel();
            // Content panel for the upgrade tab. It fills the lower 60% of the container (y from
            // 0.4 to 1.0), under the 0.4-tall tab buttons, and starts hidden.
            tabPanel2.Init("Game", "buildingCommands2", content, GraphicsDevice, Sw, Sh, 0f, .4f, 1, .6f, "MM\\MenuPanel3Dark", upgradeTabs, currentController);
            tabPanel2.visible = false;

            textPanel = new InterfacePanel();
            // Description text on the left of the content panel: x from 0.05 to 0.40, y from 0.4
            // to 1.0, using the unit's portrait description.
            textPanel.Init("Game", "unitDescription", content, GraphicsDevice, Sw, Sh, 5f / 100, 4f / 10, .35f, .6, "MM\\BlankPanel", tabPanel2, currentController);
            textPanel.visible = true;
            textPanel.hasText = true;
            textPanel.fontSize = 0.75f * textPanel.fontSize;
            textPanel.objectText = unitPortraitDescription;
            textPanel.textCentered = false;
            textPanel.fontType = 2;
            tabPanel2.interfaceObjects.Add(textPanel);

            textPanel = new InterfacePanel();
            // Dark backing panel for x from 0.4 to 1.0 (offset 4/10, width 3/5) at full height. It
            // is added before any upgrade buttons, so it comes ahead of them in the child list.
            // The two upgrade buttons below cover the same span: 0.4 to 0.7 and 0.7 to 1.0.
            textPanel.Init("Game", "unitDescription", content, GraphicsDevice, Sw, Sh, 4f/10, 0, 3f / 5, 1, "MM\\MenuPanel3Dark", tabPanel2, currentController);
            textPanel.visible = true;
            tabPanel2.interfaceObjects.Add(textPanel);


            //which tab we show depends on the unit we are describing
            if (currentName == "uArtilleryCruiser")
            {

                InterfaceUnitButton currentUpgrade = new InterfaceUnitButton();
                // First upgrade slot, 0.4 to 0.7 wide, with the upgrade's own image. The upgrade
                // buttons and their hover panels receive this.controller, while the rest of the
                // method passes currentController.
                currentUpgrade.Init("Game", "upgradeArtilleryCSpecial", content, GraphicsDevice, Sw, Sh, 4f / 10, 0, 3f / 10, 1, "UnitP\\CruiserUAPScanner", tabPanel2, this.controller);
                currentUpgrade.InitButton("UnitP\\PortraitButtonDown", content);
                currentUpgrade.visible = true;

                currentUpgrade.mouseOverInfo = new InterfacePanel();
                // Each upgrade gets its own hover panel with the same geometry as the portrait's:
                // full width, 0.25 tall, above its parent. Its Init parent is this panel, but it
                // is stored in the content panel.
                currentUpgrade.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -.25f, 1, .25f, "MM\\MenuMouseOverPanelRight", this, this.controller);
                currentUpgrade.mouseOverInfo.visible = false;

                textPanel = new InterfacePanel();
                // Upgrade name line: 0.3 in, 0.7 wide, top half of the hover panel, in the title
                // colour.
                textPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .3f, 0, .7f, .5f, "MM\\BlankPanel", currentUpgrade.mouseOverInfo, this.controller);
                textPanel.visible = true;
                textPanel.hasText = true;
                textPanel.fontSize = textPanel.fontSize * 0.975f;
                textPanel.objectText = "Long Range Scanners";
                textPanel.textCentered = false;
                textPanel.textCenteredVert = true;
                textPanel.textColor = new Color(237, 217, 127, 255);
                currentUpgrade.mouseOverInfo.interfaceObjects.Add(textPanel);

                textPanel = new InterfacePanel();
                // Effect line: starts 0.125 in and 0.4 down, 0.875 wide, at 0.75 of the base font,
                // in font type 2.
                textPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .125f, 4f / 10, .875f, .5f, "MM\\BlankPanel", currentUpgrade.mouseOverInfo, this.controller);
                textPanel.visible = true;
                textPanel.hasText = true;
                textPanel.fontSize = 0.75f * textPanel.fontSize;
                textPanel.objectText = "-increases primary weapon range";
                textPanel.textCentered = false;
                textPanel.textCenteredVert = true;
                textPanel.fontType = 2;
                currentUpgrade.mouseOverInfo.interfaceObjects.Add(textPanel);

                textPanel = new InterfacePanel();
                // Cost line at the right: 0.725 to 1.0 wide, 0.25 to 0.75 tall, at 0.8 of the base
                // font. The cost shown is fixed text in every branch.
                textPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .725f, .25f, .275f, .5f, "MM\\BlankPanel", currentUpgrade.mouseOverInfo, this.controller);
                textPanel.visible = true;
                textPanel.hasText = true;
                textPanel.fontSize = 0.8f * textPanel.fontSize;
                textPanel.objectText = "-cost: 1000";
                textPanel.textCentered = false;
                textPanel.textCenteredVert = true;
                currentUpgrade.mouseOverInfo.interfaceObjects.Add(textPanel);

                // The hover panel is added to the content panel before its button, so it comes
                // earlier in the child list than the button it describes.
                tabPanel2.interfaceObjects.Add(currentUpgrade.mouseOverInfo);

                tabPanel2.interfaceObjects.Add(currentUpgrade);



                currentUpgrade = new InterfaceUnitButton();
                // Second upgrade slot at 0.7 with width 0.3, ending exactly at the right edge
                // (1.0). Reusing currentUpgrade is fine because the first button is already stored
                // in the content panel.
                currentUpgrade.Init("Game", "upgradeArtilleryCGeneral", content, GraphicsDevice, Sw, Sh, 7f / 10, 0, 3f / 10, 1, "UnitP\\CruiserUAPShotgun", tabPanel2, this.controller);
                currentUpgrade.InitButton("UnitP\\PortraitButtonDown", content);
                currentUpgrade.visible = true;

                currentUpgrade.mouseOverInfo = new InterfacePanel();
                currentUpgrade.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -.25f, 1, .25f, "MM\\MenuMouseOverPanelRight", this, this.controller);
                currentUpgrade.mouseOverInfo.visible = false;

                textPanel = new InterfacePanel();
                textPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .3f, 0, .7f, .5f, "MM\\BlankPanel", currentUpgrade.mouseOverInfo, this.controller);
                textPanel.visible = true;
                textPanel.hasText = true;
                textPanel.fontSize = textPanel.fontSize * 0.975f;
                textPanel.objectText = "Shotgun Laser";
                textPanel.textCentered = false;
                textPanel.textCenteredVert = true;
                textPanel.textColor = new Color(237, 217, 127, 255);
                currentUpgrade.mouseOverInfo.interfaceObjects.Add(textPanel);

                textPanel = new InterfacePanel();
                textPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .125f, 4f / 10, .875f, .5f, "MM\\BlankPanel", currentUpgrade.mouseOverInfo, this.controller);
                textPanel.visible = true;
                textPanel.hasText = true;
                textPanel.fontSize = 0.75f * textPanel.fontSize;
                textPanel.objectText = "-rotating turret";
                textPanel.textCentered = false;
                textPanel.textCenteredVert = true;
                textPanel.fontType = 2;
                currentUpgrade.mouseOverInfo.interfaceObjects.Add(textPanel);

                textPanel = new InterfacePanel();
                textPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .725f, .25f, .275f, .5f, "MM\\BlankPanel", currentUpgrade.mouseOverInfo, this.controller);
                textPanel.visible = true;
                textPanel.hasText = true;
                textPanel.fontSize = 0.8f * textPanel.fontSize;
                textPanel.objectText = "-cost: 1000";
                textPanel.textCentered = false;
                textPanel.textCenteredVert = true;
                currentUpgrade.mouseOverInfo.interfaceObjects.Add(textPanel);

                tabPanel2.interfaceObjects.Add(currentUpgrade.mouseOverInfo);

                tabPanel2.interfaceObjects.Add(currentUpgrade);

            }
            // Same layout as the previous branch, with this unit's two upgrades, images and texts.
            if (currentName == "uAssaultCruiser")
            {

                InterfaceUnitButton currentUpgrade = new InterfaceUnitButton();
                currentUpgrade.Init("Game", "upgradeAssaultCSpecial", content, GraphicsDevice, Sw, Sh, 4f / 10, 0, 3f / 10, 1, "UnitP\\CruiserUDPBooster", tabPanel2, this.controller);
                currentUpgrade.InitButton("UnitP\\PortraitButtonDown", content);
                currentUpgrade.visible = true;

                currentUpgrade.mouseOverInfo = new InterfacePanel();
                currentUpgrade.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -.25f, 1, .25f, "MM\\MenuMouseOverPanelRight", this, this.controller);
                currentUpgrade.mouseOverInfo.visible = false;

                textPanel = new InterfacePanel();
                textPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .3f, 0, .7f, .5f, "MM\\BlankPanel", currentUpgrade.mouseOverInfo, this.controller);
                textPanel.visible = true;
                textPanel.hasText = true;
                textPanel.fontSize = textPanel.fontSize * 0.975f;
                textPanel.objectText = "Ion Injectors";
                textPanel.textCentered = false;
                textPanel.textCenteredVert = true;
                textPanel.textColor = new Color(237, 217, 127, 255);
                currentUpgrade.mouseOverInfo.interfaceObjects.Add(textPanel);

                textPanel = new InterfacePanel();
                textPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .125f, 4f / 10, .875f, .5f, "MM\\BlankPanel", currentUpgrade.mouseOverInfo, this.controller);
                textPanel.visible = true;
                textPanel.hasText = true;
                textPanel.fontSize = 0.75f * textPanel.fontSize;
                textPanel.objectText = "-temporary speed boost";
                textPanel.textCentered = false;
                textPanel.textCenteredVert = true;
                textPanel.fontType = 2;
                currentUpgrade.mouseOverInfo.interfaceObjects.Add(textPanel);

                textPanel = new InterfacePanel();
                textPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .725f, .25f, .275f, .5f, "MM\\BlankPanel", currentUpgrade.mouseOverInfo, this.controller);
                textPanel.visible = true;
                textPanel.hasText = true;
                textPanel.fontSize = 0.8f * textPanel.fontSize;
                textPanel.objectText = "-cost: 1000";
                textPanel.textCentered = false;
                textPanel.textCenteredVert = true;
                currentUpgrade.mouseOverInfo.interfaceObjects.Add(textPanel);

                tabPanel2.interfaceObjects.Add(currentUpgrade.mouseOverInfo);

                tabPanel2.interfaceObjects.Add(currentUpgrade);



                currentUpgrade = new InterfaceUnitButton();
                currentUpgrade.Init("Game", "upgradeAssaultCGeneral", content, GraphicsDevice, Sw, Sh, 7f / 10, 0, 3f / 10, 1, "UnitP\\CruiserUDPPlasma", tabPanel2, this.controller);
                currentUpgrade.InitButton("UnitP\\PortraitButtonDown", content);
                currentUpgrade.visible = true;

                currentUpgrade.mouseOverInfo = new InterfacePanel();
                currentUpgrade.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -.25f, 1, .25f, "MM\\MenuMouseOverPanelRight", this, this.controller);
                currentUpgrade.mouseOverInfo.visible = false;

                textPanel = new InterfacePanel();
                textPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .3f, 0, .7f, .5f, "MM\\BlankPanel", currentUpgrade.mouseOverInfo, this.controller);
                textPanel.visible = true;
                textPanel.hasText = true;
                textPanel.fontSize = textPanel.fontSize * 0.975f;
                textPanel.objectText = "Plasma Cannon";
                textPanel.textCentered = false;
                textPanel.textCenteredVert = true;
                textPanel.textColor = new Color(237, 217, 127, 255);
                currentUpgrade.mouseOverInfo.interfaceObjects.Add(textPanel);

                textPanel = new InterfacePanel();
                textPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .125f, 4f / 10, .875f, .5f, "MM\\BlankPanel", currentUpgrade.mouseOverInfo, this.controller);
                textPanel.visible = true;
                textPanel.hasText = true;
                textPanel.fontSize = 0.75f * textPanel.fontSize;
                textPanel.objectText = "-rotating turret";
                textPanel.textCentered = false;
                textPanel.textCenteredVert = true;
                textPanel.fontType = 2;
                currentUpgrade.mouseOverInfo.interfaceObjects.Add(textPanel);

                textPanel = new InterfacePanel();
                textPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .725f, .25f, .275f, .5f, "MM\\BlankPanel", currentUpgrade.mouseOverInfo, this.controller);
                textPanel.visible = true;
                textPanel.hasText = true;
                textPanel.fontSize = 0.8f * textPanel.fontSize;
                textPanel.objectText = "-cost: 1000";
                textPanel.textCentered = false;
                textPanel.textCenteredVert = true;
                currentUpgrade.mouseOverInfo.interfaceObjects.Add(textPanel);

                tabPanel2.interfaceObjects.Add(currentUpgrade.mouseOverInfo);

                tabPanel2.interfaceObjects.Add(currentUpgrade);

            }

            // Same two-slot layout for the defence platform, whose hover texts describe the
            // targets each turret upgrade is for.
            if (currentName == "defensePlatform1")
            {

                InterfaceUnitButton currentUpgrade = new InterfaceUnitButton();
                currentUpgrade.Init("Game", "upgradeDefenseShotgun", content, GraphicsDevice, Sw, Sh, 4f / 10, 0, 3f / 10, 1, "UnitP\\DefenseUPShotgun", tabPanel2, this.controller);
                currentUpgrade.InitButton("UnitP\\PortraitButtonDown", content);
                currentUpgrade.visible = true;

                currentUpgrade.mouseOverInfo = new InterfacePanel();
                currentUpgrade.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -.25f, 1, .25f, "MM\\MenuMouseOverPanelRight", this, this.controller);
                currentUpgrade.mouseOverInfo.visible = false;

                textPanel = new InterfacePanel();
                textPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .3f, 0, .7f, .5f, "MM\\BlankPanel", currentUpgrade.mouseOverInfo, this.controller);
                textPanel.visible = true;
                textPanel.hasText = true;
                textPanel.fontSize = textPanel.fontSize * 0.975f;
                textPanel.objectText = "Shotgun Laser";
                textPanel.textCentered = false;
                textPanel.textCenteredVert = true;
                textPanel.textColor = new Color(237, 217, 127, 255);
                currentUpgrade.mouseOverInfo.interfaceObjects.Add(textPanel);

                textPanel = new InterfacePanel();
                textPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .125f, 4f / 10, .875f, .5f, "MM\\BlankPanel", currentUpgrade.mouseOverInfo, this.controller);
                textPanel.visible = true;
                textPanel.hasText = true;
                textPanel.fontSize = 0.75f * textPanel.fontSize;
                textPanel.objectText = "-anti fighter turret";
                textPanel.textCentered = false;
                textPanel.textCenteredVert = true;
                textPanel.fontType = 2;
                currentUpgrade.mouseOverInfo.interfaceObjects.Add(textPanel);

                textPanel = new InterfacePanel();
                textPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .725f, .25f, .275f, .5f, "MM\\BlankPanel", currentUpgrade.mouseOverInfo, this.controller);
                textPanel.visible = true;
                textPanel.hasText = true;
                textPanel.fontSize = 0.8f * textPanel.fontSize;
                textPanel.objectText = "-cost: 1000";
                textPanel.textCentered = false;
                textPanel.textCenteredVert = true;
                currentUpgrade.mouseOverInfo.interfaceObjects.Add(textPanel);

                tabPanel2.interfaceObjects.Add(currentUpgrade.mouseOverInfo);

                tabPanel2.interfaceObjects.Add(currentUpgrade);


                currentUpgrade = new InterfaceUnitButton();
                currentUpgrade.Init("Game", "upgradeDefensePlasma", content, GraphicsDevice, Sw, Sh, 7f / 10, 0, 3f / 10, 1, "UnitP\\DefenseUPPlasma", tabPanel2, this.controller);
                currentUpgrade.InitButton("UnitP\\PortraitButtonDown", content);
                currentUpgrade.visible = true;

                currentUpgrade.mouseOverInfo = new InterfacePanel();
                currentUpgrade.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -.25f, 1, .25f, "MM\\MenuMouseOverPanelRight", this, this.controller);
                currentUpgrade.mouseOverInfo.visible = false;

                textPanel = new InterfacePanel();
                textPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .3f, 0, .7f, .5f, "MM\\BlankPanel", currentUpgrade.mouseOverInfo, this.controller);
                textPanel.visible = true;
                textPanel.hasText = true;
                textPanel.fontSize = textPanel.fontSize * 0.975f;
                textPanel.objectText = "Plasma Cannon";
                textPanel.textCentered = false;
                textPanel.textCenteredVert = true;
                textPanel.textColor = new Color(237, 217, 127, 255);
                currentUpgrade.mouseOverInfo.interfaceObjects.Add(textPanel);

                textPanel = new InterfacePanel();
                textPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .125f, 4f / 10, .875f, .5f, "MM\\BlankPanel", currentUpgrade.mouseOverInfo, this.controller);
                textPanel.visible = true;
                textPanel.hasText = true;
                textPanel.fontSize = 0.75f * textPanel.fontSize;
                textPanel.objectText = "-anti frigate turret";
                textPanel.textCentered = false;
                textPanel.textCenteredVert = true;
                textPanel.fontType = 2;
                currentUpgrade.mouseOverInfo.interfaceObjects.Add(textPanel);

                textPanel = new InterfacePanel();
                textPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .725f, .25f, .275f, .5f, "MM\\BlankPanel", currentUpgrade.mouseOverInfo, this.controller);
                textPanel.visible = true;
                textPanel.hasText = true;
                textPanel.fontSize = 0.8f * textPanel.fontSize;
                textPanel.objectText = "-cost: 1000";
                textPanel.textCentered = false;
                textPanel.textCenteredVert = true;
                currentUpgrade.mouseOverInfo.interfaceObjects.Add(textPanel);

                tabPanel2.interfaceObjects.Add(currentUpgrade.mouseOverInfo);

                tabPanel2.interfaceObjects.Add(currentUpgrade);

            }

            // The upgrade content panel joins the tab container only after its optional upgrade
            // buttons are in place.
            upgradeTabs.interfaceObjects.Add(tabPanel2);

            // The tab button is linked to the content panel it controls and then registered in
            // tabButtons. The tab container keeps its tab list separately from its general child
            // list.
            mainUpgradeTab.tabPanel = tabPanel2;
            upgradeTabs.interfaceObjects.Add(mainUpgradeTab);
            mainUpgradeTab.tabPanel = tabPanel2;
            upgradeTabs.tabButtons.Add(mainUpgradeTab);


            //next tab which allows us to sell
            InterfaceUnitButton sellAll = new InterfaceUnitButton();
            // Sell-all button at 0.85 across, 0.15 wide and 0.4 tall. This is the same box as the
            // sell tab below, and it is added to the container before the sell tab.
            sellAll.Init("Game", "sellAllSections", content, GraphicsDevice, Sw, Sh, 85f / 100, 0, .15f, .4f, "MM\\BlankPanel", upgradeTabs, this.controller);
            sellAll.InitButton("UnitP\\PortraitButtonDown", content);
            sellAll.visible = true;

            upgradeTabs.interfaceObjects.Add(sellAll);


            InterfaceTabButton sellTab = new InterfaceTabButton();
            // Sell tab in the top-right corner: 0.85 to 1.0 across, 0.4 tall, using a blank
            // portrait image with a "$" label.
            sellTab.Init("Game", "sellUpgradeTab", content, GraphicsDevice, Sw, Sh, 85f / 100, 0, .15f, .4f, "UnitP\\BlankPortrait", upgradeTabs, currentController);
            sellTab.InitButton("UnitP\\PortraitButtonDown", content);
            sellTab.parentPanel = upgradeTabs;
            sellTab.visible = true;
            sellTab.hasText = true;
            // The "$" uses double the base font size and its own darker gold colour, centred on
            // both axes.
            sellTab.fontSize = 2 * sellTab.fontSize;
            sellTab.objectText = "$";
            sellTab.textCentered = true;
            sellTab.textCenteredVert = true;
            sellTab.textColor = new Color(220, 180, 0, 255);
            // The sell tab starts released, so the upgrade tab is the selected one when the entry
            // is built.
            sellTab.buttonDown = false;
            upgradeTabs.interfaceObjects.Add(sellTab);

            // A new, empty content panel for the sell tab, with the same geometry and dark
            // background as the upgrade tab's panel. Reassigning the local variable leaves the
            // upgrade tab pointing at its own panel.
            tabPanel2 = new InterfacePanel();
            tabPanel2.Init("Game", "buildingCommands2", content, GraphicsDevice, Sw, Sh, 0f, .4f, 1, .6f, "MM\\MenuPanel3Dark", upgradeTabs, currentController);
            tabPanel2.visible = false;

            upgradeTabs.interfaceObjects.Add(tabPanel2);
            // The sell tab is linked to its panel and registered as the second entry in
            // tabButtons, after the upgrade tab.
            sellTab.tabPanel = tabPanel2;
            upgradeTabs.interfaceObjects.Add(sellTab);
            sellTab.tabPanel = tabPanel2;
            upgradeTabs.tabButtons.Add(sellTab);

            // The finished tab container is attached under the portrait, so it is stored in the
            // portrait's child tree.
            unit.interfaceObjects.Add(upgradeTabs);
            // Adding the portrait to this panel comes last, after every descendant has been built
            // and attached.
            this.interfaceObjects.Add(unit);

        }
        
    }
}
