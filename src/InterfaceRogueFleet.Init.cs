/*
 * Builds the rogue fleet campaign screen as a tree of panels, buttons and scroll panels, then
 * creates or restores the campaign map. Each widget gets its geometry from Init as fractions of
 * the parent passed to it, and is then appended to some object's interfaceObjects list. Widgets
 * that other code must reach are kept in fields of the partial class; the rest live only in
 * locals. The tree holds a five-tab side panel, a node info box, the central atlas with map layers
 * and hidden dialogue, flagship and battle overlays, and root-level title, Move and Back controls.
 * Map data is then generated or loaded from the controller's campaign data, the game is partly
 * reset and garbage is collected.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public partial class InterfaceRogueFleet : InterfaceObject
    {
        /*************************************************************************************
         * public override void Init(string currentInterfaceName, string currentName,
         *                      ContentManager content, GraphicsDeviceManager GraphicsDevice, 
         *                      int Sw, int Sh, double percentOffsetW, double percentOffsetH, 
         *                      double percentSizeW, double percentSizeH, string filename, 
         *                      InterfaceObject currentParent, InterfaceController currentController)
         *      - builds the rogue fleet campaign interface and sets up its map
         *       Arguments: 
         *              string currentInterfaceName: the arbitrary interface assigned to this class instance by InterfaceController
         *              string currentName: the unique name this particular instance of the class has within this {currentInterfaceName} identifier
         *              ContentManager content: the static ContentManager object in the controller class used to return images of buttons, etc.
         *              GraphicsDeviceManager GraphicsDevice: contains the current graphics data based on user options
         *              int Sw: screen width of the device
         *              int Sh: screen height of the device
         *              double percentOffsetW: percent location x (0-1) relative to the parent
         *              double percentOffsetH: percent location y (0-1) relative to the parent
         *              double percentSizeW: percent object width (0-1) relative to the parent
         *              double percentSizeH: percent object height (0-1) relative to the parent
         *              string filename: the resource image of the default state of the object's displayed image
         *              InterfaceObject currentParent: the object's parent object within the InterfaceObject hierarchy
         *              InterfaceController currentController: a reference to the InterfaceController, which is the object responsible 
         *                                          for calling the Init and Update functions in each InterfaceObject.
         *      Returns:
         *              NONE
         *
         ***********************************************************************************/
        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice,
            int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, 
            string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            // The base call runs first so this object has its own position and size before any
            // child is sized as fractions of it. The code below reads controller.controllerGame
            // without assigning controller here, so by the time base.Init returns that member must
            // refer to a usable controller.
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);

            // Black backdrop over the left part of the screen: 73% of the width and 89% of the
            // height, starting 5.5% down. Unlike most panels here it is appended to the root list
            // at once, so it comes before the root children added later in this method.
            InterfacePanel blackBack1 = new InterfacePanel();
            blackBack1.Init(currentInterfaceName, "blackBackground", content, GraphicsDevice, Sw, Sh, 0, .055, .73, .89, "MM\\blackScreen", this, currentController);
            interfaceObjects.Add(blackBack1);

            // Container for the right-hand column. An x of 0.7445 with a width of 0.243 ends at
            // 0.9875 of this interface's width. Its children are built over the next several
            // hundred lines, and the panel itself joins the root list only once they are all in
            // place.
            InterfacePanel sidePanelTop = new InterfacePanel();
            sidePanelTop.Init(currentInterfaceName, "sidePanelTop", content, GraphicsDevice, Sw, Sh, 0.7445, .129, .243, .428, "MM\\MenuPanel3", this, currentController);

            // The tab host fills the top 80% of sidePanelTop, and the bottom 20% holds the turn,
            // ore and credits readouts. Each tab button is added both to this host's
            // interfaceObjects and to its tabButtons list. Each button's tabPanel points at the
            // content panel it owns.
            InterfaceTabPanel fleetTabPanel = new InterfaceTabPanel();
            fleetTabPanel.Init(currentInterfaceName, "fleetTabPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, .8, "MM\\MenuPanel3", sidePanelTop, currentController);
            fleetTabPanel.visible = true;

            // Tab buttons sit on a grid of cells a third wide and a tenth high. Fleet, Quests and
            // Factions fill the first row at x 0, 0.333 and 0.666. Flagship and Techs sit on the
            // second row at y 0.1, at x 0 and 0.333. The down image is attached through InitButton
            // after Init, and all five tabs share the same text settings.
            InterfaceTabButton fleetTabButton = new InterfaceTabButton();
            fleetTabButton.Init(currentInterfaceName, "tier1Tab", content, GraphicsDevice, Sw, Sh, 0, 0, .333, .1, "MM\\BlankButtonUp", fleetTabPanel, currentController);
            fleetTabButton.InitButton("MM\\BlankButtonDown", content);
            fleetTabButton.parentPanel = fleetTabPanel;
            fleetTabButton.visible = true;
            // Only the Fleet tab starts with buttonDown true; the other four set it to false, so
            // Fleet is the one marked down when the screen is built.
            fleetTabButton.buttonDown = true;
            fleetTabButton.objectText = "Fleet";
            fleetTabButton.hasText = true;
            // fontSize is scaled rather than assigned, so the result is 1.15 times whatever size
            // Init left on the button.
            fleetTabButton.fontSize *= 1.15f;
            fleetTabButton.fullscreen = false;
            fleetTabButton.textCentered = true;
            fleetTabButton.textCenteredVert = true;
            fleetTabButton.textColor = new Color(237, 217, 127, 255);
            fleetTabPanel.interfaceObjects.Add(fleetTabButton);

            InterfacePanel tabPanelBack = new InterfacePanel();
            // Content panel for the Fleet tab. It covers the tab host from y 0.1 down, below the
            // first row of tab buttons. Like the other tabs' content panels, it is built with the
            // interface name InitTutorial rather than currentInterfaceName.
            tabPanelBack.Init("InitTutorial", "backPanel", content, GraphicsDevice, Sw, Sh, 0, .1, 1, .9, "MM\\MenuPanel3", 
                fleetTabPanel, currentController);
            

            // arrowScale and scrollItemHeight are already set when Init runs. scrollItemHeight is
            // assigned again afterwards, so the final value is 0.1 whatever Init does with it. The
            // list sits at y 0.1 inside tabPanelBack, which itself starts 0.1 down the tab host.
            fleetProductionScroll = new InterfaceScrollPanel();
            fleetProductionScroll.arrowScale = .05f;
            fleetProductionScroll.scrollItemHeight = .1f;
            fleetProductionScroll.Init("Game", "rogueFleetScroll", content, GraphicsDevice, Sw, Sh, 0, 0.1, 1, 0.9, "MM\\MenuPanel3", tabPanelBack, currentController);
            fleetProductionScroll.visible = true;
            fleetProductionScroll.scrollItemHeight = .1f;
            fleetProductionScroll.fillWithoutScrollBar = true;
            // The mouse-over container is only constructed here. It has to exist now because the
            // scroll panel stores the reference in specialMouseoverPanel. Its Init call and its
            // entry in the root list come near the end of the method, after the side panel and the
            // atlas have been appended.
            fleetProductionScrollMouseOverContainer = new InterfacePanel();
            fleetProductionScroll.specialMouseoverPanel = fleetProductionScrollMouseOverContainer;


            fleetTabButton.tabPanel = tabPanelBack;

            // tabButtons ends up in creation order: Fleet, Quests, Factions, Flagship, Techs.
            fleetTabPanel.tabButtons.Add(fleetTabButton);

            tabPanelBack.interfaceObjects.Add(fleetProductionScroll);

            // Each content panel is appended after its own tab button, so in the host's list each
            // of the five buttons appears before the panel it controls.
            fleetTabPanel.interfaceObjects.Add(tabPanelBack);

            InterfaceTabButton questTabButton = new InterfaceTabButton();
            questTabButton.Init(currentInterfaceName, "tier2Tab", content, GraphicsDevice, Sw, Sh, .333, 0, .333, .1, "MM\\BlankButtonUp", fleetTabPanel, currentController);
            questTabButton.InitButton("MM\\BlankButtonDown", content);
            questTabButton.parentPanel = fleetTabPanel;
            questTabButton.visible = true;
            questTabButton.buttonDown = false;
            questTabButton.objectText = "Quests";
            questTabButton.hasText = true;
            questTabButton.fontSize *= 1.15f;
            questTabButton.fullscreen = false;
            questTabButton.textCentered = true;
            questTabButton.textCenteredVert = true;
            questTabButton.textColor = new Color(237, 217, 127, 255);
            fleetTabPanel.interfaceObjects.Add(questTabButton);

            InterfacePanel tabPanelBack2 = new InterfacePanel();
            tabPanelBack2.Init("InitTutorial", "backPanel", content, GraphicsDevice, Sw, Sh, 0, .1, 1, .9, "MM\\MenuPanel3",
                fleetTabPanel, currentController);


            // Quest entries use scrollItemHeight 0.5, five times the fleet list's 0.1. As with the
            // fleet list, the value is set both before and after Init.
            questScroll = new InterfaceScrollPanel();
            questScroll.arrowScale = .05f;
            questScroll.scrollItemHeight = .5f;
            // The quest list sits at the same y 0.1 offset inside its content panel as the fleet
            // list. hasCoverPanels is switched off for it after Init.
            questScroll.Init("Game", "rogueQuestScroll", content, GraphicsDevice, Sw, Sh, 0, 0.1, 1, 0.9, "MM\\MenuPanel3", tabPanelBack2, currentController);
            questScroll.visible = true;
            questScroll.scrollItemHeight = .5f;
            questScroll.fillWithoutScrollBar = true;
            questScroll.hasCoverPanels = false;


            questTabButton.tabPanel = tabPanelBack2;

            fleetTabPanel.tabButtons.Add(questTabButton);

            tabPanelBack2.interfaceObjects.Add(questScroll);

            fleetTabPanel.interfaceObjects.Add(tabPanelBack2);

            InterfaceTabButton factionTabButton = new InterfaceTabButton();
            factionTabButton.Init(currentInterfaceName, "tier3Tab", content, GraphicsDevice, Sw, Sh, .666, 0, .333, .1, "MM\\BlankButtonUp", fleetTabPanel, currentController);
            factionTabButton.InitButton("MM\\BlankButtonDown", content);
            factionTabButton.parentPanel = fleetTabPanel;
            factionTabButton.visible = true;
            factionTabButton.buttonDown = false;
            factionTabButton.objectText = "Factions";
            factionTabButton.hasText = true;
            factionTabButton.fontSize *= 1.15f;
            factionTabButton.fullscreen = false;
            factionTabButton.textCentered = true;
            factionTabButton.textCenteredVert = true;
            factionTabButton.textColor = new Color(237, 217, 127, 255);
            fleetTabPanel.interfaceObjects.Add(factionTabButton);

            InterfacePanel tabPanelBack3 = new InterfacePanel();
            tabPanelBack3.Init("InitTutorial", "backPanel", content, GraphicsDevice, Sw, Sh, 0, .1, 1, .9, "MM\\MenuPanel3",
                fleetTabPanel, currentController);


            // The faction list repeats the quest list's settings: item height 0.5 set before and
            // after Init, no cover panels, and placement from y 0.1 of its content panel.
            factionScroll = new InterfaceScrollPanel();
            factionScroll.arrowScale = .05f;
            factionScroll.scrollItemHeight = .5f;
            factionScroll.Init("Game", "rogueFactionScroll", content, GraphicsDevice, Sw, Sh, 0, 0.1, 1, 0.9, "MM\\MenuPanel3", tabPanelBack3, currentController);
            factionScroll.visible = true;
            factionScroll.scrollItemHeight = .5f;
            factionScroll.fillWithoutScrollBar = true;
            factionScroll.hasCoverPanels = false;

            factionTabButton.tabPanel = tabPanelBack3;

            fleetTabPanel.tabButtons.Add(factionTabButton);

            tabPanelBack3.interfaceObjects.Add(factionScroll);

            fleetTabPanel.interfaceObjects.Add(tabPanelBack3);

            // Flagship is the first button on the second tab row, at y 0.1 directly under the
            // Fleet tab.
            InterfaceTabButton flagshipTabButton = new InterfaceTabButton();
            flagshipTabButton.Init(currentInterfaceName, "tier4Tab", content, GraphicsDevice, Sw, Sh, 0, .1, .333, .1, "MM\\BlankButtonUp", fleetTabPanel, currentController);
            flagshipTabButton.InitButton("MM\\BlankButtonDown", content);
            flagshipTabButton.parentPanel = fleetTabPanel;
            flagshipTabButton.visible = true;
            flagshipTabButton.buttonDown = false;
            flagshipTabButton.objectText = "Flagship";
            flagshipTabButton.hasText = true;
            flagshipTabButton.fontSize *= 1.15f;
            flagshipTabButton.fullscreen = false;
            flagshipTabButton.textCentered = true;
            flagshipTabButton.textCenteredVert = true;
            flagshipTabButton.textColor = new Color(237, 217, 127, 255);
            fleetTabPanel.interfaceObjects.Add(flagshipTabButton);

            // The other four content panels start at y 0.1 with height 0.9. This one starts at y
            // 0.2 with height 0.8, below both tab rows, and holds fixed widgets instead of a
            // scroll list.
            InterfacePanel tabPanelBack4 = new InterfacePanel();
            tabPanelBack4.Init("InitTutorial", "backPanel", content, GraphicsDevice, 
                Sw, Sh, 0, .2, 1, .8, "MM\\MenuPanel3", fleetTabPanel, currentController);

            // Horizontally centred button: an x of 0.3 plus a width of 0.4 leaves 0.3 on each
            // side. It is kept in a field rather than a local.
            flagshipSetupButton = new InterfaceButton();
            flagshipSetupButton.Init(currentInterfaceName, "flagshipSetupButton", content, GraphicsDevice, Sw, Sh, 0.3, 0.175, 
                0.4, 0.15, "MM\\BlankWideButtonUp", tabPanelBack4, currentController);
            flagshipSetupButton.InitButton("MM\\BlankWideButtonDown", content);
            
            flagshipSetupButton.visible = true;
            flagshipSetupButton.objectText = "Edit Modules";
            flagshipSetupButton.hasText = true;
            flagshipSetupButton.fontSize *= 1.1f;
            flagshipSetupButton.fullscreen = false;
            flagshipSetupButton.textCentered = true;
            flagshipSetupButton.textCenteredVert = true;
            flagshipSetupButton.textColor = new Color(200, 200, 255, 255);
            tabPanelBack4.interfaceObjects.Add(flagshipSetupButton);


            // Title strip across the top fifth of the flagship tab. Its initial text is Flagship
            // 1, and its font is scaled to 1.5 times the size Init set.
            flagshipTitle = new InterfacePanel();
            flagshipTitle.Init(currentInterfaceName, "flagshipTitle", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 
                1.0, 0.2, "MM\\BlankPanel", tabPanelBack4, currentController);
            flagshipTitle.objectText = "Flagship 1";
            flagshipTitle.hasText = true;
            flagshipTitle.fontSize *= 1.5f;
            flagshipTitle.textCentered = true;
            flagshipTitle.textCenteredVert = true;
            flagshipTitle.textColor = new Color(237, 217, 127, 255);
            tabPanelBack4.interfaceObjects.Add(flagshipTitle);

            // Each flagship stat row uses the same layout, 0.1 high: a label from x 0.05, a bar
            // from x 0.225 to 0.725, and a value readout from x 0.75. Health, speed and energy
            // rows sit at y 0.35, 0.5 and 0.65, 0.15 apart. The two node counts share a row at
            // 0.8.
            InterfacePanel tempFlagshipHealth = new InterfacePanel();
            tempFlagshipHealth.Init(currentInterfaceName, "tempFlagshipHealth", content, GraphicsDevice, Sw, Sh, 0.05, 0.35, 
                0.95, 0.1, "MM\\BlankPanel", tabPanelBack4, currentController);
            tempFlagshipHealth.objectText = "Health:";
            tempFlagshipHealth.hasText = true;
            tempFlagshipHealth.fontSize *= 0.85f;
            tempFlagshipHealth.fontType = 2;
            tempFlagshipHealth.textCentered = false;
            tempFlagshipHealth.textCenteredVert = true;
            tempFlagshipHealth.textColor = new Color(64, 127, 64, 255);
            tabPanelBack4.interfaceObjects.Add(tempFlagshipHealth);

            // Each bar is three nested WhiteBar panels. A dark outer frame is gray 75. An inner
            // track is gray 125, inset 2% on each side and 15% top and bottom (x 0.02, width 0.96,
            // y 0.15, height 0.7). The coloured fill sits inside the track.
            InterfacePanel tempHealthBarBack = new InterfacePanel();
            tempHealthBarBack.Init(currentInterfaceName, "tempHealthBarBack", content, GraphicsDevice, Sw, Sh, 0.225, 0.35, 
                .5, 0.1, "MM\\WhiteBar", tabPanelBack4, currentController);
            tempHealthBarBack.objectColor = new Color(75, 75, 75);
            
            InterfacePanel tempHealthBarBack2 = new InterfacePanel();
            tempHealthBarBack2.Init(currentInterfaceName, "tempHealthBarBack2", content, GraphicsDevice, Sw, Sh, 0.02, 0.15,
                .96, .7, "MM\\WhiteBar", tempHealthBarBack, currentController);
            tempHealthBarBack2.objectColor = new Color(125, 125, 125);


            // The fill's width is a fraction of the track, so 0.75 shows the bar three quarters
            // full. The outer bar is 0.5 wide and the track is 0.96 of that, so the fill spans 0.5
            // × 0.96 × 0.75 = 0.36 of the tab panel's width. The fill is green at half alpha.
            flagshipHealthBar = new InterfacePanel();
            flagshipHealthBar.Init(currentInterfaceName, "flagshipHealthBar", content, GraphicsDevice, Sw, Sh, 0, 0.0, .75, 1, 
                "MM\\WhiteBar", tempHealthBarBack2, currentController);
            flagshipHealthBar.objectColor = new Color(0, 255, 0);
            flagshipHealthBar.alpha = 0.5f;

            // The bar is assembled inside out: fill into track, then track into frame, then frame
            // into the tab panel. The whole bar becomes reachable from tabPanelBack4 only at that
            // last Add.
            tempHealthBarBack2.interfaceObjects.Add(flagshipHealthBar);

            tempHealthBarBack.interfaceObjects.Add(tempHealthBarBack2);

            tabPanelBack4.interfaceObjects.Add(tempHealthBarBack);




            // Health readout to the right of the bar, with initial text 100000. It is kept in a
            // field along with flagshipHealthBar, while the label and the two bar frames stay in
            // locals.
            flagshipHealth = new InterfacePanel();
            flagshipHealth.Init(currentInterfaceName, "flagshipHealth", content, GraphicsDevice, Sw, Sh, 0.75, 0.35,
                0.25, 0.1, "MM\\BlankPanel", tabPanelBack4, currentController);
            flagshipHealth.objectText = "100000";
            flagshipHealth.hasText = true;
            flagshipHealth.fontSize *= 0.85f;
            flagshipHealth.fontType = 2;
            flagshipHealth.textCentered = false;
            flagshipHealth.textCenteredVert = true;
            flagshipHealth.textColor = new Color(150, 255, 150, 255);
            tabPanelBack4.interfaceObjects.Add(flagshipHealth);

            // Speed row, 0.15 below health, with the same label, bar and readout layout. Its text
            // and fill are yellow.
            InterfacePanel tempFlagshipSpeed = new InterfacePanel();
            tempFlagshipSpeed.Init(currentInterfaceName, "tempFlagshipSpeed", content, GraphicsDevice, Sw, Sh, 0.05, 0.50,
                0.95, 0.1, "MM\\BlankPanel", tabPanelBack4, currentController);
            tempFlagshipSpeed.objectText = "Speed:";
            tempFlagshipSpeed.hasText = true;
            tempFlagshipSpeed.fontSize *= 0.85f;
            tempFlagshipSpeed.fontType = 2;
            tempFlagshipSpeed.textCentered = false;
            tempFlagshipSpeed.textCenteredVert = true;
            tempFlagshipSpeed.textColor = new Color(127, 127, 64, 255);
            tabPanelBack4.interfaceObjects.Add(tempFlagshipSpeed);

            InterfacePanel tempSpeedBarBack = new InterfacePanel();
            tempSpeedBarBack.Init(currentInterfaceName, "tempSpeedBarBack", content, GraphicsDevice, Sw, Sh, 0.225, 0.50,
                .5, 0.1, "MM\\WhiteBar", tabPanelBack4, currentController);
            tempSpeedBarBack.objectColor = new Color(75, 75, 75);

            InterfacePanel tempSpeedBarBack2 = new InterfacePanel();
            tempSpeedBarBack2.Init(currentInterfaceName, "tempSpeedBarBack2", content, GraphicsDevice, Sw, Sh, 0.02, 0.15,
                .96, .7, "MM\\WhiteBar", tempSpeedBarBack, currentController);
            tempSpeedBarBack2.objectColor = new Color(125, 125, 125);


            // The yellow fill starts at the same 0.75 fraction of its track as the health fill.
            flagshipSpeedBar = new InterfacePanel();
            flagshipSpeedBar.Init(currentInterfaceName, "flagshipSpeedBar", content, GraphicsDevice, Sw, Sh, 0, 0.0, .75, 1,
                "MM\\WhiteBar", tempSpeedBarBack2, currentController);
            flagshipSpeedBar.objectColor = new Color(255, 255, 0);
            flagshipSpeedBar.alpha = 0.5f;

            tempSpeedBarBack2.interfaceObjects.Add(flagshipSpeedBar);

            tempSpeedBarBack.interfaceObjects.Add(tempSpeedBarBack2);

            tabPanelBack4.interfaceObjects.Add(tempSpeedBarBack);




            // Speed readout, starting at 90.
            flagshipSpeed = new InterfacePanel();
            flagshipSpeed.Init(currentInterfaceName, "flagshipSpeed", content, GraphicsDevice, Sw, Sh, 0.75, 0.5,
                0.25, 0.1, "MM\\BlankPanel", tabPanelBack4, currentController);
            flagshipSpeed.objectText = "90";
            flagshipSpeed.hasText = true;
            flagshipSpeed.fontSize *= 0.85f;
            flagshipSpeed.fontType = 2;
            flagshipSpeed.textCentered = false;
            flagshipSpeed.textCenteredVert = true;
            flagshipSpeed.textColor = new Color(255, 255, 150, 255);
            tabPanelBack4.interfaceObjects.Add(flagshipSpeed);


            // Energy row at y 0.65, with a cyan fill built the same way. Its readout,
            // flagshipEnergy, starts at 150.
            InterfacePanel tempFlagshipEnergy = new InterfacePanel();
            tempFlagshipEnergy.Init(currentInterfaceName, "tempFlagshipEnergy", content, GraphicsDevice, Sw, Sh, 0.05, 0.65,
                0.95, 0.1, "MM\\BlankPanel", tabPanelBack4, currentController);
            tempFlagshipEnergy.objectText = "Energy:";
            tempFlagshipEnergy.hasText = true;
            tempFlagshipEnergy.fontSize *= 0.85f;
            tempFlagshipEnergy.fontType = 2;
            tempFlagshipEnergy.textCentered = false;
            tempFlagshipEnergy.textCenteredVert = true;
            tempFlagshipEnergy.textColor = new Color(64, 127, 127, 255);
            tabPanelBack4.interfaceObjects.Add(tempFlagshipEnergy);

            InterfacePanel tempEnergyBarBack = new InterfacePanel();
            tempEnergyBarBack.Init(currentInterfaceName, "tempEnergyBarBack", content, GraphicsDevice, Sw, Sh, 0.225, 0.65,
                .5, 0.1, "MM\\WhiteBar", tabPanelBack4, currentController);
            tempEnergyBarBack.objectColor = new Color(75, 75, 75);

            InterfacePanel tempEnergyBarBack2 = new InterfacePanel();
            tempEnergyBarBack2.Init(currentInterfaceName, "tempEnergyBarBack2", content, GraphicsDevice, Sw, Sh, 0.02, 0.15,
                .96, .7, "MM\\WhiteBar", tempEnergyBarBack, currentController);
            tempEnergyBarBack2.objectColor = new Color(125, 125, 125);


            flagshipEnergyBar = new InterfacePanel();
            flagshipEnergyBar.Init(currentInterfaceName, "flagshipEnergyBar", content, GraphicsDevice, Sw, Sh, 0, 0.0, .75, 1,
                "MM\\WhiteBar", tempEnergyBarBack2, currentController);
            flagshipEnergyBar.objectColor = new Color(0, 255, 255);
            flagshipEnergyBar.alpha = 0.5f;

            tempEnergyBarBack2.interfaceObjects.Add(flagshipEnergyBar);

            tempEnergyBarBack.interfaceObjects.Add(tempEnergyBarBack2);

            tabPanelBack4.interfaceObjects.Add(tempEnergyBarBack);




            flagshipEnergy = new InterfacePanel();
            flagshipEnergy.Init(currentInterfaceName, "flagshipEnergy", content, GraphicsDevice, Sw, Sh, 0.75, 0.65,
                0.25, 0.1, "MM\\BlankPanel", tabPanelBack4, currentController);
            flagshipEnergy.objectText = "150";
            flagshipEnergy.hasText = true;
            flagshipEnergy.fontSize *= 0.85f;
            flagshipEnergy.fontType = 2;
            flagshipEnergy.textCentered = false;
            flagshipEnergy.textCenteredVert = true;
            flagshipEnergy.textColor = new Color(150, 255, 255, 255);
            tabPanelBack4.interfaceObjects.Add(flagshipEnergy);

            // The last row holds two label and count pairs side by side. The building label is at
            // x 0.05 with its count at x 0.4. The weapon label is at x 0.5025 with its count at x
            // 0.85. All four keep a width of 0.95 from their own x offset.
            InterfacePanel tempFlagshipBuildings = new InterfacePanel();
            tempFlagshipBuildings.Init(currentInterfaceName, "tempFlagshipBuildings", content, GraphicsDevice, Sw, Sh, 0.05, 0.8,
                0.95, 0.1, "MM\\BlankPanel", tabPanelBack4, currentController);
            tempFlagshipBuildings.objectText = "Building Nodes:";
            tempFlagshipBuildings.hasText = true;
            tempFlagshipBuildings.fontSize *= 0.8f;
            tempFlagshipBuildings.fontType = 2;
            tempFlagshipBuildings.textCentered = false;
            tempFlagshipBuildings.textCenteredVert = true;
            tempFlagshipBuildings.textColor = new Color(127, 127, 127, 255);
            tabPanelBack4.interfaceObjects.Add(tempFlagshipBuildings);


            // Building count starts at 8, with a font scale of 0.9 against the label's 0.8.
            flagshipBuildings = new InterfacePanel();
            flagshipBuildings.Init(currentInterfaceName, "flagshipBuildings", content, GraphicsDevice, Sw, Sh, .4, 0.8,
                0.95, 0.1, "MM\\BlankPanel", tabPanelBack4, currentController);
            flagshipBuildings.objectText = "8";
            flagshipBuildings.hasText = true;
            flagshipBuildings.fontSize *= 0.9f;
            flagshipBuildings.fontType = 2;
            flagshipBuildings.textCentered = false;
            flagshipBuildings.textCenteredVert = true;
            flagshipBuildings.textColor = new Color(200, 200, 200, 255);
            tabPanelBack4.interfaceObjects.Add(flagshipBuildings);

            InterfacePanel tempFlagshipWeapons = new InterfacePanel();
            tempFlagshipWeapons.Init(currentInterfaceName, "tempFlagshipWeapons", content, GraphicsDevice, Sw, Sh, 0.5025, 0.8,
                0.95, 0.1, "MM\\BlankPanel", tabPanelBack4, currentController);
            tempFlagshipWeapons.objectText = "Weapon Nodes:";
            tempFlagshipWeapons.hasText = true;
            tempFlagshipWeapons.fontSize *= 0.8f;
            tempFlagshipWeapons.fontType = 2;
            tempFlagshipWeapons.textCentered = false;
            tempFlagshipWeapons.textCenteredVert = true;
            tempFlagshipWeapons.textColor = new Color(127, 127, 127, 255);
            tabPanelBack4.interfaceObjects.Add(tempFlagshipWeapons);


            // Weapon count starts at 4, styled like the building count.
            flagshipWeapons = new InterfacePanel();
            flagshipWeapons.Init(currentInterfaceName, "flagshipWeapons", content, GraphicsDevice, Sw, Sh, .85, 0.8,
                0.95, 0.1, "MM\\BlankPanel", tabPanelBack4, currentController);
            flagshipWeapons.objectText = "4";
            flagshipWeapons.hasText = true;
            flagshipWeapons.fontSize *= 0.9f;
            flagshipWeapons.fontType = 2;
            flagshipWeapons.textCentered = false;
            flagshipWeapons.textCenteredVert = true;
            flagshipWeapons.textColor = new Color(200, 200, 200, 255);
            tabPanelBack4.interfaceObjects.Add(flagshipWeapons);




            // The Flagship tab's content panel is linked and appended only after all its rows are
            // built.
            flagshipTabButton.tabPanel = tabPanelBack4;

            fleetTabPanel.tabButtons.Add(flagshipTabButton);

            fleetTabPanel.interfaceObjects.Add(tabPanelBack4);

            // Techs is the second button on the second row, at x 0.333. Its list uses item height
            // 0.25, between the fleet list's 0.1 and the quest and faction lists' 0.5.
            InterfaceTabButton techTabButton = new InterfaceTabButton();
            techTabButton.Init(currentInterfaceName, "tier5Tab", content, GraphicsDevice, Sw, Sh, .333, .1, .333, .1, "MM\\BlankButtonUp", fleetTabPanel, currentController);
            techTabButton.InitButton("MM\\BlankButtonDown", content);
            techTabButton.parentPanel = fleetTabPanel;
            techTabButton.visible = true;
            techTabButton.buttonDown = false;
            techTabButton.objectText = "Techs";
            techTabButton.hasText = true;
            techTabButton.fontSize *= 1.15f;
            techTabButton.fullscreen = false;
            techTabButton.textCentered = true;
            techTabButton.textCenteredVert = true;
            techTabButton.textColor = new Color(237, 217, 127, 255);
            fleetTabPanel.interfaceObjects.Add(techTabButton);

            InterfacePanel tabPanelBack5 = new InterfacePanel();
            tabPanelBack5.Init("InitTutorial", "backPanel", content, GraphicsDevice, Sw, Sh, 0, .1, 1, .9, "MM\\MenuPanel3",
                fleetTabPanel, currentController);


            techScroll = new InterfaceScrollPanel();
            techScroll.arrowScale = .05f;
            techScroll.scrollItemHeight = .25f;
            techScroll.Init("Game", "rogueTechScroll", content, GraphicsDevice, Sw, Sh, 0, 0.1, 1, 0.9, "MM\\MenuPanel3", tabPanelBack5, currentController);
            techScroll.visible = true;
            techScroll.scrollItemHeight = .25f;
            techScroll.fillWithoutScrollBar = true;
            techScroll.hasCoverPanels = false;

            techTabButton.tabPanel = tabPanelBack5;

            fleetTabPanel.tabButtons.Add(techTabButton);

            tabPanelBack5.interfaceObjects.Add(techScroll);

            fleetTabPanel.interfaceObjects.Add(tabPanelBack5);


            // The tab host joins sidePanelTop only now, once all five buttons and five content
            // panels are in its lists.
            sidePanelTop.interfaceObjects.Add(fleetTabPanel);

            // Label and value pairs under the tab host, from y 0.8 down. The local labelPanel is
            // reassigned for each label. Each earlier panel is added to sidePanelTop before the
            // variable is reused, so it stays reachable through that list. The newline in the text
            // splits the label into two lines.
            InterfacePanel labelPanel = new InterfacePanel();
            labelPanel.Init(currentInterfaceName, "labelPanel", content, GraphicsDevice, Sw, Sh, 0.225, .8, .25, .2, "MM\\BlankPanel", sidePanelTop, currentController);
            labelPanel.hasText = true;
            labelPanel.fontType = 2;
            labelPanel.fontSize *= 1.0f;
            labelPanel.objectText = "   Turn\nCounter";
            labelPanel.textColor = new Color(150, 150, 150, 150);
            labelPanel.textCentered = true;
            labelPanel.textCenteredVert = true;

            sidePanelTop.interfaceObjects.Add(labelPanel);

            // Turn readout at the left of the bottom strip, kept in a field. No text is assigned
            // to it here.
            turnPanel = new InterfacePanel();
            turnPanel.Init(currentInterfaceName, "turnPanel", content, GraphicsDevice, Sw, Sh, 0, .8, .25, .15, "MM\\BlankPanel", sidePanelTop, currentController);
            turnPanel.hasText = true;
            turnPanel.fontType = 5;
            turnPanel.fontSize *= 0.9f;
            turnPanel.textColor = new Color(200, 200, 200);
            turnPanel.textCentered = true;
            turnPanel.textCenteredVert = true;
            sidePanelTop.interfaceObjects.Add(turnPanel);

            // Ore label colour: Color(64, 74, 90) * 1.5 scales every channel including alpha. That
            // gives (96, 111, 135), and alpha 255 × 1.5 is clamped back to 255.
            labelPanel = new InterfacePanel();
            labelPanel.Init(currentInterfaceName, "labelPanel", content, GraphicsDevice, Sw, Sh, .5, .8, .25, .1, "MM\\BlankPanel", sidePanelTop, currentController);
            labelPanel.hasText = true;
            labelPanel.fontSize *= 1.1f;
            labelPanel.objectText = "    Ore:";
            labelPanel.textColor = new Color(64, 74, 90) * 1.5f;
            labelPanel.textCentered = true;
            labelPanel.textCenteredVert = true;
            sidePanelTop.interfaceObjects.Add(labelPanel);

            // Ore readout from x 0.75 to 0.95, to the right of its label. No text is assigned to
            // it here.
            orePanel = new InterfacePanel();
            orePanel.Init(currentInterfaceName, "orePanel", content, GraphicsDevice, Sw, Sh, .75, .8, .2, .1, "MM\\BlankPanel", sidePanelTop, currentController);
            orePanel.hasText = true;
            orePanel.fontSize *= 1.1f;
            orePanel.textColor = new Color(200, 200, 200);
            orePanel.textCentered = true;
            orePanel.textCenteredVert = true;
            sidePanelTop.interfaceObjects.Add(orePanel);

            // Credits label on the next row (y 0.9, height 0.07). Its brown base colour is scaled
            // by 1.25 in the same way as the ore label's.
            labelPanel = new InterfacePanel();
            labelPanel.Init(currentInterfaceName, "labelPanel", content, GraphicsDevice, Sw, Sh, .5, .9, .25, .07, "MM\\BlankPanel", sidePanelTop, currentController);
            labelPanel.hasText = true;
            labelPanel.fontSize *= 1.1f;
            labelPanel.objectText = "Credits:";
            labelPanel.textColor = new Color(109, 81, 42) * 1.25f;
            labelPanel.textCentered = true;
            labelPanel.textCenteredVert = true;
            sidePanelTop.interfaceObjects.Add(labelPanel);

            creditsPanel = new InterfacePanel();
            creditsPanel.Init(currentInterfaceName, "creditsPanel", content, GraphicsDevice, Sw, Sh, .75, .9, .2, .07, "MM\\BlankPanel", sidePanelTop, currentController);
            creditsPanel.hasText = true;
            creditsPanel.fontSize *= 1.1f;
            creditsPanel.textColor = new Color(200, 200, 200);
            creditsPanel.textCentered = true;
            creditsPanel.textCenteredVert = true;
            sidePanelTop.interfaceObjects.Add(creditsPanel);

            // sidePanelTop, with the tab host and all readouts inside it, is appended to the root
            // list after blackBack1.
            interfaceObjects.Add(sidePanelTop);

            // Node info box under the side panel. A y of 0.61 with a height of 0.2626 ends at
            // 0.8726 of this interface's height. It is built with the name MapPanel and held only
            // in a local, while its title, description and visited line are fields.
            InterfacePanel nodeInfoPanel = new InterfacePanel();
            nodeInfoPanel.Init(currentInterfaceName, "MapPanel", content, GraphicsDevice, Sw, Sh, 0.746, 0.61, 0.239, 0.2626, "MM\\MenuPanel3", this, currentController);

            // Title band over the top tenth of the box. Its text is not set here.
            nodeInfoTitle = new InterfacePanel();
            nodeInfoTitle.Init(currentInterfaceName, "nodeInfoTitle", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.1, "MM\\MenuPanel3", nodeInfoPanel, currentController);
            nodeInfoTitle.hasText = true;
            nodeInfoTitle.fontSize *= 1.25f;
            nodeInfoTitle.textCentered = true;
            nodeInfoTitle.textCenteredVert = true;

            nodeInfoPanel.interfaceObjects.Add(nodeInfoTitle);


            // Description area from y 0.1 to 0.85, with autoFormat on and a repeated sample
            // sentence as its starting text. Unlike most panels above, fontSize is assigned
            // outright as 0.9 rather than scaled.
            nodeInfoRecon = new InterfaceScrollPanel();
            nodeInfoRecon.arrowScale = .05f;
            nodeInfoRecon.scrollItemHeight = .1f;
            nodeInfoRecon.Init(currentInterfaceName, "text", content, GraphicsDevice, Sw, Sh, 0, 0.1, 1, 0.75, "MM\\MenuPanel3", nodeInfoPanel, currentController);
            nodeInfoRecon.visible = true;
            nodeInfoRecon.scrollItemHeight = .1f;
            nodeInfoRecon.fillWithoutScrollBar = true;
            nodeInfoRecon.autoFormat = true;
            nodeInfoRecon.objectText = "test description test description test description test description test description test description test description test description";
            nodeInfoRecon.fontType = 2;
            nodeInfoRecon.fontSize = .9f;

            nodeInfoPanel.interfaceObjects.Add(nodeInfoRecon);

            // Bottom band of the box, from y 0.85 to 1.0, directly under the description area.
            nodeInfoVisited = new InterfacePanel();
            nodeInfoVisited.Init(currentInterfaceName, "nodeInfoVisited", content, GraphicsDevice, Sw, Sh, 0, 0.85, 1, 0.15, "MM\\MenuPanel3", nodeInfoPanel, currentController);
            nodeInfoVisited.hasText = true;
            nodeInfoVisited.objectText = "";
            nodeInfoVisited.fontType = 2;
            nodeInfoVisited.fontSize = .9f;
            nodeInfoVisited.textCentered = true;
            nodeInfoVisited.textCenteredVert = true;

            nodeInfoPanel.interfaceObjects.Add(nodeInfoVisited);


            interfaceObjects.Add(nodeInfoPanel);


            // The atlas is the central area, x 0.0335 to 0.6985 and y 0.105 to 0.895 of this
            // interface. Its list ends up holding, in order: a bordered dark overlay, a red strip,
            // the title bar, the armada warning, the map layers, the flagship, dialogue and battle
            // overlays, and a final border panel.
            InterfacePanel atlasPanelback = new InterfacePanel();
            atlasPanelback.Init(currentInterfaceName, "backPanel", content, GraphicsDevice, Sw, Sh, .0335, .105, .665, .79, "MM\\CampaignBack1", this, currentController);
            atlasPanelback.alpha = .75f;

            // First panel held by the local atlasPanelback2: a BlackBar over the whole atlas at
            // alpha 0.35, with borders 1% of screen width. usesBorders and borderPercentOfSW are
            // set before Init, as on the other bordered panels here. The same local is reassigned
            // at the end of the method, and this panel stays in the atlas list.
            InterfacePanel atlasPanelback2 = new InterfacePanel();
            atlasPanelback2.usesBorders = true;
            atlasPanelback2.borderPercentOfSW = 0.01f;
            atlasPanelback2.Init(currentInterfaceName, "backPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\BlackBar", atlasPanelback, currentController);
            atlasPanelback2.alpha = .35f;
            atlasPanelback.interfaceObjects.Add(atlasPanelback2);

            // Red strip over the top 11% of the atlas at alpha 0.4. The title bar added next
            // covers the top 10%, so the strip extends 1% below it.
            InterfacePanel atlasPanelback4 = new InterfacePanel();
            atlasPanelback4.Init(currentInterfaceName, "backPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.11, "Map\\white", atlasPanelback, currentController);
            atlasPanelback4.alpha = 0.4f;
            atlasPanelback4.objectColor = new Color(110, 12, 10);
            atlasPanelback.interfaceObjects.Add(atlasPanelback4);

            // Title bar across the top tenth of the atlas. It holds the Save and Load buttons in
            // its first two tenths.
            InterfacePanel titlePanel = new InterfacePanel();
            titlePanel.usesBorders = true;
            titlePanel.borderPercentOfSW = 0.01f;
            titlePanel.Init(currentInterfaceName, "titlePanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.1, "MM\\BlackBar", atlasPanelback, currentController);
            titlePanel.alpha = .5f;
            // The title text depends on currentZone. Zones up to 2 read Frontier Zone n with n =
            // zone + 1, zones 3 and 4 read Corporate Zone n with n = zone − 2, and anything higher
            // reads Imperial Zone. Zone 0 gives Frontier Zone 1, zone 2 gives Frontier Zone 3,
            // zone 3 gives Corporate Zone 1 and zone 4 gives Corporate Zone 2. Any negative zone
            // also takes the first branch.
            if (controller.controllerGame.campaignData.currentZone <= 2)
            {
                titlePanel.objectText = "Frontier Zone " + (controller.controllerGame.campaignData.currentZone + 1).ToString();
            }

            else if (controller.controllerGame.campaignData.currentZone <= 4)
            {
                titlePanel.objectText = "Corporate Zone " + (controller.controllerGame.campaignData.currentZone - 2).ToString();
            }

            else 
            {
                // This branch appends no number, so every zone above 4 shows the same title.
                titlePanel.objectText = "Imperial Zone ";
            }
            titlePanel.hasText = true;
            titlePanel.textCentered = true;
            titlePanel.textCenteredVert = true;
            titlePanel.fontSize *= 0.66f;
            titlePanel.fontType = 5;
            titlePanel.textColor = new Color(200, 200, 200, 200);

            // Dark panel at alpha 0.4 over the left tenth of the title bar, the same cell the Save
            // button occupies.
            InterfacePanel titlePanel2 = new InterfacePanel();
            titlePanel2.Init(currentInterfaceName, "backPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 0.1, 1, "Map\\black", titlePanel, currentController);
            titlePanel2.alpha = 0.4f;
            titlePanel2.objectColor = new Color(0, 0, 0);
            titlePanel.interfaceObjects.Add(titlePanel2);

            // Save and Load each take a tenth of the title bar's width, at x 0 and x 0.1, full
            // height. Neither is stored in a field; both are reachable only through titlePanel's
            // list.
            InterfaceButton saveGameButton = new InterfaceButton();
            saveGameButton.Init(currentInterfaceName, "SaveGame", content, GraphicsDevice, Sw, Sh, 0, 0, 0.1, 1, "MM\\BlankButtonUp", 
                titlePanel, currentController);
            saveGameButton.InitButton("MM\\BlankButtonDown", content);
            saveGameButton.visible = true;
            saveGameButton.fullscreen = false;
            saveGameButton.hasText = true;
            saveGameButton.fontSize *= 1.66f;
            saveGameButton.textCentered = true;
            saveGameButton.textCenteredVert = true;
            saveGameButton.objectText = "Save";
            titlePanel.interfaceObjects.Add(saveGameButton);

            InterfaceButton loadGameButton = new InterfaceButton();
            loadGameButton.Init(currentInterfaceName, "LoadGame", content, GraphicsDevice, Sw, Sh, 0.1, 0, 0.1, 1, "MM\\BlankButtonUp",
                titlePanel, currentController);
            loadGameButton.InitButton("MM\\BlankButtonDown", content);
            loadGameButton.visible = true;
            loadGameButton.fullscreen = false;
            loadGameButton.hasText = true;
            loadGameButton.fontSize *= 1.66f;
            loadGameButton.textCentered = true;
            loadGameButton.textCenteredVert = true;
            loadGameButton.objectText = "Load";
            titlePanel.interfaceObjects.Add(loadGameButton);

            atlasPanelback.interfaceObjects.Add(titlePanel);

            // Red warning text just under the title strip at y 0.11. It is kept in a field and
            // starts hidden.
            armadaWarningText = new InterfacePanel();
            armadaWarningText.Init(currentInterfaceName, "armadaWarningText", content, GraphicsDevice, Sw, Sh, 0.025, 0.11, 0.3, 0.1, "MM\\BlankPanel", atlasPanelback, currentController);
            armadaWarningText.objectText = "Imperial Armada Detected!";
            armadaWarningText.hasText = true;
            armadaWarningText.textCentered = false;
            armadaWarningText.textCenteredVert = true;
            armadaWarningText.fontSize *= 1.8f;
            armadaWarningText.fontType = 1;
            armadaWarningText.textColor = new Color(255, 64, 64, 255);
            armadaWarningText.visible = false;
            atlasPanelback.interfaceObjects.Add(armadaWarningText);

            // Faint red strip (alpha 0.1) over the same top 11% as the earlier red strip. Unlike
            // the warning text, it is not hidden.
            InterfacePanel armadaWarningPanel = new InterfacePanel();
            armadaWarningPanel.Init(currentInterfaceName, "backPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.11, "Map\\white", atlasPanelback, currentController);
            armadaWarningPanel.alpha = .1f;
            armadaWarningPanel.objectColor = new Color(110, 12, 10);
            atlasPanelback.interfaceObjects.Add(armadaWarningPanel);


            // Five toggle panels share the map area: the full atlas width from y 0.1 down. They
            // are two line layers, the empire fleets layer, the empire fleets warning layer and
            // mapPanel. They are appended in that order, with the four armada circles between the
            // line layers and the fleet layers.
            mapLinesPanel = new InterfaceTogglePanel();
            mapLinesPanel.usesBorders = true;
            mapLinesPanel.borderPercentOfSW = 0.01f;
            mapLinesPanel.Init(currentInterfaceName, "mapLinesPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.1, 1.0, 0.9, "MM\\BlankPanel", atlasPanelback, currentController);
            atlasPanelback.interfaceObjects.Add(mapLinesPanel);

            mapLinesPanel2 = new InterfaceTogglePanel();
            mapLinesPanel2.usesBorders = true;
            mapLinesPanel2.borderPercentOfSW = 0.01f;
            mapLinesPanel2.Init(currentInterfaceName, "mapLinesPanel2", content, GraphicsDevice, Sw, Sh, 0.0, 0.1, 1.0, 0.9, "MM\\BlankPanel", atlasPanelback, currentController);
            atlasPanelback.interfaceObjects.Add(mapLinesPanel2);


            // The armada circles are created with zero offset and zero size, so they have no
            // extent as built, and they start hidden. On this circle and the next, Color.Red is
            // immediately replaced by (255, 64, 64), so only that colour remains.
            empireArmadaCircleInner = new InterfacePanel();
            empireArmadaCircleInner.Init(currentInterfaceName, "armadaCircleInner", content, GraphicsDevice, Sw, Sh, 0, 0, 0, 0, "MM\\ArmadaCircle1", 
                atlasPanelback, currentController);
            empireArmadaCircleInner.objectColor = Color.Red;
            empireArmadaCircleInner.objectColor = new Color(255,64,64);
            empireArmadaCircleInner.alpha = 0.5f;
            empireArmadaCircleInner.visible = false;

            atlasPanelback.interfaceObjects.Add(empireArmadaCircleInner);

            empireArmadaCircleOuter = new InterfacePanel();
            empireArmadaCircleOuter.Init(currentInterfaceName, "armadaCircleOuter", content, GraphicsDevice, Sw, Sh, 0, 0, 0, 0, "MM\\ArmadaCircle1", atlasPanelback, currentController);
            empireArmadaCircleOuter.objectColor = Color.Red;
            empireArmadaCircleOuter.objectColor = new Color(255, 64, 64);
            empireArmadaCircleOuter.alpha = 0.25f;
            empireArmadaCircleOuter.visible = false;

            atlasPanelback.interfaceObjects.Add(empireArmadaCircleOuter);


            // The second pair of circles keeps pure red at alpha 0.45, where the first pair uses
            // 0.5 and 0.25.
            empireArmadaCircleOuter2 = new InterfacePanel();
            empireArmadaCircleOuter2.Init(currentInterfaceName, "armadaCircleOuter2", content, GraphicsDevice, Sw, Sh, 0, 0, 0, 0, "MM\\ArmadaCircle1", atlasPanelback, currentController);
            empireArmadaCircleOuter2.objectColor = Color.Red;
            empireArmadaCircleOuter2.alpha = 0.45f;
            empireArmadaCircleOuter2.visible = false;

            atlasPanelback.interfaceObjects.Add(empireArmadaCircleOuter2);

            empireArmadaCircleInner2 = new InterfacePanel();
            empireArmadaCircleInner2.Init(currentInterfaceName, "armadaCircleInner2", content, GraphicsDevice, Sw, Sh, 0, 0, 0, 0, "MM\\ArmadaCircle1", atlasPanelback, currentController);
            empireArmadaCircleInner2.objectColor = Color.Red;
            empireArmadaCircleInner2.alpha = 0.45f;
            empireArmadaCircleInner2.visible = false;

            atlasPanelback.interfaceObjects.Add(empireArmadaCircleInner2);

            empireFleetsPanel = new InterfaceTogglePanel();
            empireFleetsPanel.usesBorders = true;
            empireFleetsPanel.borderPercentOfSW = 0.01f;
            empireFleetsPanel.Init(currentInterfaceName, "empireFleetsPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.1, 1.0, 0.9, "MM\\BlankPanel", atlasPanelback, currentController);
            atlasPanelback.interfaceObjects.Add(empireFleetsPanel);

            empireFleetsWarningPanel = new InterfaceTogglePanel();
            empireFleetsWarningPanel.usesBorders = true;
            empireFleetsWarningPanel.borderPercentOfSW = 0.01f;
            empireFleetsWarningPanel.Init(currentInterfaceName, "empireFleetsWarningPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.1, 1.0, 0.9, "MM\\BlankPanel", atlasPanelback, currentController);
            atlasPanelback.interfaceObjects.Add(empireFleetsWarningPanel);

            // mapPanel carries the trail panel and the fleet markers. Its children are added
            // before mapPanel itself joins the atlas.
            mapPanel = new InterfaceTogglePanel();
            mapPanel.usesBorders = true;
            mapPanel.borderPercentOfSW = 0.01f;
            mapPanel.Init(currentInterfaceName, "mapPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.1, 1.0, 0.9, "MM\\BlankPanel", atlasPanelback, currentController);

            // Trail panel covering the whole map layer; it is the layer's first child.
            trailPanel = new InterfacePanel();
            trailPanel.Init(currentInterfaceName, "trailPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\BlankPanel", mapPanel, currentController);
            mapPanel.interfaceObjects.Add(trailPanel);

            // Marker size is mapNodeDimensions scaled by fleetNodeScale on both axes, used as
            // fractions of mapPanel's size. Both axes use the same scale, so the marker keeps the
            // node's proportions. Its zero offset places it at the map layer's top-left corner as
            // built.
            fleetMarker = new InterfacePanel();
            fleetMarker.Init(currentInterfaceName, "fleetMarker", content, GraphicsDevice, Sw, Sh, 0, 0, mapNodeDimensions.X * fleetNodeScale, 
                mapNodeDimensions.Y * fleetNodeScale, "MM\\NodeFleetMarker", mapPanel, currentController);

            fleetMarker.objectColor = Color.Lime;

            mapPanel.interfaceObjects.Add(fleetMarker);

            // The allied marker uses its own scale, alliedFleetNodeScale, and is yellow instead of
            // lime.
            alliedFleetMarker = new InterfacePanel();
            alliedFleetMarker.Init(currentInterfaceName, "alliedFleetMarker", content, GraphicsDevice, Sw, Sh, 0, 0, mapNodeDimensions.X * alliedFleetNodeScale, 
                mapNodeDimensions.Y * alliedFleetNodeScale, "MM\\NodeFleetMarker", mapPanel, currentController);

            alliedFleetMarker.objectColor = Color.Yellow;

            mapPanel.interfaceObjects.Add(alliedFleetMarker);


            // The pulse has the same size and colour as the fleet marker but uses the NodeMarkerUp
            // image. It is added after both markers.
            fleetPulse = new InterfacePanel();
            fleetPulse.Init(currentInterfaceName, "fleetPulse", content, GraphicsDevice, Sw, Sh, 0, 0, mapNodeDimensions.X * fleetNodeScale, 
                mapNodeDimensions.Y * fleetNodeScale, "MM\\NodeMarkerUp", mapPanel, currentController);
            fleetPulse.objectColor = Color.Lime;

            mapPanel.interfaceObjects.Add(fleetPulse);

            atlasPanelback.interfaceObjects.Add(mapPanel);

            //panel for viewing flagship
            flagshipPanel = new InterfaceFlagshipPanel();
            // The flagship panel and the node dialogue share one rectangle: x 0.05 to 0.95 and y
            // 0.11 to 0.99 of the atlas, just below the title strip. Both start hidden.
            flagshipPanel.Init(currentInterfaceName, "flagshipPanel", content, GraphicsDevice, Sw, Sh, 0.05, 0.11, 0.9, 0.88, "MM\\MenuPanel2Dark", 
                atlasPanelback, currentController);
            flagshipPanel.visible = false;

            atlasPanelback.interfaceObjects.Add(flagshipPanel);

            // The node dialogue holds a backdrop, a title, a Faction Info button, one shared
            // content rectangle and an options list.
            nodeDialoguePanel = new InterfacePanel();
            nodeDialoguePanel.Init(currentInterfaceName, "nodeDialoguePanel", content, GraphicsDevice, Sw, Sh, 0.05, 0.11, 0.9, 0.88, "MM\\MenuPanel2Dark", 
                atlasPanelback, currentController);
            nodeDialoguePanel.visible = false;

            // Backdrop covering the dialogue, with border folder B2W and an orange-red tint at
            // alpha 0.75. It is the first child, before the title and the content.
            InterfacePanel nodeDialoguePanel2 = new InterfacePanel();
            nodeDialoguePanel2.usesBorders = true;
            nodeDialoguePanel2.borderPercentOfSW = 0.02f;
            nodeDialoguePanel2.borderFolder = "B2W";
            nodeDialoguePanel2.Init("Game", "nodeDialoguePanel2", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel2Dark", nodeDialoguePanel, currentController);
            nodeDialoguePanel2.visible = true;
            nodeDialoguePanel2.alpha = 0.75f;
            nodeDialoguePanel2.objectColor = new Color(200, 64, 0);

            nodeDialoguePanel.interfaceObjects.Add(nodeDialoguePanel2);


            dialogueTitle = new InterfacePanel();
            dialogueTitle.Init("Game", "dialogueTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.025, 0.9, 0.06, "MM\\BlankPanel", nodeDialoguePanel, currentController);
            dialogueTitle.visible = true;
            dialogueTitle.hasText = true;
            dialogueTitle.objectText = "Title";
            dialogueTitle.textCentered = true;
            dialogueTitle.textCenteredVert = true;
            dialogueTitle.fontSize = 2.0f;
            dialogueTitle.textColor = new Color(237, 217, 127, 255);

            nodeDialoguePanel.interfaceObjects.Add(dialogueTitle);

            // The Faction Info button spans x 0.04 to 0.265 and y 0.03 to 0.09. That lies inside
            // the band the title covers (y 0.025 to 0.085), so the button shares the top strip
            // with the centred title text.
            dialogueFactionInfo = new InterfaceButton();
            dialogueFactionInfo.Init("Game", "dialogueFactionInfo", content, GraphicsDevice, Sw, Sh, 0.04, 0.03, 0.225, 0.06, "MM\\BlankWideButtonUp", nodeDialoguePanel, currentController);
            dialogueFactionInfo.InitButton("MM\\BlankWideButtonDown", content);
            dialogueFactionInfo.visible = true;
            dialogueFactionInfo.hasText = true;
            dialogueFactionInfo.objectText = "Faction Info";
            dialogueFactionInfo.textCentered = true;
            dialogueFactionInfo.textCenteredVert = true;
            dialogueFactionInfo.fontSize = 1.5f;
            dialogueFactionInfo.textColor = new Color(237, 217, 127, 255);

            nodeDialoguePanel.interfaceObjects.Add(dialogueFactionInfo);


            // Message area spanning x 0.04 to 0.96 and y 0.1 to 0.65. The two ship stores, the
            // repair store and the battle results are built on exactly this rectangle, so five
            // widgets overlap here. This method sets visible only on the message and leaves the
            // others' visibility as their Init sets it.
            dialogueMessage = new InterfaceScrollPanel();
            dialogueMessage.usesBorders = true;
            dialogueMessage.borderPercentOfSW = 0.0075f;
            dialogueMessage.hasCoverPanels = true;
            dialogueMessage.coverPanelHeightMultiplier = 0.75f;
            dialogueMessage.arrowScale = 0.05f;
            dialogueMessage.scrollItemHeight = 0.1f;
            dialogueMessage.Init("Game", "text", content, GraphicsDevice, Sw, Sh, 0.04, 0.1, 0.92, 0.55, "MM\\BlankPanel", nodeDialoguePanel, currentController);
            dialogueMessage.visible = true;
            dialogueMessage.scrollItemHeight = 0.1f;
            dialogueMessage.fillWithoutScrollBar = true;
            dialogueMessage.autoFormat = true;
            dialogueMessage.objectText = "test description test description test description test description test description test description test description test description";
            dialogueMessage.fontType = 2;
            dialogueMessage.fontSize = .9f;
            dialogueMessage.textColor = new Color(200, 200, 200);

            nodeDialoguePanel.interfaceObjects.Add(dialogueMessage);

            // First ship store, borderless, on the message rectangle. Like the other content
            // widgets, it uses the Game interface name rather than currentInterfaceName.
            shipStore = new InterfaceShipStore1();
            shipStore.usesBorders = false;
            shipStore.borderPercentOfSW = 0.0075f;
            shipStore.Init("Game", "shipStore", content, GraphicsDevice, Sw, Sh, 0.04, 0.1, 0.92, 0.55, "MM\\BlankPanel", nodeDialoguePanel, currentController);

            nodeDialoguePanel.interfaceObjects.Add(shipStore);

            shipStore2 = new InterfaceShipStore2();
            shipStore2.usesBorders = false;
            shipStore2.borderPercentOfSW = 0.0075f;
            shipStore2.Init("Game", "shipStore2", content, GraphicsDevice, Sw, Sh, 0.04, 0.1, 0.92, 0.55, "MM\\BlankPanel", nodeDialoguePanel, currentController);

            nodeDialoguePanel.interfaceObjects.Add(shipStore2);
            
            // The repair store and battle results turn borders on at 0.0075 of screen width,
            // matching the message area. Both ship stores have usesBorders false.
            repairStore = new InterfaceRepairStore1();
            repairStore.usesBorders = true;
            repairStore.borderPercentOfSW = 0.0075f;
            repairStore.Init("Game", "repairStore", content, GraphicsDevice, Sw, Sh, 0.04, 0.1, 0.92, 0.55, "MM\\BlankPanel", nodeDialoguePanel, currentController);

            nodeDialoguePanel.interfaceObjects.Add(repairStore);

            battleResults = new InterfaceBattleResults();
            battleResults.usesBorders = true;
            battleResults.borderPercentOfSW = 0.0075f;
            battleResults.Init("Game", "battleResults", content, GraphicsDevice, Sw, Sh, 0.04, 0.1, 0.92, 0.55, "MM\\BlankPanel", nodeDialoguePanel, currentController);

            nodeDialoguePanel.interfaceObjects.Add(battleResults);

            // Options list below the content, from y 0.7 to 0.95, with a smaller arrow scale
            // (0.04). Its item height of 0.333 is assigned before and after Init like the other
            // lists.
            dialogueOptions = new InterfaceScrollPanel();
            dialogueOptions.usesBorders = true;
            dialogueOptions.borderPercentOfSW = 0.0075f;
            dialogueOptions.arrowScale = 0.04f;
            dialogueOptions.scrollItemHeight = 0.333f;
            dialogueOptions.Init("Game", "dialogueOptions", content, GraphicsDevice, Sw, Sh, 0.04, 0.7, 0.92, 0.25, "MM\\BlankPanel", nodeDialoguePanel, currentController);
            dialogueOptions.visible = true;
            dialogueOptions.scrollItemHeight = 0.333f;
            dialogueOptions.fillWithoutScrollBar = true;

            nodeDialoguePanel.interfaceObjects.Add(dialogueOptions);


            // The node dialogue joins the atlas right after the flagship panel.
            atlasPanelback.interfaceObjects.Add(nodeDialoguePanel);

            // The quest dialogue is narrower than the node dialogue, x 0.15 to 0.85, with the same
            // vertical span. It has no Faction Info button and no store widgets, only a backdrop,
            // title, message and options.
            questDialoguePanel = new InterfacePanel();
            questDialoguePanel.Init(currentInterfaceName, "questDialoguePanel", content, GraphicsDevice, Sw, Sh, 0.15, 0.11, 0.7, 0.88, "MM\\MenuPanel2Dark",
                atlasPanelback, currentController);
            questDialoguePanel.visible = false;

            // Backdrop with border folder B2. No tint is set, so it keeps its image colour at
            // alpha 0.75.
            InterfacePanel questDialoguePanel2 = new InterfacePanel();
            questDialoguePanel2.usesBorders = true;
            questDialoguePanel2.borderPercentOfSW = 0.02f;
            questDialoguePanel2.borderFolder = "B2";
            questDialoguePanel2.Init("Game", "questDialoguePanel2", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel2Dark", questDialoguePanel, currentController);
            questDialoguePanel2.visible = true;
            questDialoguePanel2.alpha = 0.75f;

            questDialoguePanel.interfaceObjects.Add(questDialoguePanel2);


            questDialogueTitle = new InterfacePanel();
            questDialogueTitle.Init("Game", "questDialogueTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.025, 0.9, 0.06, "MM\\BlankPanel", questDialoguePanel, currentController);
            questDialogueTitle.visible = true;
            questDialogueTitle.hasText = true;
            questDialogueTitle.objectText = "Title";
            questDialogueTitle.textCentered = true;
            questDialogueTitle.textCenteredVert = true;
            questDialogueTitle.fontSize = 2.0f;
            questDialogueTitle.textColor = new Color(237, 217, 127, 255);

            questDialoguePanel.interfaceObjects.Add(questDialogueTitle);


            // The message and options use the same rectangles as in the node dialogue (y 0.1 to
            // 0.65 and 0.7 to 0.95), here relative to the narrower quest panel.
            questDialogueMessage = new InterfaceScrollPanel();
            questDialogueMessage.arrowScale = 0.05f;
            questDialogueMessage.scrollItemHeight = 0.1f;
            questDialogueMessage.usesBorders = true;
            questDialogueMessage.borderPercentOfSW = 0.0075f;
            questDialogueMessage.hasCoverPanels = true;
            questDialogueMessage.coverPanelHeightMultiplier = 0.75f;
            questDialogueMessage.Init("Game", "text", content, GraphicsDevice, Sw, Sh, 0.04, 0.1, 0.92, 0.55, "MM\\BlankPanel", questDialoguePanel, currentController);
            questDialogueMessage.visible = true;
            questDialogueMessage.scrollItemHeight = 0.1f;
            questDialogueMessage.fillWithoutScrollBar = true;
            questDialogueMessage.autoFormat = true;
            questDialogueMessage.objectText = "test description test description test description test description test description test description test description test description";
            questDialogueMessage.fontType = 2;
            questDialogueMessage.fontSize = .9f;
            questDialogueMessage.textColor = new Color(200, 200, 200);

            questDialoguePanel.interfaceObjects.Add(questDialogueMessage);


            questDialogueOptions = new InterfaceScrollPanel();
            questDialogueOptions.arrowScale = 0.04f;
            questDialogueOptions.scrollItemHeight = 0.333f;
            questDialogueOptions.usesBorders = true;
            questDialogueOptions.borderPercentOfSW = 0.0075f;
            questDialogueOptions.Init("Game", "questDialogueOptions", content, GraphicsDevice, Sw, Sh, 0.04, 0.7, 0.92, 0.25, "MM\\BlankPanel", questDialoguePanel, currentController);
            questDialogueOptions.visible = true;
            questDialogueOptions.scrollItemHeight = 0.333f;
            questDialogueOptions.fillWithoutScrollBar = true;

            questDialoguePanel.interfaceObjects.Add(questDialogueOptions);

            atlasPanelback.interfaceObjects.Add(questDialoguePanel);

            // Faction info dialogue, x 0.15 to 0.85 and y 0.125 to 0.975 of the atlas, hidden at
            // start. Its message fills almost the whole panel under a bordered title bar that
            // carries the close button.
            factionInfoDialoguePanel = new InterfacePanel();
            factionInfoDialoguePanel.Init(currentInterfaceName, "factionInfoDialoguePanel", content, GraphicsDevice, Sw, Sh, 0.15, 0.125, 0.7, 0.85, "MM\\MenuPanel2Dark",
                atlasPanelback, currentController);
            factionInfoDialoguePanel.visible = false;

            InterfacePanel factionInfoDialoguePanel2 = new InterfacePanel();
            factionInfoDialoguePanel2.usesBorders = true;
            factionInfoDialoguePanel2.borderPercentOfSW = 0.02f;
            factionInfoDialoguePanel2.borderFolder = "B2";
            factionInfoDialoguePanel2.Init("Game", "factionInfoDialoguePanel2", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel2Dark", factionInfoDialoguePanel, currentController);
            factionInfoDialoguePanel2.visible = true;
            factionInfoDialoguePanel2.alpha = 0.75f;

            factionInfoDialoguePanel.interfaceObjects.Add(factionInfoDialoguePanel2);


            // The title bar takes the top tenth with its own B2 border. The close button is a
            // child of this bar, not of the dialogue.
            factionInfoDialogueTitle = new InterfacePanel();
            factionInfoDialogueTitle.usesBorders = true;
            factionInfoDialogueTitle.borderPercentOfSW = 0.01f;
            factionInfoDialogueTitle.borderFolder = "B2";
            factionInfoDialogueTitle.Init("Game", "factionInfoDialogueTitle", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.1, "MM\\BlankPanel", factionInfoDialoguePanel, currentController);
            factionInfoDialogueTitle.visible = true;
            factionInfoDialogueTitle.hasText = true;
            factionInfoDialogueTitle.objectText = "Title";
            factionInfoDialogueTitle.textCentered = true;
            factionInfoDialogueTitle.textCenteredVert = true;
            factionInfoDialogueTitle.fontSize = 2.0f;
            factionInfoDialogueTitle.textColor = new Color(237, 217, 127, 255);

            factionInfoDialoguePanel.interfaceObjects.Add(factionInfoDialogueTitle);

            // Close button in the right tenth of the title bar (x 0.9, width 0.1, full height).
            // Its down image is BlankPanel. With hasSeparateDownAlpha and hasSeparateDownTextColor
            // on, downAlpha 1.0 and white buttonTextColor are the down-state values, against alpha
            // 0.8 and gray text otherwise.
            InterfaceButton factionInfoCloseButton = new InterfaceButton();
            factionInfoCloseButton.usesBorders = true;
            factionInfoCloseButton.borderPercentOfSW = 0.01f;
            factionInfoCloseButton.borderFolder = "B2";
            factionInfoCloseButton.Init(currentInterfaceName, "factionInfoCloseButton", content, GraphicsDevice, Sw, Sh, .9, 0, 0.1, 1, "IB\\ButtonSquareUp", factionInfoDialogueTitle, currentController);
            factionInfoCloseButton.InitButton("MM\\BlankPanel", content);
            factionInfoCloseButton.visible = true;
            factionInfoCloseButton.hasText = true;
            factionInfoCloseButton.objectText = "X";
            factionInfoCloseButton.textCentered = true;
            factionInfoCloseButton.textCenteredVert = true;
            factionInfoCloseButton.fontType = 2;
            factionInfoCloseButton.fontSize = 1.75f;
            factionInfoCloseButton.alpha = 0.8f;
            factionInfoCloseButton.hasSeparateDownAlpha = true;
            factionInfoCloseButton.downAlpha = 1.0f;
            factionInfoCloseButton.hasSeparateDownTextColor = true;
            factionInfoCloseButton.buttonTextColor = new Color(255, 255, 255, 255);
            factionInfoCloseButton.textColor = new Color(150, 150, 150, 255);
            factionInfoDialogueTitle.interfaceObjects.Add(factionInfoCloseButton);

            // mouseOverInfo2 is a red WhiteBar inset 5% on each side of the button (offset 0.05,
            // size 0.9). It is visible and goes into the button's own list. The strength buttons'
            // mouseOverInfo panels, by contrast, go into the row that holds those buttons.
            factionInfoCloseButton.mouseOverInfo2 = new InterfacePanel();
            factionInfoCloseButton.mouseOverInfo2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.05, 0.9, 0.9, "MM\\WhiteBar", factionInfoCloseButton, currentController);
            factionInfoCloseButton.mouseOverInfo2.visible = true;
            factionInfoCloseButton.mouseOverInfo2.objectColor = new Color(0.6f, 0.1f, 0.1f);
            factionInfoCloseButton.mouseOverInfo2.alpha = 0.75f;


            factionInfoCloseButton.interfaceObjects.Add(factionInfoCloseButton.mouseOverInfo2);


            // The message fills x 0.005 to 0.995 and y 0.1 to 0.99. Its item height of 0.05 is
            // half that of the other dialogue messages. Besides objectText, it is given an
            // imageObjectText value.
            factionInfoDialogueMessage = new InterfaceScrollPanel();
            factionInfoDialogueMessage.arrowScale = 0.05f;
            factionInfoDialogueMessage.scrollItemHeight = 0.05f;
            factionInfoDialogueMessage.usesBorders = true;
            factionInfoDialogueMessage.borderPercentOfSW = 0.0075f;
            factionInfoDialogueMessage.hasCoverPanels = true;
            factionInfoDialogueMessage.coverPanelHeightMultiplier = 0.75f;
            factionInfoDialogueMessage.Init("Game", "text", content, GraphicsDevice, Sw, Sh, 0.005, 0.1, 0.99, 0.89, "MM\\BlankPanel", factionInfoDialoguePanel, currentController);
            factionInfoDialogueMessage.visible = true;
            factionInfoDialogueMessage.scrollItemHeight = 0.05f;
            factionInfoDialogueMessage.fillWithoutScrollBar = true;
            factionInfoDialogueMessage.autoFormat = true;
            factionInfoDialogueMessage.objectText = "test description test description test description test description test description test description test description test descriptiontest description test description test description test description test description test description test description test description";
            factionInfoDialogueMessage.imageObjectText = "[image][6.5][9.5][Union1][b][L][.025]\n ";
            factionInfoDialogueMessage.fontType = 2;
            factionInfoDialogueMessage.fontSize = .9f;
            factionInfoDialogueMessage.textColor = new Color(200, 200, 200);

            factionInfoDialoguePanel.interfaceObjects.Add(factionInfoDialogueMessage);

            atlasPanelback.interfaceObjects.Add(factionInfoDialoguePanel);

            // Battle screen covering the atlas below the title strip (y 0.11 to 1.0), hidden at
            // start. Player forces are on the left (x 0.069 to 0.392) and enemy forces on the
            // right (x 0.608 to 0.939). A centre column from x 0.439 to 0.562 holds the bars and
            // the Battle and Continue buttons.
            battlePanel = new InterfacePanel();
            battlePanel.Init(currentInterfaceName, "battlePanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.11, 1, 0.89, "MM\\BlackBar", atlasPanelback, currentController);
            battlePanel.visible = false;



            // Column titles span y 0.061 to 0.161, as red-tinted WhiteBars at alpha 0.75. The
            // fleet lists start exactly where the titles end.
            leftPlayerTitle = new InterfacePanel();
            leftPlayerTitle.Init("Game", "leftPlayer", content, GraphicsDevice, Sw, Sh, 0.069, 0.061, 0.323, 0.1, "MM\\WhiteBar", battlePanel, currentController);
            leftPlayerTitle.visible = true;
            leftPlayerTitle.objectText = "Player Forces";
            leftPlayerTitle.hasText = true;
            leftPlayerTitle.textCentered = true;
            leftPlayerTitle.textCenteredVert = true;
            leftPlayerTitle.fontSize = 1.5f;
            leftPlayerTitle.textColor = new Color(200, 200, 200);
            leftPlayerTitle.objectColor = new Color(110, 12, 10);
            leftPlayerTitle.alpha = 0.75f;
            battlePanel.interfaceObjects.Add(leftPlayerTitle);

            rightPlayerTitle = new InterfacePanel();
            rightPlayerTitle.Init("Game", "rightPlayer", content, GraphicsDevice, Sw, Sh, 0.608, 0.061, 0.331, 0.1, "MM\\WhiteBar", battlePanel, currentController);
            rightPlayerTitle.visible = true;
            rightPlayerTitle.objectText = "Enemy Forces";
            rightPlayerTitle.hasText = true;
            rightPlayerTitle.textCentered = true;
            rightPlayerTitle.textCenteredVert = true;
            rightPlayerTitle.fontSize = 1.5f;
            rightPlayerTitle.textColor = new Color(200, 200, 200);
            rightPlayerTitle.objectColor = new Color(110, 12, 10);
            rightPlayerTitle.alpha = 0.75f;
            battlePanel.interfaceObjects.Add(rightPlayerTitle);

            // The left list runs from y 0.161 to 0.838, where the strengths row begins. Unlike the
            // earlier lists, fillWithoutScrollBar is set before Init and scrollItemHeight only
            // once. Several battle widgets pass controller where others pass currentController.
            leftCampaignFleetList = new InterfaceScrollPanel();
            leftCampaignFleetList.arrowScale = .075f;
            leftCampaignFleetList.scrollBarAlpha = 0.75f;
            leftCampaignFleetList.scrollItemHeight = .05f;
            leftCampaignFleetList.fillWithoutScrollBar = true;
            leftCampaignFleetList.Init("Game", "leftCampaignFleetList", content, GraphicsDevice, Sw, Sh, 0.069, 0.161, 0.323, 0.677, "MM\\BlankPanel", battlePanel, controller);
            
            battlePanel.interfaceObjects.Add(leftCampaignFleetList);

            // The left list's mouse-over container is created and linked here, through
            // specialMouseoverPanel. It is initialised near the end of the method, sized to fill
            // the list.
            fleetLeftScrollMouseOverContainer = new InterfacePanel();
            leftCampaignFleetList.specialMouseoverPanel = fleetLeftScrollMouseOverContainer;

            //temp limit panels for each colummn
            leftUnitLimitPanel = new InterfacePanel();
            leftUnitLimitPanel.usesBorders = true;
            leftUnitLimitPanel.borderPercentOfSW = 0.005f;
            // Overlay on the lower quarter of the fleet list. Its y is 0.838 − 0.25 = 0.588 and
            // its height is 0.25, so it ends at 0.838, flush with the top of the strengths row.
            // leftUnitLimitPanel2 is built on the same rectangle. The two differ in their bottom
            // caption and in which field holds their count text.
            leftUnitLimitPanel.Init("Game", "leftUnitLimitPanel", content, GraphicsDevice, Sw, Sh, 0.069, 0.838 - 0.25, 0.323, 0.25, "MM\\BlankPanel", battlePanel, controller);

            // The local leftLimitPanelBack is reused for each child. Every panel is added to the
            // overlay before the variable is reassigned, so none is lost. This first one is a red
            // backdrop at alpha 0.75 over the whole overlay.
            InterfacePanel leftLimitPanelBack = new InterfacePanel();
            leftLimitPanelBack.Init("Game", "tempCover", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\WhiteBar", leftUnitLimitPanel, controller);
            leftLimitPanelBack.objectColor = new Color(110, 12, 10);
            leftLimitPanelBack.alpha = 0.75f;
            leftUnitLimitPanel.interfaceObjects.Add(leftLimitPanelBack);

            // Two text lines in overlapping boxes. The first spans the top quarter and the second
            // the top 55%, both with vertically centred text. Their centres fall at 0.125 and
            // 0.275 of the overlay height.
            leftLimitPanelBack = new InterfacePanel();
            leftLimitPanelBack.Init("Game", "tempCover", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.25, "MM\\BlankPanel", leftUnitLimitPanel, controller);
            leftLimitPanelBack.objectText = "Choose units from above";
            leftLimitPanelBack.hasText = true;
            leftLimitPanelBack.textCentered = true;
            leftLimitPanelBack.textCenteredVert = true;
            leftLimitPanelBack.fontSize = 1.2f;
            leftLimitPanelBack.textColor = new Color(200, 200, 200);
            leftUnitLimitPanel.interfaceObjects.Add(leftLimitPanelBack);

            leftLimitPanelBack = new InterfacePanel();
            leftLimitPanelBack.Init("Game", "tempCover", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.55, "MM\\BlankPanel", leftUnitLimitPanel, controller);
            leftLimitPanelBack.objectText = "for the current Battle";
            leftLimitPanelBack.hasText = true;
            leftLimitPanelBack.textCentered = true;
            leftLimitPanelBack.textCenteredVert = true;
            leftLimitPanelBack.fontSize = 1.2f;
            leftLimitPanelBack.textColor = new Color(200, 200, 200);
            leftUnitLimitPanel.interfaceObjects.Add(leftLimitPanelBack);

            // Count text from y 0.5 to 0.6, starting at 0 / 5 and kept in a field.
            unitLimitPanelText = new InterfacePanel();
            unitLimitPanelText.Init("Game", "tempCover", content, GraphicsDevice, Sw, Sh, 0, 0.5, 1, 0.1, "MM\\BlankPanel", leftUnitLimitPanel, controller);
            unitLimitPanelText.objectText = "0 / 5";
            unitLimitPanelText.hasText = true;
            unitLimitPanelText.textCentered = true;
            unitLimitPanelText.textCenteredVert = true;
            unitLimitPanelText.fontType = 5;
            unitLimitPanelText.fontSize = 0.6f;
            unitLimitPanelText.textColor = new Color(200, 200, 200);
            leftUnitLimitPanel.interfaceObjects.Add(unitLimitPanelText);

            // Bottom caption from y 0.775 to 0.875. textColor is assigned twice; only the second
            // colour, (128, 175, 228), remains.
            leftLimitPanelBack = new InterfacePanel();
            leftLimitPanelBack.Init("Game", "tempCover", content, GraphicsDevice, Sw, Sh, 0, 0.775, 1, 0.1, "MM\\BlankPanel", leftUnitLimitPanel, controller);
            leftLimitPanelBack.objectText = "Supply Limit";
            leftLimitPanelBack.hasText = true;
            leftLimitPanelBack.textCentered = true;
            leftLimitPanelBack.textCenteredVert = true;
            leftLimitPanelBack.fontSize = 1.25f;
            leftLimitPanelBack.textColor = new Color(0, 175, 223);
            leftLimitPanelBack.textColor = new Color(128, 175, 228);
            leftUnitLimitPanel.interfaceObjects.Add(leftLimitPanelBack);

            battlePanel.interfaceObjects.Add(leftUnitLimitPanel);

            // Second overlay on the same rectangle and under the same name. It is appended to
            // battlePanel after the first one.
            leftUnitLimitPanel2 = new InterfacePanel();
            leftUnitLimitPanel2.usesBorders = true;
            leftUnitLimitPanel2.borderPercentOfSW = 0.005f;
            leftUnitLimitPanel2.Init("Game", "leftUnitLimitPanel", content, GraphicsDevice, Sw, Sh, 0.069, 0.838 - 0.25, 0.323, 0.25, "MM\\BlankPanel", battlePanel, controller);

            leftLimitPanelBack = new InterfacePanel();
            leftLimitPanelBack.Init("Game", "tempCover", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\WhiteBar", leftUnitLimitPanel2, controller);
            leftLimitPanelBack.objectColor = new Color(110, 12, 10);
            leftLimitPanelBack.alpha = 0.75f;
            leftUnitLimitPanel2.interfaceObjects.Add(leftLimitPanelBack);

            leftLimitPanelBack = new InterfacePanel();
            leftLimitPanelBack.Init("Game", "tempCover", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.25, "MM\\BlankPanel", leftUnitLimitPanel2, controller);
            leftLimitPanelBack.objectText = "Choose units from above";
            leftLimitPanelBack.hasText = true;
            leftLimitPanelBack.textCentered = true;
            leftLimitPanelBack.textCenteredVert = true;
            leftLimitPanelBack.fontSize = 1.2f;
            leftLimitPanelBack.textColor = new Color(200, 200, 200);
            leftUnitLimitPanel2.interfaceObjects.Add(leftLimitPanelBack);

            leftLimitPanelBack = new InterfacePanel();
            leftLimitPanelBack.Init("Game", "tempCover", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.55, "MM\\BlankPanel", leftUnitLimitPanel2, controller);
            leftLimitPanelBack.objectText = "for the current Battle";
            leftLimitPanelBack.hasText = true;
            leftLimitPanelBack.textCentered = true;
            leftLimitPanelBack.textCenteredVert = true;
            leftLimitPanelBack.fontSize = 1.2f;
            leftLimitPanelBack.textColor = new Color(200, 200, 200);
            leftUnitLimitPanel2.interfaceObjects.Add(leftLimitPanelBack);

            unitLimitPanelText2 = new InterfacePanel();
            unitLimitPanelText2.Init("Game", "tempCover", content, GraphicsDevice, Sw, Sh, 0, 0.5, 1, 0.1, "MM\\BlankPanel", leftUnitLimitPanel2, controller);
            unitLimitPanelText2.objectText = "0 / 5";
            unitLimitPanelText2.hasText = true;
            unitLimitPanelText2.textCentered = true;
            unitLimitPanelText2.textCenteredVert = true;
            unitLimitPanelText2.fontType = 5;
            unitLimitPanelText2.fontSize = 0.6f;
            unitLimitPanelText2.textColor = new Color(200, 200, 200);
            leftUnitLimitPanel2.interfaceObjects.Add(unitLimitPanelText2);

            // Caption Unit Limit. Again the first colour is replaced, leaving (255, 128, 0).
            leftLimitPanelBack = new InterfacePanel();
            leftLimitPanelBack.Init("Game", "tempCover", content, GraphicsDevice, Sw, Sh, 0, 0.775, 1, 0.1, "MM\\BlankPanel", leftUnitLimitPanel2, controller);
            leftLimitPanelBack.objectText = "Unit Limit";
            leftLimitPanelBack.hasText = true;
            leftLimitPanelBack.textCentered = true;
            leftLimitPanelBack.textCenteredVert = true;
            leftLimitPanelBack.fontSize = 1.25f;
            leftLimitPanelBack.textColor = new Color(0, 175, 223);
            leftLimitPanelBack.textColor = new Color(255, 128, 0);
            leftUnitLimitPanel2.interfaceObjects.Add(leftLimitPanelBack);

            battlePanel.interfaceObjects.Add(leftUnitLimitPanel2);


            // Strengths row under the left list, from y 0.838 to 0.913. It holds four icon
            // buttons, each followed by a percentage readout. Buttons sit at x 0.02, 0.245, 0.52
            // and 0.745, readouts at x 0.13, 0.355, 0.63 and 0.855; all are 0.125 wide and 0.9
            // high.
            leftFleetStrengthsPanel = new InterfacePanel();
            leftFleetStrengthsPanel.Init("Game", "leftFleetStrengthsPanel", content, GraphicsDevice, Sw, Sh, 0.069, 0.838, 0.323, 0.075, "MM\\BlankPanel", battlePanel, controller);



            
            // Icon button whose text is a single space. All eight icon buttons on both sides are
            // created with the name selectFighterShipyards and share the hexPSelectDown down
            // image.
            InterfaceButton leftFighterStrengthButton = new InterfaceButton();
            leftFighterStrengthButton.Init("Game", "selectFighterShipyards", content, GraphicsDevice, Sw, Sh, 0.02, 0.05, 0.125, 0.9, "IB\\hexPSelectFighter", leftFleetStrengthsPanel, currentController);
            leftFighterStrengthButton.InitButton("IB\\hexPSelectDown", content);
            leftFighterStrengthButton.hasText = true;
            leftFighterStrengthButton.fontSize *= .9f;
            leftFighterStrengthButton.fontType = 2;
            leftFighterStrengthButton.textCentered = true;
            leftFighterStrengthButton.textCenteredVert = true;
            leftFighterStrengthButton.objectText = " ";

            // Tooltip placed at y −1 with height 1 relative to the strengths row, which puts it
            // one row height directly above the row, across its full width. It starts hidden and
            // is added to the row before its button.
            leftFighterStrengthButton.mouseOverInfo = new InterfacePanel();
            leftFighterStrengthButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -1, 1, 1, "Map\\white", leftFleetStrengthsPanel, currentController);
            leftFighterStrengthButton.mouseOverInfo.visible = false;
            leftFighterStrengthButton.mouseOverInfo.objectColor = new Color(0.6f, 0.1f, 0.1f);


            // Text child of the tooltip. Its height is 1.1 times the tooltip's, so it reaches 10%
            // below the tooltip's bottom edge.
            InterfacePanel mouseOver1 = new InterfacePanel();
            mouseOver1.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, 0, 1, 1.1, "MM\\BlankPanel", leftFighterStrengthButton.mouseOverInfo, currentController);
            mouseOver1.visible = true;
            mouseOver1.hasText = true;
            mouseOver1.fontSize *= .975f;
            mouseOver1.objectText = "Fighter Strength";
            mouseOver1.textCentered = true;
            mouseOver1.textColor = new Color(200, 200, 200);
            leftFighterStrengthButton.mouseOverInfo.interfaceObjects.Add(mouseOver1);

            leftFleetStrengthsPanel.interfaceObjects.Add(leftFighterStrengthButton.mouseOverInfo);

            leftFighterStrengthButton.visible = true;
            leftFighterStrengthButton.alpha = 1.0f;
            leftFleetStrengthsPanel.interfaceObjects.Add(leftFighterStrengthButton);

            // Readout for the fighter icon, starting at 100% and stored in a field. All eight
            // readouts carry the name UpgradeButtonMouseOver, the same name the tooltips use.
            leftStrengthFighters = new InterfacePanel();
            leftStrengthFighters.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.13, 0.05, 0.125, 0.9, "MM\\BlankPanel", leftFleetStrengthsPanel, currentController);
            leftStrengthFighters.visible = true;
            leftStrengthFighters.hasText = true;
            leftStrengthFighters.fontSize *= .75f;
            leftStrengthFighters.fontType = 2;
            leftStrengthFighters.objectText = "100%";
            leftStrengthFighters.textCentered = true;
            leftStrengthFighters.textCenteredVert = true;
            leftStrengthFighters.textColor = new Color(220, 180, 0, 255);
            leftFleetStrengthsPanel.interfaceObjects.Add(leftStrengthFighters);






            // The frigate icon, tooltip and readout repeat the fighter steps, shifted 0.225 to the
            // right.
            InterfaceButton leftFrigateStrengthButton = new InterfaceButton();
            leftFrigateStrengthButton.Init("Game", "selectFighterShipyards", content, GraphicsDevice, Sw, Sh, 0.245, 0.05, 0.125, 0.9, "IB\\hexPSelectFrigate", leftFleetStrengthsPanel, currentController);
            leftFrigateStrengthButton.InitButton("IB\\hexPSelectDown", content);
            leftFrigateStrengthButton.hasText = true;
            leftFrigateStrengthButton.fontSize *= .9f;
            leftFrigateStrengthButton.fontType = 2;
            leftFrigateStrengthButton.textCentered = true;
            leftFrigateStrengthButton.textCenteredVert = true;
            leftFrigateStrengthButton.objectText = " ";

            leftFrigateStrengthButton.mouseOverInfo = new InterfacePanel();
            leftFrigateStrengthButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -1, 1, 1, "Map\\white", leftFleetStrengthsPanel, currentController);
            leftFrigateStrengthButton.mouseOverInfo.visible = false;
            leftFrigateStrengthButton.mouseOverInfo.objectColor = new Color(0.6f, 0.1f, 0.1f);



            InterfacePanel mouseOver2 = new InterfacePanel();
            mouseOver2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, 0, 1, 1.1, "MM\\BlankPanel", leftFrigateStrengthButton.mouseOverInfo, currentController);
            mouseOver2.visible = true;
            mouseOver2.hasText = true;
            mouseOver2.fontSize *= .975f;
            mouseOver2.objectText = "Frigate and Cruiser Strength";
            mouseOver2.textCentered = true;
            mouseOver2.textColor = new Color(200, 200, 200);
            leftFrigateStrengthButton.mouseOverInfo.interfaceObjects.Add(mouseOver2);


            leftFleetStrengthsPanel.interfaceObjects.Add(leftFrigateStrengthButton.mouseOverInfo);


            leftFrigateStrengthButton.visible = true;
            leftFrigateStrengthButton.alpha = 1.0f;
            leftFleetStrengthsPanel.interfaceObjects.Add(leftFrigateStrengthButton);

            leftStrengthFrigates = new InterfacePanel();
            leftStrengthFrigates.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.355, 0.05, 0.125, 0.9, "MM\\BlankPanel", leftFleetStrengthsPanel, currentController);
            leftStrengthFrigates.visible = true;
            leftStrengthFrigates.hasText = true;
            leftStrengthFrigates.fontSize *= .75f;
            leftStrengthFrigates.fontType = 2;
            leftStrengthFrigates.objectText = "100%";
            leftStrengthFrigates.textCentered = true;
            leftStrengthFrigates.textCenteredVert = true;
            leftStrengthFrigates.textColor = new Color(220, 180, 0, 255);
            leftFleetStrengthsPanel.interfaceObjects.Add(leftStrengthFrigates);









            // The third pair starts at x 0.52. The frigate readout ends at 0.48, so there is a
            // 0.04 gap between the second and third pairs.
            InterfaceButton leftCapShipVsFighters = new InterfaceButton();
            leftCapShipVsFighters.Init("Game", "selectFighterShipyards", content, GraphicsDevice, Sw, Sh, 0.52, 0.05, 0.125, 0.9, "IB\\hexVSFighters", leftFleetStrengthsPanel, currentController);
            leftCapShipVsFighters.InitButton("IB\\hexPSelectDown", content);
            leftCapShipVsFighters.hasText = true;
            leftCapShipVsFighters.fontSize *= .9f;
            leftCapShipVsFighters.fontType = 2;
            leftCapShipVsFighters.textCentered = true;
            leftCapShipVsFighters.textCenteredVert = true;
            leftCapShipVsFighters.objectText = " ";

            leftCapShipVsFighters.mouseOverInfo = new InterfacePanel();
            leftCapShipVsFighters.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -1, 1, 1, "Map\\white", leftFleetStrengthsPanel, currentController);
            leftCapShipVsFighters.mouseOverInfo.visible = false;
            leftCapShipVsFighters.mouseOverInfo.objectColor = new Color(0.6f, 0.1f, 0.1f);



            InterfacePanel mouseOver3 = new InterfacePanel();
            mouseOver3.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, 0, 1, 1.1, "MM\\BlankPanel", leftCapShipVsFighters.mouseOverInfo, currentController);
            mouseOver3.visible = true;
            mouseOver3.hasText = true;
            mouseOver3.fontSize *= .975f;
            mouseOver3.objectText = "Fleet Combat Effectiveness \nvs Fighters";
            mouseOver3.textCentered = true;
            mouseOver3.textColor = new Color(200, 200, 200);
            leftCapShipVsFighters.mouseOverInfo.interfaceObjects.Add(mouseOver3);


            leftFleetStrengthsPanel.interfaceObjects.Add(leftCapShipVsFighters.mouseOverInfo);


            leftCapShipVsFighters.visible = true;
            leftCapShipVsFighters.alpha = 1.0f;
            leftFleetStrengthsPanel.interfaceObjects.Add(leftCapShipVsFighters);

            leftStrengthVSFighters = new InterfacePanel();
            leftStrengthVSFighters.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.63, 0.05, 0.125, 0.9, "MM\\BlankPanel", leftFleetStrengthsPanel, currentController);
            leftStrengthVSFighters.visible = true;
            leftStrengthVSFighters.hasText = true;
            leftStrengthVSFighters.fontSize *= .75f;
            leftStrengthVSFighters.fontType = 2;
            leftStrengthVSFighters.objectText = "100%";
            leftStrengthVSFighters.textCentered = true;
            leftStrengthVSFighters.textCenteredVert = true;
            leftStrengthVSFighters.textColor = new Color(220, 180, 0, 255);
            leftFleetStrengthsPanel.interfaceObjects.Add(leftStrengthVSFighters);





            // Fourth pair at x 0.745 and 0.855; its readout ends at 0.98 of the row.
            InterfaceButton leftCapShipVsFrigates = new InterfaceButton();
            leftCapShipVsFrigates.Init("Game", "selectFighterShipyards", content, GraphicsDevice, Sw, Sh, 0.745, 0.05, 0.125, 0.9, "IB\\hexVSFrigates", leftFleetStrengthsPanel, currentController);
            leftCapShipVsFrigates.InitButton("IB\\hexPSelectDown", content);
            leftCapShipVsFrigates.hasText = true;
            leftCapShipVsFrigates.fontSize *= .9f;
            leftCapShipVsFrigates.fontType = 2;
            leftCapShipVsFrigates.textCentered = true;
            leftCapShipVsFrigates.textCenteredVert = true;
            leftCapShipVsFrigates.objectText = " ";

            leftCapShipVsFrigates.mouseOverInfo = new InterfacePanel();
            leftCapShipVsFrigates.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -1, 1, 1, "Map\\white", leftFleetStrengthsPanel, currentController);
            leftCapShipVsFrigates.mouseOverInfo.visible = false;
            leftCapShipVsFrigates.mouseOverInfo.objectColor = new Color(0.6f, 0.1f, 0.1f);



            InterfacePanel mouseOver4 = new InterfacePanel();
            mouseOver4.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, 0, 1, 1.1, "MM\\BlankPanel", leftCapShipVsFrigates.mouseOverInfo, currentController);
            mouseOver4.visible = true;
            mouseOver4.hasText = true;
            mouseOver4.fontSize *= .975f;
            mouseOver4.objectText = "Fleet Combat Effectiveness \nvs Frigates and Cruisers";
            mouseOver4.textCentered = true;
            mouseOver4.textColor = new Color(200, 200, 200);
            leftCapShipVsFrigates.mouseOverInfo.interfaceObjects.Add(mouseOver4);


            leftFleetStrengthsPanel.interfaceObjects.Add(leftCapShipVsFrigates.mouseOverInfo);


            leftCapShipVsFrigates.visible = true;
            leftCapShipVsFrigates.alpha = 1.0f;
            leftFleetStrengthsPanel.interfaceObjects.Add(leftCapShipVsFrigates);

            leftStrengthVSFrigates = new InterfacePanel();
            leftStrengthVSFrigates.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.855, 0.05, 0.125, 0.9, "MM\\BlankPanel", leftFleetStrengthsPanel, currentController);
            leftStrengthVSFrigates.visible = true;
            leftStrengthVSFrigates.hasText = true;
            leftStrengthVSFrigates.fontSize *= .75f;
            leftStrengthVSFrigates.fontType = 2;
            leftStrengthVSFrigates.objectText = "100%";
            leftStrengthVSFrigates.textCentered = true;
            leftStrengthVSFrigates.textCenteredVert = true;
            leftStrengthVSFrigates.textColor = new Color(220, 180, 0, 255);
            leftFleetStrengthsPanel.interfaceObjects.Add(leftStrengthVSFrigates);

            // Bordered cover over the whole strengths row. It is added last, after the buttons,
            // tooltips and readouts in the row's list.
            InterfacePanel leftFleetStrengthsPanelCover = new InterfacePanel();
            leftFleetStrengthsPanelCover.usesBorders = true;
            leftFleetStrengthsPanelCover.borderFolder = "B2";
            leftFleetStrengthsPanelCover.borderPercentOfSW = 0.005f;
            leftFleetStrengthsPanelCover.Init("Game", "leftFleetStrengthsPanelCover", content, GraphicsDevice, Sw, Sh, 0.0, 0, 1, 1, "MM\\BlankPanel", leftFleetStrengthsPanel, controller);
            leftFleetStrengthsPanel.interfaceObjects.Add(leftFleetStrengthsPanelCover);

            battlePanel.interfaceObjects.Add(leftFleetStrengthsPanel);

            // leftCover frames y 0.161 to 0.913, covering the list plus the strengths row.
            // leftCover2 frames the title band above. Both are bordered BlankPanels.
            InterfacePanel leftCover = new InterfacePanel();
            leftCover.usesBorders = true;
            leftCover.borderPercentOfSW = 0.005f;
            leftCover.Init("Game", "leftCover", content, GraphicsDevice, Sw, Sh, 0.069, 0.161, 0.323, 0.752, "MM\\BlankPanel", battlePanel, controller);
            battlePanel.interfaceObjects.Add(leftCover);

            InterfacePanel leftCover2 = new InterfacePanel();
            leftCover2.usesBorders = true;
            leftCover2.borderPercentOfSW = 0.005f;
            leftCover2.Init("Game", "leftCover", content, GraphicsDevice, Sw, Sh, 0.069, 0.061, 0.323, 0.1, "MM\\BlankPanel", battlePanel, controller);
            battlePanel.interfaceObjects.Add(leftCover2);


            // The right column repeats the left column's list, mouse-over container, strengths row
            // and covers at x 0.608, but has no limit overlays. Its list and covers are 0.331
            // wide, and its strengths row is 0.323 wide, like the left one.
            rightCampaignFleetList = new InterfaceScrollPanel();
            rightCampaignFleetList.arrowScale = .075f;
            rightCampaignFleetList.scrollBarAlpha = 0.75f;
            rightCampaignFleetList.scrollItemHeight = .05f;
            rightCampaignFleetList.fillWithoutScrollBar = true;
            rightCampaignFleetList.Init("Game", "rightCampaignFleetList", content, GraphicsDevice, Sw, Sh, 0.608, 0.161, 0.331, 0.677, "MM\\BlankPanel", battlePanel, controller);

            battlePanel.interfaceObjects.Add(rightCampaignFleetList);

            fleetRightScrollMouseOverContainer = new InterfacePanel();
            rightCampaignFleetList.specialMouseoverPanel = fleetRightScrollMouseOverContainer;

            rightFleetStrengthsPanel = new InterfacePanel();
            rightFleetStrengthsPanel.Init("Game", "rightFleetStrengthsPanel", content, GraphicsDevice, Sw, Sh, 0.608, 0.838, 0.323, 0.075, "MM\\BlankPanel", 
                battlePanel, controller);


            // The right strengths row holds the same four icon, tooltip and readout groups at the
            // same offsets within the row.
            InterfaceButton rightFighterStrengthButton = new InterfaceButton();
            rightFighterStrengthButton.Init("Game", "selectFighterShipyards", content, GraphicsDevice, Sw, Sh, 0.02, 0.05, 0.125, 0.9, "IB\\hexPSelectFighter", rightFleetStrengthsPanel, currentController);
            rightFighterStrengthButton.InitButton("IB\\hexPSelectDown", content);
            rightFighterStrengthButton.hasText = true;
            rightFighterStrengthButton.fontSize *= .9f;
            rightFighterStrengthButton.fontType = 2;
            rightFighterStrengthButton.textCentered = true;
            rightFighterStrengthButton.textCenteredVert = true;
            rightFighterStrengthButton.objectText = " ";

            rightFighterStrengthButton.mouseOverInfo = new InterfacePanel();
            rightFighterStrengthButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -1, 1, 1, "Map\\white", rightFleetStrengthsPanel, currentController);
            rightFighterStrengthButton.mouseOverInfo.visible = false;
            rightFighterStrengthButton.mouseOverInfo.objectColor = new Color(0.6f, 0.1f, 0.1f);


            InterfacePanel mouseOver5 = new InterfacePanel();
            mouseOver5.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, 0, 1, 1.1, "MM\\BlankPanel", rightFighterStrengthButton.mouseOverInfo, currentController);
            mouseOver5.visible = true;
            mouseOver5.hasText = true;
            mouseOver5.fontSize *= .975f;
            mouseOver5.objectText = "Fighter Strength";
            mouseOver5.textCentered = true;
            mouseOver5.textColor = new Color(200, 200, 200);
            rightFighterStrengthButton.mouseOverInfo.interfaceObjects.Add(mouseOver5);

            rightFleetStrengthsPanel.interfaceObjects.Add(rightFighterStrengthButton.mouseOverInfo);

            rightFighterStrengthButton.visible = true;
            rightFighterStrengthButton.alpha = 1.0f;
            rightFleetStrengthsPanel.interfaceObjects.Add(rightFighterStrengthButton);

            rightStrengthFighters = new InterfacePanel();
            rightStrengthFighters.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.13, 0.05, 0.125, 0.9, "MM\\BlankPanel", rightFleetStrengthsPanel, currentController);
            rightStrengthFighters.visible = true;
            rightStrengthFighters.hasText = true;
            rightStrengthFighters.fontSize *= .75f;
            rightStrengthFighters.fontType = 2;
            rightStrengthFighters.objectText = "100%";
            rightStrengthFighters.textCentered = true;
            rightStrengthFighters.textCenteredVert = true;
            rightStrengthFighters.textColor = new Color(220, 180, 0, 255);
            rightFleetStrengthsPanel.interfaceObjects.Add(rightStrengthFighters);






            InterfaceButton rightFrigateStrengthButton = new InterfaceButton();
            rightFrigateStrengthButton.Init("Game", "selectFighterShipyards", content, GraphicsDevice, Sw, Sh, 0.245, 0.05, 0.125, 0.9, "IB\\hexPSelectFrigate", rightFleetStrengthsPanel, currentController);
            rightFrigateStrengthButton.InitButton("IB\\hexPSelectDown", content);
            rightFrigateStrengthButton.hasText = true;
            rightFrigateStrengthButton.fontSize *= .9f;
            rightFrigateStrengthButton.fontType = 2;
            rightFrigateStrengthButton.textCentered = true;
            rightFrigateStrengthButton.textCenteredVert = true;
            rightFrigateStrengthButton.objectText = " ";

            rightFrigateStrengthButton.mouseOverInfo = new InterfacePanel();
            rightFrigateStrengthButton.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -1, 1, 1, "Map\\white", rightFleetStrengthsPanel, currentController);
            rightFrigateStrengthButton.mouseOverInfo.visible = false;
            rightFrigateStrengthButton.mouseOverInfo.objectColor = new Color(0.6f, 0.1f, 0.1f);



            InterfacePanel mouseOver6 = new InterfacePanel();
            mouseOver6.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, 0, 1, 1.1, "MM\\BlankPanel", rightFrigateStrengthButton.mouseOverInfo, currentController);
            mouseOver6.visible = true;
            mouseOver6.hasText = true;
            mouseOver6.fontSize *= .975f;
            mouseOver6.objectText = "Frigate and Cruiser Strength";
            mouseOver6.textCentered = true;
            mouseOver6.textColor = new Color(200, 200, 200);
            rightFrigateStrengthButton.mouseOverInfo.interfaceObjects.Add(mouseOver6);

            rightFleetStrengthsPanel.interfaceObjects.Add(rightFrigateStrengthButton.mouseOverInfo);


            rightFrigateStrengthButton.visible = true;
            rightFrigateStrengthButton.alpha = 1.0f;
            rightFleetStrengthsPanel.interfaceObjects.Add(rightFrigateStrengthButton);

            rightStrengthFrigates = new InterfacePanel();
            rightStrengthFrigates.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.355, 0.05, 0.125, 0.9, "MM\\BlankPanel", rightFleetStrengthsPanel, currentController);
            rightStrengthFrigates.visible = true;
            rightStrengthFrigates.hasText = true;
            rightStrengthFrigates.fontSize *= .75f;
            rightStrengthFrigates.fontType = 2;
            rightStrengthFrigates.objectText = "100%";
            rightStrengthFrigates.textCentered = true;
            rightStrengthFrigates.textCenteredVert = true;
            rightStrengthFrigates.textColor = new Color(220, 180, 0, 255);
            rightFleetStrengthsPanel.interfaceObjects.Add(rightStrengthFrigates);









            InterfaceButton rightCapShipVsFighters = new InterfaceButton();
            rightCapShipVsFighters.Init("Game", "selectFighterShipyards", content, GraphicsDevice, Sw, Sh, 0.52, 0.05, 0.125, 0.9, "IB\\hexVSFighters", rightFleetStrengthsPanel, currentController);
            rightCapShipVsFighters.InitButton("IB\\hexPSelectDown", content);
            rightCapShipVsFighters.hasText = true;
            rightCapShipVsFighters.fontSize *= .9f;
            rightCapShipVsFighters.fontType = 2;
            rightCapShipVsFighters.textCentered = true;
            rightCapShipVsFighters.textCenteredVert = true;
            rightCapShipVsFighters.objectText = " ";

            rightCapShipVsFighters.mouseOverInfo = new InterfacePanel();
            rightCapShipVsFighters.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -1, 1, 1, "Map\\white", rightFleetStrengthsPanel, currentController);
            rightCapShipVsFighters.mouseOverInfo.visible = false;
            rightCapShipVsFighters.mouseOverInfo.objectColor = new Color(0.6f, 0.1f, 0.1f);



            InterfacePanel mouseOver7 = new InterfacePanel();
            mouseOver7.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, 0, 1, 1.1, "MM\\BlankPanel", rightCapShipVsFighters.mouseOverInfo, currentController);
            mouseOver7.visible = true;
            mouseOver7.hasText = true;
            mouseOver7.fontSize *= .975f;
            mouseOver7.objectText = "Fleet Combat Effectiveness \nvs Fighters";
            mouseOver7.textCentered = true;
            mouseOver7.textColor = new Color(200, 200, 200);
            rightCapShipVsFighters.mouseOverInfo.interfaceObjects.Add(mouseOver7);


            rightFleetStrengthsPanel.interfaceObjects.Add(rightCapShipVsFighters.mouseOverInfo);


            rightCapShipVsFighters.visible = true;
            rightCapShipVsFighters.alpha = 1.0f;
            rightFleetStrengthsPanel.interfaceObjects.Add(rightCapShipVsFighters);

            rightStrengthVSFighters = new InterfacePanel();
            rightStrengthVSFighters.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.63, 0.05, 0.125, 0.9, "MM\\BlankPanel", rightFleetStrengthsPanel, currentController);
            rightStrengthVSFighters.visible = true;
            rightStrengthVSFighters.hasText = true;
            rightStrengthVSFighters.fontSize *= .75f;
            rightStrengthVSFighters.fontType = 2;
            rightStrengthVSFighters.objectText = "100%";
            rightStrengthVSFighters.textCentered = true;
            rightStrengthVSFighters.textCenteredVert = true;
            rightStrengthVSFighters.textColor = new Color(220, 180, 0, 255);
            rightFleetStrengthsPanel.interfaceObjects.Add(rightStrengthVSFighters);





            InterfaceButton rightCapShipVsFrigates = new InterfaceButton();
            rightCapShipVsFrigates.Init("Game", "selectFighterShipyards", content, GraphicsDevice, Sw, Sh, 0.745, 0.05, 0.125, 0.9, "IB\\hexVSFrigates", rightFleetStrengthsPanel, currentController);
            rightCapShipVsFrigates.InitButton("IB\\hexPSelectDown", content);
            rightCapShipVsFrigates.hasText = true;
            rightCapShipVsFrigates.fontSize *= .9f;
            rightCapShipVsFrigates.fontType = 2;
            rightCapShipVsFrigates.textCentered = true;
            rightCapShipVsFrigates.textCenteredVert = true;
            rightCapShipVsFrigates.objectText = " ";

            rightCapShipVsFrigates.mouseOverInfo = new InterfacePanel();
            rightCapShipVsFrigates.mouseOverInfo.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, -1, 1, 1, "Map\\white", rightFleetStrengthsPanel, currentController);
            rightCapShipVsFrigates.mouseOverInfo.visible = false;
            rightCapShipVsFrigates.mouseOverInfo.objectColor = new Color(0.6f, 0.1f, 0.1f);



            InterfacePanel mouseOver8 = new InterfacePanel();
            mouseOver8.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, 0, 1, 1.1, "MM\\BlankPanel", rightCapShipVsFrigates.mouseOverInfo, currentController);
            mouseOver8.visible = true;
            mouseOver8.hasText = true;
            mouseOver8.fontSize *= .975f;
            mouseOver8.objectText = "Fleet Combat Effectiveness \nvs Frigates and Cruisers";
            mouseOver8.textCentered = true;
            mouseOver8.textColor = new Color(200, 200, 200);
            rightCapShipVsFrigates.mouseOverInfo.interfaceObjects.Add(mouseOver8);


            rightFleetStrengthsPanel.interfaceObjects.Add(rightCapShipVsFrigates.mouseOverInfo);


            rightCapShipVsFrigates.visible = true;
            rightCapShipVsFrigates.alpha = 1.0f;
            rightFleetStrengthsPanel.interfaceObjects.Add(rightCapShipVsFrigates);

            rightStrengthVSFrigates = new InterfacePanel();
            rightStrengthVSFrigates.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.855, 0.05, 0.125, 0.9, "MM\\BlankPanel", rightFleetStrengthsPanel, currentController);
            rightStrengthVSFrigates.visible = true;
            rightStrengthVSFrigates.hasText = true;
            rightStrengthVSFrigates.fontSize *= .75f;
            rightStrengthVSFrigates.fontType = 2;
            rightStrengthVSFrigates.objectText = "100%";
            rightStrengthVSFrigates.textCentered = true;
            rightStrengthVSFrigates.textCenteredVert = true;
            rightStrengthVSFrigates.textColor = new Color(220, 180, 0, 255);
            rightFleetStrengthsPanel.interfaceObjects.Add(rightStrengthVSFrigates);
            

            // Bordered cover over the right strengths row, added after its contents.
            InterfacePanel rightFleetStrengthsPanelCover = new InterfacePanel();
            rightFleetStrengthsPanelCover.usesBorders = true;
            rightFleetStrengthsPanelCover.borderFolder = "B2";
            rightFleetStrengthsPanelCover.borderPercentOfSW = 0.005f;
            rightFleetStrengthsPanelCover.Init("Game", "rightFleetStrengthsPanelCover", content, GraphicsDevice, Sw, Sh, 0.0, 0, 1, 1, "MM\\BlankPanel", rightFleetStrengthsPanel, controller);
            rightFleetStrengthsPanel.interfaceObjects.Add(rightFleetStrengthsPanelCover);

            battlePanel.interfaceObjects.Add(rightFleetStrengthsPanel);

            InterfacePanel rightCover = new InterfacePanel();
            rightCover.usesBorders = true;
            rightCover.borderPercentOfSW = 0.005f;
            rightCover.Init("Game", "rightCover", content, GraphicsDevice, Sw, Sh, 0.608, 0.161, 0.331, 0.752, "MM\\BlankPanel", battlePanel, controller);
            battlePanel.interfaceObjects.Add(rightCover);

            InterfacePanel rightCover2 = new InterfacePanel();
            rightCover2.usesBorders = true;
            rightCover2.borderPercentOfSW = 0.005f;
            rightCover2.Init("Game", "rightCover", content, GraphicsDevice, Sw, Sh, 0.608, 0.061, 0.331, 0.1, "MM\\BlankPanel", battlePanel, controller);
            battlePanel.interfaceObjects.Add(rightCover2);


            // Two copies of the BattleMenu image over the whole battle panel: the first plain, the
            // second tinted red at alpha 0.3. Both are added after the two columns.
            InterfacePanel battlePane = new InterfacePanel();
            battlePane.Init("Game", "battleCover", content, GraphicsDevice, Sw, Sh, 0.0, 0, 1, 1, "MM\\BattleMenu", battlePanel, currentController);

            battlePanel.interfaceObjects.Add(battlePane);

            InterfacePanel battlePaneColor = new InterfacePanel();
            battlePaneColor.Init("Game", "battleCover", content, GraphicsDevice, Sw, Sh, 0.0, 0, 1, 1, "MM\\BattleMenu", battlePanel, currentController);
            battlePaneColor.objectColor = Color.Red;
            battlePaneColor.alpha = 0.3f;

            battlePanel.interfaceObjects.Add(battlePaneColor);


            // Centre column from y 0.087 to 0.68 holding the comparison bars. The bars are sized
            // against the inner area visualizer2, inset to x 0.1–0.9 and y 0.05–0.95. They are
            // appended to visualizer's list, and visualizer2 itself is appended after them.
            InterfacePanel visualizer = new InterfacePanel();
            visualizer.Init("Game", "battleInfoMenu", content, GraphicsDevice, Sw, Sh, 0.439, 0.087, 0.123, 0.593, "MM\\MenuPanel3", battlePanel, controller);
            visualizer.visible = true;
            InterfacePanel visualizer2 = new InterfacePanel();

            visualizer2.Init("Game", "battleBarGraph", content, GraphicsDevice, Sw, Sh, 0.1, 0.05, 0.8, 0.9, "MM\\BlankPanel", visualizer, controller);
            visualizer2.visible = true;

            // Left bars cover x 0 to 0.45 and right bars x 0.55 to 1.0 of the inner area, leaving
            // a 0.1 gap. Each side has a total bar at alpha 0.7 and an army bar of the same colour
            // with no alpha set here. All four are full height as built.
            leftPlayerTotalBar = new InterfacePanel();
            leftPlayerTotalBar.Init("Game", "leftPlayerTotalBar", content, GraphicsDevice, Sw, Sh, 0.0, 0, 0.45, 1, "MM\\WhiteBar", visualizer2, controller);
            leftPlayerTotalBar.visible = true;
            leftPlayerTotalBar.alpha = 0.7f;
            leftPlayerTotalBar.objectColor = new Color(32, 150, 32);

            visualizer.interfaceObjects.Add(leftPlayerTotalBar);

            leftPlayerArmyBar = new InterfacePanel();
            leftPlayerArmyBar.Init("Game", "leftPlayerArmyBar", content, GraphicsDevice, Sw, Sh, 0.0, 0, 0.45, 1, "MM\\WhiteBar", visualizer2, controller);
            leftPlayerArmyBar.visible = true;
            leftPlayerArmyBar.objectColor = new Color(32, 150, 32);

            visualizer.interfaceObjects.Add(leftPlayerArmyBar);

            rightPlayerTotalBar = new InterfacePanel();
            rightPlayerTotalBar.Init("Game", "rightPlayerTotalBar", content, GraphicsDevice, Sw, Sh, 0.55, 0, 0.45, 1, "MM\\WhiteBar", visualizer2, controller);
            rightPlayerTotalBar.visible = true;
            rightPlayerTotalBar.alpha = 0.7f;
            rightPlayerTotalBar.objectColor = new Color(150, 32, 32);

            visualizer.interfaceObjects.Add(rightPlayerTotalBar);

            rightPlayerArmyBar = new InterfacePanel();
            rightPlayerArmyBar.Init("Game", "rightPlayerArmyBar", content, GraphicsDevice, Sw, Sh, 0.55, 0, 0.45, 1, "MM\\WhiteBar", visualizer2, controller);
            rightPlayerArmyBar.visible = true;
            rightPlayerArmyBar.objectColor = new Color(150, 32, 32);

            visualizer.interfaceObjects.Add(rightPlayerArmyBar);

            visualizer.interfaceObjects.Add(visualizer2);

            battlePanel.interfaceObjects.Add(visualizer);


            // Backing for the Battle button, spanning y 0.725 to 0.887: a black panel, then a
            // WhiteBar on the same rectangle coloured (50, 0, 0, 50). The tinted bar is sized
            // against battlePanelBack but appended to battlePanel's list.
            InterfacePanel battlePanelBack = new InterfacePanel();
            battlePanelBack.Init(currentInterfaceName, "EnterBack", content, GraphicsDevice, Sw, Sh, 0.439, 0.725, 0.123, 0.162, "MM\\blackScreen", battlePanel, controller);
            battlePanelBack.objectColor = new Color(0, 0, 0, 255);
            battlePanel.interfaceObjects.Add(battlePanelBack);

            InterfacePanel BBP2 = new InterfacePanel();
            BBP2.Init(currentInterfaceName, "ApplyBack", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\WhiteBar", battlePanelBack, controller);
            BBP2.objectColor = new Color(50, 0, 0, 50);
            battlePanel.interfaceObjects.Add(BBP2);

            // Two buttons with the text Battle cover the same rectangle. fakeEnterButton, named
            // FakeEnter, is added first; enterButton, named Enter, is added after it. Only
            // enterButton receives flashing overlays.
            fakeEnterButton = new InterfaceButton();
            fakeEnterButton.Init(currentInterfaceName, "FakeEnter", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\BlankButtonUp",
                battlePanelBack, controller);
            fakeEnterButton.InitButton("MM\\BlankButtonDown", content);
            fakeEnterButton.visible = true;
            fakeEnterButton.fullscreen = false;
            fakeEnterButton.hasText = true;
            fakeEnterButton.fontSize *= 1.66f;
            fakeEnterButton.textCentered = true;
            fakeEnterButton.textCenteredVert = true;
            fakeEnterButton.objectText = "Battle";
            battlePanel.interfaceObjects.Add(fakeEnterButton);


            enterButton = new InterfaceButton();
            enterButton.Init(currentInterfaceName, "Enter", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\BlankButtonUp",
                battlePanelBack, controller);
            enterButton.InitButton("MM\\BlankButtonDown", content);
            enterButton.visible = true;
            enterButton.fullscreen = false;
            enterButton.hasText = true;
            enterButton.fontSize *= 1.66f;
            enterButton.textCentered = true;
            enterButton.textCenteredVert = true;
            enterButton.objectText = "Battle";
            battlePanel.interfaceObjects.Add(enterButton);


            // Each flashing overlay pair is built the same way: flashing with a 0.75 period, sized
            // to the whole button, inheritButtonState on, red with alpha 0.2 for the down state,
            // and parentScrollPanel set to this interface. The first uses the white map image at
            // alpha 0.25, the second the extra-wide button-down image at alpha 0.75.
            battleFlashingPanel2 = new InterfacePanel();
            battleFlashingPanel2.flashing = true;
            battleFlashingPanel2.flashPeriod = .75f;
            // These overlays are initialised with the content manager and graphics manager of
            // controller.controllerGame and with the screenWidth and screenHeight members cast to
            // int. The cast drops any fractional part. This method's content, GraphicsDevice, Sw
            // and Sh are not used for them.
            battleFlashingPanel2.Init(currentInterfaceName, "battleFlashingPanel2", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, 1, "Map\\white", enterButton, controller);
            battleFlashingPanel2.inheritButtonState = true;
            battleFlashingPanel2.alpha = 0.25f;
            battleFlashingPanel2.objectColor = new Color(255, 191, 128);
            battleFlashingPanel2.hasSeparateDownColor = true;
            battleFlashingPanel2.buttonObjectColor = Microsoft.Xna.Framework.Color.Red;
            battleFlashingPanel2.hasSeparateDownAlpha = true;
            battleFlashingPanel2.downAlpha = 0.2f;
            battleFlashingPanel2.hasParentScrollPanel = true;
            battleFlashingPanel2.parentScrollPanel = this;
            enterButton.interfaceObjects.Add(battleFlashingPanel2);    

            battleFlashingPanel = new InterfacePanel();
            battleFlashingPanel.flashing = true;
            battleFlashingPanel.flashPeriod = .75f;
            battleFlashingPanel.Init(currentInterfaceName, "battleFlashingPanel", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, 1, "MM\\BlankExtraWideButtonDown", enterButton, controller);
            battleFlashingPanel.inheritButtonState = true;
            battleFlashingPanel.alpha = 0.75f;
            battleFlashingPanel.objectColor = new Color(255, 150, 150);
            battleFlashingPanel.hasSeparateDownColor = true;
            battleFlashingPanel.buttonObjectColor = Microsoft.Xna.Framework.Color.Red;
            battleFlashingPanel.hasSeparateDownAlpha = true;
            battleFlashingPanel.downAlpha = 0.2f;
            battleFlashingPanel.hasParentScrollPanel = true;
            battleFlashingPanel.parentScrollPanel = this;
            enterButton.interfaceObjects.Add(battleFlashingPanel);



            // Confirmation box in the middle of the battle panel (x 0.3 to 0.7, y 0.4 to 0.8),
            // hidden at start. It holds a border frame, a warning title, an explanation and two
            // buttons.
            noUnitsWarningPanel = new InterfacePanel();
            noUnitsWarningPanel.Init(currentInterfaceName, "EnterBack", content, GraphicsDevice, Sw, Sh, 0.3, 0.4, 0.4, 0.4, "Map\\white", battlePanel, controller);
            noUnitsWarningPanel.visible = false;
            noUnitsWarningPanel.alpha = 1f;
            noUnitsWarningPanel.objectColor = new Color(32, 32, 32);

            InterfacePanel noUnitsWarningPanel2 = new InterfacePanel();
            noUnitsWarningPanel2.usesBorders = true;
            noUnitsWarningPanel2.borderPercentOfSW = 0.01f;
            noUnitsWarningPanel2.borderFolder = "B2";
            // Border frame slightly larger than the box. Offsets of −0.01 and −0.02 are paired
            // with sizes 1.02 and 1.04, so the frame runs from x −0.01 to 1.01 and y −0.02 to 1.02
            // of the box.
            noUnitsWarningPanel2.Init(currentInterfaceName, "EnterBack", content, GraphicsDevice, Sw, Sh, -.01, -.02, 1.02, 1.04, "MM\\BlankPanel", noUnitsWarningPanel, controller);
            noUnitsWarningPanel2.visible = true;
            noUnitsWarningPanel2.alpha = 1.0f;
            noUnitsWarningPanel.interfaceObjects.Add(noUnitsWarningPanel2);

            InterfacePanel noUnitsWarningPanel4 = new InterfacePanel();
            noUnitsWarningPanel4.Init(currentInterfaceName, "confirmText", content, GraphicsDevice, Sw, Sh, 0.1, 0.075, 0.8, 0.1, "MM\\BlankPanel", noUnitsWarningPanel, controller);
            noUnitsWarningPanel4.hasText = true;
            noUnitsWarningPanel4.textCentered = true;
            noUnitsWarningPanel4.textCenteredVert = true;
            noUnitsWarningPanel4.fontSize = 2.5f;
            noUnitsWarningPanel4.textColor = new Color(255, 32, 32);
            noUnitsWarningPanel4.objectText = "Warning";
            noUnitsWarningPanel.interfaceObjects.Add(noUnitsWarningPanel4);

            // Explanation text from y 0.25 to 0.675, with very small arrows (0.005) and item
            // height 0.15 set before and after Init.
            InterfaceScrollPanel noUnitsWarningPanel3 = new InterfaceScrollPanel();
            noUnitsWarningPanel3.arrowScale = 0.005f;
            noUnitsWarningPanel3.scrollItemHeight = 0.15f;
            noUnitsWarningPanel3.Init(currentInterfaceName, "text", content, GraphicsDevice, Sw, Sh, 0.02, 0.25, 0.96, 0.425, "MM\\BlankPanel", noUnitsWarningPanel, currentController);
            noUnitsWarningPanel3.visible = true;
            noUnitsWarningPanel3.scrollItemHeight = 0.15f;
            noUnitsWarningPanel3.fillWithoutScrollBar = true;
            noUnitsWarningPanel3.autoFormat = true;
            noUnitsWarningPanel3.objectText = "Are you sure you want to enter the battle?\n\nYou have not selected any units from your fleet. \n\nClick on items in the Player Forces list to the left to add them to this battle.";
            noUnitsWarningPanel3.fontType = 2;
            noUnitsWarningPanel3.fontSize = .85f;

            noUnitsWarningPanel.interfaceObjects.Add(noUnitsWarningPanel3);

            // The left button, Battle Now, is created with the name Enter, the same name as
            // enterButton, and stays a local. The right button, Add More Units, is kept in the
            // field cancelEnterBattle.
            InterfaceButton enterButton2 = new InterfaceButton();
            enterButton2.Init(currentInterfaceName, "Enter", content, GraphicsDevice, Sw, Sh, 0.025, 0.75, 0.45, 0.2, "MM\\BlankWideButtonDarkUp", noUnitsWarningPanel, controller);
            enterButton2.InitButton("MM\\BlankWideButtonDown", content);
            enterButton2.fullscreen = false;
            enterButton2.hasText = true;
            enterButton2.textCentered = true;
            enterButton2.textCenteredVert = true;
            enterButton2.fontSize = 1.2f;
            enterButton2.textColor = new Color(200, 100, 100);

            enterButton2.objectText = "Battle Now";
            noUnitsWarningPanel.interfaceObjects.Add(enterButton2);

            cancelEnterBattle = new InterfaceButton();
            cancelEnterBattle.Init(currentInterfaceName, "cancelEnterBattle", content, GraphicsDevice, Sw, Sh, 0.525, 0.75, 0.45, 0.2, "MM\\BlankWideButtonDarkUp", noUnitsWarningPanel, controller);
            cancelEnterBattle.InitButton("MM\\BlankWideButtonDown", content);
            cancelEnterBattle.fullscreen = false;
            cancelEnterBattle.hasText = true;
            cancelEnterBattle.textCentered = true;
            cancelEnterBattle.textCenteredVert = true;
            cancelEnterBattle.fontSize = 1.2f;
            cancelEnterBattle.textColor = new Color(150, 150, 150);

            cancelEnterBattle.objectText = "Add More Units";
            noUnitsWarningPanel.interfaceObjects.Add(cancelEnterBattle);


            battlePanel.interfaceObjects.Add(noUnitsWarningPanel);












            // Continue From Save block in the centre column at y 0.5 to 0.662, the same size as
            // the Battle block below it. Its backing, button and overlays follow the Battle
            // button's steps, but the backings are fields here. This range overlaps the lower part
            // of the bar column, which ends at 0.68.
            continueSBack = new InterfacePanel();
            continueSBack.Init(currentInterfaceName, "EnterBack", content, GraphicsDevice, Sw, Sh, 0.439, 0.5, 0.123, 0.162, "MM\\blackScreen", 
                battlePanel, controller);
            continueSBack.objectColor = new Color(0, 0, 0, 255);
            battlePanel.interfaceObjects.Add(continueSBack);

            continueSBack2 = new InterfacePanel();
            continueSBack2.Init(currentInterfaceName, "ApplyBack", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\WhiteBar", continueSBack, controller);
            continueSBack2.objectColor = new Color(50, 0, 0, 50);
            battlePanel.interfaceObjects.Add(continueSBack2);

            continueSButton = new InterfaceButton();
            continueSButton.Init(currentInterfaceName, "ContinueFromSave", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\BlankButtonUp",
                continueSBack, controller);
            continueSButton.InitButton("MM\\BlankButtonDown", content);
            continueSButton.visible = true;
            continueSButton.fullscreen = false;
            continueSButton.hasText = true;
            continueSButton.fontSize *= 1f;
            continueSButton.textCentered = true;
            continueSButton.textCenteredVert = true;
            continueSButton.objectText = " Continue\nFrom Save";
            battlePanel.interfaceObjects.Add(continueSButton);

            // The continue button's flashing overlays use the interface name Game, where the
            // Battle button's overlays use currentInterfaceName.
            battleFlashingPanelS2 = new InterfacePanel();
            battleFlashingPanelS2.flashing = true;
            battleFlashingPanelS2.flashPeriod = .75f;
            battleFlashingPanelS2.Init("Game", "battleFlashingPanelS2", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, 1, "Map\\white", continueSButton, controller);
            battleFlashingPanelS2.inheritButtonState = true;
            battleFlashingPanelS2.alpha = 0.25f;
            battleFlashingPanelS2.objectColor = new Color(255, 191, 128);
            battleFlashingPanelS2.hasSeparateDownColor = true;
            battleFlashingPanelS2.buttonObjectColor = Microsoft.Xna.Framework.Color.Red;
            battleFlashingPanelS2.hasSeparateDownAlpha = true;
            battleFlashingPanelS2.downAlpha = 0.2f;
            battleFlashingPanelS2.hasParentScrollPanel = true;
            battleFlashingPanelS2.parentScrollPanel = this;
            continueSButton.interfaceObjects.Add(battleFlashingPanelS2);

            battleFlashingPanelS = new InterfacePanel();
            battleFlashingPanelS.flashing = true;
            battleFlashingPanelS.flashPeriod = .75f;
            battleFlashingPanelS.Init("Game", "battleFlashingPanelS", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, 1, "MM\\BlankExtraWideButtonDown", continueSButton, controller);
            battleFlashingPanelS.inheritButtonState = true;
            battleFlashingPanelS.alpha = 0.75f;
            battleFlashingPanelS.objectColor = new Color(255, 150, 150);
            battleFlashingPanelS.hasSeparateDownColor = true;
            battleFlashingPanelS.buttonObjectColor = Microsoft.Xna.Framework.Color.Red;
            battleFlashingPanelS.hasSeparateDownAlpha = true;
            battleFlashingPanelS.downAlpha = 0.2f;
            battleFlashingPanelS.hasParentScrollPanel = true;
            battleFlashingPanelS.parentScrollPanel = this;
            continueSButton.interfaceObjects.Add(battleFlashingPanelS);



















            // battlePanel is the last overlay appended to the atlas at this point, after the three
            // dialogues.
            atlasPanelback.interfaceObjects.Add(battlePanel);

            // The atlas joins the root list after sidePanelTop and the node info box.
            interfaceObjects.Add(atlasPanelback);

            // Full-size cover with the TutorialBackgroundCover image and interface name
            // NewProfile. It is visible and appended to the root after the atlas.
            InterfacePanel tutorialHighlight = new InterfacePanel();
            tutorialHighlight.Init("NewProfile", "tempPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\TutorialBackgroundCover", this, controller);
            tutorialHighlight.visible = true;
            interfaceObjects.Add(tutorialHighlight);

            // The mouse-over containers created earlier are initialised here. The fleet production
            // one gets a box on this interface at the side panel's x and width (0.7445, 0.243),
            // from y 0.1932 with height 0.2568. The battle list ones fill their lists. All are
            // appended to the root list, not to the panels they are sized against.
            fleetProductionScrollMouseOverContainer.Init("NewProfile", "tempPanel", content, GraphicsDevice, Sw, Sh, 0.7445, 0.1932, .243, .2568, "MM\\BlankPanel", this, controller);
            fleetProductionScrollMouseOverContainer.visible = true;
            interfaceObjects.Add(fleetProductionScrollMouseOverContainer);
            fleetLeftScrollMouseOverContainer.Init("NewProfile", "tempPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\BlankPanel", leftCampaignFleetList, controller);
            fleetLeftScrollMouseOverContainer.visible = true;
            interfaceObjects.Add(fleetLeftScrollMouseOverContainer);

            fleetRightScrollMouseOverContainer.Init("NewProfile", "tempPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\BlankPanel", rightCampaignFleetList, controller);
            fleetRightScrollMouseOverContainer.visible = true;
            interfaceObjects.Add(fleetRightScrollMouseOverContainer);

            // This container is not constructed in this method, only initialised, so it must
            // already hold an object when Init runs here. It covers this whole interface.
            storeScrollMouseOverContainer.Init("NewProfile", "tempPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\BlankPanel", this, controller);
            storeScrollMouseOverContainer.visible = true;
            interfaceObjects.Add(storeScrollMouseOverContainer);


            // Screen title over the top 7.5% of this interface, with typing animation turned off.
            InterfacePanel title = new InterfacePanel();
            title.Init(currentInterfaceName, "OptionsTitle", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.075, "MM\\BlankPanel", this, controller);
            title.objectText = "Empyrean Frontier: Rogue Fleet Campaign";
            title.hasText = true;
            title.textCentered = true;
            title.textCenteredVert = true;
            title.fontSize *= 0.75f;
            title.fontType = 5;
            title.textColor = new Color(220, 180, 0, 255);
            title.animateTyping = false;
            interfaceObjects.Add(title);

            // Move block at the bottom right, x 0.872 to 0.985 and y 0.9275 to 0.9875. As with the
            // Battle button, a black panel and a (50, 0, 0, 50) WhiteBar on the same rectangle are
            // appended before the button. MBP2 is reused for the second panel after the first is
            // already in the root list.
            InterfacePanel MBP2 = new InterfacePanel();
            MBP2.Init(currentInterfaceName, "ApplyBack", content, GraphicsDevice, Sw, Sh, 0.872, 0.9275, 0.113, 0.06, "MM\\blackScreen", this, controller);
            MBP2.objectColor = new Color(0, 0, 0, 255);
            interfaceObjects.Add(MBP2);

            MBP2 = new InterfacePanel();
            MBP2.Init(currentInterfaceName, "ApplyBack", content, GraphicsDevice, Sw, Sh, .872, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, controller);
            MBP2.objectColor = new Color(50, 0, 0, 50);
            interfaceObjects.Add(MBP2);

            // Move button with the dark down image. It gets the same pair of flashing overlays as
            // the Battle button.
            moveButton = new InterfaceButton();
            moveButton.Init(currentInterfaceName, "campaignMoveButton", content, GraphicsDevice, Sw, Sh, 0.872, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp",
                this, controller);
            moveButton.InitButton("MM\\BlankWideButtonDarkDown", content);
            moveButton.visible = true;
            moveButton.fullscreen = false;
            moveButton.hasText = true;
            moveButton.fontSize *= 1.66f;
            moveButton.textCentered = true;
            moveButton.textCenteredVert = true;
            moveButton.objectText = "Move";
            interfaceObjects.Add(moveButton);

            moveFlashingPanel2 = new InterfacePanel();
            moveFlashingPanel2.flashing = true;
            moveFlashingPanel2.flashPeriod = .75f;
            moveFlashingPanel2.Init("Game", "moveFlashingPanel2", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, 1, "Map\\white", moveButton, controller);
            moveFlashingPanel2.inheritButtonState = true;
            moveFlashingPanel2.alpha = 0.25f;
            moveFlashingPanel2.objectColor = new Color(255, 191, 128);
            moveFlashingPanel2.hasSeparateDownColor = true;
            moveFlashingPanel2.buttonObjectColor = Microsoft.Xna.Framework.Color.Red;
            moveFlashingPanel2.hasSeparateDownAlpha = true;
            moveFlashingPanel2.downAlpha = 0.2f;
            moveFlashingPanel2.hasParentScrollPanel = true;
            moveFlashingPanel2.parentScrollPanel = this;
            moveButton.interfaceObjects.Add(moveFlashingPanel2);

            moveFlashingPanel = new InterfacePanel();
            moveFlashingPanel.flashing = true;
            moveFlashingPanel.flashPeriod = .75f;
            moveFlashingPanel.Init("Game", "moveFlashingPanel", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, 1, "MM\\BlankExtraWideButtonDown", moveButton, controller);
            moveFlashingPanel.inheritButtonState = true;
            moveFlashingPanel.alpha = 0.75f;
            moveFlashingPanel.objectColor = new Color(255, 150, 150);
            moveFlashingPanel.hasSeparateDownColor = true;
            moveFlashingPanel.buttonObjectColor = Microsoft.Xna.Framework.Color.Red;
            moveFlashingPanel.hasSeparateDownAlpha = true;
            moveFlashingPanel.downAlpha = 0.2f;
            moveFlashingPanel.hasParentScrollPanel = true;
            moveFlashingPanel.parentScrollPanel = this;
            moveButton.interfaceObjects.Add(moveFlashingPanel);

            // The Back block mirrors the Move block at the bottom left, x 0.015 to 0.128, with the
            // same black and tinted backings.
            InterfacePanel MBP = new InterfacePanel();
            MBP.Init(currentInterfaceName, "BackBack", content, GraphicsDevice, Sw, Sh, 0.015, .9275, 0.113, 0.06, "MM\\blackScreen", this, controller);
            MBP.objectColor = new Color(0, 0, 0, 255);
            interfaceObjects.Add(MBP);

            MBP = new InterfacePanel();
            MBP.Init(currentInterfaceName, "BackBack", content, GraphicsDevice, Sw, Sh, 0.015, .9275, 0.113, 0.06, "MM\\WhiteBar", this, controller);
            MBP.objectColor = new Color(50, 0, 0, 50);
            interfaceObjects.Add(MBP);

            // Back button named BackToMain, held only in a local and reachable through the root
            // list.
            InterfaceButton backButton = new InterfaceButton();
            backButton.Init(currentInterfaceName, "BackToMain", content, GraphicsDevice, Sw, Sh, 0.015, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp",
                this, controller);
            backButton.InitButton("MM\\BlankWideButtonDarkDown", content);
            backButton.visible = true;
            backButton.fullscreen = false;
            backButton.hasText = true;
            backButton.fontSize *= 1.66f;
            backButton.textCentered = true;
            backButton.textCenteredVert = true;
            backButton.objectText = "Back";
            interfaceObjects.Add(backButton);


            // The defeat message is sized to fill the atlas, being initialised with atlasPanelback
            // as parent, but it is appended to the root list after the Move and Back controls. It
            // starts hidden.
            defeatMessage = new InterfacePanel();
            defeatMessage.Init("Game", "textPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel3", atlasPanelback, currentController);
            defeatMessage.visible = false;
            defeatMessage.hasText = true;
            defeatMessage.fontType = 5;
            defeatMessage.fontSize *= 0.75f;
            defeatMessage.textCentered = true;
            defeatMessage.textCenteredVert = true;
            defeatMessage.objectText = "You have been defeated.";
            defeatMessage.textColor = new Color(237, 217, 127, 255);

            interfaceObjects.Add(defeatMessage);


            // This assigns the local atlasPanelback2 declared near the top of the method, not a
            // field. The first bordered BlackBar stays in the atlas list, and this border-only
            // BlankPanel over the whole atlas becomes its last child.
            atlasPanelback2 = new InterfacePanel();
            atlasPanelback2.usesBorders = true;
            atlasPanelback2.borderPercentOfSW = 0.01f;
            atlasPanelback2.Init(currentInterfaceName, "backPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\BlankPanel", atlasPanelback, currentController);
            atlasPanelback.interfaceObjects.Add(atlasPanelback2);
            //if we are not loading from a save, then we need to generate new map data
            if (!controller.controllerGame.campaignData.activeSaveFile)
            {
                // Tutorial zones get a 9-node map from GenerateTutorialMap, with no validation
                // loop and no SetupUnlockedTechs. zoneType is compared with ==, which for strings
                // tests value equality.
                if (controller.controllerGame.campaignData.zoneType == "tutorial")
                {
                    GenerateTutorialMap(Sw, Sh, 9, false, 0);
                }
                else
                {
                    // Other zones need exactly 30 nodes. GenerateMap is called once, then again
                    // for as long as mapNodes.Count is not 30. A first result with 28 nodes
                    // triggers another call, and the loop stops on the first result with 30. The
                    // loop has no attempt limit and ends only when a call yields 30 nodes.
                    GenerateMap(Sw, Sh, 30, false, 0);
                    while (controller.controllerGame.campaignData.campaignMapData.mapNodes.Count != 30)
                    {
                        GenerateMap(Sw, Sh, 30, false, 0);
                    }

                    // Second check: every map line must refer to existing nodes. Each pass scans
                    // all lines and sets flag if index1 or index2 is at least mapNodes.Count; with
                    // 30 nodes, any index of 30 or more sets it. A flagged map is regenerated and
                    // scanned again. This loop does not repeat the 30-node test after
                    // regenerating.
                    bool loop = true;
                    while (loop)
                    {
                        bool flag = false;

                        // The scan continues past the first bad line because flag is only ever set
                        // to true. One bad endpoint anywhere is enough to trigger regeneration.
                        for (int i = 0; i < controller.controllerGame.campaignData.campaignMapData.mapLines.Count; i++)
                        {
                            int index1 = controller.controllerGame.campaignData.campaignMapData.mapLines[i].index1;
                            int index2 = controller.controllerGame.campaignData.campaignMapData.mapLines[i].index2;

                            if (index1 >= controller.controllerGame.campaignData.campaignMapData.mapNodes.Count
                                || index2 >= controller.controllerGame.campaignData.campaignMapData.mapNodes.Count)
                            {
                                flag = true;
                            }
                        }

                        // loop is cleared only after a full pass finds no bad index, so the
                        // regeneration below runs only for flagged maps.
                        if (!flag)
                        {
                            loop = false;
                        }

                        if (loop)
                        {
                            GenerateMap(Sw, Sh, 30, false, 0);
                        }
                    }
                    // Unlocked techs are set up only for new non-tutorial campaigns, after the map
                    // has passed both checks.
                    SetupUnlockedTechs();
                }
            }
            //otherwise, load from the data in the appropriate save file
            else
            {
                // With a save active, non-tutorial maps go through the same two checks before
                // LoadMap, but without an unconditional first GenerateMap. If mapNodes already has
                // 30 entries and every line index is below that count, neither loop generates
                // anything and the loaded data is kept as it is.
                if (controller.controllerGame.campaignData.zoneType != "tutorial")
                {
                    while (controller.controllerGame.campaignData.campaignMapData.mapNodes.Count != 30)
                    {
                        GenerateMap(Sw, Sh, 30, false, 0);
                    }
                    // Same line index scan as for new maps, regenerating until no line points past
                    // the node list.
                    bool loop = true;
                    while (loop)
                    {
                        bool flag = false;

                        for (int i = 0; i < controller.controllerGame.campaignData.campaignMapData.mapLines.Count; i++)
                        {
                            int index1 = controller.controllerGame.campaignData.campaignMapData.mapLines[i].index1;
                            int index2 = controller.controllerGame.campaignData.campaignMapData.mapLines[i].index2;

                            if (index1 >= controller.controllerGame.campaignData.campaignMapData.mapNodes.Count
                                || index2 >= controller.controllerGame.campaignData.campaignMapData.mapNodes.Count)
                            {
                                flag = true;
                            }
                        }

                        if (!flag)
                        {
                            loop = false;
                        }

                        if (loop)
                        {
                            GenerateMap(Sw, Sh, 30, false, 0);
                        }
                    }
                }
                // LoadMap runs for every saved campaign, tutorial or not, after any regeneration
                // above.
                LoadMap(Sw, Sh);
            }
            
            // Flagship display is switched off on the game object whichever branch built the map.
            controller.controllerGame.displayFlagships = false;


            // At turn 0 only, the enemy fleet is set up at the node with index currentNode,
            // passing the game and modifiedCurrentTurn. This happens for new games and for saves
            // made at turn 0 alike. mapNodes must have an entry at currentNode by this point.
            if (controller.controllerGame.campaignData.currentTurn == 0)
            {
                controller.controllerGame.campaignData.campaignMapData.mapNodes[currentNode].SetupEnemyFleet(controller.controllerGame, controller.controllerGame.campaignData.modifiedCurrentTurn);
            }
            // The partial game reset runs after the map and the turn-0 enemy fleet are in place.
            controller.controllerGame.ResetGamePartial();

            // Collect, wait for pending finalizers, then collect again. Objects released by
            // finalizers after the first pass are reclaimed by the second, so garbage left from
            // building the widgets and maps is freed before Init returns.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
        
    }
}
