/*
 * Builds and runs the command-center production panel. Init assembles a tree of InterfaceObject
 * children: backgrounds, a vertical power bar with a mouse-over readout, a halt toggle, a unit
 * progress bar, a queue panel, a four-tier tabbed grid of module buttons with mouse-over rows, and
 * a "tech level" cover panel. Each Update scans the game's selection, picks one CommandCenter into
 * selectedProductionBuilding, sets panel visibility, drives the progress bar and cover panel, and
 * fills or cancels queue slots. DrawUnitsPanel reads the building chosen by the latest Update to
 * set the power bar's fill and colour, queue counts and queued-item drawings. Children are found
 * later by the name strings given in Init, so those names must stay in step.
 */
using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace EmpyreanFrontier
{
    /// <summary>
    /// A panel whose children are created once in Init. Update and DrawUnitsPanel then reach most
    /// of them by scanning interfaceObjects for a name.
    /// </summary>
    public class UnitsCCPanel : InterfaceObject
    {
        /// <summary>
        /// Used only as the layout parent of the module menu ("buildingCommands") in Init. It is
        /// never added to any child list, so it only anchors that menu's position.
        /// </summary>
        public InterfaceObject menuBottomBackgroundLeft = new InterfaceObject();

        /// <summary>
        /// Set to null at the start of every Update and then re-chosen from the selection. This
        /// first instance only lasts until the first Update. DrawUnitsPanel checks for null before
        /// using it.
        /// </summary>
        public CommandCenter selectedProductionBuilding = new CommandCenter();
        /// <summary>
        /// Kept as a direct reference so DrawUnitsPanel can set the bar's fill and colour each draw
        /// without searching by name.
        /// </summary>
        public InterfaceProgressBar powerBar;
        /// <summary>
        /// The tier tab panel. Update walks its tabButtons list in order, and the index of the
        /// pressed tab is compared with the building's tech level.
        /// </summary>
        public InterfaceTabPanel buildingTabPanel;

        /// <summary>
        /// All construction of children happens in Init, not here.
        /// </summary>
        public UnitsCCPanel()
            : base()
        {

        }

        /// <summary>
        /// Layout arguments are the offset X, offset Y, width and height as fractions of the given
        /// parent. Every child receives this panel's content manager, screen size and controller. A
        /// child's layout parent and the list it is added to are chosen separately: several
        /// children are positioned against one object but stored in another's interfaceObjects.
        /// </summary>
        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            // The base setup for this panel runs before any child is created or attached.
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);
            // Reused for the "unitsBackground" panel, which later holds the whole production area.
            InterfacePanel newPanel;

            // A full-size dark backing, added first to this panel's own list.
            InterfacePanel backgroundBottomPanel = new InterfacePanel();
            backgroundBottomPanel.Init("Game", "panelBackground", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3ExtraWideDark", this, currentController);
            backgroundBottomPanel.visible = true;
            backgroundBottomPanel.alpha = 1f;
            interfaceObjects.Add(backgroundBottomPanel);

            // Inset frame: offset X 0.0333 plus width 0.9667 reaches exactly 1.0, so the inset is
            // on the left only. Offset Y 0.02 plus height 0.96 ends at 0.98, leaving 2% at top and
            // bottom. DrawUnitsPanel forces a child with this name visible on every draw.
            newPanel = new InterfacePanel();
            newPanel.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.0333, 0.02, 0.9667, 0.96, "MM\\MenuPanel3ExtraWide", this, currentController);
            newPanel.visible = true;
            interfaceObjects.Add(newPanel);

            // Fills newPanel completely. It is attached to newPanel only near the end of Init,
            // after all of its own children have been added.
            InterfacePanel unitProductionBackground = new InterfacePanel();
            unitProductionBackground.Init("Game", "unitProductionBackground", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3ExtraWide", newPanel, currentController);
            unitProductionBackground.visible = true;


            // A unit button is used here so the power bar area can carry a mouse-over panel. Its
            // rectangle (0, 0, 0.075, 1.0) is shared by the white backing, the bar and the two
            // overlays below, so they all stack on the same strip.
            InterfaceUnitButton powerBarPanelBackground = new InterfaceUnitButton();
            powerBarPanelBackground.Init("Game", "powerBarPanelBackground", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.075, 1.0, "MM\\MenuPanel2", unitProductionBackground, currentController);
            powerBarPanelBackground.visible = true;
            powerBarPanelBackground.hasText = false;
            powerBarPanelBackground.mouseOverInfo = new InterfaceUnitInfoPanel();
            // Offset Y -0.25 with height 0.25 puts the readout's bottom edge at 0, directly above
            // its layout parent. It is positioned against this panel but is added to
            // unitProductionBackground's children below.
            powerBarPanelBackground.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -0.25, 1, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
            powerBarPanelBackground.mouseOverInfo.visible = false;
            // Marks this mouse-over with the same "CommandCenter" activation type as the module
            // menu.
            powerBarPanelBackground.mouseOverInfo.activationUnitType = "CommandCenter";


            // Static "Power" caption inside the mouse-over readout.
            InterfaceUnitInfoPanel neededPowerPanel = new InterfaceUnitInfoPanel();
            neededPowerPanel.Init("Game", "neededPowerPanel", content, GraphicsDevice, Sw, Sh, 0.05, 0.0, 0.75, 1.1, "MM\\BlankPanel", powerBarPanelBackground.mouseOverInfo, currentController);
            neededPowerPanel.visible = true;
            neededPowerPanel.hasText = true;
            neededPowerPanel.fontSize *= 0.95f;
            neededPowerPanel.objectText = "Power";
            neededPowerPanel.textCentered = false;
            powerBarPanelBackground.mouseOverInfo.interfaceObjects.Add(neededPowerPanel);

            // The variable is reused for a second, lower text line in the same readout. Its text
            // starts as a single space.
            neededPowerPanel = new InterfaceUnitInfoPanel();
            neededPowerPanel.Init("Game", "currentPowerPanel", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", powerBarPanelBackground.mouseOverInfo, currentController);
            neededPowerPanel.visible = true;
            neededPowerPanel.hasText = true;
            neededPowerPanel.fontSize *= .925f;
            neededPowerPanel.objectText = " ";
            neededPowerPanel.textCentered = false;
            powerBarPanelBackground.mouseOverInfo.interfaceObjects.Add(neededPowerPanel);

            // The readout is attached before the power bar pieces, so it comes earlier in
            // unitProductionBackground's list.
            unitProductionBackground.interfaceObjects.Add(powerBarPanelBackground.mouseOverInfo);

            // Dark backing behind the bar, occupying the same rectangle as the bar itself.
            InterfacePanel powerBarPanelBackgroundWhite = new InterfacePanel();
            powerBarPanelBackgroundWhite.Init("Game", "PowerBarPanelWhite", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.075, 1.0, "MM\\MenuPanel3Dark", unitProductionBackground, currentController);
            powerBarPanelBackgroundWhite.visible = true;
            unitProductionBackground.interfaceObjects.Add(powerBarPanelBackgroundWhite);

            // The vertical progress bar whose percentDone is recomputed from the power balance in
            // DrawUnitsPanel. The same object is also stored in the powerBar field.
            InterfaceProgressBar powerBarPanel = new InterfaceProgressBar();
            powerBarPanel.Init("Game", "powerBarPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.075, 1.0, "MM\\WhiteBar", unitProductionBackground, currentController);
            powerBarPanel.visible = true;
            powerBarPanel.hasText = false;
            powerBarPanel.verticalProgressBar = true;
            powerBar = powerBarPanel;
            unitProductionBackground.interfaceObjects.Add(powerBarPanel);

            // The hoverable button is added after the bar, over the same strip, so it is later in
            // the list than the bar it covers.
            unitProductionBackground.interfaceObjects.Add(powerBarPanelBackground);

            // Upper half of the strip (offset Y 0.0, height 0.5). Together with the next overlay
            // it splits the bar at 0.5. DrawUnitsPanel uses that same 0.5 as the fill for a
            // balanced power supply.
            InterfacePanel powerBarOverlay = new InterfacePanel();
            powerBarOverlay.Init("Game", "powerBarPanelBackgroundOverlay", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.075, 0.5, "MM\\MenuPanel2", unitProductionBackground, currentController);
            powerBarOverlay.visible = true;
            powerBarOverlay.hasText = false;
            unitProductionBackground.interfaceObjects.Add(powerBarOverlay);

            // Lower half of the strip (offset Y 0.5, height 0.5). Both overlays share one name.
            powerBarOverlay = new InterfacePanel();
            powerBarOverlay.Init("Game", "powerBarPanelBackgroundOverlay", content, GraphicsDevice, Sw, Sh, 0.0, 0.5, 0.075, 0.5, "MM\\MenuPanel2", unitProductionBackground, currentController);
            powerBarOverlay.visible = true;
            powerBarOverlay.hasText = false;
            unitProductionBackground.interfaceObjects.Add(powerBarOverlay);


            // A toggle button in the production area, built with separate up and down images.
            InterfaceToggleButton haltProductionButton = new InterfaceToggleButton();
            haltProductionButton.Init("Game", "haltProduction", content, GraphicsDevice, Sw, Sh, 0.45, 0.175, 0.20, 0.25, "MM\\BlankButtonUp", unitProductionBackground, currentController);
            haltProductionButton.InitButton("MM\\BlankButtonDown", content);
            haltProductionButton.visible = true;
            haltProductionButton.hasText = true;
            haltProductionButton.objectText = "Halt ";
            haltProductionButton.textCentered = true;
            haltProductionButton.textCenteredVert = true;
            haltProductionButton.fontSize = 0.9f;
            unitProductionBackground.interfaceObjects.Add(haltProductionButton);


            // Positioned against unitProductionBackground but stored in this panel's own list. It
            // frames the progress bar at 0.3–0.925 horizontally and 0.55–0.80 vertically.
            InterfacePanel progressBarBackPanel = new InterfacePanel();
            progressBarBackPanel.Init("Game", "progressBarBackPanel", content, GraphicsDevice, Sw, Sh, 0.3, 0.55, 0.625, 0.25, "MM\\MenuPanel2", unitProductionBackground, currentController);
            progressBarBackPanel.visible = true;
            interfaceObjects.Add(progressBarBackPanel);

            // Inset inside its frame: 0.31 to 0.915 wide and 0.555 to 0.795 tall, leaving 0.01 at
            // the sides and 0.005 at the top and bottom. Update looks for the name
            // "unitProgressBarPanel" to copy the building's progress into it.
            InterfaceProgressBar progressBarPanel = new InterfaceProgressBar();
            progressBarPanel.Init("Game", "unitProgressBarPanel", content, GraphicsDevice, Sw, Sh, 0.31, 0.555, 0.605, 0.24, "MM\\ProgressBar", unitProductionBackground, currentController);
            progressBarPanel.visible = true;
            interfaceObjects.Add(progressBarPanel);

            // Update casts each of this panel's children that has a queue entry to
            // InterfaceQueuePortrait, so every child it holds must be of that type.
            // numQueueObjects is assigned before Init is called.
            InterfaceQueuePanel queuePanel = new InterfaceQueuePanel();
            queuePanel.numQueueObjects = 1.0f;
            queuePanel.Init("Game", "unitQueuePanel", content, GraphicsDevice, Sw, Sh, 0.725, 0.075, 0.19, 0.425, "MM\\MenuPanel2", unitProductionBackground, currentController);
            queuePanel.visible = true;

            // A hidden portrait named "reactor", laid out against the queue panel at one fifth of
            // its width. DrawUnitsPanel finds it when a queued entry's objectType is "reactor",
            // moves it onto that queue slot, and draws it there.
            InterfacePanel newPanel11 = new InterfacePanel();
            newPanel11.Init("Game", "reactor", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\FighterPortrait", queuePanel, currentController);
            newPanel11.visible = false;
            interfaceObjects.Add(newPanel11);

            // Same mechanism for queued "fighterShipyard" entries. The variable is reused, and
            // both portraits are stored in this panel's list, not in the queue panel's.
            newPanel11 = new InterfacePanel();
            newPanel11.Init("Game", "fighterShipyard", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\HeavyFighterPortrait", queuePanel, currentController);
            newPanel11.visible = false;
            interfaceObjects.Add(newPanel11);

            // The queue panel joins this panel's list after the two portraits that are laid out
            // against it.
            interfaceObjects.Add(queuePanel);

            // Attaching unitProductionBackground last means all of its children are already in
            // place when it joins newPanel.
            newPanel.interfaceObjects.Add(unitProductionBackground);

            // Offset Y -1.175 with height 1.18 spans from -1.175 to 0.005 of
            // menuBottomBackgroundLeft, so the menu sits above that anchor with a 0.005 overlap.
            // It starts hidden and carries the "CommandCenter" activation type.
            InterfaceUnitInfoPanel menuBottomBackground = new InterfaceUnitInfoPanel();
            menuBottomBackground.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0, -1.175, 0.95, 1.18, "MM\\ProductionPanel1", menuBottomBackgroundLeft, currentController);
            menuBottomBackground.visible = false;
            menuBottomBackground.activationUnitType = "CommandCenter";

            // Centered title strip across the top 15% of the module menu, with text enlarged by
            // 15%.
            InterfaceUnitPanel newPanel9 = new InterfaceUnitPanel();
            newPanel9.Init("Game", "buildingName", content, GraphicsDevice, Sw, Sh, 0.025, 0.0, 0.95, 0.15, "MM\\BlankPanel", menuBottomBackground, currentController);
            newPanel9.visible = true;
            newPanel9.objectText = "Station Modules";
            newPanel9.fontSize = newPanel9.fontSize * 1.15f;
            newPanel9.hasText = true;
            newPanel9.textCentered = true;
            newPanel9.textCenteredVert = true;
            menuBottomBackground.interfaceObjects.Add(newPanel9);



            // Side column from X 0.77 to 0.9525 and Y 0.15 to 0.955. Its vertical extent matches
            // the tier panel next to it.
            InterfaceTabPanel sideBuildingOptionPanel = new InterfaceTabPanel();
            sideBuildingOptionPanel.Init("Game", "sideBuildingOptions", content, GraphicsDevice, Sw, Sh, 0.77, 0.15, 0.18250000000000002, 0.805, "MM\\BlankPanel", menuBottomBackground, currentController);
            sideBuildingOptionPanel.visible = true;


            // Top fifth of the side column, labelled "Tech".
            InterfaceButton researchButton = new InterfaceButton();
            researchButton.Init("Game", "researchButton", content, GraphicsDevice, Sw, Sh, 0.01, 0.0, 0.98, 0.2, "MM\\BlankButtonUp", sideBuildingOptionPanel, currentController);
            researchButton.InitButton("MM\\BlankButtonDown", content);
            researchButton.visible = true;
            researchButton.hasText = true;
            researchButton.textCentered = true;
            researchButton.textCenteredVert = true;
            researchButton.objectText = "Tech";
            researchButton.fontSize *= 1f; ;
            sideBuildingOptionPanel.interfaceObjects.Add(researchButton);


            // The clockwise and counter-clockwise buttons each take half the column's width along
            // its bottom 15% (Y 0.85 to 1.0).
            InterfaceUnitButton buildingRotateCW = new InterfaceUnitButton();
            buildingRotateCW.Init("Game", "buildingRotateCW", content, GraphicsDevice, Sw, Sh, 0.0, 0.85, 0.5, 0.15, "MM\\RotateCWUp", sideBuildingOptionPanel, currentController);
            buildingRotateCW.InitButton("MM\\RotateCWDown", content);
            buildingRotateCW.visible = true;
            sideBuildingOptionPanel.interfaceObjects.Add(buildingRotateCW);

            InterfaceUnitButton buildingRotateCCW = new InterfaceUnitButton();
            buildingRotateCCW.Init("Game", "buildingRotateCCW", content, GraphicsDevice, Sw, Sh, 0.5, 0.85, 0.5, 0.15, "MM\\RotateCCWUp", sideBuildingOptionPanel, currentController);
            buildingRotateCCW.InitButton("MM\\RotateCCWDown", content);
            buildingRotateCCW.visible = true;
            sideBuildingOptionPanel.interfaceObjects.Add(buildingRotateCCW);

            menuBottomBackground.interfaceObjects.Add(sideBuildingOptionPanel);

            // The tier panel spans X 0.05 to 0.72. Its tab buttons fill the top 20%, and each
            // tier's content panel fills the remaining 0.2 to 1.0.
            InterfaceTabPanel panel1 = new InterfaceTabPanel();
            panel1.Init("Game", "buildingData", content, GraphicsDevice, Sw, Sh, 0.05, 0.15, 0.67, 0.805, "MM\\MenuPanel3", menuBottomBackground, currentController);
            panel1.visible = true;

            // First of four tabs, each 0.25 wide, placed at X 0, 0.25, 0.5 and 0.75 so they
            // exactly fill the row.
            InterfaceTabButton tabButton1 = new InterfaceTabButton();
            tabButton1.Init("Game", "tier1Tab", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.25, 0.2, "MM\\OneButtonUp", panel1, currentController);
            tabButton1.InitButton("MM\\OneButtonDown", content);
            tabButton1.parentPanel = panel1;
            tabButton1.visible = true;
            // Tier 1 starts as the pressed tab. Update uses the pressed tab's position in
            // tabButtons to decide whether the cover panel shows.
            tabButton1.buttonDown = true;
            panel1.interfaceObjects.Add(tabButton1);

            // Tier 1 content area, hidden at creation. It is linked to its tab through
            // tabButton1.tabPanel once its buttons are in place.
            InterfacePanel newPanel4 = new InterfacePanel();
            newPanel4.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0, 0.2, 1.0, 0.8, "MM\\HexPanel1", panel1, currentController);
            newPanel4.visible = false;

            InterfaceUnitButton genericUnitButton = new InterfaceUnitButton();
            InterfacePanel generalUnitInfo = new InterfacePanel();
            InterfacePanel unitButtonPopUp = new InterfacePanel();
            InterfacePanel testinfo = new InterfacePanel();
            UnitTypeInfo newType;

            // The type lookup supplies the button's up image and the ore and credit costs shown in
            // its mouse-over. Power and build-time text are literal strings written in each call
            // below and are not read from the lookup.
            newType = controller.controllerGame.LookupUnitTypeInfo("reactor");
            genericUnitButton = new InterfaceUnitButton();
            // Each module button is 0.4 by 0.6 of its tier panel. In this tier the reactor (0.0,
            // 0.2), refinery (0.6, 0.2), fighter shipyard (0.3, -0.05) and gatling turret (0.3,
            // 0.45) form a diamond. The negative Y lets the top button rise 0.05 above the content
            // area.
            genericUnitButton.Init("Game", "reactorButton", content, GraphicsDevice, Sw, Sh, 0.0, 0.2, 0.4, 0.6, newType.profileFileUp, newPanel4, currentController);
            genericUnitButton.InitButton("HexP\\hexReactorDown", content);
            genericUnitButton.reducedActiveScale = 0.75f;
            genericUnitButton.visible = true;
            // The mouse-over row is built and added to newPanel4 inside this call, before the
            // button itself is added on the next line. The row therefore precedes its button in
            // the tier's list.
            InitBuildingButtonMouseOver(content, GraphicsDevice, Sw, Sh, genericUnitButton, newPanel4, currentController, "Reactor", "       Ore: " + newType.baseCostOre + "\n  Credits:  " + newType.baseCostCredits, "   Power Provided: 10\n   Build Time: 10 sec", "Power providing module");
            newPanel4.interfaceObjects.Add(genericUnitButton);

            newType = controller.controllerGame.LookupUnitTypeInfo("refinery");
            genericUnitButton = new InterfaceUnitButton();
            // Right-hand button of the tier 1 diamond. Its mouse-over text is built the same way:
            // costs from the lookup, power and time as literal text.
            genericUnitButton.Init("Game", "refineryButton", content, GraphicsDevice, Sw, Sh, 0.6, 0.2, 0.4, 0.6, newType.profileFileUp, newPanel4, currentController);
            genericUnitButton.InitButton("HexP\\hexRefineryDown", content);
            genericUnitButton.reducedActiveScale = 0.75f;
            genericUnitButton.visible = true;
            InitBuildingButtonMouseOver(content, GraphicsDevice, Sw, Sh, genericUnitButton, newPanel4, currentController, "Refinery", "       Ore: " + newType.baseCostOre + "\n  Credits:  " + newType.baseCostCredits, "   Power Required: 4\n   Build Time: 15 sec", "Scrap harvesting station");
            newPanel4.interfaceObjects.Add(genericUnitButton);

            newType = controller.controllerGame.LookupUnitTypeInfo("fighterShipyard");
            genericUnitButton = new InterfaceUnitButton();
            // Top of the tier 1 diamond. Its Y offset of -0.05 places it partly above the content
            // area.
            genericUnitButton.Init("Game", "fighterShipyardButton", content, GraphicsDevice, Sw, Sh, 0.3, -0.05, 0.4, 0.6, newType.profileFileUp, newPanel4, currentController);
            genericUnitButton.InitButton("HexP\\hexFighterShipyardDown", content);
            genericUnitButton.reducedActiveScale = 0.75f;
            genericUnitButton.visible = true;
            InitBuildingButtonMouseOver(content, GraphicsDevice, Sw, Sh, genericUnitButton, newPanel4, currentController, "Fighter\nShipyard", "       Ore: " + newType.baseCostOre + "\n  Credits:  " + newType.baseCostCredits, "   Power Required: 3\n   Build Time: 10 sec", "Builds fighter units");
            newPanel4.interfaceObjects.Add(genericUnitButton);

            newType = controller.controllerGame.LookupUnitTypeInfo("gatlingTurret");
            genericUnitButton = new InterfaceUnitButton();
            // Bottom of the tier 1 diamond, at Y 0.45, so it ends at 1.05 of the content area's
            // height.
            genericUnitButton.Init("Game", "gatlingButton", content, GraphicsDevice, Sw, Sh, 0.3, 0.45, 0.4, 0.6, newType.profileFileUp, newPanel4, currentController);
            genericUnitButton.InitButton("HexP\\hexGatlingTurretDown", content);
            genericUnitButton.reducedActiveScale = 0.75f;
            genericUnitButton.visible = true;
            InitBuildingButtonMouseOver(content, GraphicsDevice, Sw, Sh, genericUnitButton, newPanel4, currentController, "Gatling\nTurret", "       Ore: " + newType.baseCostOre + "\n  Credits:  " + newType.baseCostCredits, "   Power Required: 5\n   Build Time: 10 sec", "Anti-Fighter Defensive Turret");
            newPanel4.interfaceObjects.Add(genericUnitButton);

            // A full-size panel added after every button and mouse-over row of this tier, filling
            // the whole tier area.
            InterfacePanel newPanel3 = new InterfacePanel();
            newPanel3.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3", newPanel4, currentController);
            newPanel3.visible = true;
            newPanel4.interfaceObjects.Add(newPanel3);

            panel1.interfaceObjects.Add(newPanel4);

            // Links the tab to the content panel it controls.
            tabButton1.tabPanel = newPanel4;


            // Second tab at X 0.25. All four tabs get parentPanel set to panel1.
            InterfaceTabButton tabButton2 = new InterfaceTabButton();
            tabButton2.Init("Game", "tier2Tab", content, GraphicsDevice, Sw, Sh, 0.25, 0.0, 0.25, 0.2, "MM\\TwoButtonUp", panel1, currentController);
            tabButton2.InitButton("MM\\TwoButtonDown", content);
            tabButton2.parentPanel = panel1;
            tabButton2.visible = true;
            panel1.interfaceObjects.Add(tabButton2);

            // Tier 2 content uses a different hex background and holds five buttons: four at the
            // corners of a 0.0/0.6 by -0.05/0.45 grid and the MCS button in the centre at (0.3,
            // 0.2).
            InterfacePanel newPanel7 = new InterfacePanel();
            newPanel7.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0, 0.2, 1.0, 0.8, "MM\\HexPanel2", panel1, currentController);
            newPanel7.visible = false;

            newType = controller.controllerGame.LookupUnitTypeInfo("frigateShipyard");
            genericUnitButton = new InterfaceUnitButton();
            // Top-left corner of the tier 2 layout.
            genericUnitButton.Init("Game", "frigateShipyardButton", content, GraphicsDevice, Sw, Sh, 0.0, -0.05, 0.4, 0.6, newType.profileFileUp, newPanel7, currentController);
            genericUnitButton.InitButton("HexP\\hexFrigateShipyardDown", content);
            genericUnitButton.reducedActiveScale = 0.75f;
            genericUnitButton.visible = true;
            InitBuildingButtonMouseOver(content, GraphicsDevice, Sw, Sh, genericUnitButton, newPanel7, currentController, "Frigate\nShipyard", "       Ore: " + newType.baseCostOre + "\n  Credits:  " + newType.baseCostCredits, "   Power Required: 5\n   Build Time: 20 sec", "Builds frigates");
            newPanel7.interfaceObjects.Add(genericUnitButton);

            newType = controller.controllerGame.LookupUnitTypeInfo("CommandOutpost");
            genericUnitButton = new InterfaceUnitButton();
            // Bottom-left corner of the tier 2 layout.
            genericUnitButton.Init("Game", "commandOutpostButton", content, GraphicsDevice, Sw, Sh, 0.0, 0.45, 0.4, 0.6, newType.profileFileUp, newPanel7, currentController);
            genericUnitButton.InitButton("HexP\\hexCommandOutpostDown", content);
            genericUnitButton.reducedActiveScale = 0.75f;
            genericUnitButton.visible = true;
            InitBuildingButtonMouseOver(content, GraphicsDevice, Sw, Sh, genericUnitButton, newPanel7, currentController, " Command\n Outpost", "       Ore: " + newType.baseCostOre + "\n  Credits:  " + newType.baseCostCredits, "   Power Required: 0\n   Build Time: 15 sec", "Expansion Hub");
            newPanel7.interfaceObjects.Add(genericUnitButton);

            newType = controller.controllerGame.LookupUnitTypeInfo("colonyStation");
            genericUnitButton = new InterfaceUnitButton();
            // Top-right corner of the tier 2 layout.
            genericUnitButton.Init("Game", "colonyStationButton", content, GraphicsDevice, Sw, Sh, 0.6, -0.05, 0.4, 0.6, newType.profileFileUp, newPanel7, currentController);
            genericUnitButton.InitButton("HexP\\hexColonyStationDown", content);
            genericUnitButton.reducedActiveScale = 0.75f;
            genericUnitButton.visible = true;
            InitBuildingButtonMouseOver(content, GraphicsDevice, Sw, Sh, genericUnitButton, newPanel7, currentController, "Colony\nStation", "       Ore: " + newType.baseCostOre + "\n  Credits:  " + newType.baseCostCredits, "   Power Required: 4\n   Build Time: 20 sec", "Builds landing ships");
            newPanel7.interfaceObjects.Add(genericUnitButton);

            newType = controller.controllerGame.LookupUnitTypeInfo("plasmaTurret");
            genericUnitButton = new InterfaceUnitButton();
            // Bottom-right corner. Its down image comes from a different path than its unit type
            // name.
            genericUnitButton.Init("Game", "plasmaTurretButton", content, GraphicsDevice, Sw, Sh, 0.6, 0.45, 0.4, 0.6, newType.profileFileUp, newPanel7, currentController);
            genericUnitButton.InitButton("HexP\\hexPlasmaCannonDown", content);
            genericUnitButton.reducedActiveScale = 0.75f;
            genericUnitButton.visible = true;
            InitBuildingButtonMouseOver(content, GraphicsDevice, Sw, Sh, genericUnitButton, newPanel7, currentController, "Plasma\nCannon", "       Ore: " + newType.baseCostOre + "\n  Credits:  " + newType.baseCostCredits, "   Power Required: 5\n   Build Time: 15 sec", "Anti-Frigate Defensive Turret");
            newPanel7.interfaceObjects.Add(genericUnitButton);

            newType = controller.controllerGame.LookupUnitTypeInfo("MCSModule");
            genericUnitButton = new InterfaceUnitButton();
            // Centre button. Its time and power text has no power line, only the build time.
            genericUnitButton.Init("Game", "mcsButton", content, GraphicsDevice, Sw, Sh, 0.3, 0.2, 0.4, 0.6, newType.profileFileUp, newPanel7, currentController);
            genericUnitButton.InitButton("HexP\\hexMCSDown", content);
            genericUnitButton.reducedActiveScale = 0.75f;
            genericUnitButton.visible = true;
            InitBuildingButtonMouseOver(content, GraphicsDevice, Sw, Sh, genericUnitButton, newPanel7, currentController, "MCS", "       Ore: " + newType.baseCostOre + "\n  Credits:  " + newType.baseCostCredits, "   \n   Build Time: 20 sec", "Deploys into new\n Command Center");
            newPanel7.interfaceObjects.Add(genericUnitButton);

            // The newPanel3 variable is reused for this tier's full-size panel, again added after
            // all buttons.
            newPanel3 = new InterfacePanel();
            newPanel3.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3", newPanel7, currentController);
            newPanel3.visible = true;
            newPanel7.interfaceObjects.Add(newPanel3);

            panel1.interfaceObjects.Add(newPanel7);

            // Links tab 2 to its content.
            tabButton2.tabPanel = newPanel7;


            // Third tab at X 0.5. It is given the same name, "tier2Tab", as the second and fourth
            // tabs, so the tabs cannot be told apart by name. Update reaches them only through
            // panel1.tabButtons.
            InterfaceTabButton thirdTier = new InterfaceTabButton();
            thirdTier.Init("Game", "tier2Tab", content, GraphicsDevice, Sw, Sh, 0.50, 0.0, 0.25, 0.2, "MM\\ThreeButtonUp", panel1, currentController);
            thirdTier.InitButton("MM\\ThreeButtonDown", content);
            thirdTier.parentPanel = panel1;
            thirdTier.visible = true;
            panel1.interfaceObjects.Add(thirdTier);

            // Tier 3 content area, hidden at creation, with four buttons in a diamond like tier 1.
            InterfacePanel thirdPanel = new InterfacePanel();
            thirdPanel.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0, 0.2, 1.0, 0.8, "MM\\HexPanel1", panel1, currentController);
            thirdPanel.visible = false;

            newType = controller.controllerGame.LookupUnitTypeInfo("cruiserShipyard");
            genericUnitButton = new InterfaceUnitButton();
            // Top of the tier 3 diamond.
            genericUnitButton.Init("Game", "cruiserShipyardButton", content, GraphicsDevice, Sw, Sh, 0.3, -0.05, 0.4, 0.6, newType.profileFileUp, thirdPanel, currentController);
            genericUnitButton.InitButton("HexP\\hexCruiserShipyardDown", content);
            genericUnitButton.reducedActiveScale = 0.75f;
            genericUnitButton.visible = true;
            InitBuildingButtonMouseOver(content, GraphicsDevice, Sw, Sh, genericUnitButton, thirdPanel, currentController, "Cruiser\nShipyard", "       Ore: " + newType.baseCostOre + "\n  Credits:  " + newType.baseCostCredits, "   Power Required: 10\n   Build Time: 30 sec", "Builds Cruisers");
            thirdPanel.interfaceObjects.Add(genericUnitButton);

            newType = controller.controllerGame.LookupUnitTypeInfo("repairBay");
            genericUnitButton = new InterfaceUnitButton();
            // Right of the tier 3 diamond.
            genericUnitButton.Init("Game", "repairBayButton", content, GraphicsDevice, Sw, Sh, 0.6, 0.2, 0.4, 0.6, newType.profileFileUp, thirdPanel, currentController);
            genericUnitButton.InitButton("HexP\\hexRepairBayDown", content);
            genericUnitButton.reducedActiveScale = 0.75f;
            genericUnitButton.visible = true;
            InitBuildingButtonMouseOver(content, GraphicsDevice, Sw, Sh, genericUnitButton, thirdPanel, currentController, " Repair\n   Bay", "       Ore: " + newType.baseCostOre + "\n  Credits:  " + newType.baseCostCredits, "   Power Required: 4\n   Build Time: 15 sec", "Repairs ships");
            thirdPanel.interfaceObjects.Add(genericUnitButton);

            newType = controller.controllerGame.LookupUnitTypeInfo("waveTurret");
            genericUnitButton = new InterfaceUnitButton();
            // Bottom of the tier 3 diamond.
            genericUnitButton.Init("Game", "waveTurretButton", content, GraphicsDevice, Sw, Sh, 0.3, 0.45, 0.4, 0.6, newType.profileFileUp, thirdPanel, currentController);
            genericUnitButton.InitButton("HexP\\hexWaveTurretDown", content);
            genericUnitButton.reducedActiveScale = 0.75f;
            genericUnitButton.visible = true;
            InitBuildingButtonMouseOver(content, GraphicsDevice, Sw, Sh, genericUnitButton, thirdPanel, currentController, " Wave\nTurret", "       Ore: " + newType.baseCostOre + "\n  Credits:  " + newType.baseCostCredits, "   Power Required: 5\n   Build Time: 15 sec", "Powerful Area of Effect Turret");
            thirdPanel.interfaceObjects.Add(genericUnitButton);

            newType = controller.controllerGame.LookupUnitTypeInfo("microwaveTransmitter");
            genericUnitButton = new InterfaceUnitButton();
            // Left of the tier 3 diamond. Its mouse-over title is "Power Transmitter" on one line.
            genericUnitButton.Init("Game", "microwaveTransmitterButton", content, GraphicsDevice, Sw, Sh, 0.0, 0.2, 0.4, 0.6, newType.profileFileUp, thirdPanel, currentController);
            genericUnitButton.InitButton("HexP\\hexPowerTransmitterDown", content);
            genericUnitButton.reducedActiveScale = 0.75f;
            genericUnitButton.visible = true;
            InitBuildingButtonMouseOver(content, GraphicsDevice, Sw, Sh, genericUnitButton, thirdPanel, currentController, "Power Transmitter", "       Ore: " + newType.baseCostOre + "\n  Credits:  " + newType.baseCostCredits, "   Power Required: 0\n   Build Time: 15 sec", "Sends extra power to Outposts");
            thirdPanel.interfaceObjects.Add(genericUnitButton);

            newPanel3 = new InterfacePanel();
            newPanel3.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3", thirdPanel, currentController);
            newPanel3.visible = true;
            thirdPanel.interfaceObjects.Add(newPanel3);

            panel1.interfaceObjects.Add(thirdPanel);

            // Links tab 3 to its content.
            thirdTier.tabPanel = thirdPanel;


            // Fourth tab at X 0.75, filling the tab row's last quarter.
            InterfaceTabButton fourthTier = new InterfaceTabButton();
            fourthTier.Init("Game", "tier2Tab", content, GraphicsDevice, Sw, Sh, 0.75, 0.0, 0.25, 0.2, "MM\\FourButtonUp", panel1, currentController);
            fourthTier.InitButton("MM\\FourButtonDown", content);
            fourthTier.parentPanel = panel1;
            fourthTier.visible = true;
            panel1.interfaceObjects.Add(fourthTier);

            // Tier 4 content holds a single centred-top button.
            InterfacePanel fourthPanel = new InterfacePanel();
            fourthPanel.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0, 0.2, 1.0, 0.8, "MM\\HexPanel1", panel1, currentController);
            fourthPanel.visible = false;

            newType = controller.controllerGame.LookupUnitTypeInfo("superLaser");
            genericUnitButton = new InterfaceUnitButton();
            // Single button of tier 4, at the same top position as the tier 1 and tier 3 diamonds.
            genericUnitButton.Init("Game", "superLaserButton", content, GraphicsDevice, Sw, Sh, 0.3, -0.05, 0.4, 0.6, newType.profileFileUp, fourthPanel, currentController);
            genericUnitButton.InitButton("HexP\\hexSuperLaserDown", content);
            genericUnitButton.reducedActiveScale = 0.75f;
            genericUnitButton.visible = true;
            InitBuildingButtonMouseOver(content, GraphicsDevice, Sw, Sh, genericUnitButton, fourthPanel, currentController, "Super Wave Cannon", "       Ore: " + newType.baseCostOre + "\n  Credits:  " + newType.baseCostCredits, "   Power Required: 15\n   Build Time: 30 sec", "Powerful Superweapon");
            fourthPanel.interfaceObjects.Add(genericUnitButton);

            newPanel3 = new InterfacePanel();
            newPanel3.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3", fourthPanel, currentController);
            newPanel3.visible = true;
            fourthPanel.interfaceObjects.Add(newPanel3);

            panel1.interfaceObjects.Add(fourthPanel);

            // Links tab 4 to its content.
            fourthTier.tabPanel = fourthPanel;

            // The order of this list defines the index j that Update compares with techLevelCC:
            // position 0 is tier 1, up to position 3 for tier 4. Reordering these lines changes
            // which tier each tech level unlocks.
            panel1.tabButtons.Add(tabButton1);
            panel1.tabButtons.Add(tabButton2);
            panel1.tabButtons.Add(thirdTier);
            panel1.tabButtons.Add(fourthTier);


            menuBottomBackground.interfaceObjects.Add(panel1);
            // Stored so Update can read the tab states directly.
            buildingTabPanel = panel1;


            // The whole module menu joins this panel's list, even though it is laid out against
            // menuBottomBackgroundLeft.
            interfaceObjects.Add(menuBottomBackground);

            // Covers the same area as a tier's content panel (0, 0.2, 1.0, 0.8 of panel1), but it
            // is stored in this panel's own list. Update finds it there by the name "coverPanel"
            // and shows it when the pressed tier is above the building's tech level.
            InterfacePanel coverPanel = new InterfacePanel();
            coverPanel.Init("Game", "coverPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.2, 1.0, 0.8, "MM\\MenuPanel3", panel1, currentController);
            coverPanel.visible = false;
            coverPanel.hasText = true;
            coverPanel.textCentered = true;
            coverPanel.textCenteredVert = true;
            coverPanel.objectText = "Insufficient\n Tech Level";
            coverPanel.fontSize *= 1.2f;
            interfaceObjects.Add(coverPanel);
        }

        /// <summary>
        /// Builds a one-row mouse-over for a module button. currentParent is the button that owns
        /// the row, and currentTierPanel is the list it is added to. Any earlier mouse-over
        /// reference on the button is replaced. The row is laid out against this panel: offset Y
        /// -0.25 and height 0.25 put it just above, and width 2.0 makes it twice this panel's
        /// width.
        /// </summary>
        public void InitBuildingButtonMouseOver(ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, InterfaceObject currentParent, InterfaceObject currentTierPanel, InterfaceController currentController, string bName, string bCost, string bTimePower, string bDescription)
        {
            InterfacePanel namePanel = new InterfacePanel();
            InterfacePanel costPanel = new InterfacePanel();
            InterfacePanel timePanel = new InterfacePanel();
            InterfacePanel descriptionPanel = new InterfacePanel();
            currentParent.mouseOverInfo = new InterfacePanel();
            // All children below use the same name, "NamePanel", so the row's parts cannot be
            // looked up individually by name.
            currentParent.mouseOverInfo.Init("Game", "moduleMouseOverPanel", content, GraphicsDevice, Sw, Sh, 0.0, -0.25, 2.0, 0.25, "MM\\WhiteBar", this, currentController);
            currentParent.mouseOverInfo.visible = false;
            // Dark red tint applied to the row's base image.
            currentParent.mouseOverInfo.objectColor = new Color(0.6f, 0.1f, 0.1f);


            descriptionPanel = new InterfacePanel();
            // The first child is a full-size dark backing without text. The four text sections are
            // added after it.
            descriptionPanel.Init("Game", "NamePanel", content, GraphicsDevice, Sw, Sh, 0.00, 0.0, 1.0, 1.0, "MM\\MenuPanel3Dark", currentParent.mouseOverInfo, currentController);
            descriptionPanel.visible = true;
            currentParent.mouseOverInfo.interfaceObjects.Add(descriptionPanel);

            namePanel = new InterfacePanel();
            // The name section spans X 0 to 0.25, with centered gold text slightly enlarged.
            namePanel.Init("Game", "NamePanel", content, GraphicsDevice, Sw, Sh, 0.00, 0.0, 0.25, 1.0, "MM\\BlankPanel", currentParent.mouseOverInfo, currentController);
            namePanel.visible = true;
            namePanel.hasText = true;
            namePanel.fontSize *= 1.025f;
            namePanel.textCentered = true;
            namePanel.textCenteredVert = true;
            namePanel.objectText = bName;
            namePanel.textColor = new Color(237, 217, 127, 255);
            currentParent.mouseOverInfo.interfaceObjects.Add(namePanel);

            costPanel = new InterfacePanel();
            // The cost section spans X 0.22 to 0.40, so it starts 0.03 inside the name section. It
            // holds the ore and credit text passed in as bCost.
            costPanel.Init("Game", "NamePanel", content, GraphicsDevice, Sw, Sh, 0.22, 0.0, 0.18, 1.0, "MM\\BlankPanel", currentParent.mouseOverInfo, currentController);
            costPanel.visible = true;
            costPanel.hasText = true;
            costPanel.fontSize *= 0.925f;
            costPanel.objectText = bCost;
            currentParent.mouseOverInfo.interfaceObjects.Add(costPanel);

            costPanel = new InterfacePanel();
            // The variable is reused for the power and build-time text (bTimePower), spanning X
            // 0.40 to 0.60.
            costPanel.Init("Game", "NamePanel", content, GraphicsDevice, Sw, Sh, 0.40, 0.0, 0.20, 1.0, "MM\\BlankPanel", currentParent.mouseOverInfo, currentController);
            costPanel.visible = true;
            costPanel.hasText = true;
            costPanel.fontSize *= 0.925f;
            costPanel.objectText = bTimePower;
            currentParent.mouseOverInfo.interfaceObjects.Add(costPanel);

            timePanel = new InterfacePanel();
            // The timePanel variable holds the description text (bDescription), spanning X 0.65 to
            // 1.0 and centered vertically.
            timePanel.Init("Game", "NamePanel", content, GraphicsDevice, Sw, Sh, 0.65, 0.0, 0.35, 1.0, "MM\\BlankPanel", currentParent.mouseOverInfo, currentController);
            timePanel.visible = true;
            timePanel.hasText = true;
            timePanel.fontSize *= 0.925f;
            timePanel.objectText = bDescription;
            timePanel.textCenteredVert = true;
            currentParent.mouseOverInfo.interfaceObjects.Add(timePanel);


            // The row goes into the tier panel's list, not the button's. It therefore belongs to
            // the same tier as the button.
            currentTierPanel.interfaceObjects.Add(currentParent.mouseOverInfo);
        }

        /// <summary>
        /// Adds a centered title strip just above unitDescriptionBackground (Y -0.18 to -0.03). The
        /// argument unitFullName is used both as the title and to choose which production buttons
        /// to add.
        /// </summary>
        public void InitProductionPanel(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController, InterfaceObject unitDescriptionBackground, string unitFullName)
        {
            InterfacePanel unitDescription;

            unitDescription = new InterfacePanel();
            unitDescription.Init("Game", "unitFullName", content, GraphicsDevice, Sw, Sh, 0.025, -0.18, 0.95, 0.15, "MM\\BlankPanel", unitDescriptionBackground, currentController);
            unitDescription.visible = true;
            unitDescription.objectText = unitFullName;
            unitDescription.fontSize = unitDescription.fontSize * 1.075f;
            unitDescription.hasText = true;
            unitDescription.textCentered = true;
            unitDescription.textCenteredVert = true;
            unitDescriptionBackground.interfaceObjects.Add(unitDescription);

            // Only the exact string "Fighter Shipyard" adds production buttons. Any other name
            // gets just the title.
            if (unitFullName == "Fighter Shipyard")
            {
                // Two portrait buttons sit side by side in the top half, each a third of the width
                // (X 0 and 0.3333). Their names, "fighterGroup" and "heavyFighterGroup", are the
                // objectType values DrawUnitsPanel counts in the queue and matches to draw queued
                // items. The cost line is literal text.
                InitProductionButton("Game", "fighterGroup", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.3333, 0.5, "UnitP\\FighterPortrait", this, currentController, unitDescriptionBackground, "Fighter Group", "-ore: 4000      -credits: 5000      -time: 5", " ");
                InitProductionButton("Game", "heavyFighterGroup", content, GraphicsDevice, Sw, Sh, 0.3333, 0.0, 0.3333, 0.5, "UnitP\\HeavyFighterPortrait", this, currentController, unitDescriptionBackground, "Heavy Fighter Group", "-ore: 5000      -credits: 7500      -time: 10", " ");
            }
        }

        /// <summary>
        /// Creates a portrait button with a two-line mouse-over and a "unitNumber" count label. The
        /// button and its mouse-over are both stored in this panel's own list, laid out against
        /// unitDescriptionBackground and this panel respectively.
        /// </summary>
        public void InitProductionButton(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController, InterfaceObject unitDescriptionBackground, string unitFullName, string mouseOverDescription, string unitPortraitDescription)
        {
            InterfaceUnitButton newPanel2;
            InterfacePanel newPanel3;

            newPanel2 = new InterfaceUnitButton();
            newPanel2.Init("Game", currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, unitDescriptionBackground, currentController);
            // Every production button shares the same pressed image.
            newPanel2.InitButton("UnitP\\PortraitButtonDown", content);
            newPanel2.visible = true;
            newPanel2.mouseOverInfo = new InterfacePanel();
            // Mouse-over sits directly above this panel (Y -0.25, height 0.25), the same placement
            // as the power readout.
            newPanel2.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -0.25, 1, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
            newPanel2.mouseOverInfo.visible = false;


            newPanel3 = new InterfacePanel();
            // First line: the unit's full name, not centered.
            newPanel3.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0.0, 0.75, 1.1, "MM\\BlankPanel", newPanel2.mouseOverInfo, currentController);
            newPanel3.visible = true;
            newPanel3.hasText = true;
            newPanel3.fontSize *= 0.95f;
            newPanel3.objectText = unitFullName;
            newPanel3.textCentered = false;
            newPanel2.mouseOverInfo.interfaceObjects.Add(newPanel3);

            newPanel3 = new InterfacePanel();
            // Second line: the cost and time text, in the smaller font type 2 and at 75% size.
            newPanel3.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", newPanel2.mouseOverInfo, currentController);
            newPanel3.visible = true;
            newPanel3.hasText = true;
            newPanel3.fontSize *= .75f;
            newPanel3.objectText = mouseOverDescription;
            newPanel3.textCentered = false;
            newPanel3.fontType = 2;
            newPanel2.mouseOverInfo.interfaceObjects.Add(newPanel3);

            // The mouse-over joins this panel's list before the button does.
            interfaceObjects.Add(newPanel2.mouseOverInfo);

            newPanel3 = new InterfacePanel();
            // Count label in the button's bottom-right quarter (X and Y from 0.6 to 1.0).
            // DrawUnitsPanel finds it by the name "unitNumber" and writes the number of queued
            // entries of this type.
            newPanel3.Init("Game", "unitNumber", content, GraphicsDevice, Sw, Sh, 0.60, 0.6, 0.40, 0.40, "MM\\BlankPanel", newPanel2, currentController);
            newPanel3.visible = true;
            newPanel3.hasText = true;
            newPanel3.fontSize *= 1.05f;
            newPanel3.objectText = " ";
            newPanel3.textCentered = true;
            newPanel2.interfaceObjects.Add(newPanel3);

            interfaceObjects.Add(newPanel2);
        }

        /// <summary>
        /// The hit test uses the pixel bounds upperLeft and lowerRight, and requires isVisible.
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

            // The base handler runs whether or not the pointer is inside this panel.
            base.Interact(mX, mY, mL, mR);
        }

        /// <summary>
        /// Recomputes visibility and the chosen building from the current selection on every call.
        /// DrawUnitsPanel then relies on the selectedProductionBuilding left here.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            // Cleared first so a building that is no longer selected is dropped. It stays null
            // when the selection holds no CommandCenter.
            selectedProductionBuilding = null;
            bool foundCommand = false;
            // Starts visible and is hidden below if a located selected object is not a
            // CommandCenter, or if no CommandCenter is found.
            visible = true;
            for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
            {
                // Selected ids that FindObjectWithIndex cannot locate (-1) are skipped entirely.
                // They neither hide the panel nor count as a CommandCenter.
                if (controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]) != -1)
                {
                    if (controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])].typeOfObject == "CommandCenter")
                    {
                        foundCommand = true;
                        // The first CommandCenter found is taken. The check below then replaces it
                        // with any later one whose progress is strictly higher, so the highest
                        // progress wins and ties keep the earliest. Example: progress 0.2, 0.7,
                        // 0.7 in selection order chooses the second.
                        if (selectedProductionBuilding == null)
                        {
                            selectedProductionBuilding = (CommandCenter)controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])];
                        }
                        if (controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])].progressBarPercent > selectedProductionBuilding.progressBarPercent)
                        {
                            selectedProductionBuilding = (CommandCenter)controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])];
                        }
                    }
                    else
                    {
                        // A mixed selection hides the panel, but foundCommand can still be true,
                        // so the progress, cover and queue handling below still run for the chosen
                        // building.
                        visible = false;
                    }
                }
            }

            if (!foundCommand)
            {
                visible = false;
            }

            // Everything below needs a non-null building, which foundCommand guarantees.
            if (foundCommand)
            {
                for (int i = 0; i < interfaceObjects.Count; i++)
                {
                    // Copies the chosen building's production progress into the bar created in
                    // Init under this name.
                    if (interfaceObjects[i].name == "unitProgressBarPanel")
                    {
                        interfaceObjects[i].percentDone = selectedProductionBuilding.progressBarPercent;
                    }
                    // This tab scan is nested inside the child loop, so it repeats once per child;
                    // each pass sets the cover panel to the same value. If no tab is pressed the
                    // cover keeps its previous visibility. If several are pressed, the last one in
                    // list order decides.
                    for (int j = 0; j < buildingTabPanel.tabButtons.Count; j++)
                    {
                        if (buildingTabPanel.tabButtons[j].buttonDown)
                        {
                            for (int k = 0; k < interfaceObjects.Count; k++)
                            {
                                if (interfaceObjects[k].name == "coverPanel")
                                {
                                    // Tabs are 0-based, tiers 1-based. Example: with techLevelCC
                                    // 2, pressing the third tab (j = 2) gives 3 > 2, so the cover
                                    // shows. The second tab gives 2 > 2, which is false, so the
                                    // cover hides.
                                    if ((j + 1) > selectedProductionBuilding.techLevelCC)
                                    {
                                        interfaceObjects[k].visible = true;
                                    }
                                    else
                                    {
                                        interfaceObjects[k].visible = false;
                                    }
                                }
                            }
                        }
                    }
                    if (interfaceObjects[i].name == "unitQueuePanel")
                    {
                        // Each portrait slot k shows the k-th queued entry's type. Slots beyond
                        // the queue's length are given the string "null".
                        for (int k = 0; k < interfaceObjects[i].interfaceObjects.Count; k++)
                        {
                            if (selectedProductionBuilding.buildingQueue.Count > k)
                            {
                                interfaceObjects[i].interfaceObjects[k].unitPortraitToDisplay = selectedProductionBuilding.buildingQueue[k].objectType;

                                InterfaceQueuePortrait qp = (InterfaceQueuePortrait)interfaceObjects[i].interfaceObjects[k];

                                // Cancels a queued entry when its portrait reports pressed while
                                // the left button is no longer held, that is, on release.
                                if (qp.pressed && !mL)
                                {
                                    for (int l = 0; l < controller.controllerGame.level1.players.Count; l++)
                                    {
                                        // Refunds go to every player whose factionName equals the
                                        // building's owner.
                                        if (controller.controllerGame.level1.players[l].factionName == selectedProductionBuilding.owner)
                                        {
                                            // The refund is what has already been paid: initial
                                            // cost minus remaining cost. Example: an initial 5000
                                            // credits with 3000 still remaining returns 2000. Ore
                                            // goes into the player's metal the same way.
                                            controller.controllerGame.level1.players[l].credits += selectedProductionBuilding.buildingQueue[k].initialCostCredits - selectedProductionBuilding.buildingQueue[k].remainingCostCreditsInt;
                                            controller.controllerGame.level1.players[l].metal += selectedProductionBuilding.buildingQueue[k].initialCostOre - selectedProductionBuilding.buildingQueue[k].remainingCostOreInt;
                                        }
                                    }

                                    // The entry's game object is flagged for sale, then the entry
                                    // is removed. Later entries shift down one slot, and slot k's
                                    // portrait is refreshed on the next Update.
                                    selectedProductionBuilding.buildingQueue[k].gameObject.sellNextFrame = true;
                                    selectedProductionBuilding.buildingQueue.RemoveAt(k);
                                }
                            }
                            else
                            {
                                interfaceObjects[i].interfaceObjects[k].unitPortraitToDisplay = "null";
                            }
                        }
                    }

                }
            }



            // The base update runs after this panel has set its own visibility and children.
            base.Update(mX, mY, mL, mR);
        }

        /// <summary>
        /// Draw-time work: tallies the selected objects' abilities, maps the chosen building's
        /// power balance onto the power bar, updates queue counts, draws queued items at their
        /// slots, and lays out the ability children.
        /// </summary>
        public override void DrawUnitsPanel(Game1 game, int mW, int mH)
        {
            // Holds one entry per ability type, "Charge" or "deploy", with the number of selected
            // objects that have it. An object with both abilities counts in both.
            List<UnitsPanelTypeData> testData = new List<UnitsPanelTypeData>();
            for (int i = 0; i < game.selectedObjects.Count; i++)
            {
                int objectIndex = game.FindObjectWithIndex(game.selectedObjects[i]);
                if (objectIndex != -1)
                {

                    if (game.ActiveObjects[objectIndex].hasCharge)
                    {
                        bool foundUnitType = false;
                        // Only one entry per type is ever added, so at most one entry matches and
                        // is incremented.
                        for (int j = 0; j < testData.Count; j++)
                        {
                            if (testData[j].type == "Charge")
                            {
                                foundUnitType = true;
                                testData[j].num++;
                            }
                        }
                        if (!foundUnitType)
                        {
                            UnitsPanelTypeData newType = new UnitsPanelTypeData();
                            newType.type = "Charge";
                            newType.num = 1;
                            testData.Add(newType);
                        }
                    }

                    if (game.ActiveObjects[objectIndex].hasDeploy)
                    {
                        bool foundUnitType = false;
                        for (int j = 0; j < testData.Count; j++)
                        {
                            if (testData[j].type == "deploy")
                            {
                                foundUnitType = true;
                                testData[j].num++;
                            }
                        }
                        if (!foundUnitType)
                        {
                            UnitsPanelTypeData newType = new UnitsPanelTypeData();
                            newType.type = "deploy";
                            newType.num = 1;
                            testData.Add(newType);
                        }
                    }
                }
            }

            if (selectedProductionBuilding != null)
            {
                // Surplus when positive, deficit when negative. The bar's fill is 0.5 at balance
                // and moves up for surplus and down for deficit.
                float powerDifference = (selectedProductionBuilding.totalPowerGenerated - selectedProductionBuilding.totalPowerNeeded);
                if (powerDifference == 0)
                {
                    powerBar.percentDone = 0.5f;
                }
                else
                {
                    float sign = 1f;
                    if (powerDifference < 0)
                    {
                        sign = -1f;
                    }
                    powerBar.percentDone = 0.5f;
                    // Up to 10 units the fill moves linearly by |d|/40, reaching 0.25 at 10.
                    // Example: a surplus of 4 gives 0.5 + 4/40 = 0.6.
                    if (Math.Abs(powerDifference) <= 10)
                    {
                        powerBar.percentDone += sign * ((Math.Abs(powerDifference) / 20f) / 2);
                    }
                    else if (Math.Abs(powerDifference) <= 30)
                    {
                        powerBar.percentDone += sign * (0.25f);
                        powerBar.percentDone += sign * (((Math.Abs(powerDifference) - 10) / 60f) / 2);
                    }
                    else
                    {
                        // Beyond 30 an arctangent adds less than (π/2)/(2π)/12 = 1/48. The fill
                        // therefore stays between about 0.0625 and 0.9375 and never reaches empty
                        // or full.
                        powerBar.percentDone += sign * (0.25f);
                        powerBar.percentDone += sign * (0.16666667f);
                        powerBar.percentDone += sign * (float)((Math.Atan((Math.Abs(powerDifference) - 30))) / (2 * Math.PI) / 12);
                    }
                }

                float R = 0f;
                float G = 0f;
                float B = 0f;
                // Surplus keeps green full and lowers red as the fill rises. Example: a fill of
                // 0.6 gives R 0.4, G 1. A deficit keeps red full with G = 1 - fill. Example: a
                // fill of 0.1667 gives G ≈ 0.833. A balance gives R 0.5, G 1.
                if (powerDifference >= 0)
                {
                    G = 1f;
                    R = 1f - powerBar.percentDone;
                }
                else
                {
                    G = 1f - powerBar.percentDone;
                    R = 1f;
                }
                powerBar.objectColor = new Color(R, G, B);
            }

            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                // The ability children are hidden on every draw and shown again further down only
                // if the tally contains their type.
                if (interfaceObjects[i].name == "Charge" || interfaceObjects[i].name == "deploy")
                {
                    interfaceObjects[i].visible = false;
                }

                // Any child with one of these names is forced visible on every draw.
                if (interfaceObjects[i].name == "unitsBackground"
                    || interfaceObjects[i].name == "healthBarPanelBackground"
                    || interfaceObjects[i].name == "unitDescription"
                    || interfaceObjects[i].name == "unitDescriptionBackground"
                    || interfaceObjects[i].name == "healthBarPanel"
                    || interfaceObjects[i].name == "currentHealthPanel"
                    || interfaceObjects[i].name == "energyBarPanelBackground"
                    || interfaceObjects[i].name == "energyBarPanel"
                    || interfaceObjects[i].name == "currentEnergyPanel"
                    )
                {
                    interfaceObjects[i].visible = true;
                }
            }

            // Counts queued entries per production type and writes each count into that button's
            // "unitNumber" label. An empty string is written when the count is zero.
            if (selectedProductionBuilding != null)
            {

                int num = 0;
                for (int i = 0; i < selectedProductionBuilding.buildingQueue.Count; i++)
                {
                    if (selectedProductionBuilding.buildingQueue[i].objectType == "fighterGroup")
                    {
                        num++;
                    }
                }
                for (int i = 0; i < interfaceObjects.Count; i++)
                {
                    if (interfaceObjects[i].name == "fighterGroup")
                    {
                        for (int j = 0; j < interfaceObjects[i].interfaceObjects.Count; j++)
                        {
                            if (interfaceObjects[i].interfaceObjects[j].name == "unitNumber")
                            {
                                if (num != 0)
                                {
                                    interfaceObjects[i].interfaceObjects[j].objectText = num.ToString();
                                }
                                else
                                {
                                    interfaceObjects[i].interfaceObjects[j].objectText = "";
                                }
                            }
                        }
                    }
                }

                // The same count is done for "heavyFighterGroup" entries.
                num = 0;
                for (int i = 0; i < selectedProductionBuilding.buildingQueue.Count; i++)
                {
                    if (selectedProductionBuilding.buildingQueue[i].objectType == "heavyFighterGroup")
                    {
                        num++;
                    }
                }
                for (int i = 0; i < interfaceObjects.Count; i++)
                {
                    if (interfaceObjects[i].name == "heavyFighterGroup")
                    {
                        for (int j = 0; j < interfaceObjects[i].interfaceObjects.Count; j++)
                        {
                            if (interfaceObjects[i].interfaceObjects[j].name == "unitNumber")
                            {
                                if (num != 0)
                                {
                                    interfaceObjects[i].interfaceObjects[j].objectText = num.ToString();
                                }
                                else
                                {
                                    interfaceObjects[i].interfaceObjects[j].objectText = "";
                                }
                            }
                        }
                    }
                }
            }

            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                // For each filled queue slot j, every child of this panel whose name equals that
                // entry's objectType is moved onto the slot and drawn there.
                if (interfaceObjects[i].name == "unitQueuePanel" && selectedProductionBuilding != null)
                {
                    for (int j = 0; j < interfaceObjects[i].interfaceObjects.Count; j++)
                    {
                        if (selectedProductionBuilding.buildingQueue.Count > j)
                        {
                            for (int k = 0; k < interfaceObjects.Count; k++)
                            {
                                if (selectedProductionBuilding.buildingQueue[j].objectType == interfaceObjects[k].name)
                                {

                                    // Copies the slot's offset and size fractions. They are
                                    // applied relative to the matched child's own layout parent.
                                    interfaceObjects[k].percentOffset.X = interfaceObjects[i].interfaceObjects[j].percentOffset.X;
                                    interfaceObjects[k].percentOffset.Y = interfaceObjects[i].interfaceObjects[j].percentOffset.Y;
                                    interfaceObjects[k].percentDimensions.X = interfaceObjects[i].interfaceObjects[j].percentDimensions.X;
                                    interfaceObjects[k].percentDimensions.Y = interfaceObjects[i].interfaceObjects[j].percentDimensions.Y;

                                    // The flag is set just before the check, so this block always
                                    // runs. Pixel size, offset and bounds are recomputed
                                    // immediately, for the child and for its direct children,
                                    // because Draw follows at once.
                                    interfaceObjects[k].posNeedsUpdate = true;
                                    if (interfaceObjects[k].posNeedsUpdate)
                                    {
                                        interfaceObjects[k].pixelDimensions = interfaceObjects[k].GetParentPixelDimensions();
                                        interfaceObjects[k].pixelOffset = interfaceObjects[k].GetParentPixelOffset();
                                        for (int l = 0; l < interfaceObjects[k].interfaceObjects.Count; l++)
                                        {
                                            interfaceObjects[k].interfaceObjects[l].posNeedsUpdate = true;
                                            interfaceObjects[k].interfaceObjects[l].pixelDimensions = interfaceObjects[k].interfaceObjects[l].GetParentPixelDimensions();
                                            interfaceObjects[k].interfaceObjects[l].pixelOffset = interfaceObjects[k].interfaceObjects[l].GetParentPixelOffset();
                                        }
                                        // The hit bounds are rebuilt from the fresh pixel offset
                                        // and size, in the same form that Interact tests against.
                                        interfaceObjects[k].upperLeft.X = interfaceObjects[k].pixelOffset.X;
                                        interfaceObjects[k].upperLeft.Y = interfaceObjects[k].pixelOffset.Y;
                                        interfaceObjects[k].lowerRight.X = interfaceObjects[k].pixelOffset.X + interfaceObjects[k].pixelDimensions.X;
                                        interfaceObjects[k].lowerRight.Y = interfaceObjects[k].pixelOffset.Y + interfaceObjects[k].pixelDimensions.Y;
                                        interfaceObjects[k].posNeedsUpdate = false;
                                    }
                                    // The child is made visible only for this one Draw call and
                                    // hidden again afterwards, so it appears only through the
                                    // queue slot. Nothing is drawn while the panel is hidden.
                                    if (visible)
                                    {
                                        interfaceObjects[k].visible = true;
                                        interfaceObjects[k].Draw();
                                        interfaceObjects[k].visible = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }


            // Places each tallied ability child in a row at X = 0.2 × its tally index, 0.2 wide
            // and full height. Example: if Charge was tallied first and deploy second, they sit at
            // 0.0 and 0.2.
            for (int i = 0; i < testData.Count; i++)
            {
                for (int j = 0; j < interfaceObjects.Count; j++)
                {
                    if (testData[i].type == interfaceObjects[j].name)
                    {
                        interfaceObjects[j].visible = true;
                        // Both branches assign identical geometry, so the layout does not depend
                        // on how many types were tallied.
                        if (testData.Count == 1)
                        {
                            interfaceObjects[j].percentOffset.X = 0.0f + (i * 0.2f);
                            interfaceObjects[j].percentOffset.Y = 0.0f;
                            interfaceObjects[j].percentDimensions.X = 0.2f;
                            interfaceObjects[j].percentDimensions.Y = 1.0f;
                            interfaceObjects[j].posNeedsUpdate = true;
                        }
                        else
                        {
                            interfaceObjects[j].percentOffset.X = 0.0f + (i * 0.2f);
                            interfaceObjects[j].percentOffset.Y = 0.0f;
                            interfaceObjects[j].percentDimensions.X = 0.2f;
                            interfaceObjects[j].percentDimensions.Y = 1.0f;
                            interfaceObjects[j].posNeedsUpdate = true;
                        }

                        for (int k = 0; k < interfaceObjects[j].interfaceObjects.Count; k++)
                        {
                            // The child's "unitNumber" label receives the number of selected
                            // objects with that ability.
                            if (interfaceObjects[j].interfaceObjects[k].name == "unitNumber")
                            {
                                interfaceObjects[j].interfaceObjects[k].objectText = testData[i].num.ToString();
                            }
                        }
                    }
                }
            }
        }
    }
}
