/*
 * Builds, in one call, the complete widget tree for one upgradable unit portrait: a portrait
 * button with a hover tooltip and a number overlay, plus a tab panel holding a title tab, three
 * upgrade tabs and a sell tab, each tied to its own content panel. Every widget follows the same
 * steps: it is created with new, set up through Init (and InitButton when clickable), given its
 * flags and text, and appended to its container's interfaceObjects list. Each child is finished
 * before its parent is attached, and the portrait button joins this panel last. The four doubles
 * after Sw and Sh in each Init call follow the order of this method's own percentOffset and
 * percentSize parameters: offset x, offset y, width, height, relative to the parent passed in that
 * call.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public partial class UnitsPanel :InterfaceObject
    {
        /// <summary>
        /// Result is a side effect on this panel's interfaceObjects, which gains two entries: the
        /// portrait tooltip and then the portrait button. Every other widget hangs beneath those
        /// two. currentName names the portrait button and filename is its texture. unitFullName is
        /// shown twice, in the tooltip title and on the title tab. mouseOverDescription fills the
        /// tooltip body and unitPortraitDescription fills the title tab's text. Each call appends a
        /// fresh portrait, and nothing here removes one built by an earlier call.
        /// </summary>
        public void InitUpgradableUnitPortraitU(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController,InterfaceObject unitDescriptionBackground, string unitFullName,string mouseOverDescription, string unitPortraitDescription)
        {
            //First Portrait
            InterfaceUnitButton pb1 = new InterfaceUnitButton();
            InterfacePanel mip = new InterfacePanel();
            InterfacePanel pp = new InterfacePanel();


            // The portrait button sits at offset 0,0 in this panel, takes 15% of the width and 35%
            // of the height, and draws the caller's texture. InitButton on the next line gives it
            // its pressed texture.
            pb1 = new InterfaceUnitButton();
            pb1.Init("Game", currentName, content, GraphicsDevice, Sw, Sh, 0, 0, 0.15, 0.35, filename, this, currentController);
            pb1.InitButton("UnitP\\PortraitButtonDown", content);
            pb1.visible = true;
            // These two lines link the button to the class's unitsScrollPanel field. The number
            // overlay below gets the same link; the tooltip and the tab panel do not.
            pb1.hasParentScrollPanel = true;
            pb1.parentScrollPanel = unitsScrollPanel;
            // The tooltip is its own panel, passed this panel as Init parent rather than the
            // button. Its rectangle is offset 0,-0.25 with size 1×0.25: a full-width strip
            // covering -0.25 to 0 vertically, so it sits just above its parent's top edge. It
            // starts hidden, and it is added to this panel's list only after its two text lines
            // are in it.
            pb1.mouseOverInfo = new InterfacePanel();
            pb1.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1, 0.25, "MM\\MenuMouseOverPanelRight", this, currentController);
            pb1.mouseOverInfo.visible = false;
            mip = new InterfacePanel();
            // The name line starts 30% in and is 0.75 wide and 1.1 high. It therefore runs past
            // the strip's right edge (0.3 + 0.75 = 1.05) and its bottom. The text is the unit's
            // full name, left aligned, in the RGBA 237,217,127 colour that every tooltip title in
            // this method uses.
            mip.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.3, 0, 0.75, 1.1, "MM\\BlankPanel", pb1.mouseOverInfo, currentController);
            mip.visible = true;
            mip.hasText = true;
            mip.fontSize *= 0.975f;
            mip.objectText = unitFullName;
            mip.textCentered = false;
            mip.textColor = new Color(237, 217, 127, 255);
            pb1.mouseOverInfo.interfaceObjects.Add(mip);

            mip = new InterfacePanel();
            // The description line starts halfway down the strip and is 0.9×0.7, so it reaches 0.5
            // + 0.7 = 1.2, below the strip. It uses fontType 2, like every description line in the
            // upgrade tooltips further down.
            mip.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.325, 0.5, 0.9, 0.7, "MM\\BlankPanel", pb1.mouseOverInfo, currentController);
            mip.visible = true;
            mip.hasText = true;
            mip.fontSize *= 0.75f;
            mip.objectText = mouseOverDescription;
            mip.textCentered = false;
            mip.fontType = 2;
            pb1.mouseOverInfo.interfaceObjects.Add(mip);
            // The tooltip goes into this panel's list, not into pb1's children. The button's own
            // list ends up holding only the number overlay and the tab panel.
            interfaceObjects.Add(pb1.mouseOverInfo);

            pp = new InterfacePanel();
            // The overlay covers the portrait's lower-right quarter (offset 0.5,0.5, size
            // 0.5×0.5), with text centred both ways. Its text starts as a single space, and the 1f
            // factor leaves the font size unchanged.
            pp.Init("Game", "unitNumber", content, GraphicsDevice, Sw, Sh, 0.5, 0.5, 0.5, 0.5, "MM\\BlankPanel", pb1, currentController);
            pp.visible = true;
            pp.hasText = true;
            pp.fontSize *= 1f;
            pp.objectText = " ";
            pp.textCentered = true;
            pp.textCenteredVert = true;
            pp.hasParentScrollPanel = true;
            pp.parentScrollPanel = unitsScrollPanel;
            pb1.interfaceObjects.Add(pp);


            // Init gets unitDescriptionBackground as parent, so the rectangle 0.035,0 with size
            // 0.904×1 is measured against that background. The panel object itself is added to
            // pb1's children only at the very end. resetWhenInvisible is switched on; its effect
            // lives in InterfaceTabPanel.
            InterfaceTabPanel tp = new InterfaceTabPanel();
            tp.Init("Game", "upgradeTabs", content, GraphicsDevice, Sw, Sh, 0.035, 0, 0.904, 1, "MM\\MenuPanel3", unitDescriptionBackground, currentController);
            tp.visible = true;
            tp.resetWhenInvisible = true;

            // The title tab sits at the left of the tab row, 0.15 wide and 0.4 high, with a blank
            // face. It is the only tab whose buttonDown starts true; the four later tabs start
            // false.
            InterfaceTabButton t1 = new InterfaceTabButton();
            t1.Init("Game", "titleUpgradeTab", content, GraphicsDevice, Sw, Sh, 0, 0, 0.15, 0.4, "MM\\BlankPanel", tp, currentController);
            t1.InitButton("UnitP\\PortraitButtonDown", content);
            t1.parentPanel = tp;
            t1.visible = true;
            t1.buttonDown = true;
            tp.interfaceObjects.Add(t1);

            // This is the title tab's content area, full width below the tab row. It starts at y
            // 0.4 and is 0.6 high, so 0.4 + 0.6 fills the tab panel. All five content panels use
            // this same rectangle and texture and all start hidden, so they overlap exactly.
            InterfacePanel bc1 = new InterfacePanel();
            bc1.Init("Game", "buildingCommands2", content, GraphicsDevice, Sw, Sh, 0, 0.4, 1, 0.6, "MM\\MenuPanel3Dark", tp, currentController);
            bc1.visible = false;

            pp = new InterfacePanel();
            // The unit's name reappears at the top left of the content area (0.05,0.1, size
            // 0.25×0.35). It uses the same title colour and is centred vertically.
            pp.Init("Game", "unitTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.1, 0.25, 0.35, "MM\\BlankPanel", bc1, currentController);
            pp.visible = true;
            pp.hasText = true;
            pp.fontSize *= 0.975f;
            pp.objectText = unitFullName;
            pp.textCentered = false;
            pp.textCenteredVert = true;
            pp.textColor = new Color(237, 217, 127, 255);
            bc1.interfaceObjects.Add(pp);
            pp = new InterfacePanel();
            // The portrait description sits below the name, spanning x 0.15 to 0.5 and y 0.4 to
            // 1.0. It stops exactly where the sections view on the right half begins.
            pp.Init("Game", "unitDescription", content, GraphicsDevice, Sw, Sh, 0.15, 0.4, 0.35f, 0.6, "MM\\BlankPanel", bc1, currentController);
            pp.visible = true;
            pp.hasText = true;
            pp.fontSize *= 0.75f;
            pp.objectText = unitPortraitDescription;
            pp.textCentered = false;
            pp.fontType = 2;
            bc1.interfaceObjects.Add(pp);

            //Sections view
            pp = new InterfacePanel();
            // The sections view is the right half of the title content (0.5,0, size 0.5×1) with
            // the darker texture. It shares the name string "unitDescription" with the text panel
            // above it.
            pp.Init("Game", "unitDescription", content, GraphicsDevice, Sw, Sh, 0.5, 0, 0.5, 1, "MM\\MenuPanel3Dark", bc1, currentController);
            pp.visible = true;
            bc1.interfaceObjects.Add(pp);

            // This part adds three clickable ship sections inside the sections view. The front
            // section fills the left side at width 0.5075, reaching 0.0075 past the middle, while
            // the other two split the right half vertically. The section buttons and their
            // tooltips are given the class's controller member, whereas the tabs and panels here
            // get currentController.
            InterfaceUnitButton ub = new InterfaceUnitButton();
            ub.Init("Game", "cruiserFront", content, GraphicsDevice, Sw, Sh, 0, 0, 0.5075, 1, "UnitP\\CruiserUFront",
                    pp, controller);
            ub.InitButton("UnitP\\CruiserUFrontDown", content);
            ub.visible = true;
            // Each section tooltip is the same above-the-parent strip as the portrait's, again
            // passed this panel as Init parent. Its single label (0.2,0, size 0.7×1) fills the
            // strip's height, so vertical centring puts the text mid-strip.
            ub.mouseOverInfo = new InterfacePanel();
            ub.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1, 0.25,
                                  "MM\\MenuMouseOverPanelRight", this, controller);
            ub.mouseOverInfo.visible = false;
            InterfacePanel mainfo2 = new InterfacePanel();
            mainfo2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.2, 0, 0.7, 1, "MM\\BlankPanel", ub.mouseOverInfo, controller);
            mainfo2.visible = true;
            mainfo2.hasText = true;
            mainfo2.fontSize *= 1.05f;
            mainfo2.objectText = "Attack Front";
            mainfo2.textCentered = false;
            mainfo2.textCenteredVert = true;
            ub.mouseOverInfo.interfaceObjects.Add(mainfo2);
            // The tooltip is stored in the title content panel's list, while its button goes one
            // level deeper into the sections view.
            bc1.interfaceObjects.Add(ub.mouseOverInfo);
            pp.interfaceObjects.Add(ub);
            // The left-section button takes the lower-right quarter of the sections view (0.5,0.5,
            // size 0.5×0.5).
            ub = new InterfaceUnitButton();
            ub.Init("Game", "cruiserLeft", content, GraphicsDevice, Sw, Sh, 0.5, 0.5, 0.5, 0.5, "UnitP\\CruiserULeft",
                    pp, controller);
            ub.InitButton("UnitP\\CruiserULeftDown", content);
            ub.visible = true;
            ub.mouseOverInfo = new InterfacePanel();
            ub.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1, 0.25,
                                  "MM\\MenuMouseOverPanelRight", this, controller);
            ub.mouseOverInfo.visible = false;
            mainfo2 = new InterfacePanel();
            mainfo2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.2, 0, 0.7, 1, "MM\\BlankPanel", ub.mouseOverInfo, controller);
            mainfo2.visible = true;
            mainfo2.hasText = true;
            mainfo2.fontSize *= 1.05f;
            mainfo2.objectText = "Attack Left";
            mainfo2.textCentered = false;
            mainfo2.textCenteredVert = true;
            ub.mouseOverInfo.interfaceObjects.Add(mainfo2);
            bc1.interfaceObjects.Add(ub.mouseOverInfo);
            pp.interfaceObjects.Add(ub);
            // The right-section button takes the upper-right quarter (0.5,0, size 0.5×0.5),
            // directly above the left-section button.
            ub = new InterfaceUnitButton();
            ub.Init("Game", "cruiserRight", content, GraphicsDevice, Sw, Sh, 0.5, 0, 0.5, 0.5, "UnitP\\CruiserURight",
                    pp, controller);
            ub.InitButton("UnitP\\CruiserURightDown", content);
            ub.visible = true;
            ub.mouseOverInfo = new InterfacePanel();
            ub.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1, 0.25,
                                  "MM\\MenuMouseOverPanelRight", this, controller);
            ub.mouseOverInfo.visible = false;
            mainfo2 = new InterfacePanel();
            mainfo2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.2, 0, 0.7, 1, "MM\\BlankPanel", ub.mouseOverInfo, controller);
            mainfo2.visible = true;
            mainfo2.hasText = true;
            mainfo2.fontSize *= 1.05f;
            mainfo2.objectText = "Attack Right";
            mainfo2.textCentered = false;
            mainfo2.textCenteredVert = true;
            ub.mouseOverInfo.interfaceObjects.Add(mainfo2);
            bc1.interfaceObjects.Add(ub.mouseOverInfo);
            pp.interfaceObjects.Add(ub);

            // Each tab is closed the same way: the content panel is added to the tab panel, and
            // tabPanel ties the tab button to that content panel. The same closing steps follow
            // each of the five tabs below.
            tp.interfaceObjects.Add(bc1);
            t1.tabPanel = bc1;
            tp.interfaceObjects.Add(t1);


            //Front Weapons Upgrade
            t1.tabPanel = bc1;
            // tabButtons is a separate list from interfaceObjects. It receives the tabs in
            // on-screen order: title, front, weapons, engine, sell, five in all. Each tab must be
            // registered before t1 is reassigned on the next line, because that local is reused
            // for every tab.
            tp.tabButtons.Add(t1);
            t1 = new InterfaceTabButton();
            // The front-weapons tab is 0.2 wide on the 0.4-high tab row. Across the row, tabs
            // start at x 0, 0.2, 0.4, 0.6 and 0.85. That leaves a 0.05 gap after the title tab
            // (which ends at 0.15) and after the engine tab (which ends at 0.8).
            t1.Init("Game", "frontUpgradeTab", content, GraphicsDevice, Sw, Sh, 0.2, 0, 0.2, 0.4, "UnitP\\CruiserUFrontPortrait", tp, currentController);
            t1.InitButton("UnitP\\PortraitButtonDown", content);
            t1.parentPanel = tp;
            t1.visible = true;
            t1.buttonDown = false;
            tp.interfaceObjects.Add(t1);

            // This is a new, hidden content panel for the front-weapons tab, with the same
            // rectangle as the title content.
            bc1 = new InterfacePanel();
            bc1.Init("Game", "buildingCommands2", content, GraphicsDevice, Sw, Sh, 0, 0.4, 1, 0.6, "MM\\MenuPanel3Dark", tp, currentController);
            bc1.visible = false;

            // Upgrade buttons are 0.3 wide and 0.8 high at y 0.1, leaving 0.1 above and below.
            // Their x slots are 0.05, 0.35 and 0.65; the third slot ends at 0.95, so the margins
            // match on both sides. This tab fills the first two slots.
            InterfaceUnitButton ubt2 = new InterfaceUnitButton();
            ubt2.Init("Game", "upgradeWaveTurret", content, GraphicsDevice, Sw, Sh, 0.05, 0.1, 0.3, 0.8, "UnitP\\CruiserUWPFRockets", bc1, controller);
            ubt2.InitButton("UnitP\\PortraitButtonDown", content);
            ubt2.visible = true;
            // Every upgrade tooltip has three lines. The title sits at 0.3,0 (size 0.7×0.5) in the
            // title colour. The description sits at 0.125,0.4 (size 0.875×0.5) in fontType 2. The
            // cost sits at 0.725,0.25 (size 0.275×0.5) and ends exactly at the right edge (0.725 +
            // 0.275 = 1). The cost region overlaps the lower half of the title region.
            ubt2.mouseOverInfo = new InterfacePanel();
            ubt2.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1, 0.25,
                                    "MM\\MenuMouseOverPanelRight", this, controller);
            ubt2.mouseOverInfo.visible = false;
            InterfacePanel mip2 = new InterfacePanel();
            mip2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.3, 0d, 0.7, 0.5, "MM\\BlankPanel", ubt2.mouseOverInfo, controller);
            mip2.visible = true;
            mip2.hasText = true;
            mip2.fontSize *= 0.975f;
            mip2.objectText = "Heavy Missile Launcher";
            mip2.textCentered = false;
            mip2.textCenteredVert = true;
            mip2.textColor = new Color(237, 217, 127, 255);
            ubt2.mouseOverInfo.interfaceObjects.Add(mip2);
            mip2 = new InterfacePanel();
            mip2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.125, 0.4, 0.875, 0.5, "MM\\BlankPanel", ubt2.mouseOverInfo, controller);
            mip2.visible = true;
            mip2.hasText = true;
            mip2.fontSize *= 0.75f;
            mip2.objectText = "-multi-shot missile launcher";
            mip2.textCentered = false;
            mip2.textCenteredVert = true;
            mip2.fontType = 2;
            ubt2.mouseOverInfo.interfaceObjects.Add(mip2);
            mip2 = new InterfacePanel();
            mip2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.725, 0.25, 0.275, 0.5, "MM\\BlankPanel", ubt2.mouseOverInfo, controller);
            mip2.visible = true;
            mip2.hasText = true;
            mip2.fontSize *= 0.8f;
            // The price is literal display text. The same "-cost: 1000" string appears in all
            // seven upgrade tooltips in this method.
            mip2.objectText = "-cost: 1000";
            mip2.textCentered = false;
            mip2.textCenteredVert = true;
            ubt2.mouseOverInfo.interfaceObjects.Add(mip2);
            // The upgrade tooltip and then its button go straight into the content panel. There is
            // no intermediate view panel here, unlike the section buttons on the title tab.
            bc1.interfaceObjects.Add(ubt2.mouseOverInfo);
            bc1.interfaceObjects.Add(ubt2);
            ubt2 = new InterfaceUnitButton();
            // The second upgrade slot starts at x 0.35, right where the first slot ends (0.05 +
            // 0.3).
            ubt2.Init("Game", "upgradeArtilleryCannon", content, GraphicsDevice, Sw, Sh, 0.35, 0.1, 0.3, 0.8, "UnitP\\CruiserUWPARockets", bc1, controller);
            ubt2.InitButton("UnitP\\PortraitButtonDown", content);
            ubt2.visible = true;
            ubt2.mouseOverInfo = new InterfacePanel();
            ubt2.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1, 0.25,
                                    "MM\\MenuMouseOverPanelRight", this, controller);
            ubt2.mouseOverInfo.visible = false;
            mip2 = new InterfacePanel();
            mip2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.3, 0d, 0.7, 0.5, "MM\\BlankPanel", ubt2.mouseOverInfo, controller);
            mip2.visible = true;
            mip2.hasText = true;
            mip2.fontSize *= 0.975f;
            mip2.objectText = "Artillery Rockets";
            mip2.textCentered = false;
            mip2.textCenteredVert = true;
            mip2.textColor = new Color(237, 217, 127, 255);
            ubt2.mouseOverInfo.interfaceObjects.Add(mip2);
            mip2 = new InterfacePanel();
            mip2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.125, 0.4, 0.875, 0.5, "MM\\BlankPanel", ubt2.mouseOverInfo, controller);
            mip2.visible = true;
            mip2.hasText = true;
            mip2.fontSize *= 0.75f;
            mip2.objectText = "-front facing artillery rockets";
            mip2.textCentered = false;
            mip2.textCenteredVert = true;
            mip2.fontType = 2;
            ubt2.mouseOverInfo.interfaceObjects.Add(mip2);
            mip2 = new InterfacePanel();
            mip2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.725, 0.25, 0.275, 0.5, "MM\\BlankPanel", ubt2.mouseOverInfo, controller);
            mip2.visible = true;
            mip2.hasText = true;
            mip2.fontSize *= 0.8f;
            mip2.objectText = "-cost: 1000";
            mip2.textCentered = false;
            mip2.textCenteredVert = true;
            ubt2.mouseOverInfo.interfaceObjects.Add(mip2);
            bc1.interfaceObjects.Add(ubt2.mouseOverInfo);
            bc1.interfaceObjects.Add(ubt2);

            // This closes the front-weapons tab in the same way as the title tab.
            tp.interfaceObjects.Add(bc1);
            t1.tabPanel = bc1;
            tp.interfaceObjects.Add(t1);

            //Weapons Upgrade
            t1.tabPanel = bc1;
            // This is the second tabButtons entry; its tabPanel link was set just above.
            tp.tabButtons.Add(t1);
            t1 = new InterfaceTabButton();
            // The weapons tab is third on the row, starting at x 0.4.
            t1.Init("Game", "weaponUpgradeTab", content, GraphicsDevice, Sw, Sh, 0.4, 0, 0.2, 0.4, "UnitP\\CruiserUWeaponsPortrait", tp, currentController);
            t1.InitButton("UnitP\\PortraitButtonDown", content);
            t1.parentPanel = tp;
            t1.visible = true;
            t1.buttonDown = false;
            tp.interfaceObjects.Add(t1);

            bc1 = new InterfacePanel();
            bc1.Init("Game", "buildingCommands2", content, GraphicsDevice, Sw, Sh, 0, 0.4, 1, 0.6, "MM\\MenuPanel3Dark", tp, currentController);
            bc1.visible = false;
            // This is the weapons content panel. It is the only upgrade tab that uses all three
            // slots: 0.05, 0.35 and 0.65.
            ubt2 = new InterfaceUnitButton();

            ubt2.Init("Game", "upgradeShotgunTurret", content, GraphicsDevice, Sw, Sh, 0.05, 0.1, 0.3, 0.8, "UnitP\\CruiserUWPShotgun", bc1, controller);
            ubt2.InitButton("UnitP\\PortraitButtonDown", content);
            ubt2.visible = true;
            ubt2.mouseOverInfo = new InterfacePanel();
            ubt2.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1, 0.25,
                                    "MM\\MenuMouseOverPanelRight", this, controller);
            ubt2.mouseOverInfo.visible = false;
            mip2 = new InterfacePanel();
            mip2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.3, 0d, 0.7, 0.5, "MM\\BlankPanel", ubt2.mouseOverInfo, controller);
            mip2.visible = true;
            mip2.hasText = true;
            mip2.fontSize *= 0.975f;
            mip2.objectText = "Side Shotgun Laser";
            mip2.textCentered = false;
            mip2.textCenteredVert = true;
            mip2.textColor = new Color(237, 217, 127, 255);
            ubt2.mouseOverInfo.interfaceObjects.Add(mip2);
            mip2 = new InterfacePanel();
            mip2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.125, 0.4, 0.875, 0.5, "MM\\BlankPanel", ubt2.mouseOverInfo, controller);
            mip2.visible = true;
            mip2.hasText = true;
            mip2.fontSize *= 0.75f;
            mip2.objectText = "-strong vs fighters";
            mip2.textCentered = false;
            mip2.textCenteredVert = true;
            mip2.fontType = 2;
            ubt2.mouseOverInfo.interfaceObjects.Add(mip2);
            mip2 = new InterfacePanel();
            mip2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.725, 0.25, 0.275, 0.5, "MM\\BlankPanel", ubt2.mouseOverInfo, controller);
            mip2.visible = true;
            mip2.hasText = true;
            mip2.fontSize *= 0.8f;
            mip2.objectText = "-cost: 1000";
            mip2.textCentered = false;
            mip2.textCenteredVert = true;
            ubt2.mouseOverInfo.interfaceObjects.Add(mip2);
            bc1.interfaceObjects.Add(ubt2.mouseOverInfo);
            bc1.interfaceObjects.Add(ubt2);
            ubt2 = new InterfaceUnitButton();
            // This upgrade button takes the middle slot at x 0.35.
            ubt2.Init("Game", "upgradePlasmaTurret", content, GraphicsDevice, Sw, Sh, 0.35, 0.1, 0.3, 0.8, "UnitP\\CruiserUWPPlasma", bc1, controller);
            ubt2.InitButton("UnitP\\PortraitButtonDown", content);
            ubt2.visible = true;
            ubt2.mouseOverInfo = new InterfacePanel();
            ubt2.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1, 0.25,
                                    "MM\\MenuMouseOverPanelRight", this, controller);
            ubt2.mouseOverInfo.visible = false;
            mip2 = new InterfacePanel();
            mip2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.3, 0d, 0.7, 0.5, "MM\\BlankPanel", ubt2.mouseOverInfo, controller);
            mip2.visible = true;
            mip2.hasText = true;
            mip2.fontSize *= 0.975f;
            mip2.objectText = "Side Plasma Cannon";
            mip2.textCentered = false;
            mip2.textCenteredVert = true;
            mip2.textColor = new Color(237, 217, 127, 255);
            ubt2.mouseOverInfo.interfaceObjects.Add(mip2);
            mip2 = new InterfacePanel();
            mip2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.125, 0.4, 0.875, 0.5, "MM\\BlankPanel", ubt2.mouseOverInfo, controller);
            mip2.visible = true;
            mip2.hasText = true;
            mip2.fontSize *= 0.75f;
            mip2.objectText = "-strong vs frigates";
            mip2.textCentered = false;
            mip2.textCenteredVert = true;
            mip2.fontType = 2;
            ubt2.mouseOverInfo.interfaceObjects.Add(mip2);
            mip2 = new InterfacePanel();
            mip2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.725, 0.25, 0.275, 0.5, "MM\\BlankPanel", ubt2.mouseOverInfo, controller);
            mip2.visible = true;
            mip2.hasText = true;
            mip2.fontSize *= 0.8f;
            mip2.objectText = "-cost: 1000";
            mip2.textCentered = false;
            mip2.textCenteredVert = true;
            ubt2.mouseOverInfo.interfaceObjects.Add(mip2);
            bc1.interfaceObjects.Add(ubt2.mouseOverInfo);
            bc1.interfaceObjects.Add(ubt2);
            ubt2 = new InterfaceUnitButton();
            // This upgrade button takes the last slot at x 0.65, ending at 0.65 + 0.3 = 0.95.
            ubt2.Init("Game", "upgradeHangarBay", content, GraphicsDevice, Sw, Sh, 0.65, 0.1, 0.3, 0.8, "UnitP\\CruiserUWPRockets", bc1, controller);
            ubt2.InitButton("UnitP\\PortraitButtonDown", content);
            ubt2.visible = true;
            ubt2.mouseOverInfo = new InterfacePanel();
            ubt2.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1, 0.25,
                                    "MM\\MenuMouseOverPanelRight", this, controller);
            ubt2.mouseOverInfo.visible = false;
            mip2 = new InterfacePanel();
            mip2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.3, 0d, 0.7, 0.5, "MM\\BlankPanel", ubt2.mouseOverInfo, controller);
            mip2.visible = true;
            mip2.hasText = true;
            mip2.fontSize *= 0.975f;
            mip2.objectText = "Missile Launcher";
            mip2.textCentered = false;
            mip2.textCenteredVert = true;
            mip2.textColor = new Color(237, 217, 127, 255);
            ubt2.mouseOverInfo.interfaceObjects.Add(mip2);
            mip2 = new InterfacePanel();
            mip2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.125, 0.4, 0.875, 0.5, "MM\\BlankPanel", ubt2.mouseOverInfo, controller);
            mip2.visible = true;
            mip2.hasText = true;
            mip2.fontSize *= 0.75f;
            mip2.objectText = "-launches homing missiles";
            mip2.textCentered = false;
            mip2.textCenteredVert = true;
            mip2.fontType = 2;
            ubt2.mouseOverInfo.interfaceObjects.Add(mip2);
            mip2 = new InterfacePanel();
            mip2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.725, 0.25, 0.275, 0.5, "MM\\BlankPanel", ubt2.mouseOverInfo, controller);
            mip2.visible = true;
            mip2.hasText = true;
            mip2.fontSize *= 0.8f;
            mip2.objectText = "-cost: 1000";
            mip2.textCentered = false;
            mip2.textCenteredVert = true;
            ubt2.mouseOverInfo.interfaceObjects.Add(mip2);
            bc1.interfaceObjects.Add(ubt2.mouseOverInfo);
            bc1.interfaceObjects.Add(ubt2);

            // This closes the weapons tab.
            tp.interfaceObjects.Add(bc1);
            t1.tabPanel = bc1;
            tp.interfaceObjects.Add(t1);


            //Front Engine Upgrade
            t1.tabPanel = bc1;
            // This is the third tabButtons entry.
            tp.tabButtons.Add(t1);
            t1 = new InterfaceTabButton();
            // The engine tab is fourth on the row, starting at x 0.6.
            t1.Init("Game", "engineUpgradeTab", content, GraphicsDevice, Sw, Sh, 0.6, 0, 0.2, 0.4, "UnitP\\CruiserUEnginePortrait", tp, currentController);
            t1.InitButton("UnitP\\PortraitButtonDown", content);
            t1.parentPanel = tp;
            t1.visible = true;
            t1.buttonDown = false;
            tp.interfaceObjects.Add(t1);

            bc1 = new InterfacePanel();
            bc1.Init("Game", "buildingCommands2", content, GraphicsDevice, Sw, Sh, 0, 0.4, 1, 0.6, "MM\\MenuPanel3Dark", tp, currentController);
            bc1.visible = false;
            ubt2 = new InterfaceUnitButton();

            // This is the engine content panel. It uses only the first and third slots, so x 0.35
            // to 0.65 stays empty between its two buttons.
            ubt2.Init("Game", "upgradeBooster", content, GraphicsDevice, Sw, Sh, 0.05, 0.1, 0.3, 0.8, "UnitP\\CruiserUWPBooster", bc1, controller);
            ubt2.InitButton("UnitP\\PortraitButtonDown", content);
            ubt2.visible = true;
            ubt2.mouseOverInfo = new InterfacePanel();
            ubt2.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1, 0.25,
                                    "MM\\MenuMouseOverPanelRight", this, controller);
            ubt2.mouseOverInfo.visible = false;
            mip2 = new InterfacePanel();
            mip2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.3, 0d, 0.7, 0.5, "MM\\BlankPanel", ubt2.mouseOverInfo, controller);
            mip2.visible = true;
            mip2.hasText = true;
            mip2.fontSize *= 0.975f;
            mip2.objectText = "Ion Injectors";
            mip2.textCentered = false;
            mip2.textCenteredVert = true;
            mip2.textColor = new Color(237, 217, 127, 255);
            ubt2.mouseOverInfo.interfaceObjects.Add(mip2);
            mip2 = new InterfacePanel();
            mip2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.125, 0.4, 0.875, 0.5, "MM\\BlankPanel", ubt2.mouseOverInfo, controller);
            mip2.visible = true;
            mip2.hasText = true;
            mip2.fontSize *= 0.75f;
            mip2.objectText = "-temporary speed boost";
            mip2.textCentered = false;
            mip2.textCenteredVert = true;
            mip2.fontType = 2;
            ubt2.mouseOverInfo.interfaceObjects.Add(mip2);
            mip2 = new InterfacePanel();
            mip2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.725, 0.25, 0.275, 0.5, "MM\\BlankPanel", ubt2.mouseOverInfo, controller);
            mip2.visible = true;
            mip2.hasText = true;
            mip2.fontSize *= 0.8f;
            mip2.objectText = "-cost: 1000";
            mip2.textCentered = false;
            mip2.textCenteredVert = true;
            ubt2.mouseOverInfo.interfaceObjects.Add(mip2);
            bc1.interfaceObjects.Add(ubt2.mouseOverInfo);
            bc1.interfaceObjects.Add(ubt2);
            ubt2 = new InterfaceUnitButton();
            // This upgrade button takes the third slot at x 0.65, skipping the middle one.
            ubt2.Init("Game", "upgradeRadarDish", content, GraphicsDevice, Sw, Sh, 0.65, 0.1, 0.3, 0.8, "UnitP\\CruiserUWPScanner", bc1, controller);
            ubt2.InitButton("UnitP\\PortraitButtonDown", content);
            ubt2.visible = true;
            ubt2.mouseOverInfo = new InterfacePanel();
            ubt2.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1, 0.25,
                                    "MM\\MenuMouseOverPanelRight", this, controller);
            ubt2.mouseOverInfo.visible = false;
            mip2 = new InterfacePanel();
            mip2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.3, 0d, 0.7, 0.5, "MM\\BlankPanel", ubt2.mouseOverInfo, controller);
            mip2.visible = true;
            mip2.hasText = true;
            mip2.fontSize *= 0.975f;
            mip2.objectText = "Long Range Scanners";
            mip2.textCentered = false;
            mip2.textCenteredVert = true;
            mip2.textColor = new Color(237, 217, 127, 255);
            ubt2.mouseOverInfo.interfaceObjects.Add(mip2);
            mip2 = new InterfacePanel();
            mip2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.125, 0.4, 0.875, 0.5, "MM\\BlankPanel", ubt2.mouseOverInfo, controller);
            mip2.visible = true;
            mip2.hasText = true;
            mip2.fontSize *= 0.75f;
            mip2.objectText = "-increases range by 20%";
            mip2.textCentered = false;
            mip2.textCenteredVert = true;
            mip2.fontType = 2;
            ubt2.mouseOverInfo.interfaceObjects.Add(mip2);
            mip2 = new InterfacePanel();
            mip2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.725, 0.25, 0.275, 0.5, "MM\\BlankPanel", ubt2.mouseOverInfo, controller);
            mip2.visible = true;
            mip2.hasText = true;
            mip2.fontSize *= 0.8f;
            mip2.objectText = "-cost: 1000";
            mip2.textCentered = false;
            mip2.textCenteredVert = true;
            ubt2.mouseOverInfo.interfaceObjects.Add(mip2);
            bc1.interfaceObjects.Add(ubt2.mouseOverInfo);
            bc1.interfaceObjects.Add(ubt2);

            // This closes the engine tab.
            tp.interfaceObjects.Add(bc1);
            t1.tabPanel = bc1;
            tp.interfaceObjects.Add(t1);

            // This is the fourth tabButtons entry; the sell tab below becomes the fifth.
            tp.tabButtons.Add(t1);


            //Sell UI
            InterfaceUnitButton ubtenative = new InterfaceUnitButton();
            // This plain button has the same rectangle as the sell tab (0.85,0, size 0.15×0.4) and
            // a blank texture. It is added to the tab panel just before the sell tab, so the two
            // share that area. Its name, "sellAllSections", is also carried by the first sell
            // button inside the sell content panel.
            ubtenative.Init("Game", "sellAllSections", content, GraphicsDevice, Sw, Sh, 0.85, 0, 0.15, 0.4,
                                "MM\\BlankPanel", tp, controller);

            ubtenative.InitButton("UnitP\\PortraitButtonDown", content);
            ubtenative.visible = true;
            tp.interfaceObjects.Add(ubtenative);

            t1 = new InterfaceTabButton();
            // The sell tab is the only tab with text: a "$" at twice Init's font size, centred
            // both ways. It uses RGBA 220,180,0, which differs from the tooltip title colour.
            t1.Init("Game", "sellUpgradeTab", content, GraphicsDevice, Sw, Sh, 0.85, 0, 0.15, 0.4,
                                "UnitP\\BlankPortrait", tp, currentController);

            t1.InitButton("UnitP\\PortraitButtonDown", content);
            t1.parentPanel = tp;
            t1.visible = true;
            t1.hasText = true;
            t1.fontSize *= 2;
            t1.objectText = "$";
            t1.textCentered = true;
            t1.textCenteredVert = true;
            t1.textColor = new Color(220, 180, 0, 255);
            t1.buttonDown = false;

            tp.interfaceObjects.Add(t1);


            // This is the sell content panel, with the same hidden full-width rectangle as the
            // other four.
            bc1 = new InterfacePanel();
            bc1.Init("Game", "buildingCommands2", content, GraphicsDevice, Sw, Sh, 0, 0.4, 1, 0.6, "MM\\MenuPanel3Dark", tp,
                     currentController);
            bc1.visible = false;
            ubtenative = new InterfaceUnitButton();

            // Four sell buttons share y 0.1 and height 0.8. The all-sections button is 0.175 wide
            // at x 0.05. The three section buttons are 0.225 wide at 0.275, 0.5 and 0.725, so each
            // starts where the previous one ends (0.05 + 0.175 = 0.275, 0.275 + 0.225 = 0.5). The
            // row stops at 0.95.
            ubtenative.Init("Game", "sellAllSections", content, GraphicsDevice, Sw, Sh, 0.05, 0.1, 0.175, 0.8,
                            "UnitP\\UCruiserPortrait", bc1, controller);
            ubtenative.InitButton("UnitP\\PortraitButtonDown", content);
            ubtenative.visible = true;
            // Sell tooltips use the single-label strip layout of the section tooltips, and the 1f
            // factor keeps Init's font size.
            ubtenative.mouseOverInfo = new InterfacePanel();
            ubtenative.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1,
                                    0.25,
                                    "MM\\MenuMouseOverPanelRight", this, controller);
            ubtenative.mouseOverInfo.visible = false;
            InterfacePanel invmainfo = new InterfacePanel();
            invmainfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.2, 0, 0.7, 1,
                           "MM\\BlankPanel", ubtenative.mouseOverInfo, controller);
            invmainfo.visible = true;
            invmainfo.hasText = true;
            invmainfo.fontSize *= 1f;
            invmainfo.objectText = "Sell in all Sections";
            invmainfo.textCentered = false;
            invmainfo.textCenteredVert = true;
            ubtenative.mouseOverInfo.interfaceObjects.Add(invmainfo);
            bc1.interfaceObjects.Add(ubtenative.mouseOverInfo);
            bc1.interfaceObjects.Add(ubtenative);

            ubtenative = new InterfaceUnitButton();

            // The front-section sell button reuses the front-weapons tab's portrait texture, so
            // its face matches that tab.
            ubtenative.Init("Game", "sellFrontSection", content, GraphicsDevice, Sw, Sh, 0.275, 0.1, 0.225, 0.8,
                            "UnitP\\CruiserUFrontPortrait", bc1, controller);
            ubtenative.InitButton("UnitP\\PortraitButtonDown", content);
            ubtenative.visible = true;
            ubtenative.mouseOverInfo = new InterfacePanel();
            ubtenative.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1,
                                    0.25,
                                    "MM\\MenuMouseOverPanelRight", this, controller);
            ubtenative.mouseOverInfo.visible = false;
            invmainfo = new InterfacePanel();
            invmainfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.2, 0, 0.7, 1,
                           "MM\\BlankPanel", ubtenative.mouseOverInfo, controller);
            invmainfo.visible = true;
            invmainfo.hasText = true;
            invmainfo.fontSize *= 1f;
            invmainfo.objectText = "Sell in front Section";
            invmainfo.textCentered = false;
            invmainfo.textCenteredVert = true;
            ubtenative.mouseOverInfo.interfaceObjects.Add(invmainfo);
            bc1.interfaceObjects.Add(ubtenative.mouseOverInfo);
            bc1.interfaceObjects.Add(ubtenative);

            ubtenative = new InterfaceUnitButton();

            // The weapons-section sell button reuses the weapons tab's portrait texture.
            ubtenative.Init("Game", "sellWeaponSection", content, GraphicsDevice, Sw, Sh, 0.5, 0.1, 0.225, 0.8, "UnitP\\CruiserUWeaponsPortrait", bc1, controller);
            ubtenative.InitButton("UnitP\\PortraitButtonDown", content);
            ubtenative.visible = true;
            ubtenative.mouseOverInfo = new InterfacePanel();
            ubtenative.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1,
                                    0.25,
                                    "MM\\MenuMouseOverPanelRight", this, controller);
            ubtenative.mouseOverInfo.visible = false;
            invmainfo = new InterfacePanel();
            invmainfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.2, 0, 0.7, 1,
                           "MM\\BlankPanel", ubtenative.mouseOverInfo, controller);
            invmainfo.visible = true;
            invmainfo.hasText = true;
            invmainfo.fontSize *= 1f;
            invmainfo.objectText = "Sell in weapons Section";
            invmainfo.textCentered = false;
            invmainfo.textCenteredVert = true;
            ubtenative.mouseOverInfo.interfaceObjects.Add(invmainfo);
            bc1.interfaceObjects.Add(ubtenative.mouseOverInfo);
            bc1.interfaceObjects.Add(ubtenative);

            ubtenative = new InterfaceUnitButton();

            // The engine-section sell button reuses the engine tab's portrait texture and fills
            // the last sell slot.
            ubtenative.Init("Game", "sellEngineSection", content, GraphicsDevice, Sw, Sh, 0.725, 0.1, 0.225, 0.8, "UnitP\\CruiserUEnginePortrait", bc1, controller);
            ubtenative.InitButton("UnitP\\PortraitButtonDown", content);
            ubtenative.visible = true;
            ubtenative.mouseOverInfo = new InterfacePanel();
            ubtenative.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1,
                                    0.25,
                                    "MM\\MenuMouseOverPanelRight", this, controller);
            ubtenative.mouseOverInfo.visible = false;
            invmainfo = new InterfacePanel();
            invmainfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.2, 0, 0.7, 1,
                           "MM\\BlankPanel", ubtenative.mouseOverInfo, controller);
            invmainfo.visible = true;
            invmainfo.hasText = true;
            invmainfo.fontSize *= 1f;
            invmainfo.objectText = "Sell in engine Section";
            invmainfo.textCentered = false;
            invmainfo.textCenteredVert = true;
            ubtenative.mouseOverInfo.interfaceObjects.Add(invmainfo);
            bc1.interfaceObjects.Add(ubtenative.mouseOverInfo);
            bc1.interfaceObjects.Add(ubtenative);

            // This closes the sell tab like the others and registers it as the fifth and final
            // tabButtons entry.
            tp.interfaceObjects.Add(bc1);
            t1.tabPanel = bc1;
            tp.interfaceObjects.Add(t1);
            t1.tabPanel = bc1;
            tp.tabButtons.Add(t1);

            // The tab panel becomes a child of the portrait button, even though it was initialised
            // against unitDescriptionBackground. The portrait button is then appended to this
            // panel after its tooltip. Before these lines, the only object of this tree in this
            // panel's list was the portrait tooltip.
            pb1.interfaceObjects.Add(tp);
            interfaceObjects.Add(pb1);
        }
    }
}
