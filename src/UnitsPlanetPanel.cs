/*
 * Builds and refreshes an information panel for a selected celestial body. The left half shows its
 * name, owner, territory counts, income and a vertical influence bar. The right half has two tabs
 * with scroll panels for bases and trade routes, and a separate production strip offers four base
 * types as toggle buttons. Init builds the whole widget tree once, calling InitBasePortrait for
 * each base button and its hover panel. Each Update picks the selected body, shows or hides the
 * panels, writes the chosen toggle into the body's objectToBuild, and rewrites the text of
 * children it finds by name in this object's own interfaceObjects list. DrawUnitsPanel then sets
 * the bar's fill from the body that the latest Update picked.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
namespace EmpyreanFrontier
{
    public class UnitsPlanetPanel : InterfaceObject
    {
        /// <summary>
        /// Vertical bar whose fill DrawUnitsPanel sets from the selected body's influence radius;
        /// it is kept as a field because that method reads it every draw.
        /// </summary>
        public InterfaceProgressBar commerceBar;

        /// <summary>
        /// Runs once to build every child widget. Positions and sizes are relative values, mostly
        /// between 0 and 1, measured against the parent passed to each Init. Several labels are
        /// created with backgroundPanel as their parent but added to this object's
        /// interfaceObjects. Update searches only that list by name, so moving these labels into
        /// another panel's list would stop their text from being refreshed.
        /// </summary>
        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);

            // Full-size dark backdrop. It holds the stacked pieces of the commerce bar and the
            // bar's hover panel.
            InterfacePanel panel1 = new InterfacePanel();
            panel1.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel3ExtraWideDark", this, currentController);
            panel1.visible = true;
            panel1.alpha = 1;
            interfaceObjects.Add(panel1);

            InterfacePanel backgroundPanel = new InterfacePanel();
            backgroundPanel = new InterfacePanel();
            // Left half of the panel, spanning 0 to 0.5005 of the width. The right half built
            // later starts at 0.4995, so the two halves overlap by 0.001.
            backgroundPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0, 0, 0.5005, 1, "MM\\MenuPanel3ExtraWide", this, currentController);
            backgroundPanel.visible = true;

            // Invisible-text button over the bar column. It exists to carry the hover panel that
            // explains the commerce rating.
            InterfaceUnitButton commercePanelBackground = new InterfaceUnitButton();
            // This rectangle (0.0166, 0, 0.0366, 1) is shared by four stacked widgets: this
            // button, the dark bar background, the bar itself and the overlay frame.
            commercePanelBackground.Init("Game", "commerceBarPanelBackground", content, GraphicsDevice, Sw, Sh, 0.0166, 0, 0.0366, 1, "MM\\MenuPanel2", panel1, currentController);
            commercePanelBackground.visible = true;
            commercePanelBackground.hasText = false;
            commercePanelBackground.mouseOverInfo = new InterfaceUnitInfoPanel();
            // The hover panel is parented to this whole object rather than to the button. It sits
            // at a negative vertical offset with half the panel's width.
            commercePanelBackground.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 0.5, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
            commercePanelBackground.mouseOverInfo.visible = false;

            InterfaceUnitInfoPanel commerceTitle = new InterfaceUnitInfoPanel();
            // Title line inside the hover panel, scaled slightly down from the default font size.
            commerceTitle.Init("Game", "commercePanel", content, GraphicsDevice, Sw, Sh, 0.125, 0.0, 0.75, 1.1, "MM\\BlankPanel", commercePanelBackground.mouseOverInfo, currentController);
            commerceTitle.visible = true;
            commerceTitle.hasText = true;
            commerceTitle.fontSize = commerceTitle.fontSize * 0.975f;
            commerceTitle.objectText = "Commerce Rating";
            commerceTitle.textCentered = false;
            commerceTitle.textColor = new Color(237, 217, 127, 255);
            commercePanelBackground.mouseOverInfo.interfaceObjects.Add(commerceTitle);

            InterfaceUnitInfoPanel commerceIncomeTitle = new InterfaceUnitInfoPanel();
            // Second line of the hover panel, placed halfway down with a smaller font and font
            // type 2.
            commerceIncomeTitle.Init("Game", "commerceIncomePanel", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", commercePanelBackground.mouseOverInfo, currentController);
            commerceIncomeTitle.visible = true;
            commerceIncomeTitle.hasText = true;
            commerceIncomeTitle.fontSize = commerceIncomeTitle.fontSize * 0.75f;
            commerceIncomeTitle.objectText = "-Determines base income in credits";
            commerceIncomeTitle.textCentered = false;
            commerceIncomeTitle.fontType = 2;
            commercePanelBackground.mouseOverInfo.interfaceObjects.Add(commerceIncomeTitle);

            // The hover panel is added to panel1's list, not to the button's list. It is therefore
            // processed as a sibling of the bar pieces.
            panel1.interfaceObjects.Add(commercePanelBackground.mouseOverInfo);

            InterfacePanel commerceBarPanelBackground = new InterfacePanel();
            // Dark backing for the bar, added before the bar, so it comes earlier in panel1's
            // list.
            commerceBarPanelBackground.Init("Game", "PowerBarPanelWhite", content, GraphicsDevice, Sw, Sh, 0.0166, 0, 0.0366, 1, "MM\\MenuPanel3Dark", panel1, currentController);
            commerceBarPanelBackground.visible = true;
            panel1.interfaceObjects.Add(commerceBarPanelBackground);

            commerceBar = new InterfaceProgressBar();
            // The bar uses a white texture; DrawUnitsPanel tints it through objectColor and sets
            // its fill fraction.
            commerceBar.Init("Game", "powerBarPanel", content, GraphicsDevice, Sw, Sh, 0.0166, 0, 0.0366, 1, "MM\\WhiteBar", panel1, currentController);
            commerceBar.visible = true;
            commerceBar.hasText = false;
            commerceBar.verticalProgressBar = true;
            panel1.interfaceObjects.Add(commerceBar);

            // The hover-carrying button is added after the bar and its backing, so it comes later
            // in panel1's list than both.
            panel1.interfaceObjects.Add(commercePanelBackground);

            InterfacePanel powerBackground = new InterfacePanel();
            // Frame overlay over the same column, added last among the bar pieces.
            powerBackground.Init("Game", "powerBarPanelBackgroundOverlay", content, GraphicsDevice, Sw, Sh, 0.0166, 0, 0.0366, 1, "MM\\MenuPanel2", panel1, currentController);
            powerBackground.visible = true;
            powerBackground.hasText = false;
            panel1.interfaceObjects.Add(powerBackground);

            InterfacePanel planetTitle = new InterfacePanel();
            // Title of the selected body. Update overwrites "Moon" with the body's objectName
            // whenever a celestial body is selected.
            planetTitle.Init("Game", "moonTitle", content, GraphicsDevice, Sw, Sh, 0.1064, 0, 0.8936, 0.2, "MM\\BlankExtraWideButtonUp", backgroundPanel, currentController);
            planetTitle.visible = true;
            planetTitle.hasText = true;
            planetTitle.fontSize = planetTitle.fontSize * 1.2f;
            planetTitle.textCentered = true;
            planetTitle.textCenteredVert = true;
            planetTitle.textColor = new Color(237,217,127,255);
            planetTitle.objectText = "Moon";
            planetTitle.fontType = 2;
            interfaceObjects.Add(planetTitle);

            InterfacePanel planetOwnerTitle = new InterfacePanel();
            // Static "Owner:" caption; no Update branch touches the name "moonOwnerTitle".
            planetOwnerTitle.Init("Game", "moonOwnerTitle", content, GraphicsDevice, Sw, Sh, 0.32, 0.2, 0.18, 0.2, "MM\\BlankPanel", backgroundPanel, currentController);
            planetOwnerTitle.visible = true;
            planetOwnerTitle.hasText = true;
            planetOwnerTitle.fontSize = planetOwnerTitle.fontSize * 0.95f;
            planetOwnerTitle.textCentered = false;
            planetOwnerTitle.textCenteredVert = true;
            planetOwnerTitle.textColor = new Color(237, 217, 127, 255);
            planetOwnerTitle.objectText = "Owner:";
            planetOwnerTitle.fontType = 2;
            interfaceObjects.Add(planetOwnerTitle);

            // The variable is reused for a second label named "moonOwnerInfo". Update replaces its
            // text with the owner and recolours it with the matching player's colour.
            planetOwnerTitle = new InterfacePanel();
            planetOwnerTitle.Init("Game", "moonOwnerInfo", content, GraphicsDevice, Sw, Sh, 0.49, 0.2, 0.185, 0.2, "MM\\BlankPanel", backgroundPanel, currentController);
            planetOwnerTitle.visible = true;
            planetOwnerTitle.hasText = true;
            planetOwnerTitle.fontSize = planetOwnerTitle.fontSize * 1f;
            planetOwnerTitle.textCentered = false;
            planetOwnerTitle.textCenteredVert = true;
            planetOwnerTitle.objectText = "Neutral";
            planetOwnerTitle.fontType = 2;
            interfaceObjects.Add(planetOwnerTitle);

            InterfacePanel commerceRatingTitle = new InterfacePanel();
            // Static caption. Its name "commerceTitle" is also used by a second caption below, and
            // Update has no branch for that name.
            commerceRatingTitle.Init("Game", "commerceTitle", content, GraphicsDevice, Sw, Sh, 0.13, 0.35, 0.3850, 0.3, "MM\\BlankPanel", backgroundPanel, currentController);
            commerceRatingTitle.visible = true;
            commerceRatingTitle.hasText = true;
            commerceRatingTitle.fontSize = commerceRatingTitle.fontSize * 0.75f;
            commerceRatingTitle.textCentered = false;
            commerceRatingTitle.textCenteredVert = true;
            commerceRatingTitle.textColor = new Color(237, 217, 127, 255); ;
            commerceRatingTitle.objectText = "Influence Rating";
            commerceRatingTitle.fontType = 2;
            interfaceObjects.Add(commerceRatingTitle);

            commerceRatingTitle = new InterfacePanel();
            // Update replaces this text with owned territory count over territory in range, for
            // example "3 / 5".
            commerceRatingTitle.Init("Game", "commerceInfo", content, GraphicsDevice, Sw, Sh, 0.155, 0.5, 0.36, 0.2, "MM\\BlankPanel", backgroundPanel, currentController);
            commerceRatingTitle.visible = true;
            commerceRatingTitle.hasText = true;
            commerceRatingTitle.fontSize = commerceRatingTitle.fontSize * 0.85f;
            commerceRatingTitle.textCentered = false;
            commerceRatingTitle.textCenteredVert = true;
            commerceRatingTitle.objectText = "100000";
            commerceRatingTitle.fontType = 2;
            interfaceObjects.Add(commerceRatingTitle);

            commerceRatingTitle = new InterfacePanel();
            // Second static caption, reusing the name "commerceTitle".
            commerceRatingTitle.Init("Game", "commerceTitle", content, GraphicsDevice, Sw, Sh, 0.13, 0.65, 0.3850, 0.3, "MM\\BlankPanel", backgroundPanel, currentController);
            commerceRatingTitle.visible = true;
            commerceRatingTitle.hasText = true;
            commerceRatingTitle.fontSize = commerceRatingTitle.fontSize * 0.75f;
            commerceRatingTitle.textCentered = false;
            commerceRatingTitle.textCenteredVert = true;
            commerceRatingTitle.textColor = new Color(237, 217, 127, 255); ;
            commerceRatingTitle.objectText = "Credits / Minute";
            commerceRatingTitle.fontType = 2;
            interfaceObjects.Add(commerceRatingTitle);

            commerceRatingTitle = new InterfacePanel();
            // Update replaces this text with the body's commerceIncome truncated to an int, so
            // 1234.9 is shown as "1234".
            commerceRatingTitle.Init("Game", "commerceIncomeInfo", content, GraphicsDevice, Sw, Sh, 0.155, 0.8, 0.36, 0.2, "MM\\BlankPanel", backgroundPanel, currentController);
            commerceRatingTitle.visible = true;
            commerceRatingTitle.hasText = true;
            commerceRatingTitle.fontSize = commerceRatingTitle.fontSize * 0.85f;
            commerceRatingTitle.textCentered = false;
            commerceRatingTitle.textCenteredVert = true;
            commerceRatingTitle.objectText = "1000";
            commerceRatingTitle.fontType = 2;
            interfaceObjects.Add(commerceRatingTitle);

            InterfaceUnitButton executeButton = new InterfaceUnitButton();
            // Button with separate up and down textures set through InitButton. Nothing in this
            // class reads its state.
            executeButton.Init("Game", "viewSubSystem", content, GraphicsDevice, Sw, Sh, 0.475, 0.50, 0.45, 0.3, "MM\\BlankWideButtonUp", backgroundPanel, currentController);
            executeButton.InitButton("MM\\BlankWideButtonDown", content);
            executeButton.visible = true;
            executeButton.hasText = true;
            executeButton.fontSize = executeButton.fontSize * 1.1f;
            executeButton.textCentered = true;
            executeButton.textCenteredVert = true;
            executeButton.textColor = new Color(237, 217, 127, 255); ;
            executeButton.objectText = "View SubSystem";
            interfaceObjects.Add(executeButton);
                     
            // The left background is added after its labels, so it comes later in the list than
            // they do.
            interfaceObjects.Add(backgroundPanel);

            // The variable is reused for the right half, offset 0.4995 with the same 0.5005 width,
            // ending at 1.0.
            backgroundPanel = new InterfacePanel();
            backgroundPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.4995, 0, 0.5005, 1, "MM\\MenuPanel3ExtraWide", this, currentController);
            backgroundPanel.visible = true;

            InterfacePanel coloniesTitle = new InterfacePanel();
            // Update rewrites this title as "Bases: built/nodes", for example "Bases: 2/4".
            coloniesTitle.Init("Game", "coloniesTitle", content, GraphicsDevice, Sw, Sh, 0, 0, 0.5, 0.2, "MM\\MenuPanel3", backgroundPanel, currentController);
            coloniesTitle.visible = true;
            coloniesTitle.hasText = true;
            coloniesTitle.fontSize = coloniesTitle.fontSize *1f;
            coloniesTitle.textCentered = true;
            coloniesTitle.textCenteredVert = true;
            coloniesTitle.textColor = new Color(237, 217, 127, 255);
            coloniesTitle.objectText = "Colony Modules";
            interfaceObjects.Add(coloniesTitle);

            InterfacePanel tradeTitle = new InterfacePanel();
            // Update rewrites this title as "Trade Routes: n" from the selected body's tradeRoutes
            // count.
            tradeTitle.Init("Game", "tradeTitle", content, GraphicsDevice, Sw, Sh, 0.5, 0, 0.5, 0.2, "MM\\MenuPanel3", backgroundPanel, currentController);
            tradeTitle.visible = true;
            tradeTitle.hasText = true;
            tradeTitle.fontSize = tradeTitle.fontSize * 1f;
            tradeTitle.textCentered = true;
            tradeTitle.textCenteredVert = true;
            tradeTitle.textColor = new Color(237, 217, 127, 255);
            tradeTitle.objectText = "Trade Routes";
            interfaceObjects.Add(tradeTitle);

            // Tab container filling the right half. It holds two tab buttons and the two content
            // panels they are linked to through tabPanel.
            InterfaceTabPanel buildingData = new InterfaceTabPanel();
            buildingData.Init("Game", "buildingData", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel3", backgroundPanel, currentController);
            buildingData.visible = true;

            InterfaceTabButton buildingTab = new InterfaceTabButton();
            buildingTab.Init("Game", "tier1Tab", content, GraphicsDevice, Sw, Sh, 0, 0, 0.5, 0.2, "MM\\BlankExtraWideButtonUp", buildingData, currentController);
            buildingTab.InitButton("MM\\BlankExtraWideButtonDown", content);
            buildingTab.parentPanel = buildingData;
            buildingTab.visible = true;
            // The first tab starts pressed, and the second starts released below.
            buildingTab.buttonDown = true;
            buildingData.interfaceObjects.Add(buildingTab);

            InterfacePanel buildingInfoTab = new InterfacePanel();
            buildingInfoTab.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0, 0.2, 1, 0.8, "MM\\BlankPanel", buildingData, currentController);
            // Both tab content panels start hidden, with tabPanel and tabButtons linking each one
            // to its button.
            buildingInfoTab.visible = false;

            // Kept as a field because Update resizes its item height to the body's number of
            // building nodes.
            colonyScrollPanel = new InterfaceScrollPanel();
            colonyScrollPanel.arrowScale = 0.05f;
            colonyScrollPanel.Init("Game", "planetBases", content, GraphicsDevice, Sw, Sh, 0.000, 0.0, 0.975, 1, "MM\\MenuPanel3", buildingInfoTab, currentController);
            colonyScrollPanel.visible = true;
            // Starting item height; Update replaces it once a body is selected.
            colonyScrollPanel.scrollItemHeight = 0.25f;
            colonyScrollPanel.fillWithoutScrollBar = true;
            buildingInfoTab.interfaceObjects.Add(colonyScrollPanel);

            buildingData.interfaceObjects.Add(buildingInfoTab);

            buildingTab.tabPanel = buildingInfoTab;

            InterfaceTabButton commerceTab = new InterfaceTabButton();
            commerceTab.Init("Game", "tier2Tab", content, GraphicsDevice, Sw, Sh, 0.5, 0, 0.5, 0.2, "MM\\BlankExtraWideButtonUp", buildingData, currentController);
            commerceTab.InitButton("MM\\BlankExtraWideButtonDown", content);
            commerceTab.parentPanel = buildingData;
            commerceTab.visible = true;
            commerceTab.buttonDown = false;
            buildingData.interfaceObjects.Add(commerceTab);

            InterfacePanel commerceInfoTab = new InterfacePanel();
            commerceInfoTab.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0, 0.2, 1, 0.8, "MM\\BlankPanel", buildingData, currentController);
            commerceInfoTab.visible = false;

            InterfaceScrollPanel tradeScrollPanel = new InterfaceScrollPanel();
            tradeScrollPanel.arrowScale = 0.05f;
            tradeScrollPanel.Init("Game", "tradeRoutes", content, GraphicsDevice, Sw, Sh, 0.000, 0.0, 0.975, 1, "MM\\MenuPanel3", commerceInfoTab, currentController);
            tradeScrollPanel.visible = true;
            // Trade route items keep a fixed height of half the scroll area; nothing here resizes
            // them.
            tradeScrollPanel.scrollItemHeight = 0.5f;
            tradeScrollPanel.fillWithoutScrollBar = true;
            commerceInfoTab.interfaceObjects.Add(tradeScrollPanel);

            buildingData.interfaceObjects.Add(commerceInfoTab);

            commerceTab.tabPanel = commerceInfoTab;

            // Both buttons are registered with the tab panel in tab order.
            buildingData.tabButtons.Add(buildingTab);
            buildingData.tabButtons.Add(commerceTab);

            backgroundPanel.interfaceObjects.Add(buildingData);
            interfaceObjects.Add(backgroundPanel);

            productionCommands = new InterfacePanel();
            // The production strip is parented to whatever object menuBottomBackgroundLeft holds
            // when Init runs. It has a negative vertical offset, and Update toggles its
            // visibility.
            productionCommands.Init("Game", "productionCommands", content, GraphicsDevice, Sw, Sh, 0.000, -0.54, 0.95, 0.565, "MM\\ProductionPanelShort", menuBottomBackgroundLeft, currentController);
            productionCommands.visible = true;

            InterfacePanel productionData = new InterfacePanel();
            productionData.Init("Game", "productionData", content, GraphicsDevice, Sw, Sh, 0.076, 0.3, 0.848, 0.615, "MM\\MenuPanel3", productionCommands, currentController);
            productionData.visible = true;

            // Toggle panel that owns the four base buttons. Update reads its toggleButtons to find
            // which base is chosen.
            productionPanel = new InterfaceTogglePanel();
            productionPanel.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel3", productionData, currentController);
            productionPanel.visible = true;

            // The four calls pass horizontal offsets 0, 0.25, 0.5 and 0.75, which tile the strip
            // with quarter-width buttons. Each name passed here becomes the button name that
            // Update matches.
            InitBasePortrait("Game", "Fortress Base", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "UnitP\\CBaseFPortrait", this, currentController, productionPanel, "Build Fortress Base", "-Provides a defensive base during battles", " ", "1000");
            InitBasePortrait("Game", "Shipyard Base", content, GraphicsDevice, Sw, Sh, 0.25, 0, 1, 1, "UnitP\\CBaseSPortrait", this, currentController, productionPanel, "Build Shipyard Base", "-Allows production of new fleets", "-Provides a shipyard base during battles", "1000");
            InitBasePortrait("Game", "Trade Base", content, GraphicsDevice, Sw, Sh, 0.5, 0, 1, 1, "UnitP\\CBaseTPortrait", this, currentController, productionPanel, "Build Trade Base", "-Sends trade fleets to other trade bases", "-Provides a base during battles and increases starting resources", "1000");
            InitBasePortrait("Game", "Research Base", content, GraphicsDevice, Sw, Sh, 0.75, 0, 1, 1, "UnitP\\CBaseRPortrait", this, currentController, productionPanel, "Build Research Base", "-Increases maximum tech level by 1", "-Provides a base during battles and increases starting tech level", "1000");

            productionData.interfaceObjects.Add(productionPanel);
            productionCommands.interfaceObjects.Add(productionData);

            interfaceObjects.Add(productionCommands);
        }

        /// <summary>
        /// Adds one quarter-width toggle button to unitDescriptionBackground, plus a hover panel
        /// showing the full name, the cost in influence points and two description lines. Only
        /// percentOffsetW of the position arguments is used: the button is always 0.25 wide and
        /// full height, and the hover panel is parented to this object. The button's name is
        /// currentName, which is what Update compares against.
        /// </summary>
        public void InitBasePortrait(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController, InterfaceTogglePanel unitDescriptionBackground, string unitFullName, string mouseOverDescription, string mouseOverDescription2, string inCost)
        {
            InterfaceToggleButton base1Button = new InterfaceToggleButton();
            InterfacePanel base1Title = new InterfacePanel();
            InterfacePanel base1Number = new InterfacePanel();

            base1Button = new InterfaceToggleButton();
            // The portrait texture is the up state, and a shared pressed texture is passed below.
            base1Button.Init("Game", currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, 0, 0.25, 1, filename, unitDescriptionBackground, currentController);
            base1Button.InitButton("UnitP\\PortraitButtonDown", content);
            base1Button.visible = true;
            base1Button.mouseOverInfo = new InterfacePanel();
            // Full-width hover panel at a negative vertical offset, using a white texture tinted
            // dark red through objectColor.
            base1Button.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, -0.25, 1, 0.25, "MM\\WhiteBar", this, currentController);
            base1Button.mouseOverInfo.visible = false;
            base1Button.mouseOverInfo.objectColor = new Color(0.6f, 0.1f, 0.1f);

            InterfacePanel base1Fill = new InterfacePanel();
            // Dark fill covering the whole hover panel, added first so it precedes the text lines
            // in the hover panel's list.
            base1Fill.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel3Dark", base1Button.mouseOverInfo, currentController);
            base1Fill.visible = true;
            base1Button.mouseOverInfo.interfaceObjects.Add(base1Fill);

            base1Title = new InterfacePanel();
            // First line: the full name, left-aligned from 0.15 of the hover width.
            base1Title.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0.0, 0.75, 1.1, "MM\\BlankPanel", base1Button.mouseOverInfo, currentController);
            base1Title.visible = true;
            base1Title.hasText = true;
            base1Title.fontSize = base1Title.fontSize * 0.975f;
            base1Title.objectText = unitFullName;
            base1Title.textCentered = false;
            base1Title.textColor = new Color(237, 217, 127, 255);
            base1Button.mouseOverInfo.interfaceObjects.Add(base1Title);
           
            base1Title = new InterfacePanel();
            // Cost label at 0.40 across on the same row. inCost is concatenated as given, so
            // "1000" becomes "1000 Influence Points".
            base1Title.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.40, 0.0, 0.25, 1.1, "MM\\BlankPanel", base1Button.mouseOverInfo, currentController);
            base1Title.visible = true;
            base1Title.hasText = true;
            base1Title.fontSize = base1Title.fontSize * 0.975f;
            base1Title.objectText = inCost + " Influence Points";
            base1Title.textCentered = false;
            base1Title.textColor = new Color(237, 217, 127, 255);
            base1Button.mouseOverInfo.interfaceObjects.Add(base1Title);

            base1Title = new InterfacePanel();
            // Description lines on the lower row, each 0.40 wide, placed at 0.05 and 0.40 across
            // with a smaller font.
            base1Title.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.40, 0.7, "MM\\BlankPanel", base1Button.mouseOverInfo, currentController);
            base1Title.visible = true;
            base1Title.hasText = true;
            base1Title.fontSize = base1Title.fontSize * 0.75f;
            base1Title.objectText = mouseOverDescription;
            base1Title.textCentered = false;
            base1Title.fontType = 2;
            base1Button.mouseOverInfo.interfaceObjects.Add(base1Title);

            base1Title = new InterfacePanel();
            base1Title.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.40, 0.5, 0.40, 0.7, "MM\\BlankPanel", base1Button.mouseOverInfo, currentController);
            base1Title.visible = true;
            base1Title.hasText = true;
            base1Title.fontSize = base1Title.fontSize * 0.75f;
            base1Title.objectText = mouseOverDescription2;
            base1Title.textCentered = false;
            base1Title.fontType = 2;
            base1Button.mouseOverInfo.interfaceObjects.Add(base1Title);

            // The hover panel goes into this object's list, not the button's, at the same level as
            // the other top-level children.
            interfaceObjects.Add(base1Button.mouseOverInfo);

            base1Number = new InterfacePanel();
            // Number label in the button's lower-right quarter; it starts with a single space as
            // its text.
            base1Number.Init("Game", "unitNumber", content, GraphicsDevice, Sw, Sh, 0.5, 0.5, 0.5, 0.5, "MM\\BlankPanel", base1Button, currentController);
            base1Number.visible = true;
            base1Number.hasText = true;
            base1Number.fontSize = base1Number.fontSize * 1f;
            base1Number.objectText = " ";
            base1Number.textCentered = true;
            base1Number.textCenteredVert = true;
            base1Button.interfaceObjects.Add(base1Number);

            // The button must be in both lists: interfaceObjects holds it as a child widget, and
            // toggleButtons is what Update scans for the pressed state.
            unitDescriptionBackground.interfaceObjects.Add(base1Button);
            unitDescriptionBackground.toggleButtons.Add(base1Button);
        }

        /// <summary>
        /// Hit-tests the pointer against this panel's corners before going through the children.
        /// The test uses strict inequalities, so a point exactly on an edge counts as outside.
        /// base.Interact is called whether or not the pointer is inside.
        /// </summary>
        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            if (mX > upperLeft.X && mX < lowerRight.X && mY > upperLeft.Y && mY < lowerRight.Y && isVisible)
            {
                for (int i = 0; i < interfaceObjects.Count; i++)
                {
                    if (interfaceObjects[i].visible)
                    {

                    }
                }
            }
            base.Interact(mX, mY, mL, mR);
        }

        /// <summary>
        /// Rebuilds the panel state every frame from the current selection. selectedPlanet is
        /// cleared first, so every later step and DrawUnitsPanel see only the body found in this
        /// call.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            selectedPlanet = null;
            bool solarSystemSelected = false;
            // The panel starts visible and is hidden below if the selection does not fit.
            visible = true;
            // Selected objects are examined only when the currently visible system is a solar
            // system. Otherwise the flag stays false, and the panel and production strip are
            // hidden.
            if (controller.controllerGame.level1.solarSystems[controller.controllerGame.FindSolarSystemWithIndex(controller.controllerGame.level1.visibleSystem)].isSolarSystem)
            {
                for (int j = 0; j < controller.controllerGame.selectedObjects.Count; j++)
                {
                    // A result of -1 means the selected index is not among the active objects, and
                    // that entry is skipped.
                    int currentObject = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[j]);
                    if (currentObject != -1)
                    {
                        if (controller.controllerGame.ActiveObjects[currentObject].isCelestialBody == true)
                        {
                            solarSystemSelected = true;
                            // With several celestial bodies selected, only the first in selection
                            // order is shown.
                            if (selectedPlanet == null)
                            {
                                selectedPlanet = (CelestialBody)controller.controllerGame.ActiveObjects[currentObject];
                            }
                        }
                        else
                        {
                            // Any selected object that is not a celestial body hides the panel.
                            // The flag can still be set by a body elsewhere in the selection, so
                            // the updates below still run.
                            visible = false;
                        }
                    }
                }
            }
            // This visibility for the production strip is provisional; the selected-planet block
            // below overrides it.
            if (!solarSystemSelected)
            {
                visible = false;
                productionCommands.visible = false;
            }
            else
            {
                productionCommands.visible = true;
            }
            if (selectedPlanet != null)
            {
                // Item height is one over the number of building nodes, capped at half the panel.
                // For example, 4 nodes give 0.25 and 1 node gives 1, which is capped to 0.5. With
                // 0 nodes the float division gives positive infinity, which is also capped to 0.5.
                colonyScrollPanel.scrollItemHeight = (float)(1f / (float)selectedPlanet.buildingNodes.Count);
                if (colonyScrollPanel.scrollItemHeight > 0.5f)
                {
                    colonyScrollPanel.scrollItemHeight = 0.5f;
                }

                // Production is hidden when every building node already has a module, for example
                // 4 of 4. It is also hidden when the owner string is anything other than "player".
                if (selectedPlanet.connectingModules.Count == selectedPlanet.buildingNodes.Count)
                {
                    productionCommands.visible = false;
                }
                else
                {
                    if (selectedPlanet.owner != "player")
                    {
                        productionCommands.visible = false;
                    }
                    else
                    {
                        productionCommands.visible = true;
                    }
                    
                }
                // Maps each pressed toggle to a build key on the body. objectToBuildChanged is
                // raised only when the key actually changes, so holding a choice across frames
                // does not raise it again.
                bool hasOptionChosen = false;
                for (int i =  0; i < productionPanel.toggleButtons.Count; i++)
                {
                    if (productionPanel.toggleButtons[i].buttonDown)
                    {
                        hasOptionChosen = true;
                        // These comparisons use the names given to InitBasePortrait; renaming a
                        // button there breaks the match here.
                        if (productionPanel.toggleButtons[i].name == "Fortress Base")
                        {
                            if (selectedPlanet.objectToBuild != "fortressBase")
                            {
                                selectedPlanet.objectToBuild = "fortressBase";
                                selectedPlanet.objectToBuildChanged = true;
                            }
                        }
                        if (productionPanel.toggleButtons[i].name == "Shipyard Base")
                        {
                            if (selectedPlanet.objectToBuild != "shipyardBase")
                            {
                                selectedPlanet.objectToBuild = "shipyardBase";
                                selectedPlanet.objectToBuildChanged = true;
                            }
                        }
                        if (productionPanel.toggleButtons[i].name == "Trade Base")
                        {
                            if (selectedPlanet.objectToBuild != "tradeBase")
                            {
                                selectedPlanet.objectToBuild = "tradeBase";
                                selectedPlanet.objectToBuildChanged = true;
                            }
                        }
                        if (productionPanel.toggleButtons[i].name == "Research Base")
                        {
                            if (selectedPlanet.objectToBuild != "researchBase")
                            {
                                selectedPlanet.objectToBuild = "researchBase";
                                selectedPlanet.objectToBuildChanged = true;
                            }
                        }
                    }
                    
                }
                // When no toggle is pressed, the build key becomes the literal string "null", not
                // a null reference, and the change flag is raised once.
                if (!hasOptionChosen)
                {
                    if (selectedPlanet.objectToBuild != "null")
                    {
                        selectedPlanet.objectToBuild = "null";
                        selectedPlanet.objectToBuildChanged = true;
                    }
                }
            }
            else
            {
                // With no body selected, every base toggle is released, so a later selection
                // starts with no choice made.
                for (int i = 0; i < productionPanel.toggleButtons.Count; i++)
                {
                    productionPanel.toggleButtons[i].buttonDown = false;
                }
            }
            // selectedPlanet is non-null here because the flag is set only in the same step that
            // picks the body. Labels are found by name, and only among this object's direct
            // children.
            if (solarSystemSelected)
            {
                for (int i =  0; i < interfaceObjects.Count; i++)
                {
                    if (interfaceObjects[i].name == "coloniesTitle")
                    {
                        interfaceObjects[i].objectText = "Bases: " + selectedPlanet.connectingModules.Count.ToString() + "/" + selectedPlanet.buildingNodes.Count.ToString();
                    }
                    if (interfaceObjects[i].name == "tradeTitle")
                    {
                        interfaceObjects[i].objectText = "Trade Routes: " + selectedPlanet.tradeRoutes.Count.ToString();
                    }
                    if (interfaceObjects[i].name == "moonTitle")
                    {
                        interfaceObjects[i].objectText = selectedPlanet.objectName;
                    }
                    if (interfaceObjects[i].name == "moonOwnerInfo")
                    {
                        interfaceObjects[i].objectText = selectedPlanet.owner;
                        // Recolours the owner label with the colour of the player whose
                        // factionName equals the owner string. The last match wins, and with no
                        // match the label keeps its previous colour.
                        for (int j = 0; j < controller.controllerGame.level1.players.Count; j++)
                        {
                            if (controller.controllerGame.level1.players[j].factionName == selectedPlanet.owner)
                            {
                                interfaceObjects[i].textColor = controller.controllerGame.level1.players[j].color;
                            }
                        }
                    }
                    if (interfaceObjects[i].name == "commerceInfo")
                    {
                        // Recomputes the body's territoryInRange by querying its system's quadtree
                        // with a sphere of influenceRadius around its position. It then rebuilds
                        // territoryControlled from the entries whose owner equals the body's
                        // owner. These lists on the body are overwritten every Update.
                        selectedPlanet.territoryInRange = selectedPlanet.currentSystem.objectGridQuadTree.FindContainersInRangeCircleTerritory(new BoundingSphere(selectedPlanet.position, selectedPlanet.influenceRadius));
                        selectedPlanet.territoryControlled.Clear();
                        for (int j = 0; j < selectedPlanet.territoryInRange.Count; j++)
                        {
                            if (selectedPlanet.territoryInRange[j].owner == selectedPlanet.owner)
                            {
                                selectedPlanet.territoryControlled.Add(selectedPlanet.territoryInRange[j]); 
                            }
                        }
                        // Shows controlled over in-range counts, for example 3 owned of 5 in range
                        // gives "3 / 5".
                        interfaceObjects[i].objectText = selectedPlanet.territoryControlled.Count.ToString() + " / " + selectedPlanet.territoryInRange.Count.ToString();
                    }
                    if (interfaceObjects[i].name == "commerceIncomeInfo")
                    {

                        interfaceObjects[i].objectText = ((int)selectedPlanet.commerceIncome).ToString();
                    }
                }
            }
            // The base update runs after all visibility and text changes, so children see this
            // frame's values.
            base.Update(mX, mY, mL, mR); 
        }

        /// <summary>
        /// Sets no drawing itself: it only updates the bar from the body chosen by the last Update.
        /// Nothing happens when no body is selected.
        /// </summary>
        public override void DrawUnitsPanel(Game1 game, int mW, int mH)
        {
            if (selectedPlanet != null)
            {
                // The fill is the ratio of the current influence radius to the maximum, and the
                // bar is tinted yellow.
                commerceBar.percentDone = selectedPlanet.influenceRadius / selectedPlanet.maxInfluenceRadius;
                commerceBar.objectColor = new Color(255, 255, 0);
            }
        }
        /// <summary>
        /// Parent for the production strip; it must hold the intended object before Init runs.
        /// </summary>
        public InterfaceObject menuBottomBackgroundLeft = new InterfaceObject();
        /// <summary>
        /// Update sets this to null at its start and then to the first selected celestial body.
        /// DrawUnitsPanel reads it.
        /// </summary>
        public CelestialBody selectedPlanet = new CelestialBody();
        /// <summary>
        /// Bottom production strip holding the base toggles; Update shows or hides it.
        /// </summary>
        private InterfacePanel productionCommands = new InterfacePanel();
        /// <summary>
        /// Toggle panel whose buttons are created by InitBasePortrait and read by Update.
        /// </summary>
        private InterfaceTogglePanel productionPanel = new InterfaceTogglePanel();
        /// <summary>
        /// Colony scroll panel whose item height Update sets from the body's node count.
        /// </summary>
        private InterfaceScrollPanel colonyScrollPanel = new InterfaceScrollPanel();
        private InterfacePanel base1Panel = new InterfacePanel();
        private InterfacePanel base2Panel = new InterfacePanel();
        private InterfacePanel base3Panel = new InterfacePanel();
        private InterfacePanel base4Panel = new InterfacePanel();
    }
}
