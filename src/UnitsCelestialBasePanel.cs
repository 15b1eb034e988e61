/*
 * Builds and refreshes a side panel for a selected celestial base. The panel shows the base's
 * title and effects, three upgrade-level boxes with a progress bar, and a fleet production menu
 * whose unit buttons are gated by tech level and labelled with queued counts. Init builds the
 * whole tree of panels and buttons. It keeps the pieces that change later in fields and in
 * productionButtonList. Update runs against the game's current selection: it picks a finished
 * base, rewrites texts and visibility on those stored objects, and finds most of them again by
 * name. Init therefore has to run before Update for its edits to reach anything that is drawn.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    /// <summary>
    /// A panel whose children are nested InterfaceObject trees. Positions and sizes passed to each
    /// Init are fractions of the parent given in the same call. For example, a child at 0.5, 0.5
    /// with size 0.495, 0.48 fills roughly the lower-right quarter of its parent.
    /// </summary>
    public class UnitsCelestialBasePanel : InterfaceObject
    {
        
        /// <summary>
        /// Public parent for productionCommands. Init reads this field when it builds that panel,
        /// so a caller that wants the production menu anchored to a real bottom bar must assign it
        /// before calling Init. Otherwise the menu hangs off this default, empty object.
        /// </summary>
        public InterfaceObject menuBottomBackgroundLeft = new InterfaceObject();

        /// <summary>
        /// Holds every production portrait button and every tech cover button, in the order
        /// InitProductionButton is called. Update finds entries only by their name strings, such as
        /// "cruiser1" and "cruiser1Cover", so renaming a unit in Init without renaming it in Update
        /// breaks the gating and the counts.
        /// </summary>
        public List<InterfaceObject> productionButtonList = new List<InterfaceObject>();

        /// <summary>
        /// Title text box at the top left. Update replaces its text with the selected base's kind,
        /// for example "Trade Base".
        /// </summary>
        private InterfacePanel subBaseTitle = new InterfacePanel();

        /// <summary>
        /// Effects text under the "Base Effects" heading. The text Init sets is only shown until
        /// Update writes the text for the selected base type.
        /// </summary>
        private InterfacePanel globalInfoDetails = new InterfacePanel();
 
        /// <summary>
        /// The bar that shows the selected base's progressBarPercent. Update writes percentDone on
        /// it directly through this field.
        /// </summary>
        private InterfaceProgressBar progressBarPanel = new InterfaceProgressBar();

        /// <summary>
        /// Shows the selected shipyard's currentFleetCost as plain text. It starts at "0" and is
        /// refreshed only while a shipyard is selected.
        /// </summary>
        private InterfacePanel fleetCostPanel = new InterfacePanel();

        /// <summary>
        /// The three level boxes sit side by side at offsets 0.02, 0.34 and 0.66, each 0.32 wide,
        /// leaving 0.02 gaps and ending at 0.98 of baseUpgradePanel. They stay visible; only the
        /// covers and buttons on top of them change.
        /// </summary>
        private InterfacePanel CBlevel1Panel = new InterfacePanel();
        private InterfacePanel CBlevel2Panel = new InterfacePanel();
        private InterfacePanel CBlevel3Panel = new InterfacePanel();

        /// <summary>
        /// Upgrade buttons placed on exactly the same rectangles as level boxes 2 and 3. Update
        /// shows at most one of them: the button for the next level above the current one.
        /// </summary>
        private InterfaceUnitButton CBlevel2Button = new InterfaceUnitButton();
        private InterfaceUnitButton CBlevel3Button = new InterfaceUnitButton();

        /// <summary>
        /// Kept as fields because Update rewrites these hover lines for each base type. The title
        /// and cost lines of the same hovers are locals and never change after Init.
        /// </summary>
        private InterfacePanel CBMouseOverInfo2A = new InterfacePanel();
        private InterfacePanel CBMouseOverInfo2B = new InterfacePanel();
        private InterfacePanel CBMouseOverInfo3A = new InterfacePanel();
        private InterfacePanel CBMouseOverInfo3B = new InterfacePanel();

        /// <summary>
        /// Dark red overlays at 0.95 alpha, each sized to its level box. Update toggles them from
        /// celestialBaseLevel to dim levels that are not the current or next one.
        /// </summary>
        private InterfacePanel CBlevel1Cover = new InterfacePanel();
        private InterfacePanel CBlevel2Cover = new InterfacePanel();
        private InterfacePanel CBlevel3Cover = new InterfacePanel();

        /// <summary>
        /// startFleet and cancelFleet share the same left half of buildingCommands. Update shows
        /// one or the other depending on whether the selected shipyard is planning a fleet.
        /// constructFleet fills the right half and appears together with cancelFleet.
        /// </summary>
        private InterfaceUnitButton startFleet = new InterfaceUnitButton();
        private InterfaceUnitButton cancelFleet = new InterfaceUnitButton();
        private InterfaceUnitButton constructFleet = new InterfaceUnitButton();

        /// <summary>
        /// The tall fleet menu that extends above the short command strip. Update shows it only
        /// while a shipyard is planning a fleet.
        /// </summary>
        private InterfacePanel productionCommands2 = new InterfacePanel();

        /// <summary>
        /// Base whose data the panel shows. Update resets it to null at the start of each call and
        /// sets it again only if a finished base is selected, so after an Update with no base
        /// selected it stays null.
        /// </summary>
        public GameObject selectedProductionBuilding = new GameObject();

        

        /// <summary>
        /// Builds every child in one pass. Element text and layout are fixed here; only the fields
        /// and productionButtonList are reached again later. Hover panels are parented to this
        /// panel and added to its own child list rather than to their buttons, presumably so they
        /// are placed relative to the whole panel.
        /// </summary>
        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice,
            int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            // Sets up this panel's own geometry first, so the children below can be laid out as
            // fractions of it.
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH,
                percentSizeW, percentSizeH, filename, currentParent, currentController);

            // Full-size background that holds the title, scroll area, effects and upgrade
            // sections. DrawUnitsPanel later forces a child with this name visible.
            InterfacePanel unitsBackground = new InterfacePanel();
            unitsBackground.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel3ExtraWideDark", this, currentController);
            unitsBackground.visible = true;
            unitsBackground.alpha = 1;


            // Spans the left half and the top fifth of the background: width 0.5, height 0.2.
            subBaseTitle = new InterfacePanel();
            subBaseTitle.Init("Game", "subBaseTitle", content, GraphicsDevice, Sw, Sh, 0, 0, 0.5, .2, "MM\\MenuPanel3", unitsBackground, currentController);
            subBaseTitle.visible = true;
            subBaseTitle.alpha = 1;
            subBaseTitle.hasText = true;
            subBaseTitle.fontSize = 1;
            subBaseTitle.textCentered = true;
            subBaseTitle.textCenteredVert = true;
            subBaseTitle.objectText = "Subsystem Base";
            subBaseTitle.fontType = 1;
            unitsBackground.interfaceObjects.Add(subBaseTitle);
       

            // Fills the left column under the title: x 0.035 to 0.5 and y 0.2 to 1.0. Nothing is
            // added to its storage here, so it starts empty.
            InterfaceScrollPanel subBaseScrollPanel = new InterfaceScrollPanel();
            // arrowScale and scrollItemHeight are set before Init, which may read them while
            // laying out the scroll arrows and rows.
            subBaseScrollPanel.arrowScale = 0.05f;
            subBaseScrollPanel.scrollItemHeight = 0.2f;
            subBaseScrollPanel.Init("Game", "subBaseScrollPanel", content, GraphicsDevice, Sw, Sh, 0.035, 0.2, .465, 0.8,
                "MM\\MenuPanel3", unitsBackground, currentController);
            subBaseScrollPanel.visible = true;
            // scrollItemHeight is assigned again after Init, so whatever Init did with the field,
            // it ends at 0.2. At that height five rows fill the panel.
            subBaseScrollPanel.scrollItemHeight = (float)0.2;
            subBaseScrollPanel.fillWithoutScrollBar = true;
            unitsBackground.interfaceObjects.Add(subBaseScrollPanel);


            // Upper-right quarter of the background. It holds the "Base Effects" heading over the
            // top 0.4 and the details over the lower 0.6.
            InterfacePanel globalInfoPanel = new InterfacePanel();
            globalInfoPanel.Init("Game", "globalInfoPanel", content, GraphicsDevice, Sw, Sh, .5, 0, 0.5, 0.5, "MM\\MenuPanel3", unitsBackground, currentController);
            globalInfoPanel.visible = true;

            InterfacePanel globalInfoTitle = new InterfacePanel();
            globalInfoTitle.Init("Game", "globalInfoTitle", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.4, "MM\\MenuPanel3", globalInfoPanel, currentController);
            globalInfoTitle.visible = true;
            globalInfoTitle.alpha = 1;
            globalInfoTitle.hasText = true;
            globalInfoTitle.fontSize = 1;
            globalInfoTitle.textCentered = true;
            globalInfoTitle.textCenteredVert = true;
            globalInfoTitle.objectText = "Base Effects";
            globalInfoTitle.textColor = new Color(237, 217, 127);
            globalInfoTitle.fontType = 1;
            globalInfoPanel.interfaceObjects.Add(globalInfoTitle);

            // Offset 0.05 and width 0.95 make the details reach exactly the right edge of
            // globalInfoPanel.
            globalInfoDetails = new InterfacePanel();
            globalInfoDetails.Init("Game", "globalInfoDetails", content, GraphicsDevice, Sw, Sh, 0.05, 0.4, 0.95, 0.6, "MM\\BlankPanel", globalInfoPanel, currentController);
            globalInfoDetails.visible = true;
            globalInfoDetails.alpha = 1;
            globalInfoDetails.hasText = true;
            globalInfoDetails.fontSize = 0.75f;
            globalInfoDetails.textCentered = false;
            globalInfoDetails.textCenteredVert = true;
            // Placeholder text only; Update overwrites it for every base type it recognises.
            globalInfoDetails.objectText = "-overall tech level +1\n-subsystem tech level +1";
            globalInfoDetails.fontType = 2;
            globalInfoPanel.interfaceObjects.Add(globalInfoDetails);

            unitsBackground.interfaceObjects.Add(globalInfoPanel);

            // Lower-right quarter with a solid dark red fill. It holds the sell button, the
            // progress bar, and the three level boxes with their covers and buttons.
            InterfacePanel baseUpgradePanel = new InterfacePanel();
            baseUpgradePanel.Init("Game", "baseUpgradePanel", content, GraphicsDevice, Sw, Sh, 0.5, 0.5, 0.495, .48, "Map\\white", unitsBackground, currentController);
            baseUpgradePanel.visible = true;
            baseUpgradePanel.objectColor = new Color(64, 0, 0);

            // Sell button at x 0.02, width 0.2, in the top band of the upgrade area, level with
            // the progress bar to its right.
            InterfaceUnitButton unitSell = new InterfaceUnitButton();
            unitSell.Init("Game", "unitSell", content, GraphicsDevice, Sw, Sh, 0.02, 0.0675, .2, 0.3, "MM\\BlankButtonUp", baseUpgradePanel, currentController);
            unitSell.InitButton("MM\\BlankButtonDown", content);
            unitSell.visible = true;
            unitSell.hasText = true;
            unitSell.fontSize *= 1;
            unitSell.objectText = "$";
            unitSell.textCentered = true;
            unitSell.textCenteredVert = true;
            unitSell.textColor = new Color(220, 180, 0);
            // The hover panel sits 0.25 of this panel's height above it (offset -0.25) and is
            // hidden until hover logic elsewhere shows it. The first line holds the action name;
            // the second line is blank here.
            unitSell.mouseOverInfo = new InterfacePanel();
            unitSell.mouseOverInfo.Init("Game", "CBUpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
            unitSell.mouseOverInfo.visible = false;
            InterfacePanel CBmouseOverInfo = new InterfacePanel();
            CBmouseOverInfo.Init("Game", "CBUpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0, 0.75, 1.10, "MM\\BlankPanel", unitSell.mouseOverInfo, currentController);
            CBmouseOverInfo.visible = true;
            CBmouseOverInfo.hasText = true;
            CBmouseOverInfo.fontSize *= 0.975f;
            CBmouseOverInfo.objectText = "Sell Base";
            CBmouseOverInfo.textCentered = false;
            CBmouseOverInfo.textColor = new Color(237, 217, 127);
            unitSell.mouseOverInfo.interfaceObjects.Add(CBmouseOverInfo);
            CBmouseOverInfo = new InterfacePanel();
            CBmouseOverInfo.Init("Game", "CBUpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", unitSell.mouseOverInfo, currentController);
            CBmouseOverInfo.visible = true;
            CBmouseOverInfo.hasText = true;
            CBmouseOverInfo.fontSize *= 0.75f;
            CBmouseOverInfo.objectText = " ";
            CBmouseOverInfo.textCentered = false;
            CBmouseOverInfo.fontType = 2;
            unitSell.mouseOverInfo.interfaceObjects.Add(CBmouseOverInfo);
            // The hover is added to this panel's top-level children, not the button's, so it is
            // updated and drawn as part of this panel.
            interfaceObjects.Add(unitSell.mouseOverInfo);

            baseUpgradePanel.interfaceObjects.Add(unitSell);


            // Dark backing behind the progress bar, slightly larger than the bar. The bar starts
            // at 0.235 versus 0.23 here, and is 0.745 wide versus 0.755, so a thin frame shows
            // around it.
            InterfacePanel progressBarBackPanel = new InterfacePanel();
            progressBarBackPanel.Init("Game", "progressBarBackPanel", content, GraphicsDevice, Sw, Sh, 0.23, 0.0675, 0.755, .3, "MM\\MenuPanel3WideDark", baseUpgradePanel, currentController);
            progressBarBackPanel.visible = true;
            baseUpgradePanel.interfaceObjects.Add(progressBarBackPanel);

            // Named "unitProgressBarPanel" and added to baseUpgradePanel. Update also searches
            // this panel's direct children for that name, besides writing to this field.
            progressBarPanel = new InterfaceProgressBar();
            progressBarPanel.Init("Game", "unitProgressBarPanel", content, GraphicsDevice, Sw, Sh, 0.235, 0.0775, 0.745, .28, "MM\\ProgressBar", baseUpgradePanel, currentController);
            progressBarPanel.visible = true;
            baseUpgradePanel.interfaceObjects.Add(progressBarPanel);

            // Level boxes start at y 0.3675 and are 0.57 tall, so they end at 0.9375, below the
            // sell and progress row that spans about 0.0675 to 0.3675.
            CBlevel1Panel = new InterfacePanel();
            CBlevel1Panel.Init("Game", "CBlevel1Panel", content, GraphicsDevice, Sw, Sh, 0.02, 0.3675, .32, .57, "UnitP\\BlankPortrait", baseUpgradePanel, currentController);
            CBlevel1Panel.visible = true;
            CBlevel1Panel.hasText = true;
            CBlevel1Panel.fontSize = 0.5f;
            CBlevel1Panel.textCentered = true;
            CBlevel1Panel.textCenteredVert = true;
            CBlevel1Panel.textColor = new Color(237, 217, 127);
            CBlevel1Panel.objectText = "1";
            CBlevel1Panel.fontType = 4;
            baseUpgradePanel.interfaceObjects.Add(CBlevel1Panel);

            // The cover is laid out relative to CBlevel1Panel (0, 0, 1, 1) but added to
            // baseUpgradePanel's list, after the box it covers. Its colour matches
            // baseUpgradePanel, so at 0.95 alpha it nearly blends the box into the background.
            CBlevel1Cover = new InterfacePanel();
            CBlevel1Cover.Init("Game", "CBlevel1Cover", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "Map\\white", CBlevel1Panel, currentController);
            CBlevel1Cover.visible = true;
            CBlevel1Cover.objectColor = new Color(64, 0, 0);
            CBlevel1Cover.alpha = 0.95f;
            baseUpgradePanel.interfaceObjects.Add(CBlevel1Cover);


            CBlevel2Panel = new InterfacePanel();
            CBlevel2Panel.Init("Game", "CBlevel2Panel", content, GraphicsDevice, Sw, Sh, 0.34,
                0.3675, .32, .57, "UnitP\\BlankPortrait", baseUpgradePanel,
                currentController);
            CBlevel2Panel.visible = true;
            CBlevel2Panel.hasText = true;
            CBlevel2Panel.fontSize = 0.5f;
            CBlevel2Panel.textCentered = true;
            CBlevel2Panel.textCenteredVert = true;
            CBlevel2Panel.textColor = new Color(237, 217, 127);
            CBlevel2Panel.objectText = "2";
            CBlevel2Panel.fontType = 4;
            baseUpgradePanel.interfaceObjects.Add(CBlevel2Panel);

            // Same rectangle as CBlevel2Panel, with a red square button texture and dark grey
            // text, so when visible it replaces the plain "2" box as the clickable upgrade.
            CBlevel2Button = new InterfaceUnitButton();
            CBlevel2Button.Init("Game", "CBlevel2Button", content, GraphicsDevice, Sw, Sh, 0.34,
                0.3675, .32, .57, "IB\\ButtonSquareRedUp", baseUpgradePanel,
                currentController);
            CBlevel2Button.InitButton("IB\\ButtonSquareRedDown", content);
            CBlevel2Button.visible = true;
            CBlevel2Button.hasText = true;
            CBlevel2Button.fontSize = 0.5f;
            CBlevel2Button.textCentered = true;
            CBlevel2Button.textCenteredVert = true;
            CBlevel2Button.textColor = new Color(64, 64, 64);
            CBlevel2Button.objectText = "2";
            CBlevel2Button.fontType = 4;

            // This hover is twice the panel's width (size 2). Its four text cells form a 2×2 grid:
            // title and cost on the left at x 0.1, two effect lines on the right at x 0.5.
            CBlevel2Button.mouseOverInfo = new InterfacePanel();
            CBlevel2Button.mouseOverInfo.Init("Game", "CBUpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 2, 0.25, "MM\\MenuPanel3Dark", this, currentController);
            CBlevel2Button.mouseOverInfo.visible = false;
            InterfacePanel CBlevel2mouseOverInfobody = new InterfacePanel();
            CBlevel2mouseOverInfobody.Init("Game", "CBUpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.1, 0, 0.5, 0.5, "MM\\BlankPanel", CBlevel2Button.mouseOverInfo, currentController);
            CBlevel2mouseOverInfobody.visible = true;
            CBlevel2mouseOverInfobody.hasText = true;
            CBlevel2mouseOverInfobody.fontSize *= 0.975f;
            CBlevel2mouseOverInfobody.objectText = "Upgrade to Level 2";
            CBlevel2mouseOverInfobody.textCentered = false;
            CBlevel2mouseOverInfobody.textCenteredVert = true;
            CBlevel2mouseOverInfobody.textColor = new Color(237, 217, 127);
            CBlevel2Button.mouseOverInfo.interfaceObjects.Add(CBlevel2mouseOverInfobody);
            CBlevel2mouseOverInfobody = new InterfacePanel();
            CBlevel2mouseOverInfobody.Init("Game", "CBUpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.1, 0.5, 0.5, 0.5, "MM\\BlankPanel", CBlevel2Button.mouseOverInfo, currentController);
            CBlevel2mouseOverInfobody.visible = true;
            CBlevel2mouseOverInfobody.hasText = true;
            CBlevel2mouseOverInfobody.fontSize *= 0.75f;
            CBlevel2mouseOverInfobody.objectText = "-500 Influence Points";
            CBlevel2mouseOverInfobody.textCentered = false;
            CBlevel2mouseOverInfobody.textCenteredVert = true;
            CBlevel2mouseOverInfobody.fontType = 2;
            CBlevel2Button.mouseOverInfo.interfaceObjects.Add(CBlevel2mouseOverInfobody);
            // Right-hand effect cells whose text Update replaces for each base type. Fortress,
            // Shipyard and Research bases set the top one to a single space, leaving only the
            // bottom line.
            CBMouseOverInfo2A = new InterfacePanel();
            CBMouseOverInfo2A.Init("Game", "CBUpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.5, 0, 0.5, 0.5, "MM\\BlankPanel", CBlevel2Button.mouseOverInfo, currentController);
            CBMouseOverInfo2A.visible = true;
            CBMouseOverInfo2A.hasText = true;
            CBMouseOverInfo2A.fontSize *= 0.75f;
            CBMouseOverInfo2A.objectText = "-Increase Active Trade Routes to 2";
            CBMouseOverInfo2A.textCentered = false;
            CBMouseOverInfo2A.textCenteredVert = true;
            CBMouseOverInfo2A.fontType = 2;
            CBlevel2Button.mouseOverInfo.interfaceObjects.Add(CBMouseOverInfo2A);
            CBMouseOverInfo2B = new InterfacePanel();
            CBMouseOverInfo2B.Init("Game", "CBUpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.5, 0.5, 0.5, 0.5, "MM\\BlankPanel", CBlevel2Button.mouseOverInfo, currentController);
            CBMouseOverInfo2B.visible = true;
            CBMouseOverInfo2B.hasText = true;
            CBMouseOverInfo2B.fontSize *= 0.75f;
            CBMouseOverInfo2B.objectText = "-Increase starting resources";
            CBMouseOverInfo2B.textCentered = false;
            CBMouseOverInfo2B.textCenteredVert = true;
            CBMouseOverInfo2B.fontType = 2;
            CBlevel2Button.mouseOverInfo.interfaceObjects.Add(CBMouseOverInfo2B);
            // The level-2 hover joins this panel's top-level children like the other hovers.
            interfaceObjects.Add(CBlevel2Button.mouseOverInfo);

            baseUpgradePanel.interfaceObjects.Add(CBlevel2Button);

            // Level-2 cover, laid out over CBlevel2Panel. It is added after CBlevel2Button, so it
            // comes later in baseUpgradePanel's child list than the button.
            CBlevel2Cover = new InterfacePanel();
            CBlevel2Cover.Init("Game", "CBlevel2Cover", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "Map\\white", CBlevel2Panel, currentController);
            CBlevel2Cover.visible = true;
            CBlevel2Cover.objectColor = new Color(64, 0, 0);
            CBlevel2Cover.alpha = 0.95f;
            baseUpgradePanel.interfaceObjects.Add(CBlevel2Cover);

            // Third box at offset 0.66; with width 0.32 its right edge is at 0.98.
            CBlevel3Panel = new InterfacePanel();
            CBlevel3Panel.Init("Game", "CBlevel3Panel", content, GraphicsDevice, Sw, Sh, 0.66,
                0.3675, .32, .57, "UnitP\\BlankPortrait", baseUpgradePanel,
                currentController);
            CBlevel3Panel.visible = true;
            CBlevel3Panel.hasText = true;
            CBlevel3Panel.fontSize = 0.5f;
            CBlevel3Panel.textCentered = true;
            CBlevel3Panel.textCenteredVert = true;
            CBlevel3Panel.textColor = new Color(237, 217, 127);
            CBlevel3Panel.objectText = "3";
            CBlevel3Panel.fontType = 4;
            baseUpgradePanel.interfaceObjects.Add(CBlevel3Panel);

            CBlevel3Button = new InterfaceUnitButton();
            CBlevel3Button.Init("Game", "CBlevel3Button", content, GraphicsDevice, Sw, Sh, 0.66,
                0.3675, .32, .57, "IB\\ButtonSquareRedUp", baseUpgradePanel,
                currentController);
            CBlevel3Button.InitButton("IB\\ButtonSquareRedDown", content);
            CBlevel3Button.visible = true;
            CBlevel3Button.hasText = true;
            CBlevel3Button.fontSize = 0.5f;
            CBlevel3Button.textCentered = true;
            CBlevel3Button.textCenteredVert = true;
            CBlevel3Button.textColor = new Color(64, 64, 64);
            CBlevel3Button.objectText = "3";
            CBlevel3Button.fontType = 4;

            CBlevel3Button.mouseOverInfo = new InterfacePanel();
            CBlevel3Button.mouseOverInfo.Init("Game", "CBUpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 2, 0.25, "MM\\MenuPanel3Dark", this, currentController);
            CBlevel3Button.mouseOverInfo.visible = false;
            InterfacePanel CBlevel3mouseOverInfobody = new InterfacePanel();
            CBlevel3mouseOverInfobody.Init("Game", "CBUpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.1, 0, 0.5, 0.5, "MM\\BlankPanel", CBlevel3Button.mouseOverInfo, currentController);
            CBlevel3mouseOverInfobody.visible = true;
            CBlevel3mouseOverInfobody.hasText = true;
            CBlevel3mouseOverInfobody.fontSize *= 0.975f;
            CBlevel3mouseOverInfobody.objectText = "Upgrade to Level 3";
            CBlevel3mouseOverInfobody.textCentered = false;
            CBlevel3mouseOverInfobody.textCenteredVert = true;
            CBlevel3mouseOverInfobody.textColor = new Color(237, 217, 127);
            CBlevel3Button.mouseOverInfo.interfaceObjects.Add(CBlevel3mouseOverInfobody);
            CBlevel3mouseOverInfobody = new InterfacePanel();
            CBlevel3mouseOverInfobody.Init("Game", "CBUpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.1, 0.5, 0.5, 0.5, "MM\\BlankPanel", CBlevel3Button.mouseOverInfo, currentController);
            CBlevel3mouseOverInfobody.visible = true;
            CBlevel3mouseOverInfobody.hasText = true;
            CBlevel3mouseOverInfobody.fontSize *= 0.75f;
            CBlevel3mouseOverInfobody.objectText = "-1000 Influence Points";
            CBlevel3mouseOverInfobody.textCentered = false;
            CBlevel3mouseOverInfobody.textCenteredVert = true;
            CBlevel3mouseOverInfobody.fontType = 2;
            CBlevel3Button.mouseOverInfo.interfaceObjects.Add(CBlevel3mouseOverInfobody);
            CBMouseOverInfo3A = new InterfacePanel();
            CBMouseOverInfo3A.Init("Game", "CBUpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.5, 0, 0.5, 0.5, "MM\\BlankPanel", CBlevel3Button.mouseOverInfo, currentController);
            CBMouseOverInfo3A.visible = true;
            CBMouseOverInfo3A.hasText = true;
            CBMouseOverInfo3A.fontSize *= 0.75f;
            CBMouseOverInfo3A.objectText = "-Increase Active Trade Routes to 2";
            CBMouseOverInfo3A.textCentered = false;
            CBMouseOverInfo3A.textCenteredVert = true;
            CBMouseOverInfo3A.fontType = 2;
            CBlevel3Button.mouseOverInfo.interfaceObjects.Add(CBMouseOverInfo3A);
            CBMouseOverInfo3B = new InterfacePanel();
            CBMouseOverInfo3B.Init("Game", "CBUpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.5, 0.5, 0.5, 0.5, "MM\\BlankPanel", CBlevel3Button.mouseOverInfo, currentController);
            CBMouseOverInfo3B.visible = true;
            CBMouseOverInfo3B.hasText = true;
            CBMouseOverInfo3B.fontSize *= 0.75f;
            CBMouseOverInfo3B.objectText = "-Increase starting resources";
            CBMouseOverInfo3B.textCentered = false;
            CBMouseOverInfo3B.textCenteredVert = true;
            CBMouseOverInfo3B.fontType = 2;
            CBlevel3Button.mouseOverInfo.interfaceObjects.Add(CBMouseOverInfo3B);
            interfaceObjects.Add(CBlevel3Button.mouseOverInfo);

            baseUpgradePanel.interfaceObjects.Add(CBlevel3Button);

            // Level-3 cover. With celestialBaseLevel 1 Update keeps this one shown and hides the
            // other two.
            CBlevel3Cover = new InterfacePanel();
            CBlevel3Cover.Init("Game", "CBlevel3Cover", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "Map\\white", CBlevel3Panel, currentController);
            CBlevel3Cover.visible = true;
            CBlevel3Cover.objectColor = new Color(64, 0, 0);
            CBlevel3Cover.alpha = 0.95f;
            baseUpgradePanel.interfaceObjects.Add(CBlevel3Cover);

            // The upgrade section is attached only after all its children are added. The
            // background then goes into this panel's list after the hovers were added above.
            unitsBackground.interfaceObjects.Add(baseUpgradePanel);

            // The background is added after the sell and level hovers, so those hovers come
            // earlier in this panel's child list.
            interfaceObjects.Add(unitsBackground);

            // Offset -0.54 with height 0.565 puts the command strip almost entirely above
            // menuBottomBackgroundLeft, overlapping its top edge by 0.025. Update and the
            // name-based search below both rely on the name "productionCommands".
            InterfacePanel productionCommands = new InterfacePanel();
            productionCommands.Init("Game", "productionCommands", content, GraphicsDevice, Sw, Sh, 0, -0.54, .95, 0.565, "MM\\BlankPanel", menuBottomBackgroundLeft, currentController);
            productionCommands.visible = true;

            InterfacePanel productionCommands1 = new InterfacePanel();
            productionCommands1.Init("Game", "productionCommands", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\ProductionPanelShort", productionCommands, currentController);
            productionCommands1.visible = true;


            InterfacePanel productionData = new InterfacePanel();
            productionData.Init("Game", "productionData", content, GraphicsDevice, Sw, Sh, 0.076, 0.3, 0.848, 0.615, "MM\\MenuPanel2", productionCommands1, currentController);
            productionData.visible = true;

            InterfacePanel buildingCommands = new InterfacePanel();
            buildingCommands.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel3Dark", productionData, currentController);
            buildingCommands.visible = true;

            // Left half of buildingCommands. It starts a fleet plan and is shown when no plan is
            // active.
            startFleet = new InterfaceUnitButton();
            startFleet.Init("Game", "startFleet", content, GraphicsDevice, Sw, Sh, 0, 0, 0.5, 1, "MM\\BlankButtonUp", buildingCommands, currentController);
            startFleet.InitButton("MM\\BlankButtonDown", content);
            startFleet.visible = true;
            startFleet.hasText = true;
            startFleet.fontSize *= 1;
            startFleet.textCentered = true;
            startFleet.textCenteredVert = true;
            startFleet.objectText = "New Fleet";

            buildingCommands.interfaceObjects.Add(startFleet);

            // Same rectangle as startFleet. Update never shows the two together.
            cancelFleet = new InterfaceUnitButton();
            cancelFleet.Init("Game", "cancelFleet", content, GraphicsDevice, Sw, Sh, 0, 0, 0.5, 1, "MM\\BlankButtonUp", buildingCommands, currentController);
            cancelFleet.InitButton("MM\\BlankButtonDown", content);
            cancelFleet.visible = true;
            cancelFleet.hasText = true;
            cancelFleet.fontSize *= 1;
            cancelFleet.textCentered = true;
            cancelFleet.textCenteredVert = true;
            cancelFleet.objectText = "Cancel Fleet";

            buildingCommands.interfaceObjects.Add(cancelFleet);

            // Right half. Its text colour has alpha 155, so it is drawn partly transparent over a
            // faint fleet portrait.
            constructFleet = new InterfaceUnitButton();
            constructFleet.Init("Game", "constructFleet", content, GraphicsDevice, Sw, Sh, 0.5, 0, 0.5, 1, "MM\\BlankButtonUp", buildingCommands, currentController);
            constructFleet.InitButton("MM\\BlankButtonDown", content);
            constructFleet.visible = true;
            constructFleet.hasText = true;
            constructFleet.fontSize *= 1;
            constructFleet.textCentered = true;
            constructFleet.textCenteredVert = true;
            constructFleet.textColor = new Color(237, 217, 127,155);
            constructFleet.objectText = "Construct\n   Fleet";

            // A faint fleet portrait behind the construct label. The x offset 0.2222… with width
            // 0.54 leaves about 0.24 free on the right.
            InterfacePanel tempFleetPanel = new InterfacePanel();
            tempFleetPanel.Init("Game", "tempFleetPanel", content, GraphicsDevice, Sw, Sh, 0.22222222222222222, 0.05, 0.54, 0.9, "UnitP\\FleetPortraitClear", constructFleet, currentController);
            tempFleetPanel.visible = true;
            tempFleetPanel.alpha = 0.35f;
            constructFleet.interfaceObjects.Add(tempFleetPanel);

            buildingCommands.interfaceObjects.Add(constructFleet);


            productionData.interfaceObjects.Add(buildingCommands);

            productionCommands1.interfaceObjects.Add(productionData);

            // Offset -4.35 with height 4.42 relative to productionCommands makes this menu span
            // from 4.35 heights above the strip down to 0.07 into it, so it stacks on top of the
            // short strip.
            productionCommands2 = new InterfacePanel();
            productionCommands2.Init("Game", "productionCommands2", content, GraphicsDevice, Sw, Sh, 0, -4.35, 1, 4.42, "MM\\BlankPanel", productionCommands, currentController);
            productionCommands2.visible = true;


            InterfacePanel productionData2 = new InterfacePanel();
            productionData2.Init("Game", "productionData2", content, GraphicsDevice, Sw, Sh, 0.075, 0.053, 0.85, 0.905, "MM\\MenuPanel3", productionCommands2, currentController);
            productionData2.visible = true;

            InterfacePanel buildingCommands2 = new InterfacePanel();
            buildingCommands2.Init("Game", "buildingCommands2", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel3", productionData2, currentController);
            buildingCommands2.visible = true;

            // Decorative frame at the full size of productionCommands2. It is added after
            // productionData2, so it follows the menu contents in the child list.
            InterfacePanel productionCommands3 = new InterfacePanel();
            productionCommands3.Init("Game", "productionCommands2", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\ProductionPanelTall", productionCommands2, currentController);
            productionCommands3.visible = true;


            // Faint portrait across the middle 0.6 of the top 0.3 of the menu, behind the header.
            InterfacePanel tempFleetBackgroundPanel = new InterfacePanel();
            tempFleetBackgroundPanel.Init("Game", "tempFleetBackgroundPanel", content, GraphicsDevice, Sw, Sh, 0.2,0, .6, 0.3, "UnitP\\FleetPortraitClear", buildingCommands2, currentController);
            tempFleetBackgroundPanel.visible = true;
            tempFleetBackgroundPanel.alpha = 0.25f;
            buildingCommands2.interfaceObjects.Add(tempFleetBackgroundPanel);

            tempFleetBackgroundPanel = new InterfacePanel();
            tempFleetBackgroundPanel.Init("Game", "tempFleetBackgroundPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.3, "MM\\MenuPanel3", buildingCommands2, currentController);
            tempFleetBackgroundPanel.visible = true;
            InterfacePanel tempNamePanel = new InterfacePanel();
            tempNamePanel.Init("Game", "tempNamePanel", content, GraphicsDevice, Sw, Sh, 0, 0.05, 1, 0.3333, "MM\\BlankPanel", tempFleetBackgroundPanel, currentController);
            tempNamePanel.visible = true;
            tempNamePanel.hasText = true;
            tempNamePanel.fontType = 1;
            tempNamePanel.fontSize *= 1.25f;
            tempNamePanel.textCentered = true;
            tempNamePanel.textCenteredVert = true;
            tempNamePanel.objectText = "Fleet Production Menu";
            tempNamePanel.textColor = new Color (200,200,200);
            tempFleetBackgroundPanel.interfaceObjects.Add(tempNamePanel);

            tempNamePanel = new InterfacePanel();
            tempNamePanel.Init("Game", "tempNamePanel", content, GraphicsDevice, Sw, Sh, 0.10, 0.7, 1, 0.2, "MM\\BlankPanel", tempFleetBackgroundPanel, currentController);
            tempNamePanel.visible = true;
            tempNamePanel.hasText = true;
            tempNamePanel.fontType = 2;
            tempNamePanel.fontSize *= 1;
            tempNamePanel.textCentered = false;
            tempNamePanel.textCenteredVert = true;
            tempNamePanel.objectText = "Current Cost:";
            tempNamePanel.textColor = new Color(237, 217, 127);
            tempFleetBackgroundPanel.interfaceObjects.Add(tempNamePanel);


            // Starts at x 0.575 on the "Current Cost:" row (both at y 0.7). Update fills it with
            // the shipyard's current fleet cost.
            fleetCostPanel = new InterfacePanel();
            fleetCostPanel.Init("Game", "tempNamePanel", content, GraphicsDevice, Sw, Sh, 0.575, .7, 1, 0.2, "MM\\BlankPanel", tempFleetBackgroundPanel, currentController);
            fleetCostPanel.visible = true;
            fleetCostPanel.hasText = true;
            fleetCostPanel.fontType = 2;
            fleetCostPanel.fontSize *= 1;
            fleetCostPanel.textCentered = false;
            fleetCostPanel.textCenteredVert = true;
            fleetCostPanel.objectText = "0";
            tempFleetBackgroundPanel.interfaceObjects.Add(fleetCostPanel);

            buildingCommands2.interfaceObjects.Add(tempFleetBackgroundPanel);

            // Fills the lower 0.7 of the menu. scrollItemHeight is 0.25, so four category rows are
            // visible at once out of the eight added below.
            InterfaceScrollPanel fleetProductionScroll = new InterfaceScrollPanel();
            fleetProductionScroll.arrowScale = 0.05f;
            fleetProductionScroll.scrollItemHeight = 0.25f;
            fleetProductionScroll.Init("Game", "fleetProductionScroll", content, GraphicsDevice, Sw, Sh, 0, 0.3, 1, 0.7, "MM\\MenuPanel3", buildingCommands2, currentController);
            fleetProductionScroll.visible = true;
            fleetProductionScroll.scrollItemHeight = (float)0.25;
            fleetProductionScroll.fillWithoutScrollBar = true;

            // These locals are reused for every row. Each row assigns them fresh objects before
            // use, so no row shares panels with another.
            InterfacePanel tempScrollItemBackground = new InterfacePanel();
            InterfacePanel tempScrollItem = new InterfacePanel();
            InterfacePanel subScrollItem = new InterfacePanel();
            InterfaceUnitButton unitButton = new InterfaceUnitButton();
            
            //MCS
            tempScrollItemBackground = new InterfacePanel();
            // A row is one scroll item tall inside the scroll panel's storagePanel. The row's top
            // 0.3 holds the category label and its lower 0.7 holds up to five buttons, each 0.2
            // wide.
            tempScrollItemBackground.Init("Game", "tempScrollItemE", content, GraphicsDevice, Sw, Sh, 0, 0, 1, fleetProductionScroll.scrollItemHeight, "MM\\MenuPanel3", fleetProductionScroll.storagePanel, currentController);
            tempScrollItemBackground.visible = true;
            tempScrollItem = new InterfacePanel();
            tempScrollItem.Init("Game", "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.3, "MM\\MenuPanel3", tempScrollItemBackground, currentController);
            tempScrollItem.visible = true;
            tempScrollItem.hasText = true;
            tempScrollItem.fontType = 2;
            tempScrollItem.fontSize *= 0.8f;
            tempScrollItem.textCentered = true;
            tempScrollItem.textCenteredVert = true;
            tempScrollItem.objectText = "MCS";
            tempScrollItem.textColor = new Color(200, 200, 200);
            tempScrollItemBackground.interfaceObjects.Add(tempScrollItem);
            subScrollItem = new InterfacePanel();
            subScrollItem.Init("Game", "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0, 0.3, 1, 0.7, "MM\\MenuPanel3", tempScrollItemBackground, currentController);
            subScrollItem.visible = true;
            // The only button in this row, inset to x 0.05. Tech level 1 means no cover is made,
            // so Update always leaves it enabled.
            InitProductionButton( "Game", "mcs", content, GraphicsDevice, Sw, Sh, 0.05, 0, 0.2, 1, "HexP\\hexMCSUp", this, currentController, subScrollItem, "Mobile Command Center", "-influence points: 1000", " ", 1);
            tempScrollItemBackground.interfaceObjects.Add(subScrollItem);
            fleetProductionScroll.storagePanel.interfaceObjects.Add(tempScrollItemBackground);
            
            
            //Fighters
            tempScrollItemBackground = new InterfacePanel();
            tempScrollItemBackground.Init("Game", "tempScrollItemE", content, GraphicsDevice, Sw, Sh, 0, 0, 1, fleetProductionScroll.scrollItemHeight, "MM\\MenuPanel3", fleetProductionScroll.storagePanel, currentController);
            tempScrollItemBackground.visible = true;
            tempScrollItem = new InterfacePanel();
            tempScrollItem.Init("Game", "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.3, "MM\\MenuPanel3", tempScrollItemBackground, currentController);
            tempScrollItem.visible = true;
            tempScrollItem.hasText = true;
            tempScrollItem.fontType = 2;
            tempScrollItem.fontSize *= 0.8f;
            tempScrollItem.textCentered = true;
            tempScrollItem.textCenteredVert = true;
            tempScrollItem.objectText = "Fighters";
            tempScrollItem.textColor = new Color(200, 200, 200);
            tempScrollItemBackground.interfaceObjects.Add(tempScrollItem);
            subScrollItem = new InterfacePanel();
            subScrollItem.Init("Game", "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0, 0.3, 1, 0.7, "MM\\MenuPanel3", tempScrollItemBackground, currentController);
            subScrollItem.visible = true;
            // Three portraits at x 0, 0.2 and 0.4. Only the advanced group, at tech 3, gets a
            // cover that Update checks against the owner's system tech level.
            InitProductionButton( "Game", "fighterGroup", content, GraphicsDevice, Sw, Sh, 0, 0, 0.2, 1, "UnitP\\FighterPortrait", this, currentController, subScrollItem, "Fighter Group", "-influence points: 100", " ", 1);
            InitProductionButton( "Game", "heavyFighterGroup", content, GraphicsDevice, Sw, Sh, 0.2, 0, 0.2, 1, "UnitP\\HeavyFighterPortrait", this, currentController, subScrollItem, "Heavy Fighter Group", "-influence points: 150", " ", 1);
            InitProductionButton( "Game", "advancedFighterGroup1", content, GraphicsDevice, Sw, Sh, 0.4, 0, 0.2, 1, "UnitP\\AdvFighter1Portrait", this, currentController, subScrollItem, "Advanced Fighter Group", "-influence points: 250", " ", 3);
            tempScrollItemBackground.interfaceObjects.Add(subScrollItem);
            fleetProductionScroll.storagePanel.interfaceObjects.Add(tempScrollItemBackground);
            
            
            //Frigates
            tempScrollItemBackground = new InterfacePanel();
            tempScrollItemBackground.Init("Game", "tempScrollItemE", content, GraphicsDevice, Sw, Sh, 0, 0, 1, fleetProductionScroll.scrollItemHeight, "MM\\MenuPanel3", fleetProductionScroll.storagePanel, currentController);
            tempScrollItemBackground.visible = true;
            tempScrollItem = new InterfacePanel();
            tempScrollItem.Init("Game", "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.3, "MM\\MenuPanel3", tempScrollItemBackground, currentController);
            tempScrollItem.visible = true;
            tempScrollItem.hasText = true;
            tempScrollItem.fontType = 2;
            tempScrollItem.fontSize *= 0.8f;
            tempScrollItem.textCentered = true;
            tempScrollItem.textCenteredVert = true;
            tempScrollItem.objectText = "Frigates";
            tempScrollItem.textColor = new Color(200, 200, 200);
            tempScrollItemBackground.interfaceObjects.Add(tempScrollItem);
            subScrollItem = new InterfacePanel();
            subScrollItem.Init("Game", "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0, 0.3, 1, 0.7, "MM\\MenuPanel3", tempScrollItemBackground, currentController);
            subScrollItem.visible = true;
            // The full row of five, at offsets 0 to 0.8. Sentinel, Destroyer and Flying Saucer get
            // tech-2 covers; Bomb and Artillery Frigate get tech-3 covers.
            InitProductionButton( "Game", "frigate1Group", content, GraphicsDevice, Sw, Sh, 0, 0, 0.2, 1, "UnitP\\SentinelPortrait", this, currentController, subScrollItem, "Sentinel", "-influence points: 250", " ", 2);
            InitProductionButton( "Game", "frigate4Group", content, GraphicsDevice, Sw, Sh, 0.2, 0, 0.2, 1, "UnitP\\DestroyerPortrait", this, currentController, subScrollItem, "Destroyer", "-influence points: 250", " ", 2);
            InitProductionButton( "Game", "frigate3Group", content, GraphicsDevice, Sw, Sh, 0.4, 0, 0.2, 1, "UnitP\\FlyingSaucerPortrait", this, currentController, subScrollItem, "Flying Saucer", "-influence points: 250", " ", 2);
            InitProductionButton("Game", "frigate2Group", content, GraphicsDevice, Sw, Sh, 0.6, 0, 0.2, 1, "UnitP\\BombFrigatePortrait", this, currentController, subScrollItem, "Bomb Frigate", "-influence points: 450", " ", 3);
            InitProductionButton("Game", "frigate5Group", content, GraphicsDevice, Sw, Sh, 0.8, 0, 0.2, 1, "UnitP\\ArtilleryFrigatePortrait", this, currentController, subScrollItem, "Artillery Frigate", "-influence points: 500", " ", 3);
            tempScrollItemBackground.interfaceObjects.Add(subScrollItem);
            fleetProductionScroll.storagePanel.interfaceObjects.Add(tempScrollItemBackground);
          
            
            //Cruisers
            tempScrollItemBackground = new InterfacePanel();
            tempScrollItemBackground.Init("Game", "tempScrollItemE", content, GraphicsDevice, Sw, Sh, 0, 0, 1, fleetProductionScroll.scrollItemHeight, "MM\\MenuPanel3", fleetProductionScroll.storagePanel, currentController);
            tempScrollItemBackground.visible = true;
            tempScrollItem = new InterfacePanel();
            tempScrollItem.Init("Game", "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.3, "MM\\MenuPanel3", tempScrollItemBackground, currentController);
            tempScrollItem.visible = true;
            tempScrollItem.hasText = true;
            tempScrollItem.fontType = 2;
            tempScrollItem.fontSize *= 0.8f;
            tempScrollItem.textCentered = true;
            tempScrollItem.textCenteredVert = true;
            tempScrollItem.objectText = "Cruisers";
            tempScrollItem.textColor = new Color(200, 200, 200);
            tempScrollItemBackground.interfaceObjects.Add(tempScrollItem);
            subScrollItem = new InterfacePanel();
            subScrollItem.Init("Game", "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0, 0.3, 1, 0.7, "MM\\MenuPanel3", tempScrollItemBackground, currentController);
            subScrollItem.visible = true;
            InitProductionButton( "Game", "cruiser1", content, GraphicsDevice, Sw, Sh, 0, 0, 0.2, 1, "UnitP\\Cruiser1Portrait", this, currentController, subScrollItem, "Cruiser", "-influence points: 1250", " ", 3);
            tempScrollItemBackground.interfaceObjects.Add(subScrollItem);
            fleetProductionScroll.storagePanel.interfaceObjects.Add(tempScrollItemBackground);
            
           
            //Unique MCS
            tempScrollItemBackground = new InterfacePanel();
            // Rows from here use the item name "tempScrollItemU" instead of "tempScrollItemE"; the
            // rows are otherwise built the same way.
            tempScrollItemBackground.Init("Game", "tempScrollItemU", content, GraphicsDevice, Sw, Sh, 0, 0, 1, fleetProductionScroll.scrollItemHeight, "MM\\MenuPanel3", fleetProductionScroll.storagePanel, currentController);
            tempScrollItemBackground.visible = true;
            tempScrollItem = new InterfacePanel();
            tempScrollItem.Init("Game", "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.3, "MM\\MenuPanel3", tempScrollItemBackground, currentController);
            tempScrollItem.visible = true;
            tempScrollItem.hasText = true;
            tempScrollItem.fontType = 2;
            tempScrollItem.fontSize *= 0.8f;
            tempScrollItem.textCentered = true;
            tempScrollItem.textCenteredVert = true;
            tempScrollItem.objectText = "Command Ship";
            tempScrollItem.textColor = new Color(200, 200, 200);
            tempScrollItemBackground.interfaceObjects.Add(tempScrollItem);
            subScrollItem = new InterfacePanel();
            subScrollItem.Init("Game", "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0, 0.3, 1, 0.7, "MM\\MenuPanel3", tempScrollItemBackground, currentController);
            subScrollItem.visible = true;
            InitProductionButton( "Game", "CommandShip", content, GraphicsDevice, Sw, Sh, 0.05, 0, 0.2, 1, "HexP\\hexCommandShipUp", this, currentController, subScrollItem, "Command Ship", "-influence points: 1000", " ", 1);
            tempScrollItemBackground.interfaceObjects.Add(subScrollItem);
            fleetProductionScroll.storagePanel.interfaceObjects.Add(tempScrollItemBackground);
           
            
            //Unique Fighters
            tempScrollItemBackground = new InterfacePanel();
            tempScrollItemBackground.Init("Game", "tempScrollItemU", content, GraphicsDevice, Sw, Sh, 0, 0, 1, fleetProductionScroll.scrollItemHeight, "MM\\MenuPanel3", fleetProductionScroll.storagePanel, currentController);
            tempScrollItemBackground.visible = true;
            tempScrollItem = new InterfacePanel();
            tempScrollItem.Init("Game", "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.3, "MM\\MenuPanel3", tempScrollItemBackground, currentController);
            tempScrollItem.visible = true;
            tempScrollItem.hasText = true;
            tempScrollItem.fontType = 2;
            tempScrollItem.fontSize *= 0.8f;
            tempScrollItem.textCentered = true;
            tempScrollItem.textCenteredVert = true;
            tempScrollItem.objectText = "Fighters";
            tempScrollItem.textColor = new Color(200, 200, 200);
            tempScrollItemBackground.interfaceObjects.Add(tempScrollItem);
            subScrollItem = new InterfacePanel();
            subScrollItem.Init("Game", "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0, 0.3, 1, 0.7, "MM\\MenuPanel3", tempScrollItemBackground, currentController);
            subScrollItem.visible = true;
            InitProductionButton( "Game", "UFighterGroup", content, GraphicsDevice, Sw, Sh, 0, 0, 0.2, 1, "UnitP\\UFighterPortrait", this, currentController, subScrollItem, "Fighter Group", "-influence points: 100", " ", 1);
            InitProductionButton( "Game", "UHeavyFighterGroup", content, GraphicsDevice, Sw, Sh, 0.2, 0, 0.2, 1, "UnitP\\UHeavyFighterPortrait", this, currentController, subScrollItem, "Heavy Fighter Group", "-influence points: 150", " ", 1);
            InitProductionButton("Game", "UAdvancedFighterGroup1", content, GraphicsDevice, Sw, Sh, 0.4, 0, 0.2, 1, "UnitP\\UAdvFighter1Portrait", this, currentController, subScrollItem, "Advanced Fighter Group", "-influence points: 250", " ", 3);
            tempScrollItemBackground.interfaceObjects.Add(subScrollItem);
            fleetProductionScroll.storagePanel.interfaceObjects.Add(tempScrollItemBackground);
            
            
            //Unique Frigates
            tempScrollItemBackground = new InterfacePanel();
            tempScrollItemBackground.Init("Game", "tempScrollItemU", content, GraphicsDevice, Sw, Sh, 0, 0, 1, fleetProductionScroll.scrollItemHeight, "MM\\MenuPanel3", fleetProductionScroll.storagePanel, currentController);
            tempScrollItemBackground.visible = true;
            tempScrollItem = new InterfacePanel();
            tempScrollItem.Init("Game", "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.3, "MM\\MenuPanel3", tempScrollItemBackground, currentController);
            tempScrollItem.visible = true;
            tempScrollItem.hasText = true;
            tempScrollItem.fontType = 2;
            tempScrollItem.fontSize *= 0.8f;
            tempScrollItem.textCentered = true;
            tempScrollItem.textCenteredVert = true;
            tempScrollItem.objectText = "Frigates";
            tempScrollItem.textColor = new Color(200, 200, 200);
            tempScrollItemBackground.interfaceObjects.Add(tempScrollItem);
            subScrollItem = new InterfacePanel();
            subScrollItem.Init("Game", "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0, 0.3, 1, 0.7, "MM\\MenuPanel3", tempScrollItemBackground, currentController);
            subScrollItem.visible = true;
            InitProductionButton( "Game", "frigate1GroupU", content, GraphicsDevice, Sw, Sh, 0, 0, 0.2, 1, "UnitP\\UFrigate1Portrait", this, currentController, subScrollItem, "Vulture", "-influence points: 250", " ", 2);
            InitProductionButton( "Game", "frigate4GroupU", content, GraphicsDevice, Sw, Sh, 0.2, 0, 0.2, 1, "UnitP\\UFrigate4Portrait", this, currentController, subScrollItem, "Hammerhead", "-influence points: 250", " ", 2);
            InitProductionButton( "Game", "frigate3GroupU", content, GraphicsDevice, Sw, Sh, 0.4, 0, 0.2, 1, "UnitP\\UFrigate3Portrait", this, currentController, subScrollItem, "Disruptor", "-influence points: 250", " ", 2);
            tempScrollItemBackground.interfaceObjects.Add(subScrollItem);
            fleetProductionScroll.storagePanel.interfaceObjects.Add(tempScrollItemBackground);
            
            
            //Unique Cruisers
            tempScrollItemBackground = new InterfacePanel();
            tempScrollItemBackground.Init("Game", "tempScrollItemU", content, GraphicsDevice, Sw, Sh, 0, 0, 1, fleetProductionScroll.scrollItemHeight, "MM\\MenuPanel3", fleetProductionScroll.storagePanel, currentController);
            tempScrollItemBackground.visible = true;
            tempScrollItem = new InterfacePanel();
            tempScrollItem.Init("Game", "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.3, "MM\\MenuPanel3", tempScrollItemBackground, currentController);
            tempScrollItem.visible = true;
            tempScrollItem.hasText = true;
            tempScrollItem.fontType = 2;
            tempScrollItem.fontSize *= 0.8f;
            tempScrollItem.textCentered = true;
            tempScrollItem.textCenteredVert = true;
            tempScrollItem.objectText = "Cruisers";
            tempScrollItem.textColor = new Color(200, 200, 200);
            tempScrollItemBackground.interfaceObjects.Add(tempScrollItem);
            subScrollItem = new InterfacePanel();
            subScrollItem.Init("Game", "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0, 0.3, 1, 0.7, "MM\\MenuPanel3", tempScrollItemBackground, currentController);
            subScrollItem.visible = true;
            InitProductionButton( "Game", "uCruiser1", content, GraphicsDevice, Sw, Sh, 0, 0, 0.2, 1, "UnitP\\UCruiserPortrait", this, currentController, subScrollItem, "Cruiser", "-influence points: 1500", " ", 3);
            InitProductionButton( "Game", "uArtilleryCruiser", content, GraphicsDevice, Sw, Sh, 0.2, 0, 0.2, 1, "UnitP\\UArtilleryCruiserPortrait", this, currentController, subScrollItem, "Artillery Cruiser", "-influence points: 500", " ", 3);
            InitProductionButton("Game", "uAssaultCruiser", content, GraphicsDevice, Sw, Sh, 0.4, 0, 0.2, 1, "UnitP\\UDroneCruiserPortrait", this, currentController, subScrollItem, "Assault Cruiser", "-influence points: 500", " ", 3);
            tempScrollItemBackground.interfaceObjects.Add(subScrollItem);
            fleetProductionScroll.storagePanel.interfaceObjects.Add(tempScrollItemBackground);
            
            // The scroll panel is added after the header panels, so it follows them in
            // buildingCommands2's child list.
            buildingCommands2.interfaceObjects.Add(fleetProductionScroll);

            
            
            productionData2.interfaceObjects.Add(buildingCommands2);

            productionCommands2.interfaceObjects.Add(productionData2);
            productionCommands2.interfaceObjects.Add(productionCommands3);

            // productionCommands2 goes in before productionCommands1, so the tall menu comes first
            // in the strip's child list.
            productionCommands.interfaceObjects.Add(productionCommands2);
            productionCommands.interfaceObjects.Add(productionCommands1);


            // The strip becomes a direct child here. Update's name search for "productionCommands"
            // only looks at this panel's direct children.
            interfaceObjects.Add(productionCommands);

            InterfaceUnitButton button1 = new InterfaceUnitButton();
            InterfacePanel panel3 = new InterfacePanel();
            InterfacePanel panel2 = new InterfacePanel();


        }


        /// <summary>
        /// Adds one unit portrait button to the unitProduction row and records it in
        /// productionButtonList. It also creates a hover with the unit name and cost, and a
        /// "unitNumber" label that Update fills with queued counts. When techLevelRequired is above
        /// 1, it also adds a cover button named currentName + "Cover" over the same rectangle; the
        /// cover holds the required level as text. currentInterfaceName, currentParent and
        /// unitPortraitDescription are not read.
        /// </summary>
        public void InitProductionButton(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice,
            int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController, InterfaceObject unitProduction, string unitFullName, string mouseOverDescription, string unitPortraitDescription, int techLevelRequired)
        {
            InterfaceUnitButton unitButton = new InterfaceUnitButton();
            InterfacePanel buttonMouseOver = new InterfacePanel();
            InterfacePanel buttonMouseOverText = new InterfacePanel();

            // The button is named currentName. Update later matches that name against its fixed
            // list and against fleet entries, so it must be spelled exactly as those strings.
            unitButton = new InterfaceUnitButton();
            unitButton.Init("Game", currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH,
                percentSizeW, percentSizeH, filename, unitProduction, currentController);
            // Chooses the pressed-state texture. Names "fleetMCS" and "fleetCommandShip" get hex
            // textures; every other name gets the generic portrait pressed texture.
            if (currentName == "fleetMCS")
            {
                unitButton.InitButton("HexP\\hexMCSDown", content);
            }
            else if (currentName == "fleetCommandShip")
            {
                unitButton.InitButton("HexP\\hexCommandShipDown", content);
            }
            else
            {
                unitButton.InitButton("UnitP\\PortraitButtonDown", content);
            }
            unitButton.visible = true;
            // Hover panels are parented to this panel rather than the button, so offset -0.25 and
            // size 1 × 0.25 are measured against the whole panel.
            unitButton.mouseOverInfo = new InterfacePanel();
            unitButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
            unitButton.mouseOverInfo.visible = false;

            buttonMouseOver = new InterfacePanel();
            buttonMouseOver.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0, 0.75, 1.10, "MM\\BlankPanel", unitButton.mouseOverInfo, currentController);
            buttonMouseOver.visible = true;
            buttonMouseOver.hasText = true;
            buttonMouseOver.fontSize *= 0.975f;
            buttonMouseOver.objectText = unitFullName;
            buttonMouseOver.textCentered = false;
            buttonMouseOver.textColor = new Color(237, 217, 127);
            unitButton.mouseOverInfo.interfaceObjects.Add(buttonMouseOver);
            buttonMouseOver = new InterfacePanel();
            buttonMouseOver.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", unitButton.mouseOverInfo, currentController);
            buttonMouseOver.visible = true;
            buttonMouseOver.hasText = true;
            buttonMouseOver.fontSize *= 0.75f;
            buttonMouseOver.objectText = mouseOverDescription;
            buttonMouseOver.textCentered = false;
            buttonMouseOver.fontType = 2;
            unitButton.mouseOverInfo.interfaceObjects.Add(buttonMouseOver);
            // Each call adds one hover to this panel's children, or two when a cover is made.
            // Every production button therefore grows the top-level list this panel iterates.
            interfaceObjects.Add(unitButton.mouseOverInfo);

            // Count badge in the lower-right 0.4 × 0.4 of the button. Update finds it by the name
            // "unitNumber". It starts as a single space and is cleared to "" on the first Update
            // with a base selected.
            buttonMouseOverText = new InterfacePanel();
            buttonMouseOverText.Init("Game", "unitNumber", content, GraphicsDevice, Sw, Sh, 0.6, 0.6, .4, .4, "MM\\BlankPanel", unitButton, currentController);
            buttonMouseOverText.visible = true;
            buttonMouseOverText.hasText = true;
            buttonMouseOverText.fontSize *= 1.05f;
            buttonMouseOverText.objectText = " ";
            buttonMouseOverText.textCentered = true;
            buttonMouseOverText.textCenteredVert = true;
            unitButton.interfaceObjects.Add(buttonMouseOverText);

            // The button goes into the row for layout and into productionButtonList for Update's
            // gating and count passes.
            unitProduction.interfaceObjects.Add(unitButton);
            productionButtonList.Add(unitButton);

            // Level 1 units get no cover. Update then finds no "…Cover" entry for them and leaves
            // them enabled.
            if (techLevelRequired > 1)
            {
                
                // Same rectangle as the unit button and added right after it. The name currentName
                // + "Cover" is what Update searches for, so "cruiser1" gets "cruiser1Cover".
                InterfaceUnitButton unitButtonCover = new InterfaceUnitButton();
                unitButtonCover.Init("Game", currentName + "Cover", content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH,
                    percentSizeW, percentSizeH, "MM\\WhiteBar", unitProduction, currentController);
                unitButtonCover.InitButton("MM\\BlankPanel", content);
                unitButtonCover.visible = true;
                unitButtonCover.objectColor = new Color(32, 32, 32);

                // Update parses this child's text to decide whether the cover stays. The name
                // "UnitTechRequired" and the text format must stay as they are for that lookup to
                // work.
                InterfacePanel unitButtoncoverText = new InterfacePanel();
                unitButtoncoverText.Init("Game", "UnitTechRequired", content, GraphicsDevice, Sw, Sh, 0, 0, 0.9, 0.75, "MM\\BlankPanel", unitButtonCover, currentController);
                unitButtoncoverText.visible = true;
                unitButtoncoverText.hasText = true;
                unitButtoncoverText.fontSize *= 1.0f;
                // For example, techLevelRequired 3 yields "3". Update recognises only "2", "3" and
                // "4"; any other text counts as level 1 there.
                unitButtoncoverText.objectText = techLevelRequired.ToString();
                unitButtoncoverText.textCentered = true;
                unitButtoncoverText.textCenteredVert = true;
                unitButtoncoverText.fontType = 5;
                unitButtoncoverText.textColor = new Color(48, 48, 48, 16);
                unitButtonCover.interfaceObjects.Add(unitButtoncoverText);

                // The cover has its own hover, so hovering a locked unit shows the name and the
                // required tech level instead of the cost.
                unitButtonCover.mouseOverInfo = new InterfacePanel();
                unitButtonCover.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
                unitButtonCover.mouseOverInfo.visible = false;

                buttonMouseOver = new InterfacePanel();
                buttonMouseOver.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0, 0.75, 1.10, "MM\\BlankPanel", unitButtonCover.mouseOverInfo, currentController);
                buttonMouseOver.visible = true;
                buttonMouseOver.hasText = true;
                buttonMouseOver.fontSize *= 0.975f;
                buttonMouseOver.objectText = unitFullName;
                buttonMouseOver.textCentered = false;
                buttonMouseOver.textColor = new Color(237, 217, 127);
                unitButtonCover.mouseOverInfo.interfaceObjects.Add(buttonMouseOver);
                buttonMouseOver = new InterfacePanel();
                buttonMouseOver.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", unitButtonCover.mouseOverInfo, currentController);
                buttonMouseOver.visible = true;
                buttonMouseOver.hasText = true;
                buttonMouseOver.fontSize *= 0.75f;
                buttonMouseOver.objectText = "Requires Tech Level " + techLevelRequired.ToString();
                buttonMouseOver.textCentered = false;
                buttonMouseOver.fontType = 2;
                buttonMouseOver.textColor = new Color(220, 180, 0);
                unitButtonCover.mouseOverInfo.interfaceObjects.Add(buttonMouseOver);
                // The cover's hover is added to this panel's children, just like the button's
                // hover.
                interfaceObjects.Add(unitButtonCover.mouseOverInfo);

                // The cover goes into productionButtonList as well. Update's name pass then hides
                // or shows it and sets its buttonDisabled flag.
                unitProduction.interfaceObjects.Add(unitButtonCover);
                productionButtonList.Add(unitButtonCover);
            }
        }

        /// <summary>
        /// Adds nothing to the base behaviour; input handling is left to InterfaceObject.
        /// </summary>
        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            base.Interact(mX, mY, mL, mR);
        }

        /// <summary>
        /// Each call recomputes everything from the game's current selection. It picks a finished
        /// base and fills in title, effects and hover text. It toggles fleet controls for shipyards
        /// and covers for the base level, handles the queue portraits, gates unit buttons by the
        /// owner's tech level, and writes queued counts. Only then does it call base.Update.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {

            // If the visible system index is found and that entry is not a solar system, the panel
            // hides and returns early. In that case base.Update is not called for this frame. A
            // result of -1 skips the check and the panel proceeds.
            int tempSystem = controller.controllerGame.FindSolarSystemWithIndex(controller.controllerGame.level1.visibleSystem);
            if (tempSystem != -1)
            {
                if (!controller.controllerGame.level1.solarSystems[tempSystem].isSolarSystem)
                {
                    visible = false;
                    return;
                }
            }

            // Becomes true only if a selected base is a shipyard. The last loop uses it to decide
            // whether the production strip may show.
            bool isVisible2 = false;

            // The selection is rebuilt from scratch each call, so a base that was deselected since
            // the previous call is not kept.
            selectedProductionBuilding = null;
            bool foundSelection = false;
            // Set once before the loop. Any selected object that is not a finished base sets it
            // false, and nothing later sets it true again. A mixed selection therefore hides the
            // panel even when a base is found.
            visible = true;



            // Only selected objects that FindObjectWithIndex resolves (index not -1) are
            // considered; the rest are skipped silently.
            for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
            {
                //finds a selected object and if its a command station it makes it visible and creates production stats
                int index = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                if (index != -1)
                {
                    string objtype = controller.controllerGame.ActiveObjects[index].typeOfObject;
                    // Only buildings at 100 percent built or more count. A base still under
                    // construction hides the panel like any other object.
                    if (controller.controllerGame.ActiveObjects[index].isBuilding && controller.controllerGame.ActiveObjects[index].percentBuilt >= 100)
                    {
                        if (objtype == "CBFortress" || objtype == "CBResearch" || objtype == "CBTrade" || objtype == "CBShipyard")
                        {
                            foundSelection = true;
                            // The first finished base becomes the candidate.
                            if (selectedProductionBuilding == null)
                            {
                                selectedProductionBuilding = controller.controllerGame.ActiveObjects[index];
                            }

                            // A later base replaces the candidate only if its progressBarPercent
                            // is strictly higher. With bases at 30, 70 and 70, the first 70 is
                            // kept.
                            if (controller.controllerGame.ActiveObjects[index].progressBarPercent > selectedProductionBuilding.progressBarPercent)
                            {

                                selectedProductionBuilding = controller.controllerGame.ActiveObjects[index];
                            }
                        }
                        else
                        {
                            // Any finished building that is not one of the four base kinds hides
                            // the panel.
                            visible = false;
                        }
                    }
                    else
                    {
                        visible = false;
                    }
                    // These texts follow objtype of the object at index i, while percentDone comes
                    // from selectedProductionBuilding. With several bases selected, the last base
                    // kind in the selection sets the labels. A non-base object leaves them
                    // unchanged because no branch matches.
                    if (selectedProductionBuilding != null)
                    {
                        // Each base kind sets the title, the effects, and all four hover effect
                        // lines. Every hover text therefore reflects the kind last matched.
                        if (objtype == "CBFortress")
                        {

                            subBaseTitle.objectText = "Fortress Base";
                            globalInfoDetails.objectText = "-None";
                            CBMouseOverInfo2A.objectText = " ";
                            CBMouseOverInfo2B.objectText = "-Add Tier 2 Base Defenses";
                            CBMouseOverInfo3A.objectText = " ";
                            CBMouseOverInfo3B.objectText = "-Add Tier 3 Base Defenses";

                            // percentDone is copied from the chosen base, not from the object at
                            // index i.
                            progressBarPanel.percentDone = selectedProductionBuilding.progressBarPercent;
                        }
                        if (objtype == "CBShipyard")
                        {
                            subBaseTitle.objectText = "Shipyard Base";
                            globalInfoDetails.objectText = "-Allows production of new\n fleets";
                            CBMouseOverInfo2A.objectText = " ";
                            CBMouseOverInfo2B.objectText = "-Allows production of Tier 2 Ships";
                            CBMouseOverInfo3A.objectText = " ";
                            CBMouseOverInfo3B.objectText = "-Allows production of Tier 3 Ships";
                            progressBarPanel.percentDone = selectedProductionBuilding.progressBarPercent;

                        }
                        if (objtype == "CBTrade")
                        {
                            subBaseTitle.objectText = "Trade Base";
                            globalInfoDetails.objectText = "-Spawns trade fleets\n-Starting resources +25000";
                            CBMouseOverInfo2A.objectText = "-Increase starting resources";
                            CBMouseOverInfo2B.objectText = "-Increase Active Trade Routes to 2";
                            CBMouseOverInfo3A.objectText = "-Increase starting resources";
                            CBMouseOverInfo3B.objectText = "-Increase Active Trade Routes to 3";
                            progressBarPanel.percentDone = selectedProductionBuilding.progressBarPercent;

                        }
                        if (objtype == "CBResearch")
                        {
                            subBaseTitle.objectText = "Research Base";
                            globalInfoDetails.objectText = "-Overall tech level +1\n-Subsystem tech level +1";
                            CBMouseOverInfo2A.objectText = " ";
                            CBMouseOverInfo2B.objectText = "-Increase Starting tech level to 2";
                            CBMouseOverInfo3A.objectText = " ";
                            CBMouseOverInfo3B.objectText = "-Increase Starting tech level to 3";
                            progressBarPanel.percentDone = selectedProductionBuilding.progressBarPercent;

                        }
                        // Scans this panel's direct children for the strip by name. The strip
                        // itself is not used here, only the shipyard state, so this runs once per
                        // matching child.
                        for (int j = 0; j < interfaceObjects.Count; j++)
                        {
                            if (interfaceObjects[j].name == "productionCommands")
                            {
                                if (objtype == "CBShipyard")
                                {
                                    isVisible2 = true;
                                    // isPlanningFleet is read from the object at index i. While
                                    // planning, the cancel and construct buttons and the tall menu
                                    // show; otherwise only "New Fleet" shows.
                                    if (controller.controllerGame.ActiveObjects[index].isPlanningFleet)
                                    {
                                        startFleet.visible = false;
                                        cancelFleet.visible = true;
                                        constructFleet.visible = true;

                                        productionCommands2.visible = true;
                                    }
                                    else
                                    {
                                        startFleet.visible = true;
                                        cancelFleet.visible = false;
                                        constructFleet.visible = false;
                                        productionCommands2.visible = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // No finished base in the selection hides the panel, even if nothing else set visible
            // false.
            if (!foundSelection)
            {
                visible = false;
            }

            // The code below dereferences selectedProductionBuilding. That is only valid here
            // because foundSelection true means a base was stored in it.
            if (foundSelection)
            {
                // Level 1 uncovers boxes 1 and 2, covers 3, and offers the level-2 button. A level
                // outside 1 to 3 leaves the covers and buttons as the last call set them.
                if (selectedProductionBuilding.celestialBaseLevel == 1)
                {
                    CBlevel1Cover.visible = false;
                    CBlevel2Cover.visible = false;
                    CBlevel3Cover.visible = true;
                    CBlevel2Button.visible = true;
                    CBlevel3Button.visible = false;
                }
                // Level 2 covers 1, uncovers 2 and 3, and offers the level-3 button over box 3.
                if (selectedProductionBuilding.celestialBaseLevel == 2)
                {
                    CBlevel1Cover.visible = true;
                    CBlevel2Cover.visible = false;
                    CBlevel3Cover.visible = false;
                    CBlevel2Button.visible = false;
                    CBlevel3Button.visible = true;
                }
                // Level 3 covers 1 and 2, uncovers 3, and offers no upgrade button.
                if (selectedProductionBuilding.celestialBaseLevel == 3)
                {
                    CBlevel1Cover.visible = true;
                    CBlevel2Cover.visible = true;
                    CBlevel3Cover.visible = false;
                    CBlevel2Button.visible = false;
                    CBlevel3Button.visible = false;
                }

                // Looks only at direct children for "unitProgressBarPanel" and "unitQueuePanel".
                // Objects with those names nested deeper, such as the bar under baseUpgradePanel,
                // are not reached by this loop.
                for (int i = 0; i < interfaceObjects.Count; i++)
                {
                    if (interfaceObjects[i].name == "unitProgressBarPanel")
                    {
                        interfaceObjects[i].percentDone = selectedProductionBuilding.progressBarPercent;
                    }
                    // Each child of the queue panel shows one queue slot. Slot j shows
                    // buildingQueue[j], and slots beyond the queue length are blanked.
                    if (interfaceObjects[i].name == "unitQueuePanel")
                    {

                        //displays queue for the selected structure
                        for (int j = 0; j < interfaceObjects[i].interfaceObjects.Count; j++)
                        {
                            // A slot is filled only while the queue has an entry at that index.
                            // For example, a queue of 2 fills slots 0 and 1.
                            if (selectedProductionBuilding.buildingQueue.Count > j)
                            {
                                // Every child of "unitQueuePanel" that maps to a queue entry is
                                // cast to InterfaceQueuePortrait on the next line. A child of
                                // another type there would throw InvalidCastException.
                                interfaceObjects[i].interfaceObjects[j].unitPortraitToDisplay = selectedProductionBuilding.buildingQueue[j].objectType;
                                // A pressed portrait while the left button is up (mL false)
                                // cancels that queue entry.
                                if (((InterfaceQueuePortrait)interfaceObjects[i].interfaceObjects[j]).pressed)
                                {
                                    if (!mL)
                                    {
                                        for (int k = 0; k < controller.controllerGame.level1.players.Count; k++)
                                        {
                                            if (controller.controllerGame.level1.players[k].factionName == selectedProductionBuilding.owner)
                                            {
                                                // Refunds what the entry has consumed so far:
                                                // initial cost minus remaining. For example,
                                                // initialCostCredits 300 with
                                                // remainingCostCreditsInt 120 returns 180 credits,
                                                // and the same rule returns metal from the ore
                                                // costs. Every player whose factionName equals the
                                                // base's owner is credited.
                                                controller.controllerGame.level1.players[k].credits += selectedProductionBuilding.buildingQueue[j].initialCostCredits - selectedProductionBuilding.buildingQueue[j].remainingCostCreditsInt;
                                                controller.controllerGame.level1.players[k].metal += selectedProductionBuilding.buildingQueue[j].initialCostOre - selectedProductionBuilding.buildingQueue[j].remainingCostOreInt;
                                            }
                                        }

                                        // Removing entry j shifts later entries down one index
                                        // while the loop keeps its counter. The next slot then
                                        // reads the entry that followed the removed one.
                                        selectedProductionBuilding.buildingQueue.RemoveAt(j);
                                    }
                                }
                            }
                            else
                            {
                                // The literal string "null" marks an empty slot for the portrait
                                // drawing.
                                interfaceObjects[i].interfaceObjects[j].unitPortraitToDisplay = "null";
                            }
                        }
                    }


                }
            }
            // Only a shipyard has a fleet cost to show. The cast on the next line requires any
            // object with typeOfObject "CBShipyard" to be a CelestialModuleShipyard, or it throws
            // InvalidCastException.
            if (selectedProductionBuilding != null)
            {
                if (selectedProductionBuilding.typeOfObject == "CBShipyard")
                {
                    CelestialModuleShipyard tempShipyard = (CelestialModuleShipyard)selectedProductionBuilding;
                    fleetCostPanel.objectText = tempShipyard.currentFleetCost.ToString();
                }
            }
            // The rest of the work needs the owner's tech level and the list of ships to build.
            if (selectedProductionBuilding != null)
            {
                // Defaults to 1 when no player's factionName matches the owner. If several players
                // match, the last one in the list wins.
                int techLevel = 1;
                for (int i = 0; i < controller.controllerGame.level1.players.Count; i++)
                {

                    if (selectedProductionBuilding.owner == controller.controllerGame.level1.players[i].factionName)
                    {

                        // The gating below uses systemTechLevel of the base's owner.
                        techLevel = controller.controllerGame.level1.players[i].systemTechLevel;
                    }

                }
                // For every button, tries each of 20 known unit names. A button whose name is not
                // in this list, or differs in case, is never touched by this gating pass.
                for (int i = 0; i < productionButtonList.Count; i++)
                {
                    // Only one of the 20 names matches any given button, so at most one iteration
                    // per button does the cover work.
                    for (int j = 0; j < 20; j++)
                    {
                        string testName = " ";
                        if (j == 0)
                        {
                            testName = "fighterGroup";
                        }
                        if (j == 1)
                        {
                            testName = "heavyFighterGroup";
                        }
                        if (j == 2)
                        {
                            testName = "mcs";
                        }
                        if (j == 3)
                        {
                            testName = "frigate1Group";
                        }
                        if (j == 4)
                        {
                            testName = "frigate4Group";
                        }
                        if (j == 5)
                        {
                            testName = "frigate3Group";
                        }
                        if (j == 6)
                        {
                            testName = "frigate2Group";
                        }
                        if (j == 7)
                        {
                            testName = "frigate5Group";
                        }
                        if (j == 8)
                        {
                            testName = "cruiser1";
                        }
                        if (j == 9)
                        {
                            testName = "uFighterGroup";
                        }
                        if (j == 10)
                        {
                            testName = "uHeavyFighterGroup";
                        }
                        if (j == 11)
                        {
                            testName = "CommandShip";
                        }
                        if (j == 12)
                        {
                            testName = "frigate1GroupU";
                        }
                        if (j == 13)
                        {
                            testName = "frigate4GroupU";
                        }
                        if (j == 14)
                        {
                            testName = "frigate3GroupU";
                        }
                        if (j == 15)
                        {
                            testName = "uArtilleryCruiser";
                        }
                        if (j == 16)
                        {
                            testName = "uAssaultCruiser";
                        }
                        if (j == 17)
                        {
                            testName = "uCruiser1";
                        }
                        if (j == 18)
                        {
                            testName = "advancedFighterGroup1";
                        }
                        if (j == 19)
                        {
                            testName = "UAdvancedFighterGroup1";
                        }
                        // Exact, case-sensitive comparison of the button's name with the unit name
                        // for index j.
                        if (productionButtonList[i].name == testName)
                        {
                            // Stays true unless a matching cover demands a higher tech level. A
                            // unit without a cover is therefore always buildable here.
                            bool canBuildItem = true;
                            for (int k = 0; k < productionButtonList.Count; k++)
                            {
                                // Finds this unit's cover by the "Cover" suffix that
                                // InitProductionButton appends.
                                if (productionButtonList[k].name == testName + "Cover")
                                {
                                    for (int j2 = 0; j2 < productionButtonList[k].interfaceObjects.Count; j2++)
                                    {
                                        if (productionButtonList[k].interfaceObjects[j2].name == "UnitTechRequired")
                                        {
                                            // Parses the required level from the cover text. "2",
                                            // "3" and "4" map to those levels; any other text
                                            // counts as 1, which any tech level meets.
                                            float techLevelRequired = 1;
                                            if (productionButtonList[k].interfaceObjects[j2].objectText == "2")
                                            {
                                                techLevelRequired = 2;
                                            }
                                            else if (productionButtonList[k].interfaceObjects[j2].objectText == "3")
                                            {
                                                techLevelRequired = 3;
                                            }
                                            else if (productionButtonList[k].interfaceObjects[j2].objectText == "4")
                                            {
                                                techLevelRequired = 4;
                                            }
                                            // Met requirement: the cover is disabled and hidden,
                                            // so the unit button underneath takes clicks. For
                                            // example, tech level 2 against Sentinel's "2" removes
                                            // its cover.
                                            if (techLevel >= techLevelRequired)
                                            {



                                                productionButtonList[k].buttonDisabled = true;
                                                productionButtonList[k].visible = false;
                                            }
                                            else
                                            {
                                                // Unmet requirement: the cover is shown and enabled
                                                // so its hover can explain the lock, and the unit
                                                // button is marked unbuildable. For example, tech 2
                                                // against Bomb Frigate's "3" keeps its cover.
                                                productionButtonList[k].buttonDisabled = false;
                                                canBuildItem = false;
                                                productionButtonList[k].visible = true;
                                            }
                                        }
                                    }
                                }
                            }
                            // The unit button's enabled state follows the cover check each call,
                            // so raising the owner's tech level unlocks it on the next Update.
                            if (!canBuildItem)
                            {
                                productionButtonList[i].buttonDisabled = true;
                            }
                            else
                            {
                                productionButtonList[i].buttonDisabled = false;
                            }
                        }
                    }
                }
                // Clears every "unitNumber" badge first, so units no longer in the plan show
                // nothing.
                for (int i = 0; i < productionButtonList.Count; i++)
                {
                    for (int j = 0; j < productionButtonList[i].interfaceObjects.Count; j++)
                    {
                        if (productionButtonList[i].interfaceObjects[j].name == "unitNumber")
                        {
                            productionButtonList[i].interfaceObjects[j].objectText = "";
                        }
                    }
                }
                // Counts the occurrences of each planned entry by comparing against the whole
                // list, then writes that count to the button with the same name. For example,
                // ["fighterGroup", "fighterGroup", "cruiser1"] yields "2" on the fighter button
                // and "1" on the cruiser button. Duplicate entries rewrite the same value.
                for (int j = 0; j < selectedProductionBuilding.fleetShipyardShipsToBuild.Count; j++)
                {
                    int currentNum = 0;
                    // Entry j always matches itself, so currentNum is at least 1 after this loop.
                    for (int k = 0; k < selectedProductionBuilding.fleetShipyardShipsToBuild.Count; k++)
                    {
                        if (selectedProductionBuilding.fleetShipyardShipsToBuild[k] == selectedProductionBuilding.fleetShipyardShipsToBuild[j])
                        {
                            currentNum++;
                        }
                    }
                    // Every button whose name equals the entry gets the badge. A cover named with
                    // the "Cover" suffix never matches a unit entry.
                    for (int i = 0; i < productionButtonList.Count; i++)
                    {
                        if (productionButtonList[i].name == selectedProductionBuilding.fleetShipyardShipsToBuild[j])
                        {
                            for (int k = 0; k < productionButtonList[i].interfaceObjects.Count; k++)
                            {
                                if (productionButtonList[i].interfaceObjects[k].name == "unitNumber")
                                {
                                    if (currentNum != 0)
                                    {
                                        // The badge shows the plain count.
                                        productionButtonList[i].interfaceObjects[k].objectText = currentNum.ToString();
                                    }
                                    else
                                    {
                                        productionButtonList[i].interfaceObjects[k].objectText = "";
                                    }
                                }
                            }
                        }
                    }
                }
            }

            // The strip follows the panel's own visibility only while a shipyard is selected; for
            // any other base kind it is hidden. The strip's visibility is decided here, after
            // visible is final for this call.
            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                if (interfaceObjects[i].name == "productionCommands")
                {

                    // For example, a shipyard in a mixed selection leaves visible false, so the
                    // strip hides as well.
                    if (isVisible2)
                    {
                        interfaceObjects[i].visible = visible;
                    }
                    else
                    {
                        interfaceObjects[i].visible = false;
                    }
                }
            }
            // Runs the base update only after all texts and visibility flags are set. Children
            // therefore see this call's state.
            base.Update(mX, mY, mL, mR);
        }

        /// <summary>
        /// Tallies the selected objects that can charge or deploy. It then hides children named
        /// "Charge" and "deploy" and forces the listed background, description, health and energy
        /// children visible.
        /// </summary>
        public override void DrawUnitsPanel(Game1 game, int mW, int mH)
        {
            // One entry per ability kind, whose num counts the selected objects having it. Three
            // selected objects with hasCharge give one "Charge" entry with num 3.
            List<UnitsPanelTypeData> currentType = new List<UnitsPanelTypeData>();
            for (int i = 0; i < game.selectedObjects.Count; i++)
            {
                int index = game.FindObjectWithIndex(game.selectedObjects[i]);
                if (index != -1)
                {
                    // Adds to the existing "Charge" entry if present, or starts one at 1. Because
                    // entries are unique, at most one match is incremented.
                    if (game.ActiveObjects[index].hasCharge)
                    {
                        bool found = false;
                        for (int j = 0; j < currentType.Count; j++)
                        {
                            if (currentType[j].type == "Charge")
                            {
                                found = true;
                                currentType[j].num++;
                            }
                        }
                        if (!found)
                        {
                            UnitsPanelTypeData temp = new UnitsPanelTypeData();
                            temp.type = "Charge";
                            temp.num = 1;
                            currentType.Add(temp);
                        }
                    }

                    // Same tally for objects with hasDeploy. The type is the lower-case string
                    // "deploy", matching the child name checked below.
                    if (game.ActiveObjects[index].hasDeploy)
                    {
                        bool found = false;
                        for (int j = 0; j < currentType.Count; j++)
                        {
                            if (currentType[j].type == "deploy")
                            {
                                found = true;
                                currentType[j].num++;
                            }
                        }
                        if (!found)
                        {
                            UnitsPanelTypeData temp = new UnitsPanelTypeData();
                            temp.type = "deploy";
                            temp.num = 1;
                            currentType.Add(temp);
                        }
                    }
                }
            }

            // Visibility is set on direct children by name only. Among these names, Init in this
            // class adds only "unitsBackground" directly; the other names match only if such
            // children are added elsewhere.
            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                if (interfaceObjects[i].name == "Charge" || interfaceObjects[i].name == "deploy")
                {
                    interfaceObjects[i].visible = false;
                }
                // These children are forced visible on every draw regardless of the panel's own
                // visible flag. Children that Update hid by name stay as Update left them, since
                // they are not in this list.
                if (interfaceObjects[i].name == "unitsBackground" || interfaceObjects[i].name == "healthBarPanelBackground" || interfaceObjects[i].name == "unitDescription" || interfaceObjects[i].name == "unitDescriptionBackground" || interfaceObjects[i].name == "healthBarPanel" || interfaceObjects[i].name == "currentHealthPanel" || interfaceObjects[i].name == "energyBarPanelBackground" || interfaceObjects[i].name == "energyBarPanel" || interfaceObjects[i].name == "currentEnergyPanel")
                {
                    interfaceObjects[i].visible = true;
                }
            }
        }
    }
}
