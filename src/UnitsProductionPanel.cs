/*
 * Builds and runs the production panel shown when production buildings are selected: a background
 * frame, a halt toggle, a progress bar, a build-queue strip, and a titled panel for each building
 * type holding a grid of unit portrait buttons. Init creates every widget once. Through
 * InitProductionPanel and InitProductionButton it registers each unit button in
 * productionButtonList, plus a tech-level cover for units needing tech above 1. Each frame Update
 * picks selectedProductionBuilding from the game's selection, sets panel visibility and the
 * progress bar, and cancels a queued unit with a refund when its queue slot is released.
 * DrawUnitsPanel relies on the selectedProductionBuilding that Update last stored: it refreshes
 * button states, queued counts and tech covers, and draws the shared unit portraits into the queue
 * slots.
 */
using Microsoft.Xna.Framework;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    /// <summary>
    /// The inherited interfaceObjects list serves as a flat registry that Update and DrawUnitsPanel
    /// search by name. That is why most widgets are added to it even when Init lays them out
    /// against a deeper parent such as myUnitProductionPanel or queuePanel.
    /// </summary>
    public class UnitsProductionPanel : InterfaceObject
    {
        /// <summary>
        /// Init lays out the productionCommands panel against this object, at vertical offset
        /// -1.175 with height 1.18. That panel therefore ends 0.005 below this object's top edge
        /// and lies almost entirely above it.
        /// </summary>
        public InterfaceObject menuBottomBackgroundLeft = new InterfaceObject();
        /// <summary>
        /// Holds every unit portrait button and every tech cover button from all building panels,
        /// in creation order. DrawUnitsPanel searches it by name on each call. A unit type offered
        /// by more than one building appears here once per building.
        /// </summary>
        public List<InterfaceObject> productionButtonList = new List<InterfaceObject>();
        /// <summary>
        /// Receives one description panel per building type from InitProductionPanel. Update hides
        /// entries here by comparing their activationUnitType with FFighterShipyard1 and
        /// FFrigateShipyard1.
        /// </summary>
        private InterfacePanel productionPanel = new InterfacePanel();
        /// <summary>
        /// Its children are the queue slots: Update and DrawUnitsPanel pair child i with entry i of
        /// the selected building's buildingQueue, so nothing else may be added to its list.
        /// </summary>
        private InterfaceQueuePanel queuePanel = new InterfaceQueuePanel();
        /// <summary>
        /// Update sets this to null at the start of its selection pass and then picks one selected
        /// production building. DrawUnitsPanel skips all building-specific work while it is null.
        /// </summary>
        public GameObject selectedProductionBuilding = new GameObject();

        /// <summary>
        /// Builds the whole widget tree once. The argument after the image name is only the layout
        /// parent, and each widget is added separately to some object's list. For example, the
        /// progress bar is positioned inside myUnitProductionPanel but added to this object's list,
        /// which is where Update looks it up by name.
        /// </summary>
        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);
            InterfacePanel myBackground00 = new InterfacePanel();
            // Fills the whole panel (offset 0,0, size 1,1) with the dark image, behind the lighter
            // frame added next.
            myBackground00.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3ExtraWideDark", this, currentController);
            myBackground00.visible = true;
            myBackground00.alpha = 1.0f;
            this.interfaceObjects.Add(myBackground00);
            InterfacePanel myBottomBackground = new InterfacePanel();
            // Inset frame: 0.0333 from the left and 0.02 from the top, sized 0.9667 by 0.96. It
            // reaches the right edge exactly (0.0333 + 0.9667 = 1.0) and stops 0.02 short of the
            // bottom (0.02 + 0.96 = 0.98).
            myBottomBackground.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.0333, 0.02, 0.9667, 0.96, "MM\\MenuPanel3ExtraWide", this, currentController);
            myBottomBackground.visible = true;
            this.interfaceObjects.Add(myBottomBackground);
            InterfacePanel myUnitProductionPanel = new InterfacePanel();
            // 810.0/810.0 and 660.0/660.0 both equal 1.0, so this panel covers myBottomBackground
            // completely. It is added to that parent's list only after the whole queue area has
            // been built.
            myUnitProductionPanel.Init("Game", "unitProductionBackground", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 810.0 / 810.0, 660.0 / 660.0, "MM\\MenuPanel3ExtraWide", myBottomBackground, currentController);
            myUnitProductionPanel.visible = true;
            InterfaceToggleButton myHaltButton = new InterfaceToggleButton();
            // The toggle occupies the lower left of the production panel, 0.05 to 0.25 across and
            // 0.55 to 0.8 down. InitButton supplies the image for its pressed state.
            myHaltButton.Init("Game", "haltProduction", content, GraphicsDevice, Sw, Sh, 0.05, 0.55, 0.2, 0.25, "MM\\BlankButtonUp", myUnitProductionPanel, currentController);
            myHaltButton.InitButton("MM\\BlankButtonDown", content);
            myHaltButton.visible = true;
            myHaltButton.hasText = true;
            myHaltButton.objectText = "Halt ";
            myHaltButton.textCentered = true;
            myHaltButton.textCenteredVert = true;
            myHaltButton.fontSize = 0.9f;
            // Unlike the progress bar below, the halt button goes into myUnitProductionPanel's own
            // list, because nothing in this class searches for it by name.
            myUnitProductionPanel.interfaceObjects.Add(myHaltButton);

            InterfacePanel myProgressBarPanelBackground = new InterfacePanel();
            // The background panel for the progress bar spans 0.3 to 0.925 across and 0.55 to 0.8
            // down, level with the halt button.
            myProgressBarPanelBackground.Init("Game", "progressBarBackPanel", content, GraphicsDevice, Sw, Sh, 0.3, 0.55, 0.625, 0.25, "MM\\MenuPanel2", myUnitProductionPanel, currentController);
            myProgressBarPanelBackground.visible = true;
            this.interfaceObjects.Add(myProgressBarPanelBackground);
            // The bar sits 0.01 inside its background on the left (0.31 vs 0.3) and on the right
            // (0.31 + 0.605 = 0.915 vs 0.925). It sits 0.005 inside at the top and bottom (0.555
            // to 0.795 vs 0.55 to 0.8), which leaves a rim of the background showing.
            InterfaceProgressBar myProgressBarPanel = new InterfaceProgressBar();
            myProgressBarPanel.Init("Game", "unitProgressBarPanel", content, GraphicsDevice, Sw, Sh, 0.31, 0.555, 0.605, 0.24, "MM\\ProgressBar", myUnitProductionPanel, currentController);
            myProgressBarPanel.visible = true;
            // Added to this object's list because Update finds unitProgressBarPanel by name only
            // among this.interfaceObjects and writes percentDone into it each frame.
            this.interfaceObjects.Add(myProgressBarPanel);


            InterfacePanel unitQueueBackgroundBox = new InterfacePanel();
            // The box covers the upper part of the production panel, 0.025 to 0.975 across and
            // 0.033 to 0.458 down; queuePanel is then made to fill it at 0,0,1,1.
            unitQueueBackgroundBox.Init("Game", "unitQueuePanel", content, GraphicsDevice, Sw, Sh, 0.025, 0.033, 0.95, 0.425, "MM\\BlankPanel", myUnitProductionPanel, currentController);
            // Replaces the field's initial instance before anything is parented to it, so the
            // portraits below attach to this new strip and Update and DrawUnitsPanel read the same
            // one.
            queuePanel = new InterfaceQueuePanel();
            queuePanel.usesBorders = true;
            queuePanel.borderPercentOfSW = 0.005f;
            queuePanel.borderFolder = "B2";
            queuePanel.Init("Game", "unitQueuePanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\WhiteBar", unitQueueBackgroundBox, currentController);
            // The tint is chosen in three steps, each later one winning. First a fixed blue
            // (32,32,255). Then the color in the player's data, if getPlayerData returns an
            // object. Then, when colorReplacement is exactly "On", the settings' player color at
            // one third brightness.
            queuePanel.objectColor = new Color(32, 32, 255);
            if (currentController.controllerGame.level1.getPlayerData("player") != null)
            {
                queuePanel.objectColor = currentController.controllerGame.level1.getPlayerData("player").color;
            }
            if (currentController.controllerGame.gameSettings.colorReplacement == "On")
            {
                Color replacementColor = currentController.controllerGame.gameSettings.GetPlayerColor();
                // Integer division takes each channel to a third, and the result always fits back
                // into a byte. For example, (240, 120, 31) becomes (80, 40, 10).
                replacementColor.R = (byte)(replacementColor.R / 3);
                replacementColor.G = (byte)(replacementColor.G / 3);
                replacementColor.B = (byte)(replacementColor.B / 3);
                queuePanel.objectColor = replacementColor;
            }
            queuePanel.visible = true;
            // These shape limits are set after Init together with posNeedsUpdate, which flags the
            // strip's position for recomputation with the new values.
            queuePanel.fixYtoX = true;
            queuePanel.fixedYtoXRatio = 5.0f;
            queuePanel.maxPercentDimensions = new Vector2(0.95f, 1.0f);
            queuePanel.posNeedsUpdate = true;
            // One hidden portrait panel per unit type, named with the strings that buildingQueue
            // entries carry as objectType; DrawUnitsPanel finds a panel by that name, moves it
            // onto a queue slot and draws it there. Each panel is 0.2 of the strip's width. Each
            // starts at offset 0,0 because its real rectangle is copied from the slot at draw
            // time.
            InterfacePanel fighterGroupPanel = new InterfacePanel();
            fighterGroupPanel.Init("Game", "fighterGroup", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\FighterPortrait", queuePanel, currentController);
            fighterGroupPanel.visible = false;
            this.interfaceObjects.Add(fighterGroupPanel);
            // The same local is reassigned for each unit type. Every earlier instance is already
            // held in interfaceObjects, so the reassignment drops no panel.
            fighterGroupPanel = new InterfacePanel();
            fighterGroupPanel.Init("Game", "heavyFighterGroup", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\HeavyFighterPortrait", queuePanel, currentController);
            fighterGroupPanel.visible = false;
            this.interfaceObjects.Add(fighterGroupPanel);
            fighterGroupPanel = new InterfacePanel();
            fighterGroupPanel.Init("Game", "advancedFighterGroup1", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\AdvFighter1Portrait", queuePanel, currentController);
            fighterGroupPanel.visible = false;
            this.interfaceObjects.Add(fighterGroupPanel);
            fighterGroupPanel = new InterfacePanel();
            fighterGroupPanel.Init("Game", "frigate1Group", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\SentinelPortrait", queuePanel, currentController);
            fighterGroupPanel.visible = false;
            this.interfaceObjects.Add(fighterGroupPanel);
            fighterGroupPanel = new InterfacePanel();
            fighterGroupPanel.Init("Game", "frigate4Group", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\DestroyerPortrait", queuePanel, currentController);
            fighterGroupPanel.visible = false;
            this.interfaceObjects.Add(fighterGroupPanel);
            fighterGroupPanel = new InterfacePanel();
            fighterGroupPanel.Init("Game", "frigate3Group", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\FlyingSaucerPortrait", queuePanel, currentController);
            fighterGroupPanel.visible = false;
            this.interfaceObjects.Add(fighterGroupPanel);
            fighterGroupPanel = new InterfacePanel();
            fighterGroupPanel.Init("Game", "frigate2Group", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\BombFrigatePortrait", queuePanel, currentController);
            fighterGroupPanel.visible = false;
            this.interfaceObjects.Add(fighterGroupPanel);
            fighterGroupPanel = new InterfacePanel();
            fighterGroupPanel.Init("Game", "frigate5Group", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\ArtilleryFrigatePortrait", queuePanel, currentController);
            fighterGroupPanel.visible = false;
            this.interfaceObjects.Add(fighterGroupPanel);

            // The harvester portrait follows the same pattern: hidden, 0.2 wide, parented to the
            // strip and registered by its unit type name.
            fighterGroupPanel = new InterfacePanel();
            fighterGroupPanel.Init("Game", "harvester", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\HarvesterPortrait", queuePanel, currentController);
            fighterGroupPanel.visible = false;
            this.interfaceObjects.Add(fighterGroupPanel);

            fighterGroupPanel = new InterfacePanel();
            fighterGroupPanel.Init("Game", "cruiser1", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\Cruiser1Portrait", queuePanel, currentController);
            fighterGroupPanel.visible = false;
            this.interfaceObjects.Add(fighterGroupPanel);
            fighterGroupPanel = new InterfacePanel();
            // The colonyShip1 to colonyShip4 panels reuse the four lander images that the
            // UColonyShip panels use below. They remain separate panels because DrawUnitsPanel
            // looks them up by name, not by image.
            fighterGroupPanel.Init("Game", "colonyShip1", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\MineLander", queuePanel, currentController);
            fighterGroupPanel.visible = false;
            this.interfaceObjects.Add(fighterGroupPanel);
            fighterGroupPanel = new InterfacePanel();
            fighterGroupPanel.Init("Game", "colonyShip2", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\AtmosphereLander", queuePanel, currentController);
            fighterGroupPanel.visible = false;
            this.interfaceObjects.Add(fighterGroupPanel);
            fighterGroupPanel = new InterfacePanel();
            fighterGroupPanel.Init("Game", "colonyShip3", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\CannonLander", queuePanel, currentController);
            fighterGroupPanel.visible = false;
            this.interfaceObjects.Add(fighterGroupPanel);
            fighterGroupPanel = new InterfacePanel();
            fighterGroupPanel.Init("Game", "colonyShip4", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\TradeStationLander", queuePanel, currentController);
            fighterGroupPanel.visible = false;
            this.interfaceObjects.Add(fighterGroupPanel);

            // A second local starts the U-prefixed and remaining types, but the pattern is
            // unchanged: hidden, 0.2 wide, parented to the strip and added to this object's list.
            InterfacePanel uFighterGroupPanel = new InterfacePanel();
            uFighterGroupPanel.Init("Game", "UHarvester", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\UHarvesterPortrait", queuePanel, currentController);
            uFighterGroupPanel.visible = false;
            this.interfaceObjects.Add(uFighterGroupPanel);

            uFighterGroupPanel = new InterfacePanel();
            uFighterGroupPanel.Init("Game", "UFighterGroup", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\UFighterPortrait", queuePanel, currentController);
            uFighterGroupPanel.visible = false;
            this.interfaceObjects.Add(uFighterGroupPanel);
            uFighterGroupPanel = new InterfacePanel();
            uFighterGroupPanel.Init("Game", "UHeavyFighterGroup", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\UHeavyFighterPortrait", queuePanel, currentController);
            uFighterGroupPanel.visible = false;
            this.interfaceObjects.Add(uFighterGroupPanel);
            uFighterGroupPanel = new InterfacePanel();
            uFighterGroupPanel.Init("Game", "UAdvancedFighterGroup1", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\UAdvFighter1Portrait", queuePanel, currentController);
            uFighterGroupPanel.visible = false;
            this.interfaceObjects.Add(uFighterGroupPanel);
            uFighterGroupPanel = new InterfacePanel();
            // frigate1GroupU, frigate4GroupU and frigate3GroupU carry the U as a suffix. The names
            // must match the queue's objectType exactly, so they cannot be normalised to the
            // UFighterGroup style.
            uFighterGroupPanel.Init("Game", "frigate1GroupU", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\UFrigate1Portrait", queuePanel, currentController);
            uFighterGroupPanel.visible = false;
            this.interfaceObjects.Add(uFighterGroupPanel);
            uFighterGroupPanel = new InterfacePanel();
            uFighterGroupPanel.Init("Game", "frigate4GroupU", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\UFrigate4Portrait", queuePanel, currentController);
            uFighterGroupPanel.visible = false;
            this.interfaceObjects.Add(uFighterGroupPanel);
            uFighterGroupPanel = new InterfacePanel();
            uFighterGroupPanel.Init("Game", "frigate3GroupU", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\UFrigate3Portrait", queuePanel, currentController);
            uFighterGroupPanel.visible = false;
            this.interfaceObjects.Add(uFighterGroupPanel);

            uFighterGroupPanel = new InterfacePanel();
            uFighterGroupPanel.Init("Game", "UColonyShip1", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\MineLander", queuePanel, currentController);
            uFighterGroupPanel.visible = false;
            this.interfaceObjects.Add(uFighterGroupPanel);
            uFighterGroupPanel = new InterfacePanel();
            uFighterGroupPanel.Init("Game", "UColonyShip2", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\AtmosphereLander", queuePanel, currentController);
            uFighterGroupPanel.visible = false;
            this.interfaceObjects.Add(uFighterGroupPanel);
            uFighterGroupPanel = new InterfacePanel();
            uFighterGroupPanel.Init("Game", "UColonyShip3", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\CannonLander", queuePanel, currentController);
            uFighterGroupPanel.visible = false;
            this.interfaceObjects.Add(uFighterGroupPanel);
            uFighterGroupPanel = new InterfacePanel();
            uFighterGroupPanel.Init("Game", "UColonyShip4", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\TradeStationLander", queuePanel, currentController);
            uFighterGroupPanel.visible = false;
            this.interfaceObjects.Add(uFighterGroupPanel);

            uFighterGroupPanel = new InterfacePanel();
            // defensePlatform1 and defensePlatform2 share one image but get separate panels, since
            // a queue entry of either type must find a panel with its own name.
            uFighterGroupPanel.Init("Game", "defensePlatform1", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "HexP\\hexDefensePlatformUp", queuePanel, currentController);
            uFighterGroupPanel.visible = false;
            this.interfaceObjects.Add(uFighterGroupPanel);
            uFighterGroupPanel = new InterfacePanel();
            uFighterGroupPanel.Init("Game", "CommandShip", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "HexP\\hexCommandShipUp", queuePanel, currentController);
            uFighterGroupPanel.visible = false;
            this.interfaceObjects.Add(uFighterGroupPanel);
            uFighterGroupPanel = new InterfacePanel();
            uFighterGroupPanel.Init("Game", "defensePlatform2", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "HexP\\hexDefensePlatformUp", queuePanel, currentController);
            uFighterGroupPanel.visible = false;
            this.interfaceObjects.Add(uFighterGroupPanel);

            uFighterGroupPanel = new InterfacePanel();
            // The three cruiser portraits match the types offered in the second row of the Capital
            // Shipyard panel built by InitProductionPanel.
            uFighterGroupPanel.Init("Game", "uAssaultCruiser", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\UDroneCruiserPortrait", queuePanel, currentController);
            uFighterGroupPanel.visible = false;
            this.interfaceObjects.Add(uFighterGroupPanel);
            uFighterGroupPanel = new InterfacePanel();
            uFighterGroupPanel.Init("Game", "uArtilleryCruiser", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\UArtilleryCruiserPortrait", queuePanel, currentController);
            uFighterGroupPanel.visible = false;
            this.interfaceObjects.Add(uFighterGroupPanel);
            uFighterGroupPanel = new InterfacePanel();
            uFighterGroupPanel.Init("Game", "uCruiser1", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\UCruiserPortrait", queuePanel, currentController);
            uFighterGroupPanel.visible = false;
            this.interfaceObjects.Add(uFighterGroupPanel);

            uFighterGroupPanel = new InterfacePanel();
            // Created hidden like the unit portraits, under the name blankPortrait.
            uFighterGroupPanel.Init("Game", "blankPortrait", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\BlankPortrait", queuePanel, currentController);
            uFighterGroupPanel.visible = false;
            this.interfaceObjects.Add(uFighterGroupPanel);
            // The strip is attached to its box only now, after every portrait has been created
            // with it as layout parent. The portraits themselves went into this object's list
            // rather than queuePanel's. Had they been added to the strip, Update would cast them
            // to InterfaceQueuePortrait as if they were queue slots, and the cast would fail.
            unitQueueBackgroundBox.interfaceObjects.Add(queuePanel);
            this.interfaceObjects.Add(unitQueueBackgroundBox);
            // Attaching the production panel completes the chain this, myBottomBackground,
            // myUnitProductionPanel, with the queue box and progress widgets laid out inside it.
            myBottomBackground.interfaceObjects.Add(myUnitProductionPanel);



            InterfacePanel productionBackgroundLeft = new InterfacePanel();
            // Named productionCommands so that Update can copy this object's visibility onto it
            // each frame. It is laid out against menuBottomBackgroundLeft rather than this object,
            // yet kept in this object's list.
            productionBackgroundLeft.Init("Game", "productionCommands", content, GraphicsDevice, Sw, Sh, 0.0, -1.175, 0.95, 1.18, "MM\\ProductionPanel3", menuBottomBackgroundLeft, currentController);
            productionBackgroundLeft.visible = true;
            
            InterfacePanel productionBGLeft = new InterfacePanel();
            // The inset data area spans 0.08125 to 0.91875 across (0.08125 + 0.8375) and 0.15 to
            // 0.955 down (0.15 + 0.805) within the command panel.
            productionBGLeft.Init("Game", "productionData", content, GraphicsDevice, Sw, Sh, 0.08125, 0.15, 0.8375, 0.805, "MM\\MenuPanel2", productionBackgroundLeft, currentController);
            productionBGLeft.visible = true;
            productionPanel = new InterfacePanel();
            // productionPanel is replaced here and fills the data area completely. Every
            // description panel InitProductionPanel creates is added to this instance.
            productionPanel.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3Dark", productionBGLeft, currentController);
            productionPanel.visible = true;
            productionBGLeft.interfaceObjects.Add(productionPanel);
            // The three command panels are nested innermost first, and only the outermost one is
            // added to this object's list.
            productionBackgroundLeft.interfaceObjects.Add(productionBGLeft);
            
            this.interfaceObjects.Add(productionBackgroundLeft);
            InterfaceUnitButton unitButton = new InterfaceUnitButton();
            InterfacePanel unitButtonInfoBackground = new InterfacePanel();
            InterfacePanel unitButtonInfoText = new InterfacePanel();

            // Each of these twelve calls lays a description panel over the whole of
            // productionPanel at 0,0,1,1, so all twelve overlap in the same area. The building
            // type name becomes the panel's name and activationUnitType. The title string,
            // trailing spaces included, decides which buttons the panel gets.
            InitProductionPanel("Game", "fighterShipyard", content, GraphicsDevice, Sw, Sh, 0.0 / 4.0, 0.0 / 2.0, 1.0, 1.0, "UnitP\\FighterPortrait", this, currentController, productionPanel, "Fighter Shipyard");
            InitProductionPanel("Game", "refinery", content, GraphicsDevice, Sw, Sh, 0.0 / 4.0, 0.0 / 2.0, 1.0, 1.0, "UnitP\\FighterPortrait", this, currentController, productionPanel, "Refinery");
            InitProductionPanel("Game", "frigateShipyard", content, GraphicsDevice, Sw, Sh, 0.0 / 4.0, 0.0 / 2.0, 1.0, 1.0, "UnitP\\FighterPortrait", this, currentController, productionPanel, "Frigate Shipyard");
            InitProductionPanel("Game", "cruiserShipyard", content, GraphicsDevice, Sw, Sh, 0.0 / 4.0, 0.0 / 2.0, 1.0, 1.0, "UnitP\\Cruiser1Portrait", this, currentController, productionPanel, "Cruiser Shipyard");
            InitProductionPanel("Game", "colonyStation", content, GraphicsDevice, Sw, Sh, 0.0 / 4.0, 0.0 / 2.0, 1.0, 1.0, "UnitP\\FighterPortrait", this, currentController, productionPanel, "Colony Station");
            InitProductionPanel("Game", "SCruiserShipyard", content, GraphicsDevice, Sw, Sh, 0.0 / 4.0, 0.0 / 2.0, 1.0, 1.0, "UnitP\\Cruiser1Portrait", this, currentController, productionPanel, "Capital Shipyard");
            // The trailing spaces set these S titles apart from the plain ones. "Refinery " gets
            // the UHarvester button while "Refinery" gets harvester, although both titles look the
            // same on screen.
            InitProductionPanel("Game", "SRefinery", content, GraphicsDevice, Sw, Sh, 0.0 / 4.0, 0.0 / 2.0, 1.0, 1.0, "UnitP\\FighterPortrait", this, currentController, productionPanel, "Refinery ");
            InitProductionPanel("Game", "SFighterShipyard", content, GraphicsDevice, Sw, Sh, 0.0 / 4.0, 0.0 / 2.0, 1.0, 1.0, "UnitP\\FighterPortrait", this, currentController, productionPanel, "Fighter Shipyard ");
            InitProductionPanel("Game", "SFrigateShipyard", content, GraphicsDevice, Sw, Sh, 0.0 / 4.0, 0.0 / 2.0, 1.0, 1.0, "UnitP\\FighterPortrait", this, currentController, productionPanel, "Frigate Shipyard ");
            InitProductionPanel("Game", "SColonyStation", content, GraphicsDevice, Sw, Sh, 0.0 / 4.0, 0.0 / 2.0, 1.0, 1.0, "UnitP\\FighterPortrait", this, currentController, productionPanel, "Colony Station ");
            // The F titles end in " 1" and select their own button sets in InitProductionPanel.
            InitProductionPanel("Game", "FFighterShipyard1", content, GraphicsDevice, Sw, Sh, 0.0 / 4.0, 0.0 / 2.0, 1.0, 1.0, "UnitP\\FighterPortrait", this, currentController, productionPanel, "Fighter Shipyard 1");
            InitProductionPanel("Game", "FFrigateShipyard1", content, GraphicsDevice, Sw, Sh, 0.0 / 4.0, 0.0 / 2.0, 1.0, 1.0, "UnitP\\FighterPortrait", this, currentController, productionPanel, "Frigate Shipyard 1");
        }

        // Creates the description panel of one production building, with its title
        // and a button for every unit that building can produce.
        public void InitProductionPanel(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController, InterfaceObject unitDescriptionBackground, string unitFullName)
        {
            // The panel is named with the building type, and the same string goes into
            // activationUnitType. That field is what Update compares with FFighterShipyard1 and
            // FFrigateShipyard1 when it hides panels.
            InterfaceUnitInfoPanel unitDescription = new InterfaceUnitInfoPanel();
            unitDescription.Init("Game", currentName, content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel3", unitDescriptionBackground, currentController);
            unitDescription.visible = true;
            unitDescription.activationUnitType = currentName;
            unitDescriptionBackground.interfaceObjects.Add(unitDescription);
            InterfacePanel unitFullNameText = new InterfacePanel();

            // The title strip sits above the panel: it starts at -0.18 with height 0.15, so it
            // ends 0.03 above the panel's top edge.
            unitFullNameText.Init("Game", "unitFullName", content, GraphicsDevice, Sw, Sh, 0.025, -0.18, 0.95, 0.15, "MM\\BlankPanel", unitDescription, currentController);
            unitFullNameText.visible = true;
            unitFullNameText.objectText = unitFullName;
            // Scales the default size that Init gave the title's text by 1.075 rather than setting
            // an absolute size.
            unitFullNameText.fontSize *= 1.075f;
            unitFullNameText.hasText = true;
            unitFullNameText.textCentered = true;
            unitFullNameText.textCenteredVert = true;
            unitDescription.interfaceObjects.Add(unitFullNameText);

            // At most one branch runs, since the titles compared are distinct strings matched
            // exactly, trailing spaces included. Each branch looks up a unit's data by type name.
            // It then passes the type as the button name and the real name as the hover heading.
            // It also passes a cost line built from baseCostOre and baseCostCredits, with a fixed
            // build time written into the string, and the tech level the unit requires.
            UnitTypeInfo fighterShipyardUnitTypeInfo;
            if (unitFullName == "Fighter Shipyard")
            {
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("fighterGroup");
                // Buttons fill a three-by-two grid of the panel, with x offsets 0, 0.3333 and
                // 0.6666 at width 0.3333 and y offsets 0 and 0.5 at height 0.5. With baseCostOre
                // 50 and baseCostCredits 100, the hover line would read "-ore: 50      -credits:
                // 100      -time: 5".
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, (0.0 / 3.0), 0.0 / 2.0, 0.3333, 0.5, "UnitP\\FighterPortrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 5", " ", 1);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("heavyFighterGroup");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, 0.3333, 0.0 / 2.0, 0.3333, 0.5, "UnitP\\HeavyFighterPortrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 10", " ", 1);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("advancedFighterGroup1");
                // The last argument of 3 gives this unit a tech cover showing "3", and
                // DrawUnitsPanel removes the cover once the owner reaches tech level 3.
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, 0.6666, 0.0 / 2.0, 0.3333, 0.5, "UnitP\\AdvFighter1Portrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 15", " ", 3);
            }
            if (unitFullName == "Refinery")
            {
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("harvester");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, (0.0 / 3.0), 0.0 / 2.0, 0.3333, 0.5, "UnitP\\HarvesterPortrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 5", " ", 1);
            }
            if (unitFullName == "Frigate Shipyard")
            {
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("frigate1Group");
                // Five frigate buttons fill the top row's three cells and the first two cells of
                // the bottom row, at tech 2 or 3.
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, (0.0 / 3.0), 0.0 / 2.0, 0.3333, 0.5, "UnitP\\SentinelPortrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 15", " ", 2);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("frigate4Group");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, 0.3333, 0.0 / 2.0, 0.3333, 0.5, "UnitP\\DestroyerPortrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 15", " ", 2);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("frigate3Group");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, 0.6666, 0.0 / 2.0, 0.3333, 0.5, "UnitP\\FlyingSaucerPortrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 20", " ", 2);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("frigate2Group");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, (0.0 / 3.0), 1.0 / 2.0, 0.3333, 0.5, "UnitP\\BombFrigatePortrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 25", " ", 3);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("frigate5Group");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, 0.3333, 1.0 / 2.0, 0.3333, 0.5, "UnitP\\ArtilleryFrigatePortrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 25", " ", 3);

            }
            if (unitFullName == "Cruiser Shipyard")
            {
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("cruiser1");
                // A single button requiring tech 3 occupies the top-left cell, so the rest of the
                // cruiser panel stays empty.
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, (0.0 / 3.0), 0.0 / 2.0, 0.3333, 0.5, "UnitP\\Cruiser1Portrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 30", " ", 3);
            }
            if (unitFullName == "Colony Station")
            {
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("colonyShip1");
                // The four colony ships need tech 2 and use the top row plus the bottom-left cell.
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, (0.0 / 3.0), 0.0 / 2.0, 0.3333, 0.5, "UnitP\\MineLander", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 10", " ", 2);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("colonyShip2");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, 0.3333, 0.0 / 2.0, 0.3333, 0.5, "UnitP\\AtmosphereLander", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 10", " ", 2);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("colonyShip3");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, 0.6666, 0.0 / 2.0, 0.3333, 0.5, "UnitP\\CannonLander", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 10", " ", 2);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("colonyShip4");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, (0.0 / 3.0), 1.0 / 2.0, 0.3333, 0.5, "UnitP\\TradeStationLander", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 10", " ", 2);
            }
            if (unitFullName == "Capital Shipyard")
            {
                // Two tech-1 buttons fill the first two cells of the top row, leaving its right
                // cell empty. The bottom row holds three cruisers that need tech 3.
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("defensePlatform1");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, (0.0 / 3.0), 0.0 / 2.0, 0.3333, 0.5, "HexP\\hexDefensePlatformUp", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 10", " ", 1);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("CommandShip");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, 0.3333, 0.0 / 2.0, 0.3333, 0.5, "HexP\\hexCommandShipUp", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 30", " ", 1);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("uAssaultCruiser");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, (0.0 / 3.0), 1.0 / 2.0, 0.3333, 0.5, "UnitP\\UDroneCruiserPortrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 20", " ", 3);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("uArtilleryCruiser");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, 0.3333, 1.0 / 2.0, 0.3333, 0.5, "UnitP\\UArtilleryCruiserPortrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 20", " ", 3);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("uCruiser1");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, 0.6666, 1.0 / 2.0, 0.3333, 0.5, "UnitP\\UCruiserPortrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 30", " ", 3);

            }
            if (unitFullName == "Refinery ")
            {
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("UHarvester");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, (0.0 / 3.0), 0.0 / 2.0, 0.3333, 0.5, "UnitP\\UHarvesterPortrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 5", " ", 1);
            }
            if (unitFullName == "Fighter Shipyard ")
            {
                // This is the U-prefixed fighter set. These are the only tech-3 units of this
                // panel, and the later "Fighter Shipyard 1" panel repeats the first two.
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("UFighterGroup");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, (0.0 / 3.0), 0.0 / 2.0, 0.3333, 0.5, "UnitP\\UFighterPortrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 5", " ", 1);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("UHeavyFighterGroup");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, 0.3333, 0.0 / 2.0, 0.3333, 0.5, "UnitP\\UHeavyFighterPortrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 10", " ", 1);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("UAdvancedFighterGroup1");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, 0.6666, 0.0 / 2.0, 0.3333, 0.5, "UnitP\\UAdvFighter1Portrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 15", " ", 3);
            }
            if (unitFullName == "Fighter Shipyard 1")
            {
                // Repeats the first two buttons of "Fighter Shipyard " under the same names.
                // productionButtonList therefore holds two buttons named UFighterGroup and two
                // named UHeavyFighterGroup, and DrawUnitsPanel updates every match.
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("UFighterGroup");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, (0.0 / 3.0), 0.0 / 2.0, 0.3333, 0.5, "UnitP\\UFighterPortrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 5", " ", 1);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("UHeavyFighterGroup");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, 0.3333, 0.0 / 2.0, 0.3333, 0.5, "UnitP\\UHeavyFighterPortrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 10", " ", 1);
            }
            if (unitFullName == "Frigate Shipyard ")
            {
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("frigate1GroupU");
                // The button name here is the literal type string rather than the looked-up type
                // field. The cover name and DrawUnitsPanel's type list both depend on it matching
                // the objectType of queued entries.
                InitProductionButton("Game", "frigate1GroupU", content, GraphicsDevice, Sw, Sh, (0.0 / 3.0), 0.0 / 2.0, 0.3333, 0.5, "UnitP\\UFrigate1Portrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 15", " ", 1);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("frigate4GroupU");
                InitProductionButton("Game", "frigate4GroupU", content, GraphicsDevice, Sw, Sh, 0.3333, 0.0 / 2.0, 0.3333, 0.5, "UnitP\\UFrigate4Portrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 15", " ", 1);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("frigate3GroupU");
                InitProductionButton("Game", "frigate3GroupU", content, GraphicsDevice, Sw, Sh, 0.6666, 0.0 / 2.0, 0.3333, 0.5, "UnitP\\UFrigate3Portrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 20", " ", 1);
            }
            if (unitFullName == "Frigate Shipyard 1")
            {
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("frigate1GroupU");
                // Repeats the three tech-1 frigate buttons of "Frigate Shipyard " under the same
                // names, so each of these names also appears twice in productionButtonList.
                InitProductionButton("Game", "frigate1GroupU", content, GraphicsDevice, Sw, Sh, (0.0 / 3.0), 0.0 / 2.0, 0.3333, 0.5, "UnitP\\UFrigate1Portrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 15", " ", 1);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("frigate4GroupU");
                InitProductionButton("Game", "frigate4GroupU", content, GraphicsDevice, Sw, Sh, 0.3333, 0.0 / 2.0, 0.3333, 0.5, "UnitP\\UFrigate4Portrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 15", " ", 1);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("frigate3GroupU");
                InitProductionButton("Game", "frigate3GroupU", content, GraphicsDevice, Sw, Sh, 0.6666, 0.0 / 2.0, 0.3333, 0.5, "UnitP\\UFrigate3Portrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 20", " ", 1);
            }
            if (unitFullName == "Colony Station ")
            {
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("UColonyShip1");
                // The U colony ships reuse the lander images and the tech-2 layout of the plain
                // colony station.
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, (0.0 / 3.0), 0.0 / 2.0, 0.3333, 0.5, "UnitP\\MineLander", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 10", " ", 2);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("UColonyShip2");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, 0.3333, 0.0 / 2.0, 0.3333, 0.5, "UnitP\\AtmosphereLander", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 10", " ", 2);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("UColonyShip3");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, 0.6666, 0.0 / 2.0, 0.3333, 0.5, "UnitP\\CannonLander", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 10", " ", 2);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("UColonyShip4");
                InitProductionButton("Game", fighterShipyardUnitTypeInfo.type, content, GraphicsDevice, Sw, Sh, (0.0 / 3.0), 1.0 / 2.0, 0.3333, 0.5, "UnitP\\TradeStationLander", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 10", " ", 2);
            }
            if (unitFullName == "Fighter Shipyard  ")
            {
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("UFighterGroup");
                InitProductionButton("Game","UFighterGroup", content, GraphicsDevice, Sw, Sh, (0.0 / 3.0), 0.0 / 2.0, 0.3333, 0.5, "UnitP\\UFighterPortrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 5", " ", 1);
                fighterShipyardUnitTypeInfo = controller.controllerGame.LookupUnitTypeInfo("UHeavyFighterGroup");
                InitProductionButton("Game","UHeavyFighterGroup", content, GraphicsDevice, Sw, Sh, 0.3333, 0.0 / 2.0, 0.3333, 0.5, "UnitP\\UHeavyFighterPortrait", this, currentController, unitDescription, fighterShipyardUnitTypeInfo.realName, "-ore: " + fighterShipyardUnitTypeInfo.baseCostOre.ToString() + "      -credits: " + fighterShipyardUnitTypeInfo.baseCostCredits.ToString() + "      -time: 10", " ", 1);

            }
        }

        // Creates a unit portrait button with its mouse-over info and queue counter.
        // Units that need a tech level above 1 also get a dark cover button that shows
        // the required tech level; it is hidden once the player reaches that level.
        public void InitProductionButton(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController, InterfaceObject unitProduction, string unitFullName, string mouseOverDescription, string unitPortraitDescription, int techLevelRequired)
        {
            InterfaceUnitButton unitButton = new InterfaceUnitButton();
            InterfacePanel unitButtonInfoBackground = new InterfacePanel();
            InterfacePanel unitButtonInfoText = new InterfacePanel();



            //basically we create the portrait. 
            unitButton = new InterfaceUnitButton();
            // The portrait button is placed in the caller's grid cell inside the building's
            // description panel. InitButton supplies the pressed image.
            unitButton.Init("Game", currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, unitProduction, currentController);
            unitButton.InitButton("UnitP\\PortraitButtonDown", content);
            unitButton.visible = true;

            unitButtonInfoBackground = new InterfacePanel();
            // The hover box is laid out against this whole object, not the button, as a strip 0.25
            // high just above the top edge. It starts hidden and is linked to the button only
            // through mouseOverInfo.
            unitButtonInfoBackground.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
            unitButtonInfoBackground.visible = false;

            unitButton.mouseOverInfo = unitButtonInfoBackground;

            unitButtonInfoText = new InterfacePanel();
            // The unit's name is shown in gold, slightly smaller than the default text. The panel
            // is 1.1 high, so it overlaps the lower part of the box.
            unitButtonInfoText.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0.00, 0.75, 1.1, "MM\\BlankPanel", unitButtonInfoBackground, currentController);
            unitButtonInfoText.visible = true;
            unitButtonInfoText.hasText = true;
            unitButtonInfoText.fontSize = unitButtonInfoText.fontSize * 0.975f;
            unitButtonInfoText.objectText = unitFullName;
            unitButtonInfoText.textCentered = false;
            unitButtonInfoText.textColor = new Color(237, 217, 127, 255);
            unitButtonInfoBackground.interfaceObjects.Add(unitButtonInfoText);

            unitButtonInfoText = new InterfacePanel();
            // The cost line uses a smaller font of type 2 and starts halfway down the hover box,
            // running from 0.5 to 1.2 of its height.
            unitButtonInfoText.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", unitButtonInfoBackground, currentController);
            unitButtonInfoText.visible = true;
            unitButtonInfoText.hasText = true;
            unitButtonInfoText.fontSize = unitButtonInfoText.fontSize * 0.75f;
            unitButtonInfoText.objectText = mouseOverDescription;
            unitButtonInfoText.textCentered = false;
            unitButtonInfoText.fontType = 2;
            unitButtonInfoBackground.interfaceObjects.Add(unitButtonInfoText);

            // Added to this object's list rather than the button's, so the box is held with the
            // panel's top-level widgets while the button keeps only a reference.
            this.interfaceObjects.Add(unitButtonInfoBackground);

            unitButtonInfoText = new InterfacePanel();
            // The queued-count label takes the bottom-right 0.4 by 0.4 of the portrait.
            // DrawUnitsPanel finds it by the name unitNumber and writes the count into it, or an
            // empty string when nothing of that type is queued.
            unitButtonInfoText.Init("Game", "unitNumber", content, GraphicsDevice, Sw, Sh, 0.6, 0.6, 0.4, 0.4, "MM\\BlankPanel", unitButton, currentController);
            unitButtonInfoText.visible = true;
            unitButtonInfoText.hasText = true;
            unitButtonInfoText.fontSize = unitButtonInfoText.fontSize * 1.05f;
            unitButtonInfoText.objectText = " ";
            unitButtonInfoText.textCentered = true;
            unitButtonInfoText.textCenteredVert = true;

            unitButton.interfaceObjects.Add(unitButtonInfoText);

            // The button is registered in two places: the description panel displays it, and
            // productionButtonList lets DrawUnitsPanel reach every button by name without walking
            // each building panel.
            unitProduction.interfaceObjects.Add(unitButton);
            productionButtonList.Add(unitButton);
            // Units at tech level 1 get no cover, so DrawUnitsPanel never disables them for tech.
            // Every other unit gets a cover on the same rectangle, named with the type plus
            // "Cover".
            if (techLevelRequired > 1)
            {
                InterfaceUnitButton techCoverButton = new InterfaceUnitButton();
                // The cover uses the portrait's offset and size and a white bar tinted (32,32,32),
                // so it darkens the cell it covers.
                techCoverButton.Init("Game", currentName + "Cover", content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, "MM\\WhiteBar", unitProduction, currentController);
                techCoverButton.InitButton("MM\\BlankPanel", content);
                techCoverButton.visible = true;
                techCoverButton.objectColor = new Color(32,32,32);
                InterfacePanel unitTechLevel = new InterfacePanel();
                // Holds the required level as text. DrawUnitsPanel reads this child by the name
                // UnitTechRequired and maps "2", "3" or "4" back to a number, treating any other
                // text as level 1.
                unitTechLevel.Init("Game", "UnitTechRequired", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.9, 0.8, "MM\\BlankPanel", techCoverButton, currentController);
                unitTechLevel.visible = true;
                unitTechLevel.hasText = true;
                unitTechLevel.fontSize = unitTechLevel.fontSize*1.5f;
                unitTechLevel.objectText = techLevelRequired.ToString();
                unitTechLevel.textCentered = true;
                unitTechLevel.textCenteredVert = true;
                unitTechLevel.fontType = 5;
                unitTechLevel.textColor = new Color(48,48,48,16);
                techCoverButton.interfaceObjects.Add(unitTechLevel);
                // The cover gets its own hover box in the same place as the unit's, showing the
                // name and "Requires Tech Level N" in (220,180,0).
                techCoverButton.mouseOverInfo = new InterfacePanel();
                techCoverButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
                techCoverButton.mouseOverInfo.visible = false;

                // The local unitButtonInfoBackground is reused here for the two text lines of the
                // cover's hover box.
                unitButtonInfoBackground = new InterfacePanel();
                unitButtonInfoBackground.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0.00, 0.75, 1.1, "MM\\BlankPanel", techCoverButton.mouseOverInfo, currentController);
                unitButtonInfoBackground.visible = true;
                unitButtonInfoBackground.hasText = true;
                unitButtonInfoBackground.fontSize = unitButtonInfoBackground.fontSize * 0.975f;
                unitButtonInfoBackground.objectText = unitFullName;
                unitButtonInfoBackground.textCentered = false;
                unitButtonInfoBackground.textColor = new Color(237, 217, 127, 255);
                techCoverButton.mouseOverInfo.interfaceObjects.Add(unitButtonInfoBackground);

                unitButtonInfoBackground = new InterfacePanel();
                unitButtonInfoBackground.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", techCoverButton.mouseOverInfo, currentController);
                unitButtonInfoBackground.visible = true;
                unitButtonInfoBackground.hasText = true;
                unitButtonInfoBackground.fontSize = unitButtonInfoBackground.fontSize * 0.75f;
                unitButtonInfoBackground.objectText = "Requires Tech Level " + techLevelRequired.ToString();
                unitButtonInfoBackground.textCentered = false;
                unitButtonInfoBackground.fontType = 2;
                unitButtonInfoBackground.textColor = new Color(220, 180, 0, 255);
                techCoverButton.mouseOverInfo.interfaceObjects.Add(unitButtonInfoBackground);
                this.interfaceObjects.Add(techCoverButton.mouseOverInfo);
                unitProduction.interfaceObjects.Add(techCoverButton);
                // Listing the cover too lets DrawUnitsPanel find it by the type name plus "Cover"
                // and hide or show it as the owner's tech level changes.
                productionButtonList.Add(techCoverButton);
            }
        }

        public override void Interact(double mX, double mY, bool mL, bool mR)
        {
            base.Interact(mX, mY, mL, mR);
        }

        /// <summary>
        /// Works in three passes over the game's selectedObjects. The first pass notes whether an
        /// SFighterShipyard or SFrigateShipyard is selected, and the second notes whether an
        /// FFighterShipyard1 or FFrigateShipyard1 is. The third picks selectedProductionBuilding
        /// and decides visibility, skipping F buildings when both kinds of the same class are
        /// selected. After that it feeds the progress bar and handles cancels from the queue strip.
        /// It also hides the F description panels both before and after base.Update.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            bool hasDockedFighters = false;
            bool hasDockedFrigates = false;
            for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
            {
                // Each selected entry is resolved to a position in ActiveObjects, and an entry
                // that resolves to -1 is ignored in every pass.
                int indexNum = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                if (indexNum != -1)
                {
                    string type = controller.controllerGame.ActiveObjects[indexNum].typeOfObject;
                    if (controller.controllerGame.ActiveObjects[indexNum].isBuilding)
                    {
                        if (type == "SFighterShipyard")
                        {
                            hasDockedFighters = true;
                        }
                        if (type == "SFrigateShipyard")
                        {
                            hasDockedFrigates = true;
                        }
                    }
                }
            }
            // The second pass looks for the F counterparts; these flags combine with the first
            // pass's flags below.
            bool hasDockedFighters1 = false;
            bool hasDockedFrigates1 = false;
            for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
            {
                int indexNum = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                if (indexNum != -1)
                {
                    string type = controller.controllerGame.ActiveObjects[indexNum].typeOfObject;
                    if (controller.controllerGame.ActiveObjects[indexNum].isBuilding)
                    {
                        if (type == "FFighterShipyard1")
                        {
                            hasDockedFighters1 = true;
                        }
                        if (type == "FFrigateShipyard1")
                        {
                            hasDockedFrigates1 = true;
                        }
                    }
                }
            }
            // Cleared at the start of each pass so a building deselected since the last frame is
            // dropped. visible starts true here and is only cleared later.
            selectedProductionBuilding = null;
            bool selectedProductionBuildingExists = false;
            this.visible = true;
            for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
            {
                int indexNum = controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]);
                if (indexNum != -1)
                {
                    string type = controller.controllerGame.ActiveObjects[indexNum].typeOfObject;
                    if (controller.controllerGame.ActiveObjects[indexNum].isBuilding)
                    {
                        // These twelve type names are the strings InitProductionPanel received as
                        // panel names, and only selected buildings of these types count as
                        // production buildings.
                        if (type == "fighterShipyard" || type == "refinery" || type == "frigateShipyard" || type == "cruiserShipyard" || type == "colonyStation" || type == "SCruiserShipyard" || type == "SRefinery" || type == "SFighterShipyard" || type == "SFrigateShipyard" || type == "SColonyStation" || type == "FFighterShipyard1" || type == "FFrigateShipyard1")
                        {
                            selectedProductionBuildingExists = true;
                            bool continueLoop = false;
                            // When an SFighterShipyard and an FFighterShipyard1 are both selected,
                            // FFighterShipyard1 buildings are left out of the choice, and likewise
                            // for frigates, so an S building's queue is shown instead. A skipped
                            // building still counts toward selectedProductionBuildingExists, which
                            // was set just above.
                            if (hasDockedFighters)
                            {
                                if (hasDockedFighters1)
                                {
                                    if (type == "FFighterShipyard1")
                                    {
                                        continueLoop = true;
                                    }
                                }
                            }
                            if (hasDockedFrigates)
                            {
                                if (hasDockedFrigates1)
                                {
                                    if (type == "FFrigateShipyard1")
                                    {
                                        continueLoop = true;
                                    }
                                }
                            }
                            if (continueLoop)
                            {
                                continue;
                            }
                            // Among the remaining production buildings the one with the largest
                            // progressBarPercent wins, and ties keep the earliest in selection
                            // order. For example, progress values 0.2, 0.7 and 0.7 pick the second
                            // building.
                            if (selectedProductionBuilding == null)
                            {
                                selectedProductionBuilding = controller.controllerGame.ActiveObjects[indexNum];
                            }
                            if (controller.controllerGame.ActiveObjects[indexNum].progressBarPercent > selectedProductionBuilding.progressBarPercent)
                            {
                                selectedProductionBuilding = controller.controllerGame.ActiveObjects[indexNum];
                            }
                            continue;
                        }
                    }
                    // Reached for any found selected object that is not a production building. It
                    // hides the panel for the rest of the pass and nothing later sets visible back
                    // to true, so a mixed selection shows no production panel.
                    this.visible = false;
                }
            }
            // Hides the FFighterShipyard1 description panel whenever its S counterpart is also
            // selected, which matches the skip in the choice above.
            if (hasDockedFighters)
            {
                if (hasDockedFighters1)
                {
                    for (int i = 0; i < productionPanel.interfaceObjects.Count; i++)
                    {
                        if (productionPanel.interfaceObjects[i].activationUnitType == "FFighterShipyard1")
                        {
                            productionPanel.interfaceObjects[i].visible = false;
                        }
                    }
                }
            }
            // The same hiding for FFrigateShipyard1 panels when an SFrigateShipyard is selected
            // too.
            if (hasDockedFrigates)
            {
                if (hasDockedFrigates1)
                {
                    for (int i = 0; i < productionPanel.interfaceObjects.Count; i++)
                    {
                        if (productionPanel.interfaceObjects[i].activationUnitType == "FFrigateShipyard1")
                        {
                            productionPanel.interfaceObjects[i].visible = false;
                        }
                    }
                }
            }
            // Also covers an empty selection, where the loop never runs and visible would
            // otherwise stay true.
            if (!selectedProductionBuildingExists)
            {
                visible = false;
            }
            if (selectedProductionBuildingExists)
            {
                // Copies the chosen building's progress into the bar, found by name in this
                // object's list.
                for (int i = 0; i < interfaceObjects.Count; i++)
                {
                    if (interfaceObjects[i].name == "unitProgressBarPanel")
                    {
                        interfaceObjects[i].percentDone = selectedProductionBuilding.progressBarPercent;
                    }
                }
                // Slot i of the strip shows entry i of the building's queue, and slots past the
                // queue's end get the portrait name as the text "null". Each slot that has an
                // entry is cast to InterfaceQueuePortrait to read pressed, so those children must
                // be of that type. The check passes once Init has given the strip this name.
                if (queuePanel.name == "unitQueuePanel")
                {
                    for (int i = 0; i < queuePanel.interfaceObjects.Count; i++)
                    {
                        if (selectedProductionBuilding.buildingQueue.Count > i)
                        {
                            queuePanel.interfaceObjects[i].unitPortraitToDisplay = selectedProductionBuilding.buildingQueue[i].objectType;
                            InterfaceQueuePortrait queuePort = (InterfaceQueuePortrait)queuePanel.interfaceObjects[i];
                            // A cancel happens when a slot reads pressed while the left button is
                            // up. Every player whose factionName equals the building's owner gets
                            // back what was already paid, the initial cost minus the remaining
                            // cost. For example, initialCostCredits 100 and
                            // remainingCostCreditsInt 40 return 60 credits; ore is returned the
                            // same way into metal. Removing the entry shifts the later entries
                            // down one slot.
                            if (queuePort.pressed)
                            {
                                if (!mL)
                                {
                                    for (int j = 0; j < controller.controllerGame.level1.players.Count; j++)
                                    {
                                        if (controller.controllerGame.level1.players[j].factionName == selectedProductionBuilding.owner)
                                        {
                                            controller.controllerGame.level1.players[j].credits += (selectedProductionBuilding.buildingQueue[i].initialCostCredits - selectedProductionBuilding.buildingQueue[i].remainingCostCreditsInt);
                                            controller.controllerGame.level1.players[j].metal += (selectedProductionBuilding.buildingQueue[i].initialCostOre - selectedProductionBuilding.buildingQueue[i].remainingCostOreInt);
                                        }
                                    }
                                    selectedProductionBuilding.buildingQueue.RemoveAt(i);
                                }
                            }
                        }
                        else
                        {
                            queuePanel.interfaceObjects[i].unitPortraitToDisplay = "null";
                        }
                    }
                }
            }
            // productionCommands is laid out against menuBottomBackgroundLeft, so it does not
            // follow this object's visibility on its own and gets a copy of it each frame.
            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                if (interfaceObjects[i].name == "productionCommands")
                {
                    interfaceObjects[i].visible = visible;
                }
            }
            
            // The inherited update runs after visibility, progress and queue state are settled for
            // this frame.
            base.Update(mX, mY, mL, mR);

            // Repeats the hiding after base.Update, so those F panels are still hidden when Update
            // returns, whatever the inherited update set.
            if (hasDockedFighters)
            {
                if (hasDockedFighters1)
                {
                    for (int i = 0; i < productionPanel.interfaceObjects.Count; i++)
                    {
                        if (productionPanel.interfaceObjects[i].activationUnitType == "FFighterShipyard1")
                        {
                            productionPanel.interfaceObjects[i].visible = false;
                        }
                    }
                }
            }
            if (hasDockedFrigates)
            {
                if (hasDockedFrigates1)
                {
                    for (int i = 0; i < productionPanel.interfaceObjects.Count; i++)
                    {
                        if (productionPanel.interfaceObjects[i].activationUnitType == "FFrigateShipyard1")
                        {
                            productionPanel.interfaceObjects[i].visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs at draw time using selectedProductionBuilding as Update last left it. It counts
        /// Charge and deploy abilities among the selected objects and forces the common background
        /// widgets visible. It then refreshes every production button's disabled state, tech cover
        /// and queued count for a fixed list of unit types. Finally it draws the shared portraits
        /// into the queue strip and lays out the Charge and deploy widgets.
        /// </summary>
        public override void DrawUnitsPanel(Game1 game, int mW, int mH)
        {
            List<UnitsPanelTypeData> dataList = new List<UnitsPanelTypeData>();
            // dataList holds at most one entry per kind, Charge and deploy, each with the number
            // of selected objects that have that ability; an object with both adds to both.
            // Entries appear in the order the kinds are first met. For example, three charge
            // objects and one deploy object give Charge 3 and deploy 1.
            for (int i = 0; i < game.selectedObjects.Count; i++)
            {
                int indexNum = game.FindObjectWithIndex(game.selectedObjects[i]);
                if (indexNum != -1)
                {
                    if (game.ActiveObjects[indexNum].hasCharge)
                    {
                        bool typeExists = false;
                        for (int j = 0; j < dataList.Count; j++)
                        {
                            if (dataList[j].type == "Charge")
                            {
                                typeExists = true;
                                dataList[j].num += 1;
                            }
                        }
                        if (!typeExists)
                        {
                            UnitsPanelTypeData data = new UnitsPanelTypeData();
                            data.type = "Charge";
                            data.num = 1;
                            dataList.Add(data);
                        }
                    }
                    if (game.ActiveObjects[indexNum].hasDeploy)
                    {
                        bool typeExists = false;
                        for (int j = 0; j < dataList.Count; j++)
                        {
                            if (dataList[j].type == "deploy")
                            {
                                typeExists = true;
                                dataList[j].num += 1;
                            }
                        }
                        if (!typeExists)
                        {
                            UnitsPanelTypeData data = new UnitsPanelTypeData();
                            data.type = "deploy";
                            data.num = 1;
                            dataList.Add(data);
                        }
                    }
                }
            }
            // Charge and deploy widgets are hidden first and shown again at the end only for the
            // kinds present in dataList. The listed background and bar widgets are forced visible
            // on every call.
            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                if (interfaceObjects[i].name == "Charge" || interfaceObjects[i].name == "deploy")
                {
                    interfaceObjects[i].visible = false;
                }
                if (interfaceObjects[i].name == "unitsBackground" || interfaceObjects[i].name == "healthBarPanelBackground" || interfaceObjects[i].name == "unitDescription" || interfaceObjects[i].name == "unitDescriptionBackground" || interfaceObjects[i].name == "healthBarPanel" || interfaceObjects[i].name == "currentHealthPanel" || interfaceObjects[i].name == "energyBarPanelBackground" || interfaceObjects[i].name == "energyBarPanel" || interfaceObjects[i].name == "currentEnergyPanel")
                {
                    interfaceObjects[i].visible = true;
                }
            }
            // Each index maps to one unit type string through the chain below. The strings must
            // equal the button names given in InitProductionButton and the objectType of queue
            // entries, because matching is by exact name.
            for (int i = 0; i < 33; i++)
            {
                string type = " ";
                if (i == 0)
                {
                    type = "fighterGroup";
                }
                if (i == 1)
                {
                    type = "heavyFighterGroup";
                }
                if (i == 3)
                {
                    type = "harvester";
                }
                if (i == 4)
                {
                    type = "frigate1Group";
                }
                if (i == 5)
                {
                    type = "frigate4Group";
                }
                if (i == 6)
                {
                    type = "frigate3Group";
                }
                if (i == 7)
                {
                    type = "frigate2Group";
                }
                if (i == 8)
                {
                    type = "frigate5Group";
                }
                if (i == 9)
                {
                    type = "cruiser1";
                }
                if (i == 10)
                {
                    type = "colonyShip1";
                }
                if (i == 11)
                {
                    type = "colonyShip2";
                }
                if (i == 12)
                {
                    type = "colonyShip3";
                }
                if (i == 13)
                {
                    type = "colonyShip4";
                }
                if (i == 14)
                {
                    type = "UHarvester";
                }
                if (i == 15)
                {
                    type = "UFighterGroup";
                }
                if (i == 16)
                {
                    type = "UHeavyFighterGroup";
                }
                if (i == 17)
                {
                    type = "frigate1GroupU";
                }
                if (i == 18)
                {
                    type = "frigate4GroupU";
                }
                if (i == 19)
                {
                    type = "frigate3GroupU";
                }
                if (i == 20)
                {
                    type = "UColonyShip1";
                }
                if (i == 21)
                {
                    type = "UColonyShip2";
                }
                if (i == 22)
                {
                    type = "UColonyShip3";
                }
                if (i == 23)
                {
                    type = "UColonyShip4";
                }
                if (i == 24)
                {
                    type = "defensePlatform1";
                }
                if (i == 25)
                {
                    type = "CommandShip";
                }
                if (i == 26)
                {
                    type = "defensePlatform2";
                }
                if (i == 27)
                {
                    type = "uAssaultCruiser";
                }
                if (i == 28)
                {
                    type = "uArtilleryCruiser";
                }
                if (i == 29)
                {
                    type = "uCruiser1";
                }
                if (i == 30)
                {
                    type = "advancedFighterGroup1";
                }
                if (i == 31)
                {
                    type = "UAdvancedFighterGroup1";
                }
                if (this.selectedProductionBuilding != null)
                {
                    // Tech level of the building's owner, matched by factionName. It stays 1 when
                    // no player matches, and if several match, the last one wins.
                    int currentPlayerTechLevel = 1;
                    for (int j = 0; j < game.level1.players.Count; j++)
                    {
                        if (selectedProductionBuilding.owner == game.level1.players[j].factionName)
                        {
                            currentPlayerTechLevel = game.level1.players[j].techLevel;
                        }
                    }
                    // Counts queue entries of this type: a queue of fighterGroup, harvester,
                    // fighterGroup gives 2 for fighterGroup.
                    int numOfUnitQueued = 0;
                    for (int j = 0; j < selectedProductionBuilding.buildingQueue.Count; j++)
                    {
                        if (selectedProductionBuilding.buildingQueue[j].objectType == type)
                        {
                            numOfUnitQueued += 1;
                        }
                    }
                    // Every button with this exact name is updated, so a type offered by two
                    // building panels gets the same state on both.
                    for (int j = 0; j < this.productionButtonList.Count; j++)
                    {
                        if (productionButtonList[j].name == type)
                        {
                            bool possessesSufficientTech = true;
                            // For each cover named with the type plus "Cover", the tech text
                            // decides. At or above the required level the cover is hidden and
                            // disabled; below it the cover shows and the portrait button is
                            // disabled. For example, a cover reading "3" with player tech 2 stays
                            // up and blocks the unit, and at tech 3 it disappears. Types without a
                            // cover keep possessesSufficientTech true.
                            for (int l = 0; l < this.productionButtonList.Count; l++)
                            {
                                if (productionButtonList[l].name == type + "Cover")
                                {
                                    for (int m = 0; m < productionButtonList[l].interfaceObjects.Count; m++)
                                    {
                                        if (productionButtonList[l].interfaceObjects[m].name == "UnitTechRequired")
                                        {
                                            float unitTechLevelToCheckAgainst = 1.0f;
                                            if (productionButtonList[l].interfaceObjects[m].objectText == "2")
                                            {
                                                unitTechLevelToCheckAgainst = 2.0f;
                                            }
                                            else if (productionButtonList[l].interfaceObjects[m].objectText == "3")
                                            {
                                                unitTechLevelToCheckAgainst = 3.0f;
                                            }
                                            else if (productionButtonList[l].interfaceObjects[m].objectText == "4")
                                            {
                                                unitTechLevelToCheckAgainst = 4.0f;
                                            }
                                            if (currentPlayerTechLevel >= unitTechLevelToCheckAgainst)
                                            {
                                                productionButtonList[l].buttonDisabled = true;
                                                productionButtonList[l].visible = false;
                                            }
                                            else
                                            {
                                                productionButtonList[l].buttonDisabled = false;
                                                possessesSufficientTech = false;
                                                productionButtonList[l].visible = true;
                                            }
                                        }
                                    }
                                }
                            }
                            if (!possessesSufficientTech)
                            {
                                productionButtonList[j].buttonDisabled = true;
                            }
                            else
                            {
                                productionButtonList[j].buttonDisabled = false;
                            }
                            // Writes the count into the unitNumber label: two queued shows "2",
                            // and none shows empty text rather than the " " it was created with.
                            for (int k = 0; k < this.productionButtonList[j].interfaceObjects.Count; k++)
                            {
                                if (productionButtonList[j].interfaceObjects[k].name == "unitNumber")
                                {
                                    if (numOfUnitQueued != 0)
                                    {
                                        productionButtonList[j].interfaceObjects[k].objectText = numOfUnitQueued.ToString();
                                    }
                                    else
                                    {
                                        productionButtonList[j].interfaceObjects[k].objectText = "";
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The portrait panels are shared per type, so one panel may be needed in several
            // slots. Each time a panel is used, it is moved onto slot i's rectangle and its pixel
            // box and its children's are recomputed immediately. It is then drawn and hidden
            // again. For example, a queue of harvester, harvester draws the one harvester panel at
            // slot 0, then moves it and draws it at slot 1.
            if (selectedProductionBuilding != null)
            {
                if (queuePanel.name == "unitQueuePanel")
                {
                    for (int i = 0; i < queuePanel.interfaceObjects.Count; i++)
                    {
                        if (selectedProductionBuilding.buildingQueue.Count > i)
                        {
                            for (int j = 0; j < this.interfaceObjects.Count; j++)
                            {
                                if (selectedProductionBuilding.buildingQueue[i].objectType == interfaceObjects[j].name)
                                {
                                    interfaceObjects[j].percentOffset.X = queuePanel.interfaceObjects[i].percentOffset.X;
                                    interfaceObjects[j].percentOffset.Y = queuePanel.interfaceObjects[i].percentOffset.Y;
                                    interfaceObjects[j].percentDimensions.X = queuePanel.interfaceObjects[i].percentDimensions.X;
                                    interfaceObjects[j].percentDimensions.Y = queuePanel.interfaceObjects[i].percentDimensions.Y;
                                    interfaceObjects[j].posNeedsUpdate = true;
                                    if (interfaceObjects[j].posNeedsUpdate)
                                    {
                                        // Pixel values are refreshed here instead of waiting for
                                        // the next update because the panel is drawn right away
                                        // and may move to another slot before then. posNeedsUpdate
                                        // is cleared afterwards since the work is done.
                                        interfaceObjects[j].pixelDimensions = interfaceObjects[j].GetParentPixelDimensions();
                                        interfaceObjects[j].pixelOffset = interfaceObjects[j].GetParentPixelOffset();
                                        for (int k = 0; k < interfaceObjects[j].interfaceObjects.Count; k++)
                                        {
                                            interfaceObjects[j].interfaceObjects[k].posNeedsUpdate = true;
                                            interfaceObjects[j].interfaceObjects[k].pixelDimensions = interfaceObjects[j].interfaceObjects[k].GetParentPixelDimensions();
                                            interfaceObjects[j].interfaceObjects[k].pixelOffset = interfaceObjects[j].interfaceObjects[k].GetParentPixelOffset();
                                        }
                                        // upperLeft is the pixel offset, and lowerRight adds the
                                        // pixel size. An offset of (100, 40) with a size of (60,
                                        // 50) gives corners (100, 40) and (160, 90).
                                        interfaceObjects[j].upperLeft.X = interfaceObjects[j].pixelOffset.X;
                                        interfaceObjects[j].upperLeft.Y = interfaceObjects[j].pixelOffset.Y;
                                        interfaceObjects[j].lowerRight.X = interfaceObjects[j].pixelOffset.X + interfaceObjects[j].pixelDimensions.X;
                                        interfaceObjects[j].lowerRight.Y = interfaceObjects[j].pixelOffset.Y + interfaceObjects[j].pixelDimensions.Y;
                                        interfaceObjects[j].posNeedsUpdate = false;
                                    }
                                    // Portraits are drawn only while the whole panel is visible.
                                    // Visibility is switched on just for this Draw call, so the
                                    // portrait stays hidden the rest of the time.
                                    if (this.visible)
                                    {
                                        interfaceObjects[j].visible = true;
                                        interfaceObjects[j].Draw();
                                        interfaceObjects[j].visible = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Each ability kind present gets its widget shown at slot i, offset i × 0.2 across
            // with width 0.2 and full height, and its unitNumber child shows the count. With
            // Charge first and deploy second, deploy sits at 0.2 and Charge at 0.
            for (int i = 0; i < dataList.Count; i++)
            {
                for (int j = 0; j < interfaceObjects.Count; j++)
                {
                    if (dataList[i].type == interfaceObjects[j].name)
                    {
                        interfaceObjects[j].visible = true;
                        if (dataList.Count == 1)
                        {
                            interfaceObjects[j].percentOffset.X = i * 0.2f;
                            interfaceObjects[j].percentOffset.Y = 0f;
                            interfaceObjects[j].percentDimensions.X = 0.2f;
                            interfaceObjects[j].percentDimensions.Y = 1f;
                            interfaceObjects[j].posNeedsUpdate = true;
                        }
                        else
                        {
                            interfaceObjects[j].percentOffset.X = i * 0.2f;
                            interfaceObjects[j].percentOffset.Y = 0f;
                            interfaceObjects[j].percentDimensions.X = 0.2f;
                            interfaceObjects[j].percentDimensions.Y = 1f;
                            interfaceObjects[j].posNeedsUpdate = true;
                        }
                        for (int k = 0; k < interfaceObjects[j].interfaceObjects.Count; k++)
                        {
                            if (interfaceObjects[j].interfaceObjects[k].name == "unitNumber")
                            {
                                interfaceObjects[j].interfaceObjects[k].objectText = dataList[i].num.ToString();
                            }
                        }
                    }
                }
            }
        }
    }
}
