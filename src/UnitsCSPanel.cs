/*
 * Builds and runs the command-ship panel of the in-game interface. Init assembles a tree of
 * panels, buttons, tier tabs and hover strips, with InitBuildingButtonMouseOver attaching a hover
 * strip to each module button, and InitProductionPanel and InitProductionButton adding portrait
 * buttons for producible unit types. Each frame, Update reads the current selection and picks one
 * command ship. It sets this panel's visibility, copies the ship's progress into the progress bar,
 * shows a cover over tiers above the ship's tech level, and lets a released click on a queue
 * portrait cancel that queue entry with a refund worked out from its costs. DrawUnitsPanel then
 * reads the ship Update stored in selectedProductionBuilding to write queue counts, move
 * queued-unit portraits into queue slots and lay out charge and deploy ability buttons. Update and
 * DrawUnitsPanel find their targets by name in this panel's own interfaceObjects list, so those
 * names and the lists objects are added to must stay in step.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// An interface panel that Update makes visible only while the selection holds at least one
    /// command ship and no found object of another type. State passes from Update to DrawUnitsPanel
    /// through selectedProductionBuilding, and from Init to Update through buildingTabPanel.
    /// </summary>
    public class UnitsCSPanel : InterfaceObject
    {

        /// <summary>
        /// Starts as a bare InterfaceObject. It is passed as the Init parent of the command-module
        /// panel built in Init, so it must exist before Init runs.
        /// </summary>
        public InterfaceObject menuBottomBackgroundLeft = new InterfaceObject();
        public InterfaceProgressBar powerBar;

        /// <summary>
        /// The ship whose data the panel shows. Update clears it to null and reassigns it every
        /// frame, and DrawUnitsPanel reads whatever Update left, checking for null. Until the first
        /// Update it holds a fresh CommandShip rather than null.
        /// </summary>
        public CommandShip selectedProductionBuilding = new CommandShip();

        /// <summary>
        /// The tier tab panel built in Init. Update walks its tabButtons, where list position 0 to
        /// 3 stands for tiers 1 to 4 in the tech-level check.
        /// </summary>
        public InterfaceTabPanel buildingTabPanel;

        /// <summary>
        /// Builds the whole widget tree once. Every child gets a parent through its own Init call,
        /// and separately it is added to some interfaceObjects list. The two are not always the
        /// same object: several widgets are laid out under one parent but stored in this panel's
        /// list so that Update and DrawUnitsPanel can find them by name.
        /// </summary>
        public virtual void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {

            // Base setup runs before any child is created, because the children below receive this
            // object as their parent and the unit lookups further down read controller.
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);

            InterfacePanel tempImagePanel = new InterfacePanel();
            // A full-size dark backdrop (offset 0,0 and size 1,1), the first object added to this
            // panel's list.
            tempImagePanel.Init("Game", "panelBackground", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3ExtraWideDark", this, currentController);
            tempImagePanel.visible = true;
            tempImagePanel.alpha = 1.0f;
            this.interfaceObjects.Add(tempImagePanel);

            InterfacePanel tempPanel1 = new InterfacePanel();
            // An inset frame at 0.0333 from the left and 0.02 from the top, sized 0.9667 by 0.96.
            // It reaches the right edge (0.0333 + 0.9667 = 1.0) and leaves a 0.02 strip at the
            // bottom (0.02 + 0.96 = 0.98).
            tempPanel1.Init("Game", "unitsBackground", content, GraphicsDevice, Sw, Sh, 0.0333, 0.02, 0.9667, 0.96, "MM\\MenuPanel3ExtraWide", this, currentController);
            tempPanel1.visible = true;
            this.interfaceObjects.Add(tempPanel1);

            InterfacePanel unitInfoPanel1 = new InterfacePanel();
            // unitInfoPanel1 is filled with its halt button first and is only added to tempPanel1
            // after the queue widgets have been built.
            unitInfoPanel1.Init("Game", "unitProductionBackground", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3ExtraWide", tempPanel1, currentController);
            unitInfoPanel1.visible = true;

            InterfaceToggleButton tempToggleButton1 = new InterfaceToggleButton();
            tempToggleButton1.Init("Game", "haltProduction", content, GraphicsDevice, Sw, Sh, 0.45, 0.175, 0.2, 0.25, "MM\\BlankButtonUp", unitInfoPanel1, currentController);
            tempToggleButton1.InitButton("MM\\BlankButtonDown", content);
            tempToggleButton1.visible = true;
            tempToggleButton1.hasText = true;
            tempToggleButton1.objectText = "Halt ";
            tempToggleButton1.textCentered = true;
            tempToggleButton1.textCenteredVert = true;
            tempToggleButton1.fontSize = 0.9f;
            unitInfoPanel1.interfaceObjects.Add(tempToggleButton1);

            InterfacePanel unitProgressBarBackPanel1 = new InterfacePanel();
            // The progress bar backing and the bar itself take unitInfoPanel1 as parent, but they
            // are stored in this panel's own list. That list is where Update finds the bar by the
            // name unitProgressBarPanel.
            unitProgressBarBackPanel1.Init("Game", "progressBarBackPanel", content, GraphicsDevice, Sw, Sh, 0.3, 0.55, 0.625, 0.25, "MM\\MenuPanel2", unitInfoPanel1, currentController);
            unitProgressBarBackPanel1.visible = true;
            this.interfaceObjects.Add(unitProgressBarBackPanel1);

            InterfaceProgressBar unitProgressBar1 = new InterfaceProgressBar();
            // The bar sits just inside its backing. Horizontally it runs from 0.31 to 0.915
            // against the backing's 0.3 to 0.925, an inset of 0.01 on each side. Vertically it
            // runs from 0.555 to 0.795 against 0.55 to 0.80, an inset of 0.005.
            unitProgressBar1.Init("Game", "unitProgressBarPanel", content, GraphicsDevice, Sw, Sh, 0.31, 0.555, 0.605, 0.24, "MM\\ProgressBar", unitInfoPanel1, currentController);
            unitProgressBar1.visible = true;
            this.interfaceObjects.Add(unitProgressBar1);

            InterfaceQueuePanel queuePanel1 = new InterfaceQueuePanel();
            // Assigned before Init rather than after, so the value is already in place while Init
            // runs.
            queuePanel1.numQueueObjects = 1.0f;
            queuePanel1.Init("Game", "unitQueuePanel", content, GraphicsDevice, Sw, Sh, 0.725, 0.075, 0.19, 0.425, "MM\\MenuPanel2", unitInfoPanel1, currentController);
            queuePanel1.visible = true;

            InterfacePanel fighterShipyard1 = new InterfacePanel();
            // A hidden portrait with queuePanel1 as its Init parent. It is added to this panel's
            // list ahead of the queue panel itself.
            fighterShipyard1.Init("Game", "fighterShipyard", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.2, 1.0, "UnitP\\HeavyFighterPortrait", queuePanel1, currentController);
            fighterShipyard1.visible = false;
            this.interfaceObjects.Add(fighterShipyard1);
            
            // Stored here under the name unitQueuePanel. Update and DrawUnitsPanel match that name
            // and treat its children as queue slots, so every child must be an
            // InterfaceQueuePortrait for the cast in Update to succeed.
            this.interfaceObjects.Add(queuePanel1);

            tempPanel1.interfaceObjects.Add(unitInfoPanel1);

            InterfaceUnitInfoPanel unitBackground2 = new InterfaceUnitInfoPanel();
            // The command-module panel. Its offset of -1.175 and height of 1.18 are measured
            // against menuBottomBackgroundLeft. It starts hidden and carries the
            // activationUnitType CommandShip.
            unitBackground2.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0, -1.175, 0.95, 1.18, "MM\\ProductionPanel1", menuBottomBackgroundLeft, currentController);
            unitBackground2.visible = false;
            unitBackground2.activationUnitType = "CommandShip";

            InterfaceUnitPanel tempPanel3 = new InterfaceUnitPanel();
            tempPanel3.Init("Game", "buildingName", content, GraphicsDevice, Sw, Sh, 0.025, 0.0, 0.95, 0.15, "MM\\BlankPanel", unitBackground2, currentController);
            tempPanel3.visible = true;
            tempPanel3.objectText = "Command Ship Modules";
            // The multiplication scales whatever default fontSize Init assigned instead of
            // replacing it. The same holds for every other fontSize *= in this class.
            tempPanel3.fontSize *= 1.15f;
            tempPanel3.hasText = true;
            tempPanel3.textCentered = true;
            tempPanel3.textCenteredVert = true;
            unitBackground2.interfaceObjects.Add(tempPanel3);

            InterfaceTabPanel tempTabPanel1 = new InterfaceTabPanel();
            // A narrow column from 0.77 to 0.9525 of the module panel's width, holding a single
            // Tech button across its top fifth.
            tempTabPanel1.Init("Game", "sideBuildingOptions", content, GraphicsDevice, Sw, Sh, 0.77, 0.15, 0.1825, 0.805, "MM\\BlankPanel", unitBackground2, currentController);
            tempTabPanel1.visible = true;

            InterfaceButton tempTabButton9 = new InterfaceButton();
            tempTabButton9.Init("Game", "researchButton", content, GraphicsDevice, Sw, Sh, 0.01, 0.0, 0.98, 0.2, "MM\\BlankButtonUp", tempTabPanel1, currentController);
            tempTabButton9.InitButton("MM\\BlankButtonDown", content);
            tempTabButton9.visible = true;
            tempTabButton9.hasText = true;
            tempTabButton9.textCentered = true;
            tempTabButton9.textCenteredVert = true;
            tempTabButton9.objectText = "Tech";
            tempTabButton9.fontSize *= 1.0f;

            tempTabPanel1.interfaceObjects.Add(tempTabButton9);

            unitBackground2.interfaceObjects.Add(tempTabPanel1);

            InterfaceTabPanel tempTabPanel2 = new InterfaceTabPanel();
            // A tab panel spanning 0.05 to 0.72 across and 0.15 to 0.955 down. It holds the four
            // tier tabs and is kept as buildingTabPanel below.
            tempTabPanel2.Init("Game", "buildingData", content, GraphicsDevice, Sw, Sh, 0.05, 0.15, 0.67, 0.805, "MM\\MenuPanel3", unitBackground2, currentController);
            tempTabPanel2.visible = true;

            InterfaceTabButton tempTabButton1 = new InterfaceTabButton();
            // Each tab button takes a quarter of the width (offsets 0, 0.25, 0.5 and 0.75) and the
            // top 0.2 of the tab panel. Each tier panel fills the remaining 0.8 below them.
            tempTabButton1.Init("Game", "tier1Tab", content, GraphicsDevice, Sw, Sh, 0.00, 0.0, 0.25, 0.2, "MM\\OneButtonUp", tempTabPanel2, currentController);
            tempTabButton1.InitButton("MM\\OneButtonDown", content);
            tempTabButton1.parentPanel = tempTabPanel2;
            tempTabButton1.visible = true;
            // Tier 1 starts pressed, so Update's tech check has a pressed tab to test from the
            // first frame. All four tier panels start hidden.
            tempTabButton1.buttonDown = true;

            tempTabPanel2.interfaceObjects.Add(tempTabButton1);

            InterfacePanel tempTierPanel1 = new InterfacePanel();
            tempTierPanel1.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0, 0.2, 1.0, 0.8, "MM\\HexPanel1", tempTabPanel2, currentController);
            tempTierPanel1.visible = false;

            InterfaceUnitButton unitButton2 = new InterfaceUnitButton();

            UnitTypeInfo tempU;
            
            // The button's up texture and the tooltip's ore and credit costs come from the unit
            // type info. The build time and the down texture name are written out per button.
            tempU = controller.controllerGame.LookupUnitTypeInfo("SRefinery");
            unitButton2 = new InterfaceUnitButton();
            // Within tier 1 both buttons share x 0.30 and width 0.4. The refinery sits at y -0.05
            // and the fighter shipyard at y 0.45, stacked one above the other.
            unitButton2.Init("Game", "refineryButton", content, GraphicsDevice, Sw, Sh, 0.30, -0.05, 0.4, 0.6, tempU.profileFileUp, tempTierPanel1, currentController);
            unitButton2.InitButton("HexP\\hexSRefineryDown", content);
            unitButton2.reducedActiveScale = 0.75f;
            unitButton2.visible = true;
            // The cost text joins the fields with fixed padding. For example, baseCostOre 400 and
            // baseCostCredits 900 give "       Ore: 400", a line break, then "  Credits:  900".
            InitBuildingButtonMouseOver(content, GraphicsDevice, Sw, Sh, unitButton2, tempTierPanel1, currentController, "Refinery", "       Ore: " + tempU.baseCostOre.ToString() + "\n  Credits:  " + tempU.baseCostCredits.ToString(), "\n   Build Time: 20 sec", "Scrap harvesting station");
            tempTierPanel1.interfaceObjects.Add(unitButton2);

            tempU = controller.controllerGame.LookupUnitTypeInfo("SFighterShipyard");
            unitButton2 = new InterfaceUnitButton();
            unitButton2.Init("Game", "fighterShipyardButton", content, GraphicsDevice, Sw, Sh, 0.30, 0.45, 0.4, 0.6, tempU.profileFileUp, tempTierPanel1, currentController);
            unitButton2.InitButton("HexP\\hexSFighterShipyardDown", content);
            unitButton2.reducedActiveScale = 0.75f;
            unitButton2.visible = true;
            InitBuildingButtonMouseOver(content, GraphicsDevice, Sw, Sh, unitButton2, tempTierPanel1, currentController, "Fighter\nShipyard", "       Ore: " + tempU.baseCostOre.ToString() + "\n  Credits:  " + tempU.baseCostCredits.ToString(), "\n   Build Time: 15 sec", "Builds fighter units");
            tempTierPanel1.interfaceObjects.Add(unitButton2);

            InterfacePanel tempPanel9 = new InterfacePanel();
            // A full-size MenuPanel3 panel, added to the tier list after the buttons and their
            // hover strips.
            tempPanel9.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3", tempTierPanel1, currentController);
            tempPanel9.visible = true;
            tempTierPanel1.interfaceObjects.Add(tempPanel9);
            
            tempTabPanel2.interfaceObjects.Add(tempTierPanel1);
            // The tier panel is added to the tab panel and linked to its tab button through
            // tabPanel.
            tempTabButton1.tabPanel = tempTierPanel1;

            InterfaceTabButton tempTabButton2 = new InterfaceTabButton();
            tempTabButton2.Init("Game", "tier2Tab", content, GraphicsDevice, Sw, Sh, 0.25, 0.0, 0.25, 0.2, "MM\\TwoButtonUp", tempTabPanel2, currentController);
            tempTabButton2.InitButton("MM\\TwoButtonDown", content);
            tempTabButton2.parentPanel = tempTabPanel2;
            tempTabButton2.visible = true;

            tempTabPanel2.interfaceObjects.Add(tempTabButton2);

            InterfacePanel tempTierPanel2 = new InterfacePanel();
            tempTierPanel2.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0, 0.2, 1.0, 0.8, "MM\\HexPanel1", tempTabPanel2, currentController);
            tempTierPanel2.visible = false;


            tempU = controller.controllerGame.LookupUnitTypeInfo("SFrigateShipyard");
            unitButton2 = new InterfaceUnitButton();
            // Tier 2 places three buttons. Two sit at x 0.0 and x 0.60 with y 0.2, and the middle
            // one sits at x 0.30 with y -0.05.
            unitButton2.Init("Game", "frigateShipyardButton", content, GraphicsDevice, Sw, Sh, 0.0, 0.2, 0.4, 0.6, tempU.profileFileUp, tempTierPanel2, currentController);
            unitButton2.InitButton("HexP\\hexSFrigateShipyardDown", content);
            unitButton2.reducedActiveScale = 0.75f;
            unitButton2.visible = true;
            InitBuildingButtonMouseOver(content, GraphicsDevice, Sw, Sh, unitButton2, tempTierPanel2, currentController, "Frigate\nShipyard", "       Ore: " + tempU.baseCostOre.ToString() + "\n  Credits:  " + tempU.baseCostCredits.ToString(), "\n   Build Time: 20 sec", "Builds frigates");
            tempTierPanel2.interfaceObjects.Add(unitButton2);

            tempU = controller.controllerGame.LookupUnitTypeInfo("SColonyStation");
            unitButton2 = new InterfaceUnitButton();
            unitButton2.Init("Game", "colonyStationButton", content, GraphicsDevice, Sw, Sh, 0.60, 0.2, 0.4, 0.6, tempU.profileFileUp, tempTierPanel2, currentController);
            unitButton2.InitButton("HexP\\hexSColonyStationDown", content);
            unitButton2.reducedActiveScale = 0.75f;
            unitButton2.visible = true;
            InitBuildingButtonMouseOver(content, GraphicsDevice, Sw, Sh, unitButton2, tempTierPanel2, currentController, "Colony\nStation", "       Ore: " + tempU.baseCostOre.ToString() + "\n  Credits:  " + tempU.baseCostCredits.ToString(), "\n   Build Time: 20 sec", "Builds landing ships");
            tempTierPanel2.interfaceObjects.Add(unitButton2);

            tempU = controller.controllerGame.LookupUnitTypeInfo("SCruiserShipyard");
            unitButton2 = new InterfaceUnitButton();
            unitButton2.Init("Game", "capitalShipyardButton", content, GraphicsDevice, Sw, Sh, 0.30, -0.05, 0.4, 0.6, tempU.profileFileUp, tempTierPanel2, currentController);
            unitButton2.InitButton("HexP\\hexSCapitalShipyardDown", content);
            unitButton2.reducedActiveScale = 0.75f;
            unitButton2.visible = true;
            InitBuildingButtonMouseOver(content, GraphicsDevice, Sw, Sh, unitButton2, tempTierPanel2, currentController, "Capital\nShipyard", "       Ore: " + tempU.baseCostOre.ToString() + "\n  Credits:  " + tempU.baseCostCredits.ToString(), "\n   Build Time: 30 sec", "Builds Command Ships");
            tempTierPanel2.interfaceObjects.Add(unitButton2);

            InterfacePanel tempPanel19 = new InterfacePanel();
            tempPanel19.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3", tempTierPanel2, currentController);
            tempPanel19.visible = true;
            tempTierPanel2.interfaceObjects.Add(tempPanel19);

            tempTabPanel2.interfaceObjects.Add(tempTierPanel2);
            tempTabButton2.tabPanel = tempTierPanel2;

            InterfaceTabButton tempTabButton3 = new InterfaceTabButton();
            // Tier 3 gets only its backdrop panel and no unit buttons.
            tempTabButton3.Init("Game", "tier2Tab", content, GraphicsDevice, Sw, Sh, 0.5, 0.0, 0.25, 0.2, "MM\\ThreeButtonUp", tempTabPanel2, currentController);
            tempTabButton3.InitButton("MM\\ThreeButtonDown", content);
            tempTabButton3.parentPanel = tempTabPanel2;
            tempTabButton3.visible = true;

            tempTabPanel2.interfaceObjects.Add(tempTabButton3);

            InterfacePanel tempTierPanel3 = new InterfacePanel();
            tempTierPanel3.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0, 0.2, 1.0, 0.8, "MM\\HexPanel1", tempTabPanel2, currentController);
            tempTierPanel3.visible = false;

            InterfacePanel tempPanel10 = new InterfacePanel();
            tempPanel10.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3", tempTierPanel3, currentController);
            tempPanel10.visible = true;
            tempTierPanel3.interfaceObjects.Add(tempPanel10);

            tempTabPanel2.interfaceObjects.Add(tempTierPanel3);
            tempTabButton3.tabPanel = tempTierPanel3;

            InterfaceTabButton tempTabButton4 = new InterfaceTabButton();
            tempTabButton4.Init("Game", "tier2Tab", content, GraphicsDevice, Sw, Sh, 0.75, 0.0, 0.25, 0.2, "MM\\FourButtonUp", tempTabPanel2, currentController);
            tempTabButton4.InitButton("MM\\FourButtonDown", content);
            tempTabButton4.parentPanel = tempTabPanel2;
            tempTabButton4.visible = true;

            tempTabPanel2.interfaceObjects.Add(tempTabButton4);

            InterfacePanel tempTierPanel4 = new InterfacePanel();
            // Tier 4 holds a single button, in the same centred spot (0.30, -0.05) as the middle
            // buttons of tiers 1 and 2.
            tempTierPanel4.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0, 0.2, 1.0, 0.8, "MM\\HexPanel1", tempTabPanel2, currentController);
            tempTierPanel4.visible = false;

            tempU = controller.controllerGame.LookupUnitTypeInfo("SSuperMissile");
            unitButton2 = new InterfaceUnitButton();
            unitButton2.Init("Game", "superMissileButton", content, GraphicsDevice, Sw, Sh, 0.30, -0.05, 0.4, 0.6, tempU.profileFileUp, tempTierPanel4, currentController);
            unitButton2.InitButton("HexP\\hexSSuperMissileDown", content);
            unitButton2.reducedActiveScale = 0.75f;
            unitButton2.visible = true;
            InitBuildingButtonMouseOver(content, GraphicsDevice, Sw, Sh, unitButton2, tempTierPanel4, currentController, "Super Missile", "       Ore: " + tempU.baseCostOre.ToString() + "\n  Credits:  " + tempU.baseCostCredits.ToString(), "\n   Build Time: 30 sec", "Powerful Superweapon");
            tempTierPanel4.interfaceObjects.Add(unitButton2);

            InterfacePanel tempPanel13 = new InterfacePanel();
            tempPanel13.Init("Game", "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3", tempTierPanel4, currentController);
            tempPanel13.visible = true;
            tempTierPanel4.interfaceObjects.Add(tempPanel13);

            tempTabPanel2.interfaceObjects.Add(tempTierPanel4);
            tempTabButton4.tabPanel = tempTierPanel4;

            // The order of tabButtons defines the tier index Update uses: position j is tier j +
            // 1, compared with techLevelCC. This order must therefore match tiers 1 to 4.
            tempTabPanel2.tabButtons.Add(tempTabButton1);
            tempTabPanel2.tabButtons.Add(tempTabButton2);
            tempTabPanel2.tabButtons.Add(tempTabButton3);
            tempTabPanel2.tabButtons.Add(tempTabButton4);

            unitBackground2.interfaceObjects.Add(tempTabPanel2);
            // Kept so that Update can read the pressed state of the tabs without searching the
            // tree.
            buildingTabPanel = tempTabPanel2;

            this.interfaceObjects.Add(unitBackground2);

            InterfacePanel coverPanel = new InterfacePanel();
            // The cover panel takes tempTabPanel2 as Init parent and uses the same 0.2 offset and
            // 0.8 height as the tier panels. It lives in this panel's list, where Update finds it
            // by the name coverPanel and shows it for tiers above the ship's tech level.
            coverPanel.Init("Game", "coverPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.2, 1.0, 0.8, "MM\\MenuPanel3", tempTabPanel2, currentController);
            coverPanel.visible = false;
            coverPanel.hasText = true;
            coverPanel.textCentered = true;
            coverPanel.textCenteredVert = true;
            coverPanel.objectText = "Insufficient\n Tech Level";
            coverPanel.fontSize *= 1.2f;
            this.interfaceObjects.Add(coverPanel);
        }

        /// <summary>
        /// Gives currentParent, a module button, a hover strip. The strip is a tinted bar with a
        /// dark backdrop and four text columns: name, cost, time and description. The strip is
        /// Init'd with this panel as parent but stored in currentTierPanel's list, so it sits in
        /// the same tier as its button.
        /// </summary>
        public void InitBuildingButtonMouseOver(ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, InterfaceObject currentParent, InterfaceObject currentTierPanel, InterfaceController currentController, string bName, string bCost, string bTimePower, string bDescription)
        {
            InterfacePanel namePanel = new InterfacePanel();
            InterfacePanel tpPanel = new InterfacePanel();
            InterfacePanel costPanel = new InterfacePanel();
            InterfacePanel descriptionPanel = new InterfacePanel();
            currentParent.mouseOverInfo = new InterfacePanel();
            // The strip is 2.0 wide and 0.25 high at vertical offset -0.25, so its bottom edge
            // lands at 0 in its parent's frame (-0.25 + 0.25). It starts hidden.
            currentParent.mouseOverInfo.Init("Game", "moduleMouseOverPanel", content, GraphicsDevice, Sw, Sh, 0.0, -0.25, 2.0, 0.25, "MM\\WhiteBar", this, currentController);
            currentParent.mouseOverInfo.visible = false;
            currentParent.mouseOverInfo.objectColor = new Color(0.6f, 0.1f, 0.1f);

            descriptionPanel = new InterfacePanel();
            // A full-size dark backdrop behind the four text columns, added first among the
            // strip's children.
            descriptionPanel.Init("Game", "NamePanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3Dark", currentParent.mouseOverInfo, currentController);
            descriptionPanel.visible = true;
            currentParent.mouseOverInfo.interfaceObjects.Add(descriptionPanel);

            namePanel = new InterfacePanel();
            // The name column covers 0 to 0.25 of the strip. The cost column that follows starts
            // at 0.22, so the two overlap by 0.03.
            namePanel.Init("Game", "NamePanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.25, 1.0, "MM\\BlankPanel", currentParent.mouseOverInfo, currentController);
            namePanel.visible = true;
            namePanel.hasText = true;
            namePanel.fontSize *= 1.025f;
            namePanel.textCentered = true;
            namePanel.textCenteredVert = true;
            namePanel.objectText = bName;
            // The name gets its own text colour, given on the 0 to 255 scale with full alpha.
            namePanel.textColor = new Color(237, 217, 127, 255);
            currentParent.mouseOverInfo.interfaceObjects.Add(namePanel);

            costPanel = new InterfacePanel();
            costPanel.Init("Game", "NamePanel", content, GraphicsDevice, Sw, Sh, 0.22, 0.0, 0.18, 1.0, "MM\\BlankPanel", currentParent.mouseOverInfo, currentController);
            costPanel.visible = true;
            costPanel.hasText = true;
            costPanel.fontSize *= 0.925f;
            costPanel.objectText = bCost;
            currentParent.mouseOverInfo.interfaceObjects.Add(costPanel);

            costPanel = new InterfacePanel();
            // The costPanel variable is reused for a second column, from 0.40 to 0.60, that shows
            // bTimePower. The first column object is already in the list, so reassigning the
            // variable does not remove it.
            costPanel.Init("Game", "NamePanel", content, GraphicsDevice, Sw, Sh, 0.40, 0.0, 0.20, 1.0, "MM\\BlankPanel", currentParent.mouseOverInfo, currentController);
            costPanel.visible = true;
            costPanel.hasText = true;
            costPanel.fontSize *= 0.925f;
            costPanel.objectText = bTimePower;
            currentParent.mouseOverInfo.interfaceObjects.Add(costPanel);

            tpPanel = new InterfacePanel();
            // The description column runs from 0.65 to 1.0. Unlike the name column, it is centred
            // only vertically.
            tpPanel.Init("Game", "NamePanel", content, GraphicsDevice, Sw, Sh, 0.65, 0.0, 0.35, 1.0, "MM\\BlankPanel", currentParent.mouseOverInfo, currentController);
            tpPanel.visible = true;
            tpPanel.hasText = true;
            tpPanel.fontSize *= 0.925f;
            tpPanel.objectText = bDescription;
            tpPanel.textCenteredVert = true;
            currentParent.mouseOverInfo.interfaceObjects.Add(tpPanel);

            // Only the finished strip goes into the tier's list. Its five children hang off
            // mouseOverInfo's own list.
            currentTierPanel.interfaceObjects.Add(currentParent.mouseOverInfo);
        }

        /// <summary>
        /// Adds a title above unitDescriptionBackground, at offset -0.18 with height 0.15. Only
        /// when unitFullName is exactly "Fighter Shipyard" does it also add two production buttons
        /// side by side in the top half, each a third wide. Any other name gets the title alone.
        /// </summary>
        public void InitProductionPanel(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController, InterfaceObject unitDescriptionBackground, string unitFullName)
        {
            InterfacePanel tempPanel5 = new InterfacePanel();
            tempPanel5.Init("Game", "unitFullName", content, GraphicsDevice, Sw, Sh, 0.025, -0.18, 0.95, 0.15, "MM\\BlankPanel", unitDescriptionBackground, currentController);
            tempPanel5.visible = true;
            tempPanel5.objectText = unitFullName;
            tempPanel5.fontSize *= 1.075f;
            tempPanel5.hasText = true;
            tempPanel5.textCentered = true;
            tempPanel5.textCenteredVert = true;
            unitDescriptionBackground.interfaceObjects.Add(tempPanel5);

            if (unitFullName == "Fighter Shipyard"){
                // The button names fighterGroup and heavyFighterGroup are the strings
                // DrawUnitsPanel compares with queue entry objectType values. The costs and times
                // shown come from literal strings, not from unit type info.
                InitProductionButton("Game", "fighterGroup", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.3333, 0.50, "UnitP\\FighterPortrait", this, currentController, unitDescriptionBackground, "Fighter Group", "-ore: 4000      -credits: 5000      -time: 5", " ");
                InitProductionButton("Game", "heavyFighterGroup", content, GraphicsDevice, Sw, Sh, 0.3333, 0.0, 0.3333, 0.50, "UnitP\\HeavyFighterPortrait", this, currentController, unitDescriptionBackground, "Heavy Fighter Group", "-ore: 5000      -credits: 7500      -time: 10", " ");
            }

        }

        /// <summary>
        /// Creates a portrait button under unitDescriptionBackground with the name currentName. It
        /// also creates a hover panel with the unit name and cost text, and a unitNumber label in
        /// the button's lower-right quarter. The button and its hover panel both go into this
        /// panel's own list, which is how DrawUnitsPanel later finds the button by currentName.
        /// </summary>
        public void InitProductionButton(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController, InterfaceObject unitDescriptionBackground, string unitFullName, string mouseOverDescription, string unitPortraitDescription)
        {
            InterfaceUnitButton tempButton1 = new InterfaceUnitButton();
            InterfacePanel tempPanel1 = new InterfacePanel();
            InterfacePanel tempPanel2 = new InterfacePanel();

            tempButton1 = new InterfaceUnitButton();
            tempButton1.Init("Game", currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, unitDescriptionBackground, currentController);
            tempButton1.InitButton("UnitP\\PortraitButtonDown", content);
            tempButton1.visible = true;
            tempButton1.mouseOverInfo = new InterfacePanel();
            // The hover panel matches the button's width (1.0) and sits in a 0.25-high band at
            // offset -0.25, with its bottom edge at 0. It starts hidden.
            tempButton1.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -0.25, 1.0, 0.25, "MM\\MenuMouseOverPanelLeft", this, currentController);
            tempButton1.mouseOverInfo.visible = false;
            tempPanel1 = new InterfacePanel();
            tempPanel1.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0.0, 0.75, 1.1, "MM\\BlankPanel", tempButton1.mouseOverInfo, currentController);
            tempPanel1.visible = true;
            tempPanel1.hasText = true;
            tempPanel1.fontSize *= 0.95f;
            tempPanel1.objectText = unitFullName;
            tempPanel1.textCentered = false;
            tempButton1.mouseOverInfo.interfaceObjects.Add(tempPanel1);
            tempPanel2 = new InterfacePanel();
            // The description text starts halfway down the hover panel (offset 0.5) at 0.75 of the
            // default font scale, below the name line.
            tempPanel2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.9, 0.7, "MM\\BlankPanel", tempButton1.mouseOverInfo, currentController);
            tempPanel2.visible = true;
            tempPanel2.hasText = true;
            tempPanel2.fontSize *= 0.75f;
            tempPanel2.objectText = mouseOverDescription;
            tempPanel2.textCentered = false;
            tempPanel2.fontType = 2;
            tempButton1.mouseOverInfo.interfaceObjects.Add(tempPanel2);
            this.interfaceObjects.Add(tempButton1.mouseOverInfo);
            tempPanel2 = new InterfacePanel();
            // The unitNumber label covers 0.6 to 1.0 on both axes, the button's lower-right
            // corner. Its text starts as a single space, and DrawUnitsPanel later writes the
            // queued count into it.
            tempPanel2.Init("Game", "unitNumber", content, GraphicsDevice, Sw, Sh, 0.6, 0.6, 0.4, 0.4, "MM\\BlankPanel", tempButton1, currentController);
            tempPanel2.visible = true;
            tempPanel2.hasText = true;
            tempPanel2.fontSize *= 1.05f;
            tempPanel2.objectText = " ";
            tempPanel2.textCentered = true;
            tempButton1.interfaceObjects.Add(tempPanel2);
            this.interfaceObjects.Add(tempButton1);
        }
        
        public override void Interact(double mX, double mY, bool mL, bool mR){

            // The bounds test uses strict inequalities against upperLeft and lowerRight, so a
            // pointer exactly on an edge counts as outside. It also requires isVisible.
            if (mX > upperLeft.X && mX < lowerRight.X && mY > upperLeft.Y && mY < lowerRight.Y && isVisible)
            {
                for (int i = 0; i < interfaceObjects.Count; i++)
                {
                    if (interfaceObjects[i].visible)
                    {
                    }
                }
            }
            // Base interaction runs whether or not the pointer was inside the panel.
            base.Interact(mX, mY, mL, mR);
        }

        public override void Update(double mX, double mY, bool mL, bool mR)
        {

            // Cleared first, so that a frame with no command ship selected leaves it null for
            // DrawUnitsPanel's null checks.
            selectedProductionBuilding = null;

            bool b = false;
            // Visible by default. Any found selected object of another type hides the panel, and a
            // selection with no command ship hides it further below. For example, a command ship
            // plus a fighter gives b true but visible false.
            this.visible = true;

            for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
            {
                // FindObjectWithIndex maps a selection entry to a position in ActiveObjects, with
                // -1 meaning not found. Such entries are skipped and do not affect b or
                // visibility.
                if (controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]) != -1)
                {
                    if (controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])].typeOfObject == "CommandShip")
                    {
                        b = true;
                        // The first command ship found seeds the choice, and only a ship with
                        // strictly higher progressBarPercent replaces it. For example, ships at
                        // 0.3, 0.7 and 0.7 end with the first 0.7 ship, because a tie does not
                        // replace.
                        if (selectedProductionBuilding == null)
                        {
                            selectedProductionBuilding = (CommandShip)controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])];
                        }
                        if (controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])].progressBarPercent > selectedProductionBuilding.progressBarPercent)
                        {
                            selectedProductionBuilding = (CommandShip)controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])];
                        }
                    }
                    else
                    {
                        this.visible = false;
                    }
                }
            }

            if (!b)
            {
                this.visible = false;
            }

            // Everything below dereferences selectedProductionBuilding, which is non-null exactly
            // when b is true.
            if (b)
            {
                for (int i = 0; i < interfaceObjects.Count; i++)
                {
                    if (interfaceObjects[i].name == "unitProgressBarPanel")
                    {
                        // The bar is found by name in this panel's list, which is where Init
                        // placed it.
                        interfaceObjects[i].percentDone = selectedProductionBuilding.progressBarPercent;
                    }
                    // For each pressed tab at position j, the cover shows when tier j + 1 exceeds
                    // techLevelCC. For example, with techLevelCC 2, tab 3 (j = 2) gives 3 > 2 and
                    // the cover shows, while tab 2 gives 2 > 2, which is false, so the cover
                    // hides.
                    for (int j = 0; j < buildingTabPanel.tabButtons.Count; j++)
                    {
                        if (buildingTabPanel.tabButtons[j].buttonDown)
                        {
                            for (int k = 0; k < interfaceObjects.Count; k++)
                            {
                                if (interfaceObjects[k].name == "coverPanel")
                                {
                                    if(j + 1 > selectedProductionBuilding.techLevelCC){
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
                        for (int j = 0; j < interfaceObjects[i].interfaceObjects.Count; j++)
                        {
                            // Slot j shows queue entry j. Slots past the end of the queue get the
                            // literal string "null" as their portrait name.
                            if (selectedProductionBuilding.buildingQueue.Count > j)
                            {
                                interfaceObjects[i].interfaceObjects[j].unitPortraitToDisplay = selectedProductionBuilding.buildingQueue[j].objectType;

                                // The cast assumes every child of the queue panel is an
                                // InterfaceQueuePortrait.
                                InterfaceQueuePortrait queuePortrait = (InterfaceQueuePortrait)interfaceObjects[i].interfaceObjects[j];

                                // A cancel fires on a frame where the portrait reports pressed
                                // while the left button, mL, is up.
                                if (queuePortrait.pressed && !mL)
                                {
                                    for (int k = 0; k < controller.controllerGame.level1.players.Count; k++)
                                    {
                                        // The refund goes to each player whose factionName equals
                                        // the ship's owner. Credits grow by initialCostCredits
                                        // minus remainingCostCreditsInt, and metal by
                                        // initialCostOre minus remainingCostOreInt. For example,
                                        // 5000 initial credits with 2000 remaining adds 3000.
                                        if (controller.controllerGame.level1.players[k].factionName == selectedProductionBuilding.owner)
                                        {
                                            controller.controllerGame.level1.players[k].credits += (selectedProductionBuilding.buildingQueue[j].initialCostCredits - selectedProductionBuilding.buildingQueue[j].remainingCostCreditsInt);
                                            controller.controllerGame.level1.players[k].metal += (selectedProductionBuilding.buildingQueue[j].initialCostOre - selectedProductionBuilding.buildingQueue[j].remainingCostOreInt);
                                        }
                                    }
                                    // The entry's game object is flagged with sellNextFrame before
                                    // the entry is dropped. After RemoveAt, later entries shift
                                    // down by one index.
                                    selectedProductionBuilding.buildingQueue[j].gameObject.sellNextFrame = true;
                                    selectedProductionBuilding.buildingQueue.RemoveAt(j);
                                }
                            }
                            else
                            {
                                interfaceObjects[i].interfaceObjects[j].unitPortraitToDisplay = "null";
                            }
                        }
                    }
                }
            }
            // Base update runs last, after this frame's visibility and child state have been set.
            base.Update(mX, mY, mL, mR);
        }

        /// <summary>
        /// Draws the per-frame parts that depend on the selection. It relies on Update having set
        /// selectedProductionBuilding first, and it changes layout, visibility and label text as
        /// well as drawing.
        /// </summary>
        public override void DrawUnitsPanel(Game1 game, int mW, int mH)
        {

            // Holds one entry per ability kind in the selection, keyed "Charge" or "deploy", with
            // num counting the selected objects that have it. Only those two keys are ever added,
            // so the list has at most two entries, in the order they were first seen.
            List<UnitsPanelTypeData> unitsPanelObjects = new List<UnitsPanelTypeData>();

            for (int i = 0; i < game.selectedObjects.Count; i++)
            {
                int index = game.FindObjectWithIndex(game.selectedObjects[i]);
                if (index != -1)
                {
                    // An object with both hasCharge and hasDeploy counts toward each. For example,
                    // three charge objects and one object with both give [Charge 3, deploy 1].
                    if (game.ActiveObjects[index].hasCharge)
                    {
                        bool found = false;
                        for (int j = 0; j < unitsPanelObjects.Count; j++)
                        {
                            if (unitsPanelObjects[j].type == "Charge")
                            {
                                found = true;
                                unitsPanelObjects[j].num++;
                            }
                        }
                        if (!found)
                        {
                            UnitsPanelTypeData data = new UnitsPanelTypeData();
                            data.type = "Charge";
                            data.num = 1;
                            unitsPanelObjects.Add(data);
                        }
                    }
                    if (game.ActiveObjects[index].hasDeploy)
                    {
                        bool found = false;
                        for (int j = 0; j < unitsPanelObjects.Count; j++)
                        {
                            if (unitsPanelObjects[j].type == "deploy")
                            {
                                found = true;
                                unitsPanelObjects[j].num++;
                            }
                        }
                        if (!found)
                        {
                            UnitsPanelTypeData data = new UnitsPanelTypeData();
                            data.type = "deploy";
                            data.num = 1;
                            unitsPanelObjects.Add(data);
                        }
                    }
                }
            }

            // The ability buttons are hidden here and shown again at the end only for the kinds
            // present. The listed background and bar objects are forced visible every frame.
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

            if (selectedProductionBuilding != null)
            {
                // Counts queue entries of type fighterGroup and writes the count into the
                // unitNumber label of the object named fighterGroup, or an empty string when there
                // are none. For example, the queue [fighterGroup, heavyFighterGroup, fighterGroup]
                // gives "2" here and "1" in the heavy pass below.
                int enumeratedBuilderTypes = 0;
                for (int i = 0; i < selectedProductionBuilding.buildingQueue.Count; i++)
                {
                    if (selectedProductionBuilding.buildingQueue[i].objectType == "fighterGroup")
                    {
                        enumeratedBuilderTypes++;
                    }
                }
                for (int k = 0; k < interfaceObjects.Count; k++)
                {
                    if (interfaceObjects[k].name == "fighterGroup")
                    {
                        for (int j = 0; j < interfaceObjects[k].interfaceObjects.Count; j++)
                        {
                            if (interfaceObjects[k].interfaceObjects[j].name == "unitNumber")
                            {
                                if (enumeratedBuilderTypes != 0)
                                {
                                    interfaceObjects[k].interfaceObjects[j].objectText = enumeratedBuilderTypes.ToString();
                                }
                                else
                                {
                                    interfaceObjects[k].interfaceObjects[j].objectText = "";
                                }
                            }
                        }
                    }
                }

                // The same count and label write, repeated for heavyFighterGroup with the counter
                // reset.
                enumeratedBuilderTypes = 0;
                for (int i = 0; i < selectedProductionBuilding.buildingQueue.Count; i++)
                {
                    if (selectedProductionBuilding.buildingQueue[i].objectType == "heavyFighterGroup")
                    {
                        enumeratedBuilderTypes++;
                    }
                }
                for (int k = 0; k < interfaceObjects.Count; k++)
                {
                    if (interfaceObjects[k].name == "heavyFighterGroup")
                    {
                        for (int j = 0; j < interfaceObjects[k].interfaceObjects.Count; j++)
                        {
                            if (interfaceObjects[k].interfaceObjects[j].name == "unitNumber")
                            {
                                if (enumeratedBuilderTypes != 0)
                                {
                                    interfaceObjects[k].interfaceObjects[j].objectText = enumeratedBuilderTypes.ToString();
                                }
                                else
                                {
                                    interfaceObjects[k].interfaceObjects[j].objectText = "";
                                }
                            }
                        }
                    }
                }
            }

            // Places and draws a portrait in each filled queue slot. Only slots up to the queue
            // length are touched.
            for (int i = 0; i < interfaceObjects.Count; i++)
            {
                if (interfaceObjects[i].name == "unitQueuePanel")
                {
                    if (selectedProductionBuilding != null)
                    {
                        for (int j = 0; j < interfaceObjects[i].interfaceObjects.Count; j++)
                        {
                            if (selectedProductionBuilding.buildingQueue.Count > j)
                            {
                                for (int k = 0; k < interfaceObjects.Count; k++)
                                {
                                    // The object whose name equals the entry's objectType, such as
                                    // a production button from InitProductionButton, takes over
                                    // the slot's percent offset and size. That same widget is then
                                    // drawn as the slot's portrait.
                                    if (selectedProductionBuilding.buildingQueue[j].objectType == interfaceObjects[k].name)
                                    {
                                        interfaceObjects[k].percentOffset.X = interfaceObjects[i].interfaceObjects[j].percentOffset.X;
                                        interfaceObjects[k].percentOffset.Y = interfaceObjects[i].interfaceObjects[j].percentOffset.Y;
                                        interfaceObjects[k].percentDimensions.X = interfaceObjects[i].interfaceObjects[j].percentDimensions.X;
                                        interfaceObjects[k].percentDimensions.Y = interfaceObjects[i].interfaceObjects[j].percentDimensions.Y;
                                        // The flag is set and then acted on at once. Pixel size
                                        // and offset are recomputed from the parent, each child is
                                        // refreshed the same way, the hit box is rebuilt and the
                                        // flag is cleared. For example, offset (100,50) with size
                                        // (40,40) gives upperLeft (100,50) and lowerRight
                                        // (140,90).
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
                                            interfaceObjects[k].upperLeft.X = interfaceObjects[k].pixelOffset.X;
                                            interfaceObjects[k].upperLeft.Y = interfaceObjects[k].pixelOffset.Y;
                                            interfaceObjects[k].lowerRight.X = interfaceObjects[k].pixelOffset.X + interfaceObjects[k].pixelDimensions.X;
                                            interfaceObjects[k].lowerRight.Y = interfaceObjects[k].pixelOffset.Y + interfaceObjects[k].pixelDimensions.Y;
                                            interfaceObjects[k].posNeedsUpdate = false;
                                        }

                                        // Drawn only while this panel is visible. The object is
                                        // made visible just for the Draw call and left hidden
                                        // afterwards. Two entries of the same type move the same
                                        // object and draw it once in each slot.
                                        if (this.visible)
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
            }

            // Shows each ability button present and lays them out left to right.
            for (int i = 0; i < unitsPanelObjects.Count; i++)
            {
                for (int j = 0; j < interfaceObjects.Count; j++)
                {
                    if (unitsPanelObjects[i].type == interfaceObjects[j].name)
                    {
                        interfaceObjects[j].visible = true;
                        // Whether one kind or several are present, each kind gets a full-height
                        // column 0.2 wide at offset i * 0.2. For example, with Charge first and
                        // deploy second, deploy sits at 0.2.
                        if (unitsPanelObjects.Count == 1){
                            interfaceObjects[j].percentOffset.X = i * 0.2f;
                            interfaceObjects[j].percentOffset.Y = 0.0f;
                            interfaceObjects[j].percentDimensions.X = 0.2f;
                            interfaceObjects[j].percentDimensions.Y = 1.0f;
                            interfaceObjects[j].posNeedsUpdate = true;
                        }
                        else{
                            interfaceObjects[j].percentOffset.X = i * 0.2f;
                            interfaceObjects[j].percentOffset.Y = 0.0f;
                            interfaceObjects[j].percentDimensions.X = 0.2f;
                            interfaceObjects[j].percentDimensions.Y = 1.0f;
                            interfaceObjects[j].posNeedsUpdate = true;
                        }
                        // The button's unitNumber label shows how many selected objects have that
                        // ability.
                        for (int k = 0; k < interfaceObjects[j].interfaceObjects.Count; k++)
                        {
                            if (interfaceObjects[j].interfaceObjects[k].name == "unitNumber")
                            {
                                interfaceObjects[j].interfaceObjects[k].objectText = unitsPanelObjects[i].num.ToString();
                            }
                        }
                    }
                }
            }
        }
    }
}
