/*
 * Builds, for one upgradable unit, a clickable portrait in the units scroll list, plus a hover
 * tooltip and an extended panel of upgrade tabs. Each widget is created with Init, has its text
 * and style fields set, and is then placed in some parent's interfaceObjects list. The widget tree
 * is formed by those Add calls, not by the parent passed to Init. The tab panel holds five tabs: a
 * title tab with the unit's name, description and a three-piece section diagram; tabs of part
 * upgrades for the front, weapons and engine; and a "$" tab of sell buttons. Each tab is linked to
 * its content panel through tabPanel and listed in tabButtons, and only the portrait and its
 * tooltip are added to this panel's own list.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using Steamworks;

namespace EmpyreanFrontier
{
    public partial class UnitsPanel : InterfaceObject
    {
        /// <summary>
        /// Creates and attaches the whole portrait tree in one pass; the only entries it adds to
        /// this.interfaceObjects are the portrait's tooltip first and the portrait itself last.
        /// unitFullName appears twice, as the tooltip heading and as the title tab heading.
        /// mouseOverDescription fills the tooltip body and unitPortraitDescription fills the title
        /// tab's description. unitDescriptionBackground serves only as the layout parent of the tab
        /// panel. content, GraphicsDevice, Sw and Sh are passed unchanged to every Init call.
        /// </summary>
        public void InitUpgradableUnitPortrait(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController, InterfaceObject unitDescriptionBackground, string unitFullName, string mouseOverDescription, string unitPortraitDescription)
        {
            InterfaceUnitButton upgradableUnitPortrait = new InterfaceUnitButton();
            InterfacePanel tempPanel = new InterfacePanel();
            InterfacePanel tempPanel3 = new InterfacePanel();

            upgradableUnitPortrait = new InterfaceUnitButton();
            // The portrait is laid out at offset 0,0 with a fixed size of 0.15 by 0.35 under the
            // "Game" interface name. InitButton then gives it the pressed-state texture that most
            // buttons and tabs in this method share.
            upgradableUnitPortrait.Init("Game", currentName, content, GraphicsDevice, Sw, Sh, 0, 0, 0.15, 0.35, filename, this, currentController);
            upgradableUnitPortrait.InitButton("UnitP\\PortraitButtonDown", content);
            upgradableUnitPortrait.visible = true;
            // The portrait and its number overlay are the only widgets here linked to
            // unitsScrollPanel. The tooltip, tab panel, sections and part buttons carry no scroll
            // link.
            upgradableUnitPortrait.hasParentScrollPanel = true;
            upgradableUnitPortrait.parentScrollPanel = unitsScrollPanel;

            // Tooltip strip for the portrait, laid out against this panel. It starts at y -0.25
            // with height 0.25, so it ends exactly at 0, directly above this panel's top edge, and
            // spans the full width 1.0. It is created hidden.
            upgradableUnitPortrait.mouseOverInfo = new InterfacePanel();
            upgradableUnitPortrait.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelRight", this, currentController);
            upgradableUnitPortrait.mouseOverInfo.visible = false;

            // Tooltip heading: the unit's full name, left-aligned, at 0.975 of the font size that
            // Init set. It uses the gold colour (237, 217, 127) that the part names below also
            // use. It starts at x 0.3 with width 0.75, so it reaches 1.05 of the tooltip's width.
            tempPanel = new InterfacePanel();
            tempPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.3, 0, 0.75, 1.1, "MM\\BlankPanel", upgradableUnitPortrait.mouseOverInfo, currentController);
            tempPanel.visible = true;
            tempPanel.hasText = true;
            tempPanel.fontSize *= 0.975f;
            tempPanel.objectText = unitFullName;
            tempPanel.textCentered = false;
            tempPanel.textColor = new Color(237, 217, 127, 255);
            upgradableUnitPortrait.mouseOverInfo.interfaceObjects.Add(tempPanel);

            // Tooltip body, starting halfway down at y 0.5, at 75% size in font type 2. Every
            // description line in the tabs uses this same size and font type.
            tempPanel = new InterfacePanel();
            tempPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.325, 0.5, 0.9, 0.7, "MM\\BlankPanel", upgradableUnitPortrait.mouseOverInfo, currentController);
            tempPanel.visible = true;
            tempPanel.hasText = true;
            tempPanel.fontSize *= 0.75f;
            tempPanel.objectText = mouseOverDescription;
            tempPanel.textCentered = false;
            tempPanel.fontType = 2;
            upgradableUnitPortrait.mouseOverInfo.interfaceObjects.Add(tempPanel);

            // The tooltip is stored in this panel's list rather than in the portrait's children.
            // It is added here, before the portrait joins the same list at the end of the method,
            // so it comes first in that list.
            this.interfaceObjects.Add(upgradableUnitPortrait.mouseOverInfo);

            // Number overlay: a child of the portrait filling its bottom-right quarter (offset
            // 0.5,0.5, size 0.5 by 0.5), with text centred both ways. It is named "unitNumber" and
            // starts with a single space as its text.
            tempPanel3 = new InterfacePanel();
            tempPanel3.Init("Game", "unitNumber", content, GraphicsDevice, Sw, Sh, 0.5, 0.5, 0.5, 0.5, "MM\\BlankPanel", upgradableUnitPortrait, currentController);
            tempPanel3.visible = true;
            tempPanel3.hasText = true;
            tempPanel3.fontSize *= 1f;
            tempPanel3.objectText = " ";
            tempPanel3.textCentered = true;
            tempPanel3.textCenteredVert = true;
            tempPanel3.hasParentScrollPanel = true;
            tempPanel3.parentScrollPanel = unitsScrollPanel;
            upgradableUnitPortrait.interfaceObjects.Add(tempPanel3);

            //Extended portraits panel

            InterfaceTabPanel unitTabs = new InterfaceTabPanel();
            // The tab panel is positioned against unitDescriptionBackground, inset 0.035 from its
            // left and 0.904 wide. It is stored among the portrait's children only at the end, so
            // its layout parent and its owning list differ.
            unitTabs.Init("Game", "upgradeTabs", content, GraphicsDevice, Sw, Sh, 0.035, 0, 0.904, 1.0, "MM\\MenuPanel3", unitDescriptionBackground, currentController);
            unitTabs.visible = true;
            unitTabs.resetWhenInvisible = true;

            // Title tab, at the left of the tab row from x 0 to 0.15, using the top 0.4 of the tab
            // panel's height. It is the only tab created with buttonDown true, so it starts
            // pressed while the other four start released. parentPanel points back to unitTabs, as
            // it does for every tab.
            InterfaceTabButton titleTab = new InterfaceTabButton();
            titleTab.Init("Game", "titleUpgradeTab", content, GraphicsDevice, Sw, Sh, 0, 0, 0.15, 0.4, "MM\\BlankPanel", unitTabs, currentController);
            titleTab.InitButton("UnitP\\PortraitButtonDown", content);
            titleTab.parentPanel = unitTabs;
            titleTab.visible = true;
            titleTab.buttonDown = true;
            unitTabs.interfaceObjects.Add(titleTab);

            // Content panel for the title tab. Every tab's content panel uses this same rectangle,
            // y 0.4 with height 0.6, filling the space from the bottom of the tab row at 0.4 down
            // to 1.0. Each one is created hidden and named "buildingCommands2".
            InterfacePanel customizeTabPanel = new InterfacePanel();
            customizeTabPanel.Init("Game", "buildingCommands2", content, GraphicsDevice, Sw, Sh, 0, 0.4, 1.0, 0.6, "MM\\MenuPanel3Dark", unitTabs, currentController);
            customizeTabPanel.visible = false;

            // Unit title in the top-left of the content panel (x 0.05, y 0.1, 0.25 by 0.35), gold
            // and vertically centred.
            tempPanel = new InterfacePanel();
            tempPanel.Init("Game", "unitTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.1, 0.25, 0.35, "MM\\BlankPanel", customizeTabPanel, currentController);
            tempPanel.visible = true;
            tempPanel.hasText = true;
            tempPanel.fontSize *= 0.975f;
            tempPanel.objectText = unitFullName;
            tempPanel.textCentered = false;
            tempPanel.textCenteredVert = true;
            tempPanel.textColor = new Color(237, 217, 127, 255);
            customizeTabPanel.interfaceObjects.Add(tempPanel);

            // Description column from x 0.15 to 0.5 and y 0.4 to 1.0, below the title. It uses the
            // 75% size and font type 2 of the other description texts.
            tempPanel = new InterfacePanel();
            tempPanel.Init("Game", "unitDescription", content, GraphicsDevice, Sw, Sh, 0.15, 0.4, 0.35f, 0.6, "MM\\BlankPanel", customizeTabPanel, currentController);
            tempPanel.visible = true;
            tempPanel.hasText = true;
            tempPanel.fontSize *= 0.75f;
            tempPanel.objectText = unitPortraitDescription;
            tempPanel.textCentered = false;
            tempPanel.fontType = 2;
            customizeTabPanel.interfaceObjects.Add(tempPanel);

            // A dark container for the section diagram, covering the right half of the title
            // content (x 0.5, width 0.5, full height). tempPanel now refers to this container, and
            // the three section buttons below are added to it through tempPanel. tempPanel must
            // therefore stay unchanged until the last section is attached.
            tempPanel = new InterfacePanel();
            tempPanel.Init("Game", "unitDescription", content, GraphicsDevice, Sw, Sh, 0.5, 0, 0.5, 1.0, "MM\\MenuPanel3Dark", customizeTabPanel, currentController);
            tempPanel.visible = true;
            customizeTabPanel.interfaceObjects.Add(tempPanel);

            //sections

            InterfaceUnitButton frontSection = new InterfaceUnitButton();
            // Front section, laid out in the container at x 0 with full height and width 0.5075.
            // It covers the left half and extends 0.0075 past the middle, where the left and right
            // pieces begin at 0.5.
            frontSection.Init("Game", "cruiserFront", content, GraphicsDevice, Sw, Sh, 0, 0, 0.5075, 1.0, "UnitP\\CruiserFront", tempPanel, controller);
            frontSection.InitButton("UnitP\\CruiserFrontDown", content);
            frontSection.visible = true;

            // Each section tooltip follows the portrait's pattern: laid out against this panel as
            // a hidden full-width strip above it. It holds one label at x 0.2, vertically centred,
            // at 1.05 times the Init font size and in the default colour.
            frontSection.mouseOverInfo = new InterfacePanel();
            frontSection.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelRight", this, controller);
            frontSection.mouseOverInfo.visible = false;

            InterfacePanel indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.20, 0, 0.7, 1.0, "MM\\BlankPanel", frontSection.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 1.05f;
            indicatorPanel.objectText = "Attack Front";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            frontSection.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            // The section tooltip goes into the title content panel's list, while its button goes
            // into the dark container. The tooltip therefore sits one level above its button in
            // the tree.
            customizeTabPanel.interfaceObjects.Add(frontSection.mouseOverInfo);

            tempPanel.interfaceObjects.Add(frontSection);

            // The variable frontSection is reused for the left section, which fills the
            // container's bottom-right quarter (offset 0.5,0.5, size 0.5 by 0.5).
            frontSection = new InterfaceUnitButton();
            frontSection.Init("Game", "cruiserLeft", content, GraphicsDevice, Sw, Sh, 0.5, 0.5, 0.5, 0.5, "UnitP\\CruiserLeft", tempPanel, controller);
            frontSection.InitButton("UnitP\\CruiserLeftDown", content);
            frontSection.visible = true;

            frontSection.mouseOverInfo = new InterfacePanel();
            frontSection.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelRight", this, controller);
            frontSection.mouseOverInfo.visible = false;

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.20, 0, 0.7, 1.0, "MM\\BlankPanel", frontSection.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 1.05f;
            indicatorPanel.objectText = "Attack Left";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            frontSection.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            customizeTabPanel.interfaceObjects.Add(frontSection.mouseOverInfo);

            tempPanel.interfaceObjects.Add(frontSection);

            // Right section, at offset 0.5,0 with size 0.5 by 0.5, directly above the left
            // section. Together with the front piece it tiles the container.
            frontSection = new InterfaceUnitButton();
            frontSection.Init("Game", "cruiserRight", content, GraphicsDevice, Sw, Sh, 0.5, 0, 0.5, 0.5, "UnitP\\CruiserRight", tempPanel, controller);
            frontSection.InitButton("UnitP\\CruiserRightDown", content);
            frontSection.visible = true;


            frontSection.mouseOverInfo = new InterfacePanel();
            frontSection.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelRight", this, controller);
            frontSection.mouseOverInfo.visible = false;

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.20, 0, 0.7, 1.0, "MM\\BlankPanel", frontSection.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 1.05f;
            indicatorPanel.objectText = "Attack Right";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            frontSection.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            customizeTabPanel.interfaceObjects.Add(frontSection.mouseOverInfo);

            tempPanel.interfaceObjects.Add(frontSection);

            //tabs

            unitTabs.interfaceObjects.Add(customizeTabPanel);

            // Every tab is finished in the same order: its content panel is added to unitTabs, the
            // tab's tabPanel is pointed at that panel, and the tab is listed in tabButtons. Both
            // titleTab and customizeTabPanel are reassigned for the next tab right after this, so
            // the link must be made before they change.
            titleTab.tabPanel = customizeTabPanel;
            unitTabs.interfaceObjects.Add(titleTab);

            titleTab.tabPanel = customizeTabPanel;
            // tabButtons gains one entry per tab, five in all: title, front, weapons, engine and
            // sell.
            unitTabs.tabButtons.Add(titleTab);

            // Front tab. The tab row is laid out as title 0 to 0.15, front 0.2 to 0.4, weapons 0.4
            // to 0.6, engine 0.6 to 0.8 and sell 0.85 to 1.0.
            titleTab = new InterfaceTabButton();
            titleTab.Init("Game", "frontUpgradeTab", content, GraphicsDevice, Sw, Sh, .2, 0, 0.2, 0.4, "UnitP\\Cruiser1FrontPortrait", unitTabs, currentController);
            titleTab.InitButton("UnitP\\PortraitButtonDown", content);
            titleTab.parentPanel = unitTabs;
            titleTab.visible = true;
            titleTab.buttonDown = false;
            unitTabs.interfaceObjects.Add(titleTab);

            customizeTabPanel = new InterfacePanel();
            customizeTabPanel.Init("Game", "buildingCommands2", content, GraphicsDevice, Sw, Sh, 0, 0.4, 1.0, 0.6, "MM\\MenuPanel3Dark", unitTabs, currentController);
            customizeTabPanel.visible = false;

            // Part buttons in the front, weapons and engine tabs all sit at y 0.1 with size 0.3 by
            // 0.8 in their content panel. Each has a name of its own and a matching portrait
            // texture. This one sits at x 0.05 and spans 0.05 to 0.35.
            InterfaceUnitButton partButton = new InterfaceUnitButton();
            partButton.Init("Game", "upgradeWaveTurret", content, GraphicsDevice, Sw, Sh, 0.05, 0.1, 0.3, 0.8, "UnitP\\CruiserHeavyGatlingPortrait", customizeTabPanel, controller);
            partButton.InitButton("UnitP\\PortraitButtonDown", content);
            partButton.visible = true;

            // Part tooltip: the same hidden strip above this panel, with three labels. The gold
            // name is at x 0.3 over the top half, the description at x 0.125 from y 0.4 to 0.9,
            // and the cost at x 0.725 from y 0.25 to 0.75. The cost label therefore spans the
            // right end of both other rows.
            partButton.mouseOverInfo = new InterfacePanel();
            partButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelRight", this, controller);
            partButton.mouseOverInfo.visible = false;

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.30, 0, 0.7, 0.5, "MM\\BlankPanel", partButton.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 0.975f;
            indicatorPanel.objectText = "Heavy Gatling Laser";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            indicatorPanel.textColor = new Color(237, 217, 127, 255);
            partButton.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.125, 0.40, 0.875, 0.5, "MM\\BlankPanel", partButton.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 0.75f;
            indicatorPanel.objectText = "-powerful rotating turret";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            indicatorPanel.fontType = 2;
            partButton.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            // The cost label text is a literal written into each part tooltip; every part in this
            // method shows "-cost: 1000". Nothing here computes it.
            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.725, 0.25, 0.275, 0.5, "MM\\BlankPanel", partButton.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 0.8f;
            indicatorPanel.objectText = "-cost: 1000";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            partButton.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            // The tooltip is added to the content panel before its button, so in that list each
            // part's tooltip comes just ahead of its button. The sell tab follows the same order.
            customizeTabPanel.interfaceObjects.Add(partButton.mouseOverInfo);


            customizeTabPanel.interfaceObjects.Add(partButton);

            partButton = new InterfaceUnitButton();
            // Second front part at x 0.35, spanning 0.35 to 0.65 and meeting the first part's
            // right edge exactly.
            partButton.Init("Game", "upgradeArtilleryCannon", content, GraphicsDevice, Sw, Sh, 0.35, 0.1, 0.3, 0.8, "UnitP\\CruiserArtilleryCannonPortrait", customizeTabPanel, controller);
            partButton.InitButton("UnitP\\PortraitButtonDown", content);
            partButton.visible = true;

            partButton.mouseOverInfo = new InterfacePanel();
            partButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelRight", this, controller);
            partButton.mouseOverInfo.visible = false;

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.30, 0, 0.7, 0.5, "MM\\BlankPanel", partButton.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 0.975f;
            indicatorPanel.objectText = "Long Range Cannon";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            indicatorPanel.textColor = new Color(237, 217, 127, 255);
            partButton.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.125, 0.40, 0.875, 0.5, "MM\\BlankPanel", partButton.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 0.75f;
            indicatorPanel.objectText = "-front facing artillery cannon";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            indicatorPanel.fontType = 2;
            partButton.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.725, 0.25, 0.275, 0.5, "MM\\BlankPanel", partButton.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 0.8f;
            indicatorPanel.objectText = "-cost: 1000";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            partButton.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            customizeTabPanel.interfaceObjects.Add(partButton.mouseOverInfo);

            customizeTabPanel.interfaceObjects.Add(partButton);

            // The front tab's content is now complete and is attached and linked in the same order
            // as the title tab's.
            unitTabs.interfaceObjects.Add(customizeTabPanel);

            titleTab.tabPanel = customizeTabPanel;
            unitTabs.interfaceObjects.Add(titleTab);

            titleTab.tabPanel = customizeTabPanel;
            unitTabs.tabButtons.Add(titleTab);

            titleTab = new InterfaceTabButton();
            // Weapons tab at x 0.4. Its content panel gets three parts at x 0.05, 0.35 and 0.65,
            // which fill 0.05 to 0.95 without gaps.
            titleTab.Init("Game", "weaponUpgradeTab", content, GraphicsDevice, Sw, Sh, 0.4, 0, 0.2, 0.4, "UnitP\\Cruiser1WeaponsPortrait", unitTabs, currentController);
            titleTab.InitButton("UnitP\\PortraitButtonDown", content);
            titleTab.parentPanel = unitTabs;
            titleTab.visible = true;
            titleTab.buttonDown = false;
            unitTabs.interfaceObjects.Add(titleTab);

            customizeTabPanel = new InterfacePanel();
            customizeTabPanel.Init("Game", "buildingCommands2", content, GraphicsDevice, Sw, Sh, 0, 0.4, 1.0, 0.6, "MM\\MenuPanel3Dark", unitTabs, currentController);
            customizeTabPanel.visible = false;

            partButton = new InterfaceUnitButton();
            partButton.Init("Game", "upgradeGatlingTurret", content, GraphicsDevice, Sw, Sh, 0.05, 0.1, 0.3, 0.8, "UnitP\\CruiserGatlingPortrait", customizeTabPanel, controller);
            partButton.InitButton("UnitP\\PortraitButtonDown", content);
            partButton.visible = true;

            partButton.mouseOverInfo = new InterfacePanel();
            partButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelRight", this, controller);
            partButton.mouseOverInfo.visible = false;

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.30, 0, 0.7, 0.5, "MM\\BlankPanel", partButton.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 0.975f;
            indicatorPanel.objectText = "Side Gatling Laser";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            indicatorPanel.textColor = new Color(237, 217, 127, 255);
            partButton.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.125, 0.40, 0.875, 0.5, "MM\\BlankPanel", partButton.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 0.75f;
            indicatorPanel.objectText = "-strong vs fighters";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            indicatorPanel.fontType = 2;
            partButton.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.725, 0.25, 0.275, 0.5, "MM\\BlankPanel", partButton.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 0.8f;
            indicatorPanel.objectText = "-cost: 1000";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            partButton.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            customizeTabPanel.interfaceObjects.Add(partButton.mouseOverInfo);

            customizeTabPanel.interfaceObjects.Add(partButton);

            partButton = new InterfaceUnitButton();
            // Middle weapons part, spanning 0.35 to 0.65.
            partButton.Init("Game", "upgradePlasmaTurret", content, GraphicsDevice, Sw, Sh, 0.35, 0.1, 0.3, 0.8, "UnitP\\CruiserPlasmaPortrait", customizeTabPanel, controller);
            partButton.InitButton("UnitP\\PortraitButtonDown", content);
            partButton.visible = true;

            partButton.mouseOverInfo = new InterfacePanel();
            partButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelRight", this, controller);
            partButton.mouseOverInfo.visible = false;

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.30, 0, 0.7, 0.5, "MM\\BlankPanel", partButton.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 0.975f;
            indicatorPanel.objectText = "Side Plasma Cannon";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            indicatorPanel.textColor = new Color(237, 217, 127, 255);
            partButton.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.125, 0.40, 0.875, 0.5, "MM\\BlankPanel", partButton.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 0.75f;
            indicatorPanel.objectText = "-strong vs frigates";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            indicatorPanel.fontType = 2;
            partButton.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.725, 0.25, 0.275, 0.5, "MM\\BlankPanel", partButton.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 0.8f;
            indicatorPanel.objectText = "-cost: 1000";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            partButton.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            customizeTabPanel.interfaceObjects.Add(partButton.mouseOverInfo);

            customizeTabPanel.interfaceObjects.Add(partButton);

            partButton = new InterfaceUnitButton();
            // Third weapons part, spanning 0.65 to 0.95.
            partButton.Init("Game", "upgradeHangarBay", content, GraphicsDevice, Sw, Sh, 0.65, 0.1, 0.3, 0.8, "UnitP\\CruiserHangarPortrait", customizeTabPanel, controller);
            partButton.InitButton("UnitP\\PortraitButtonDown", content);
            partButton.visible = true;

            partButton.mouseOverInfo = new InterfacePanel();
            partButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelRight", this, controller);
            partButton.mouseOverInfo.visible = false;

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.30, 0, 0.7, 0.5, "MM\\BlankPanel", partButton.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 0.975f;
            indicatorPanel.objectText = "Hangar Bay";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            indicatorPanel.textColor = new Color(237, 217, 127, 255);
            partButton.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.125, 0.40, 0.875, 0.5, "MM\\BlankPanel", partButton.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 0.75f;
            indicatorPanel.objectText = "-launches attack drones";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            indicatorPanel.fontType = 2;
            partButton.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.725, 0.25, 0.275, 0.5, "MM\\BlankPanel", partButton.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 0.8f;
            indicatorPanel.objectText = "-cost: 1000";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            partButton.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            customizeTabPanel.interfaceObjects.Add(partButton.mouseOverInfo);

            customizeTabPanel.interfaceObjects.Add(partButton);

            // The weapons content is attached and linked to the weapons tab.
            unitTabs.interfaceObjects.Add(customizeTabPanel);

            titleTab.tabPanel = customizeTabPanel;
            unitTabs.interfaceObjects.Add(titleTab);

            titleTab.tabPanel = customizeTabPanel;
            unitTabs.tabButtons.Add(titleTab);

            titleTab = new InterfaceTabButton();
            // Engine tab at x 0.6. Its content panel has two parts, at x 0.05 and 0.65, which
            // leaves 0.35 to 0.65 empty.
            titleTab.Init("Game", "engineUpgradeTab", content, GraphicsDevice, Sw, Sh, 0.6, 0, 0.2, 0.4, "UnitP\\Cruiser1EnginePortrait", unitTabs, currentController);
            titleTab.InitButton("UnitP\\PortraitButtonDown", content);
            titleTab.parentPanel = unitTabs;
            titleTab.visible = true;
            titleTab.buttonDown = false;
            unitTabs.interfaceObjects.Add(titleTab);

            customizeTabPanel = new InterfacePanel();
            customizeTabPanel.Init("Game", "buildingCommands2", content, GraphicsDevice, Sw, Sh, 0, 0.4, 1.0, 0.6, "MM\\MenuPanel3Dark", unitTabs, currentController);
            customizeTabPanel.visible = false;

            partButton = new InterfaceUnitButton();
            partButton.Init("Game", "upgradeBooster", content, GraphicsDevice, Sw, Sh, 0.05, 0.1, 0.3, 0.8, "UnitP\\CruiserBoosterPortrait", customizeTabPanel, controller);
            partButton.InitButton("UnitP\\PortraitButtonDown", content);
            partButton.visible = true;

            partButton.mouseOverInfo = new InterfacePanel();
            partButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelRight", this, controller);
            partButton.mouseOverInfo.visible = false;

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.30, 0, 0.7, 0.5, "MM\\BlankPanel", partButton.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 0.975f;
            indicatorPanel.objectText = "Ion Injectors";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            indicatorPanel.textColor = new Color(237, 217, 127, 255);
            partButton.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.125, 0.40, 0.875, 0.5, "MM\\BlankPanel", partButton.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 0.75f;
            indicatorPanel.objectText = "-temporary speed boost";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            indicatorPanel.fontType = 2;
            partButton.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.725, 0.25, 0.275, 0.5, "MM\\BlankPanel", partButton.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 0.8f;
            indicatorPanel.objectText = "-cost: 1000";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            partButton.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            customizeTabPanel.interfaceObjects.Add(partButton.mouseOverInfo);

            customizeTabPanel.interfaceObjects.Add(partButton);

            partButton = new InterfaceUnitButton();
            // Second engine part, at 0.65 to 0.95, the same slot the third weapons part uses.
            partButton.Init("Game", "upgradeRadarDish", content, GraphicsDevice, Sw, Sh, 0.65, 0.1, 0.3, 0.8, "UnitP\\CruiserScannerPortrait", customizeTabPanel, controller);
            partButton.InitButton("UnitP\\PortraitButtonDown", content);
            partButton.visible = true;

            partButton.mouseOverInfo = new InterfacePanel();
            partButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelRight", this, controller);
            partButton.mouseOverInfo.visible = false;

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.30, 0, 0.7, 0.5, "MM\\BlankPanel", partButton.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 0.975f;
            indicatorPanel.objectText = "Long Range Scanners";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            indicatorPanel.textColor = new Color(237, 217, 127, 255);
            partButton.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.125, 0.40, 0.875, 0.5, "MM\\BlankPanel", partButton.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 0.75f;
            indicatorPanel.objectText = "-increases range by 20%";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            indicatorPanel.fontType = 2;
            partButton.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.725, 0.25, 0.275, 0.5, "MM\\BlankPanel", partButton.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 0.8f;
            indicatorPanel.objectText = "-cost: 1000";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            partButton.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            customizeTabPanel.interfaceObjects.Add(partButton.mouseOverInfo);


            customizeTabPanel.interfaceObjects.Add(partButton);

            // The engine content is attached and linked to the engine tab.
            unitTabs.interfaceObjects.Add(customizeTabPanel);

            titleTab.tabPanel = customizeTabPanel;
            unitTabs.interfaceObjects.Add(titleTab);

            titleTab.tabPanel = customizeTabPanel;
            unitTabs.tabButtons.Add(titleTab);

            partButton = new InterfaceUnitButton();
            // A button named "sellAllSections" placed straight on unitTabs, in the rectangle the
            // "$" tab uses (x 0.85, 0.15 by 0.4). It has a blank texture and no tooltip. It is
            // added before the "$" tab and shares its name with the first button inside the sell
            // tab.
            partButton.Init("Game", "sellAllSections", content, GraphicsDevice, Sw, Sh, 0.85, 0, 0.15, 0.4, "MM\\BlankPanel", unitTabs, controller);
            partButton.InitButton("UnitP\\PortraitButtonDown", content);
            partButton.visible = true;
            

            unitTabs.interfaceObjects.Add(partButton);

            titleTab = new InterfaceTabButton();
            // Sell tab: a blank portrait texture showing "$" at twice the Init font size, centred
            // both ways. Its darker gold (220, 180, 0) differs from the heading colour.
            titleTab.Init("Game", "sellUpgradeTab", content, GraphicsDevice, Sw, Sh, 0.85, 0, 0.15, 0.4, "UnitP\\BlankPortrait", unitTabs, currentController);
            titleTab.InitButton("UnitP\\PortraitButtonDown", content);
            titleTab.parentPanel = unitTabs;
            titleTab.visible = true;
            titleTab.hasText = true;
            titleTab.fontSize *= 2;
            titleTab.objectText = "$";
            titleTab.textCentered = true;
            titleTab.textCenteredVert = true;
            titleTab.textColor = new Color(220, 180, 0, 255);
            titleTab.buttonDown = false;
            unitTabs.interfaceObjects.Add(titleTab);

            customizeTabPanel = new InterfacePanel();
            // Content panel for the sell tab, with the same rectangle and hidden start as the
            // other tab panels.
            customizeTabPanel.Init("Game", "buildingCommands2", content, GraphicsDevice, Sw, Sh, 0, 0.4, 1.0, 0.6, "MM\\MenuPanel3Dark", unitTabs, currentController);
            customizeTabPanel.visible = false;

            InterfaceUnitButton sellPanel = new InterfaceUnitButton();
            // Four sell buttons across the panel. Sell-all is narrower, spanning 0.05 to 0.225.
            // The front, weapons and engine buttons follow at 0.275 to 0.5, 0.5 to 0.725 and 0.725
            // to 0.95. Each section button reuses the image of the matching tab.
            sellPanel.Init("Game", "sellAllSections", content, GraphicsDevice, Sw, Sh, 0.05, 0.1, 0.175, 0.8, "UnitP\\Cruiser1Portrait", customizeTabPanel, controller);
            sellPanel.InitButton("UnitP\\PortraitButtonDown", content);
            sellPanel.visible = true;

            // Sell tooltips have a single label at the unchanged Init font size, like the section
            // tooltips.
            sellPanel.mouseOverInfo = new InterfacePanel();
            sellPanel.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelRight", this, controller);
            sellPanel.mouseOverInfo.visible = false;

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.20, 0, 0.7, 1.0, "MM\\BlankPanel", sellPanel.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 1f;
            indicatorPanel.objectText = "Sell in all Sections";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            sellPanel.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            customizeTabPanel.interfaceObjects.Add(sellPanel.mouseOverInfo);


            customizeTabPanel.interfaceObjects.Add(sellPanel);

            sellPanel = new InterfaceUnitButton();
            // Sell button for the front section, using the front tab's image.
            sellPanel.Init("Game", "sellFrontSection", content, GraphicsDevice, Sw, Sh, 0.275, 0.10, 0.225, 0.8, "UnitP\\Cruiser1FrontPortrait", customizeTabPanel, controller);
            sellPanel.InitButton("UnitP\\PortraitButtonDown", content);
            sellPanel.visible = true;

            sellPanel.mouseOverInfo = new InterfacePanel();
            sellPanel.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelRight", this, controller);
            sellPanel.mouseOverInfo.visible = false;

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.20, 0, 0.7, 1.0, "MM\\BlankPanel", sellPanel.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 1f;
            indicatorPanel.objectText = "Sell in front Section";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            sellPanel.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            customizeTabPanel.interfaceObjects.Add(sellPanel.mouseOverInfo);


            customizeTabPanel.interfaceObjects.Add(sellPanel);

            sellPanel = new InterfaceUnitButton();
            // Sell button for the weapons section, starting where the front one ends at 0.5.
            sellPanel.Init("Game", "sellWeaponSection", content, GraphicsDevice, Sw, Sh, 0.5, 0.10, 0.225, 0.8, "UnitP\\Cruiser1WeaponsPortrait", customizeTabPanel, controller);
            sellPanel.InitButton("UnitP\\PortraitButtonDown", content);
            sellPanel.visible = true;

            sellPanel.mouseOverInfo = new InterfacePanel();
            sellPanel.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelRight", this, controller);
            sellPanel.mouseOverInfo.visible = false;

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.20, 0, 0.7, 1.0, "MM\\BlankPanel", sellPanel.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 1f;
            indicatorPanel.objectText = "Sell in weapons Section";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            sellPanel.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            customizeTabPanel.interfaceObjects.Add(sellPanel.mouseOverInfo);


            customizeTabPanel.interfaceObjects.Add(sellPanel);

            sellPanel = new InterfaceUnitButton();
            // Sell button for the engine section, ending at 0.95.
            sellPanel.Init("Game", "sellEngineSection", content, GraphicsDevice, Sw, Sh, 0.725, 0.10, 0.225, 0.8, "UnitP\\Cruiser1EnginePortrait", customizeTabPanel, controller);
            sellPanel.InitButton("UnitP\\PortraitButtonDown", content);
            sellPanel.visible = true;

            sellPanel.mouseOverInfo = new InterfacePanel();
            sellPanel.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelRight", this, controller);
            sellPanel.mouseOverInfo.visible = false;

            indicatorPanel = new InterfacePanel();
            indicatorPanel.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.20, 0, 0.7, 1.0, "MM\\BlankPanel", sellPanel.mouseOverInfo, controller);
            indicatorPanel.visible = true;
            indicatorPanel.hasText = true;
            indicatorPanel.fontSize *= 1f;
            indicatorPanel.objectText = "Sell in engine Section";
            indicatorPanel.textCentered = false;
            indicatorPanel.textCenteredVert = true;
            sellPanel.mouseOverInfo.interfaceObjects.Add(indicatorPanel);

            customizeTabPanel.interfaceObjects.Add(sellPanel.mouseOverInfo);


            customizeTabPanel.interfaceObjects.Add(sellPanel);

            // The sell content is attached and linked to the "$" tab, completing all five tabs.
            unitTabs.interfaceObjects.Add(customizeTabPanel);

            titleTab.tabPanel = customizeTabPanel;
            unitTabs.interfaceObjects.Add(titleTab);

            titleTab.tabPanel = customizeTabPanel;
            unitTabs.tabButtons.Add(titleTab);

            // Only now does the finished tab panel become a child of the portrait; until here only
            // the local variable refers to it.
            upgradableUnitPortrait.interfaceObjects.Add(unitTabs);

            // The portrait joins this panel's list last, after its tooltip. Its number overlay and
            // the whole tab tree are already attached beneath it.
            this.interfaceObjects.Add(upgradableUnitPortrait);
        }
    }
}
