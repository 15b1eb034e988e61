/*
 * Builds and runs a flagship setup screen that lists campaign fleet units flagged as flagship
 * modules and lets the player place them on a display model of the fleet's flagship. Init lays out
 * the fixed panels once and calls ReInitButtons, which replaces
 * controller.controllerGame.currentFlagShip1 with a fresh display model and rebuilds the scrolling
 * module list through one InitFlagshipProductionButton call per listed unit. Each frame, Update
 * re-places attached modules that no longer fit the model, copies each unit's attached flag onto
 * its button, and turns the pressed button into the flagship's objectToBuild. Buttons, hover
 * buttons and detail panels sit in three lists kept in step by index, and each button's
 * objectDataID is an index into campaignFleetData.fleetUnits.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Holds one panel instance whose child tree is built in Init, while the module list inside it
    /// can be torn down and rebuilt at any time by ReInitButtons.
    /// </summary>
    public class InterfaceFlagshipPanel : InterfaceObject
    {
        /// <summary>
        /// Counts Update frames in which at least one misfit module was re-placed. It only goes up,
        /// by one per such frame, whether or not those frames are consecutive, and it is set back
        /// to 0 only by the rebuild. The check is "&gt; 2", so the fourth visible Update after
        /// three such frames rebuilds the list and the model.
        /// </summary>
        int stuckInUpdateCount;
        /// <summary>
        /// Index into productionButtonListFlagship of the button whose module was last sent to the
        /// flagship, or -1 when none is chosen. Update compares against it so that objectToBuild is
        /// written once when the choice changes rather than on every frame the button stays down.
        /// </summary>
        int buildingModuleSelected = -1;
        /// <summary>
        /// Toggle buttons, one per listed module, in the order they were built. Entry i pairs with
        /// entry i of productionButtonListFlagship2 and productionMouseOverListFlagship because
        /// InitFlagshipProductionButton adds to all three in the same call, and Update indexes the
        /// mouse-over list with the button index.
        /// </summary>
        public List<InterfaceToggleButton> productionButtonListFlagship = new List<InterfaceToggleButton>();
        public List<InterfaceButton> productionButtonListFlagship2 = new List<InterfaceButton>();
        public List<InterfaceObject> productionMouseOverListFlagship = new List<InterfaceObject>();

        /// <summary>
        /// Remembers that sell mode was already seen, so all module buttons are released once when
        /// sell mode starts rather than on every frame while it lasts.
        /// </summary>
        bool sellButtonDown;

        /// <summary>
        /// Grouping panel that receives every toggle button in toggleButtons. It is recreated and
        /// re-added to productionPanel1 by each ReInitButtons call, after the old one has been
        /// removed by name.
        /// </summary>
        InterfaceTogglePanel moduleTogglePanel;

        /// <summary>
        /// Top of the left column, used as the layout parent for every module's detail panels, so
        /// all of them occupy the same area and are told apart only by their visible flags.
        /// </summary>
        InterfaceScrollPanel fleetMouseOverScroll;

        InterfacePanel currentFleetPanel;
        //current fleet number
        InterfacePanel currentFleetNumberPanel;

        /// <summary>
        /// The two arrows and the sell button are created with zero offset and size. Their
        /// references are handed to currentFlagShip1 in ReInitButtons and again on every Update.
        /// </summary>
        InterfaceButton leftFlagshipButton;
        InterfaceButton rightFlagshipButton;
        InterfaceButton sellFlagshipModuleButton;

        /// <summary>
        /// Right-hand area of the content panel that hosts the arrows and the sell button. It is
        /// also given to the display flagship as flagshipBackgroundPanel.
        /// </summary>
        InterfacePanel currentFlagshipPanel;

        public int nodeNumber;

        InterfacePanel storeTitle;
        /// <summary>
        /// Public so code outside this panel can reach the close button.
        /// </summary>
        public InterfaceButton storeCloseButton;

        InterfaceButton repairAll;
        InterfaceButton resetRepairs;
        bool repairsResetThisUpdate;
        bool visibleLastUpdate;
        public bool resetRepairsAtStart;

        InterfacePanel repairCostPanel;



        /// <summary>
        /// Main content panel under the title bar. Its children are the detail area, the
        /// instructions, the flagship area, the cover panels and the module list. ReInitButtons
        /// finds and removes some of these children by name, so those names must stay unique among
        /// its children.
        /// </summary>
        InterfacePanel productionPanel1;

        /// <summary>
        /// The order of construction matters. productionPanel1 and fleetMouseOverScroll must exist
        /// before ReInitButtons runs, because the list is added to the first and each entry's
        /// detail panels are laid out in the second. currentFlagshipPanel and the three flagship
        /// buttons are only created after that call, so the references ReInitButtons gives the
        /// flagship are filled in by Update, which assigns them again every frame.
        /// </summary>
        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH,
                               double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {

            // Runs first so that this panel's own inherited setup exists before any child names it
            // as parent or ReInitButtons reads inherited fields such as controller and
            // interfaceName.
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);


            productionPanel1 = new InterfacePanel();
            productionPanel1.usesBorders = true;
            // Border thickness is expressed as a fraction of screen width, so it scales with
            // resolution. 0.0075 of a 1920 pixel width is about 14 pixels.
            productionPanel1.borderPercentOfSW = 0.0075f;

            // Offsets and sizes are fractions of the parent. Here the panel spans 1.5% to 98.5% of
            // the width and 10% to 98% of the height, which starts it just under the 10.25% tall
            // title bar.
            productionPanel1.Init(currentInterfaceName, "backPanel", content, GraphicsDevice, Sw, Sh, .015, .100, .970, .880,
                "MM\\BlankPanel", this, currentController);

            fleetMouseOverScroll = new InterfaceScrollPanel();
            fleetMouseOverScroll.usesBorders = true;
            fleetMouseOverScroll.borderPercentOfSW = 0.005f;

            // The detail area takes the left quarter and the top 40% of the content panel. The
            // module list made in ReInitButtons starts at 0.398 with height 0.602, so the two fill
            // the column exactly: 0.398 + 0.602 = 1.0.
            fleetMouseOverScroll.Init(currentInterfaceName, "fleetMouseOverScroll", content, GraphicsDevice, Sw, Sh, 0, 0, .250, .400,
                 "MM\\MenuPanel3", productionPanel1, currentController);
            productionPanel1.interfaceObjects.Add(fleetMouseOverScroll);



            // The first build of the display flagship and the module list, made after the detail
            // area exists because each entry's panels use fleetMouseOverScroll as parent.
            ReInitButtons(content, GraphicsDevice, currentController);

            InterfacePanel instructions = new InterfacePanel();
            instructions.usesBorders = true;
            instructions.borderPercentOfSW = 0.0075f;
            // Spans from 25% across to the right edge and the top 11% of the content panel, above
            // the flagship area that starts at 10%.
            instructions.Init(currentInterfaceName, "instructionsPanel", content, GraphicsDevice, Sw, Sh, .25, 0, .750, .110,
                "MM\\MenuPanel3Dark", productionPanel1, currentController);
            instructions.hasText = true;
            instructions.objectText = "Select which flagship modules will be equipped for the next battle.";
            instructions.fontType = 2;
            instructions.fontSize = 0.9f;
            instructions.textCentered = true;
            instructions.textCenteredVert = true;
            instructions.textColor = new Color(200, 200, 200);
            productionPanel1.interfaceObjects.Add(instructions);

            currentFlagshipPanel = new InterfacePanel();


            // Right part of the content panel: x from 0.25 to 0.995 and y from 0.1 to 1.0, beside
            // the left column.
            currentFlagshipPanel.Init(currentInterfaceName, "currentFlagshipPanel", content, GraphicsDevice, Sw, Sh, .25, .100, .745, .900,
                "MM\\BlackBar", productionPanel1, currentController);
            currentFlagshipPanel.visible = true;
           


            // Created with zero offset and size and parented to the flagship area. Its reference
            // is given to the display flagship in ReInitButtons and Update.
            leftFlagshipButton = new InterfaceButton();
            leftFlagshipButton.Init(currentInterfaceName, "leftFlagshipButton", content, GraphicsDevice, Sw, Sh, 0, 0, 0, 0,
                "MM\\ArrowLeftUp", currentFlagshipPanel, controller);
            // InitButton supplies the image shown while the button is down. The up image is the
            // one passed to Init.
            leftFlagshipButton.InitButton("MM\\ArrowLeftDown", content);
            leftFlagshipButton.visible = true;
            leftFlagshipButton.alpha = 0.75f;
            currentFlagshipPanel.interfaceObjects.Add(leftFlagshipButton);

            rightFlagshipButton = new InterfaceButton();
            rightFlagshipButton.Init(currentInterfaceName, "rightFlagshipButton", content, GraphicsDevice, Sw, Sh, 0, 0, 0, 0,
                "MM\\ArrowRightUp", currentFlagshipPanel, controller);
            rightFlagshipButton.InitButton("MM\\ArrowRightDown", content);
            rightFlagshipButton.visible = true;
            rightFlagshipButton.alpha = 0.75f;
            currentFlagshipPanel.interfaceObjects.Add(rightFlagshipButton);

            sellFlagshipModuleButton = new InterfaceButton();
            // Sized to 10% of the flagship area's width and 13% of its height.
            sellFlagshipModuleButton.Init(currentInterfaceName, "sellFlagshipModuleButton", content, GraphicsDevice, Sw, Sh, 0, 0, 0.1f, 0.130,
                "MM\\SellButtonUp", currentFlagshipPanel, controller);
            sellFlagshipModuleButton.InitButton("MM\\SellButtonDown", content);
            sellFlagshipModuleButton.visible = true;
            sellFlagshipModuleButton.alpha = 0.5f;

            sellFlagshipModuleButton.textColor = new Color(220, 180, 0, 255);

            sellFlagshipModuleButton.mouseOverInfo = new InterfacePanel();
            sellFlagshipModuleButton.mouseOverInfo.usesBorders = true;
            sellFlagshipModuleButton.mouseOverInfo.borderPercentOfSW = 0.005f;
            sellFlagshipModuleButton.mouseOverInfo.borderFolder = "B2";
            // Offset 1 and width 2.5 are in units of the sell button, so the label sits directly
            // to the right of the button, is two and a half times as wide and is the same height.
            sellFlagshipModuleButton.mouseOverInfo.Init(currentInterfaceName, "sellMouseOver", content, GraphicsDevice, Sw, Sh, 1, 0, 2.5, 1,
                "MM\\MenuPanel3", sellFlagshipModuleButton, currentController);
            sellFlagshipModuleButton.mouseOverInfo.visible = true;
            sellFlagshipModuleButton.mouseOverInfo.hasText = true;
            sellFlagshipModuleButton.mouseOverInfo.fontSize = sellFlagshipModuleButton.mouseOverInfo.fontSize * 1.05f;
            sellFlagshipModuleButton.mouseOverInfo.objectText = "Detach Modules";
            sellFlagshipModuleButton.mouseOverInfo.textCentered = true;
            sellFlagshipModuleButton.mouseOverInfo.textCenteredVert = true;
            sellFlagshipModuleButton.mouseOverInfo.textColor = new Color(220, 180, 0, 255);

            // Added as a child of the sell button, so it is updated and drawn together with that
            // button.
            sellFlagshipModuleButton.interfaceObjects.Add(sellFlagshipModuleButton.mouseOverInfo);
            currentFlagshipPanel.interfaceObjects.Add(sellFlagshipModuleButton);
            
            productionPanel1.interfaceObjects.Add(currentFlagshipPanel);


            // Two blank bordered panels, one over the flagship area and one over the instructions
            // strip, with the same rectangles. They are added after those areas, so they come
            // later in productionPanel1's child order.
            InterfacePanel cover = new InterfacePanel();
            cover.usesBorders = true;
            cover.borderPercentOfSW = 0.0075f;
            
            cover.Init(currentInterfaceName, "coverPanel", content, GraphicsDevice, Sw, Sh, 0.25, 0.1, 0.75, 0.9,
                "MM\\BlankPanel", productionPanel1, currentController);
            productionPanel1.interfaceObjects.Add(cover);

            cover = new InterfacePanel();
            cover.usesBorders = true;
            cover.borderPercentOfSW = 0.0075f;

            cover.Init(currentInterfaceName, "coverPanel", content, GraphicsDevice, Sw, Sh, 0.25, 0, 0.75, 0.11,
                "MM\\BlankPanel", productionPanel1, currentController);
            productionPanel1.interfaceObjects.Add(cover);

            // productionPanel1 is added before the title bar, so the title bar comes later in this
            // panel's child list.
            interfaceObjects.Add(productionPanel1);



            InterfacePanel storeTitleBack = new InterfacePanel();
            storeTitleBack.usesBorders = true;
            storeTitleBack.borderPercentOfSW = 0.015f;
            storeTitleBack.borderFolder = "B2";
            // Full width and the top 10.25% of this panel, at double font size.
            storeTitleBack.Init(currentInterfaceName, "storeTitleBack", content, GraphicsDevice, Sw, Sh, 0, 0, 1, .1025,
                "MM\\BlackBar", this, currentController);

            storeTitleBack.visible = true;
            storeTitleBack.hasText = true;
            storeTitleBack.objectText = "Flagship Setup";
            storeTitleBack.textCentered = true;
            storeTitleBack.textCenteredVert = true;
            storeTitleBack.fontSize = 2.0f;
            storeTitleBack.textColor = new Color(237, 217, 127, 255);
            
            interfaceObjects.Add(storeTitleBack);

            InterfacePanel storeCloseButtonBack = new InterfacePanel();
            storeCloseButtonBack.usesBorders = true;
            storeCloseButtonBack.borderPercentOfSW = 0.015f;
            storeCloseButtonBack.borderFolder = "B2";
            // x 0.925 with width 0.075 puts the square flush with the title bar's right edge. The
            // close button at 215 uses the same rectangle on top of it.
            storeCloseButtonBack.Init(currentInterfaceName, "storeCloseButtonBack", content, GraphicsDevice, Sw, Sh, .925, 0, .075, 1,
                "IB\\ButtonSquareUp", storeTitleBack, currentController);
            storeCloseButtonBack.visible = true;

            storeTitleBack.interfaceObjects.Add(storeCloseButtonBack);

            storeTitle = new InterfacePanel();
            storeTitle.usesBorders = true;
            storeTitle.borderPercentOfSW = 0.015f;
            storeTitle.borderFolder = "B2";
            // A second text layer covering the whole title bar, with the same text, size and
            // colour as storeTitleBack.
            storeTitle.Init(currentInterfaceName, "storeTitle", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1,
                "MM\\BlankPanel", storeTitleBack, currentController);
            storeTitle.visible = true;
            storeTitle.hasText = true;
            storeTitle.objectText = "Flagship Setup";
            storeTitle.textCentered = true;
            storeTitle.textCenteredVert = true;
            storeTitle.fontSize = 2.0f;
            storeTitle.textColor = new Color(237, 217, 127, 255);
            storeTitleBack.interfaceObjects.Add(storeTitle);

            storeCloseButton = new InterfaceButton();
            storeCloseButton.usesBorders = true;
            storeCloseButton.borderPercentOfSW = 0.015f;
            storeCloseButton.borderFolder = "B2";
            storeCloseButton.Init(currentInterfaceName, "storeCloseButton", content, GraphicsDevice, Sw, Sh, .925, 0, .075, 1,
                "IB\\ButtonSquareUp", storeTitleBack, currentController);
            // The down image is a blank panel, so a pressed close button shows only its alpha and
            // text colour changes.
            storeCloseButton.InitButton("MM\\BlankPanel", content);
            storeCloseButton.visible = true;
            storeCloseButton.hasText = true;
            storeCloseButton.objectText = "X";
            storeCloseButton.textCentered = true;
            storeCloseButton.textCenteredVert = true;
            storeCloseButton.fontType = 2;
            storeCloseButton.fontSize = 1.75f;
            // Drawn at 40% alpha and grey text when up, and at full alpha with white text when
            // down, through the hasSeparateDown settings.
            storeCloseButton.alpha = 0.4f;
            storeCloseButton.hasSeparateDownAlpha = true;
            storeCloseButton.downAlpha = 1.0f;

            storeCloseButton.hasSeparateDownTextColor = true;
            storeCloseButton.buttonTextColor = new Color(255, 255, 255, 255);
            storeCloseButton.textColor = new Color(150, 150, 150, 255);

            storeTitleBack.interfaceObjects.Add(storeCloseButton);


            storeCloseButton.mouseOverInfo2 = new InterfacePanel();
            // Inset by 5% on each side of the close button (offset 0.05, size 0.9) and tinted dark
            // red at 75% alpha. It is initialised with the fixed interface name "Game" rather than
            // currentInterfaceName.
            storeCloseButton.mouseOverInfo2.Init("Game", "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .05, .05, .9, .9,
                "MM\\WhiteBar", storeCloseButton, currentController);
            storeCloseButton.mouseOverInfo2.visible = true;
            storeCloseButton.mouseOverInfo2.objectColor = new Color(0.6f, .1f, .1f);
            storeCloseButton.mouseOverInfo2.alpha = 0.75f;
            storeCloseButton.interfaceObjects.Add(storeCloseButton.mouseOverInfo2);

            cover = new InterfacePanel();
            cover.usesBorders = true;
            cover.borderPercentOfSW = 0.0075f;
            // Full-size blank bordered panel added last, so it is the final child of this panel.
            cover.Init(currentInterfaceName, "coverPanel", content, GraphicsDevice, Sw, Sh, 0d, 0d, 1d, 1d,
                "MM\\BlankPanel", this, currentController);
            interfaceObjects.Add(cover);


        }


        /// <summary>
        /// Rebuilds the display flagship and the whole module list from current campaign data. It
        /// runs once from Init and again from Update when re-placement has happened too often, and
        /// it discards the previous currentFlagShip1 instance and every previous list button.
        /// </summary>
        public void ReInitButtons(ContentManager content, GraphicsDeviceManager GraphicsDevice, InterfaceController currentController)
        {

            // A new Flagship replaces whatever was in currentFlagShip1, so any state on the old
            // instance is lost. Its type is copied from the campaign fleet's flagship so the model
            // matches the fleet.
            controller.controllerGame.currentFlagShip1 = new Flagship();
            controller.controllerGame.currentFlagShip1.isDisplayModel = true;
            controller.controllerGame.currentFlagShip1.flagshipType = controller.controllerGame.campaignData.campaignFleetData.flagship.flagshipType;
            controller.controllerGame.currentFlagShip1.isUnlockedFlagship = true;
            // Initialised at position (0, 25000, 0) with a zero second vector. The trailing -1 is
            // passed through as is.
            controller.controllerGame.currentFlagShip1.Initialize(controller.controllerGame, content, controller.controllerGame.GraphicsDevice,
                new Vector3(0, 25000, 0), new Vector3(0, 0, 0), -1);

            controller.controllerGame.currentFlagShip1.flagshipBackgroundPanel = currentFlagshipPanel;
            controller.controllerGame.currentFlagShip1.flagshipLeftArrowPanel = leftFlagshipButton;
            controller.controllerGame.currentFlagShip1.flagshipRightArrowPanel = rightFlagshipButton;
            controller.controllerGame.currentFlagShip1.flagshipSellButtonPanel = sellFlagshipModuleButton;


            // Starting with no built modules means Update's fit check on its next visible frame
            // finds no same-type module for any attached unit. Every attached module is therefore
            // re-placed on the new model from its saved node positions.
            controller.controllerGame.currentFlagShip1.shipBuildingModules.Clear();

            // Cleared together so that index i keeps meaning the same module in all three lists
            // once they are refilled.
            productionButtonListFlagship.Clear();
            productionButtonListFlagship2.Clear();
            productionMouseOverListFlagship.Clear();
            

            int i;

            // Walks backwards so that RemoveAt does not shift an unvisited element into the
            // current index. Every child with either name is removed, including duplicates.
            for (i = productionPanel1.interfaceObjects.Count - 1; i >= 0; i--)
            {
                if (productionPanel1.interfaceObjects[i].name == "flagshipProductionScroll" ||
                    productionPanel1.interfaceObjects[i].name == "moduleTogglePanel")
                {
                    productionPanel1.interfaceObjects.RemoveAt(i);
                }
            }

            // The inherited screen size is cast to int because Init on the children takes integer
            // sizes.
            int sw = (int)screenWidth;
            int sh = (int)screenHeight;

            InterfaceScrollPanel unitProduction = new InterfaceScrollPanel();
            unitProduction.usesBorders = true;
            unitProduction.borderPercentOfSW = 0.005f;
            unitProduction.arrowScale = 0.075f;
            unitProduction.scrollItemHeight = .25f;
            // Left column below the detail area, from y 0.398 to the bottom. Each scroll item is
            // sized as a fraction of scrollItemHeight: headers are 0.3 × 0.25 = 0.075 and module
            // rows are 0.7 × 0.25 = 0.175.
            unitProduction.Init(interfaceName, "flagshipProductionScroll", content, GraphicsDevice, sw, sh, 0, 0.398, .250, .602,
               "MM\\MenuPanel3Dark", productionPanel1, currentController);
            unitProduction.visible = true;
            unitProduction.scrollItemHeight = 0.25f;
            // scrollItemHeight is set again to the same 0.25 after Init.
            unitProduction.fillWithoutScrollBar = true;

            InterfacePanel tempScrollItem = new InterfacePanel();
            InterfacePanel rightPanel = new InterfacePanel();
            InterfacePanel subRightPanel = new InterfacePanel();


            InterfaceUnitButton modulesToggle = new InterfaceUnitButton();

            moduleTogglePanel = new InterfaceTogglePanel();
            // Full size of productionPanel1 and added before the list, so it precedes the list in
            // the child order. Each toggle button is added to its toggleButtons by
            // InitFlagshipProductionButton.
            moduleTogglePanel.Init(interfaceName, "moduleTogglePanel", content, GraphicsDevice, sw, sh, 0, 0, 1, 1,
                "MM\\BlankPanel", productionPanel1, currentController);
            productionPanel1.interfaceObjects.Add(moduleTogglePanel);

            tempScrollItem = new InterfacePanel();
            // Header row 0.075 high that holds the "Building Modules:" title. It is the first item
            // of the list.
            tempScrollItem.Init(interfaceName, "tempScrollItemE", content, GraphicsDevice, sw, sh, 0, 0, 1, unitProduction.scrollItemHeight * 0.3, 
                "MM\\MenuPanel3", unitProduction.storagePanel, currentController);
            tempScrollItem.visible = true;
            tempScrollItem.hasParentScrollPanel = true;
            tempScrollItem.parentScrollPanel = unitProduction;

            rightPanel = new InterfacePanel();
            rightPanel.usesBorders = true;
            rightPanel.borderPercentOfSW = 0.005f;
            rightPanel.borderFolder = "B2";
            rightPanel.Init(interfaceName, "tempScrollItem", content, GraphicsDevice, sw, sh, 0, 0, 1, 1,
                "MM\\MenuPanel3", tempScrollItem, currentController);
            rightPanel.visible = true;
            rightPanel.hasText = true;
            rightPanel.fontType = 2;
            rightPanel.fontSize = rightPanel.fontSize * 0.8f;
            rightPanel.textCentered = true;
            rightPanel.textCenteredVert = true;
            rightPanel.objectText = "Building Modules:";
            rightPanel.textColor = new Color(200, 200, 255);
            // Every panel inside the list carries hasParentScrollPanel and parentScrollPanel so it
            // is tied to this scroll list. Each row and its children below set the same two
            // fields.
            rightPanel.hasParentScrollPanel = true;
            rightPanel.parentScrollPanel = unitProduction;
            tempScrollItem.interfaceObjects.Add(rightPanel);


            unitProduction.storagePanel.interfaceObjects.Add(tempScrollItem);



            float costCredits;

            int t;

            // First pass: flagship modules that are not weapons, in fleetUnits order. The loop
            // index t is passed on as the button's objectDataID, so each button stays tied to its
            // own fleet unit even though weapons are listed in a separate pass.
            for (t = 0; t < controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count; t++)
            {
               if(controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].isFlagshipModule &&
                    !controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].isWeaponModule)
                {
                    
                    

                    // A row is created for every qualifying unit. If its type matches none of the
                    // branches below, the row still goes into the list, holding an empty panel and
                    // no button, and no list entry is added.
                    tempScrollItem = new InterfacePanel();
                    tempScrollItem.Init(interfaceName, "tempScrollItemE", content, GraphicsDevice, sw, sh, 0, 0, 1, unitProduction.scrollItemHeight * 0.7,
                        "MM\\MenuPanel3", unitProduction.storagePanel, currentController);
                    tempScrollItem.visible = true;
                    tempScrollItem.hasParentScrollPanel = true;
                    tempScrollItem.parentScrollPanel = unitProduction;

                    rightPanel = new InterfacePanel();
                    rightPanel.Init(interfaceName, "tempScrollItem", content, GraphicsDevice, sw, sh, 0, 0, 1, 1,
                        "MM\\MenuPanel3", tempScrollItem, currentController);
                    rightPanel.visible = true;
                   rightPanel.hasParentScrollPanel = true;
                    rightPanel.parentScrollPanel = unitProduction;

                    // Each branch looks up the type's UnitTypeInfo to get the campaign cost and
                    // the portrait image, then builds the button inside rightPanel. The arguments
                    // after rightPanel are the display name, the cost label prefix, the cost, a
                    // short line, the detailed text, the number shown after "nodes:", true for
                    // building-module colouring, the scroll list, and the fleet index.
                    if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].type == "FRefinery1")
                    {
                        string unitType = "FRefinery1";

                        UnitTypeInfo typeInfoLookup = controller.controllerGame.LookupUnitTypeInfo(unitType);
                        costCredits = typeInfoLookup.baseCostCreditsCampaign;
                        // A portrait width of 0.25 makes the image take the left quarter of the
                        // row and the text take the remaining 0.75.
                        InitFlagshipProductionButton(interfaceName, unitType, content, GraphicsDevice, sw, sh, 0, 0, 0.25, 1,
                        typeInfoLookup.profileFileUp, this,
                           currentController, rightPanel, "Refinery", "credits: ", costCredits, "collects resources",
                           "Uses modified tractor beam to collect and process nearby scrap metal and asteroids", 1, true, unitProduction, t);
                    }
                    else if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].type == "FFighterShipyard1")
                    {
                        string unitType = "FFighterShipyard1";
                        UnitTypeInfo typeInfoLookup = controller.controllerGame.LookupUnitTypeInfo(unitType);

                        costCredits = typeInfoLookup.baseCostCreditsCampaign;

                        // The node count shown is 2 here, compared with 1 for most modules and 4
                        // for the frigate shipyard.
                        InitFlagshipProductionButton(interfaceName, unitType, content, GraphicsDevice, sw, sh, 0, 0, 0.25, 1,
                        typeInfoLookup.profileFileUp, this,
                           currentController, rightPanel, "Fighter Shipyard", "credits: ", costCredits, "builds fighters",
                           "Builds the following units:\n-basic fighter group\n-heavy fighter group", 2, true, unitProduction, t);
                    }
                    else if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].type == "FArmor1")
                    {
                        string unitType = "FArmor1";
                        UnitTypeInfo typeInfoLookup = controller.controllerGame.LookupUnitTypeInfo(unitType);
                        costCredits = typeInfoLookup.baseCostCreditsCampaign;

                        InitFlagshipProductionButton(interfaceName, unitType, content, GraphicsDevice, sw, sh, 0, 0, 0.25, 1,
                        typeInfoLookup.profileFileUp, this,
                           currentController, rightPanel, "Armor 1", "credits: ", costCredits, "armor module",
                           "Cheap module that provides additional armor for the area where it is placed.", 1, true, unitProduction, t);

                    }
                    else if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].type == "FAbility1")
                    {
                        string unitType = "FAbility1";
                        UnitTypeInfo typeInfoLookup = controller.controllerGame.LookupUnitTypeInfo(unitType);
                        costCredits = typeInfoLookup.baseCostCreditsCampaign;

                        InitFlagshipProductionButton(interfaceName, unitType, content, GraphicsDevice, sw, sh, 0, 0, 0.25, 1,
                        typeInfoLookup.profileFileUp, this,
                           currentController, rightPanel, "Speed Boost", "credits: ", costCredits, "ability module",
                           "Module that enables a support ability that boosts the movement speed of selected units.", 1, true, unitProduction, t);

                    }
                    else if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].type == "FSpeedBoost1")
                    {
                        string unitType = "FSpeedBoost1";
                        UnitTypeInfo typeInfoLookup = controller.controllerGame.LookupUnitTypeInfo(unitType);
                        costCredits = typeInfoLookup.baseCostCreditsCampaign;

                        InitFlagshipProductionButton(interfaceName, unitType, content, GraphicsDevice, sw, sh, 0, 0, 0.25, 1,
                        typeInfoLookup.profileFileUp, this,
                           currentController, rightPanel, "Speed Boost", "credits: ", costCredits, "ability module",
                           "Module that enables a support ability that boosts the movement speed of selected units.", 1, true, unitProduction, t);

                    }
                    else if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].type == "FShieldBoost1")
                    {
                        string unitType = "FShieldBoost1";
                        UnitTypeInfo typeInfoLookup = controller.controllerGame.LookupUnitTypeInfo(unitType);
                        costCredits = typeInfoLookup.baseCostCreditsCampaign;

                        InitFlagshipProductionButton(interfaceName, unitType, content, GraphicsDevice, sw, sh, 0, 0, 0.25, 1,
                        typeInfoLookup.profileFileUp, this,
                           currentController, rightPanel, "Shield Recharge", "credits: ", costCredits, "ability module",
                           "Module that enables a support ability that recharges the shields of selected units.", 1, true, unitProduction, t);

                    }
                    else if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].type == "FDamageBoost1")
                    {
                        string unitType = "FDamageBoost1";
                        UnitTypeInfo typeInfoLookup = controller.controllerGame.LookupUnitTypeInfo(unitType);
                        costCredits = typeInfoLookup.baseCostCreditsCampaign;

                        InitFlagshipProductionButton(interfaceName, unitType, content, GraphicsDevice, sw, sh, 0, 0, 0.25, 1,
                        typeInfoLookup.profileFileUp, this,
                           currentController, rightPanel, "Damage Boost", "credits: ", costCredits, "ability module",
                           "Module that enables a support ability that boosts the damage of selected units.", 1, true, unitProduction, t);

                    }
                    else if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].type == "FArmorBoost1")
                    {
                        string unitType = "FArmorBoost1";
                        UnitTypeInfo typeInfoLookup = controller.controllerGame.LookupUnitTypeInfo(unitType);
                        costCredits = typeInfoLookup.baseCostCreditsCampaign;

                        InitFlagshipProductionButton(interfaceName, unitType, content, GraphicsDevice, sw, sh, 0, 0, 0.25, 1,
                        typeInfoLookup.profileFileUp, this,
                           currentController, rightPanel, "Armor Boost", "credits: ", costCredits, "ability module",
                           "Module that enables a support ability that boosts the armor of selected units.", 1, true, unitProduction, t);

                    } 
                    else if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].type == "FDamageDebuff1")
                    {
                        string unitType = "FDamageDebuff1";
                        UnitTypeInfo typeInfoLookup = controller.controllerGame.LookupUnitTypeInfo(unitType);
                        costCredits = typeInfoLookup.baseCostCreditsCampaign;

                        InitFlagshipProductionButton(interfaceName, unitType, content, GraphicsDevice, sw, sh, 0, 0, 0.25, 1,
                        typeInfoLookup.profileFileUp, this,
                           currentController, rightPanel, "Damage Debuff", "credits: ", costCredits, "ability module",
                           "Module that enables a support ability that decreases the damage of selected units.", 1, true, unitProduction, t);

                    }
                    else if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].type == "FClusterMissile1")
                    {
                        string unitType = "FClusterMissile1";
                        UnitTypeInfo typeInfoLookup = controller.controllerGame.LookupUnitTypeInfo(unitType);
                        costCredits = typeInfoLookup.baseCostCreditsCampaign;

                        InitFlagshipProductionButton(interfaceName, unitType, content, GraphicsDevice, sw, sh, 0, 0, 0.25, 1,
                        typeInfoLookup.profileFileUp, this,
                           currentController, rightPanel, "Cluster Missile", "credits: ", costCredits, "ability module",
                           "Module that fires a powerful cluster missile at the target area.", 1, true, unitProduction, t);

                    }
                    else if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].type == "FLaserGrid1")
                    {
                        string unitType = "FLaserGrid1";
                        UnitTypeInfo typeInfoLookup = controller.controllerGame.LookupUnitTypeInfo(unitType);
                        costCredits = typeInfoLookup.baseCostCreditsCampaign;

                        InitFlagshipProductionButton(interfaceName, unitType, content, GraphicsDevice, sw, sh, 0, 0, 0.25, 1,
                        typeInfoLookup.profileFileUp, this,
                           currentController, rightPanel, "Laser Grid 1", "credits: ", costCredits, "ability module",
                           "Fires a huge number of laser bolts simultaneously.", 1, true, unitProduction, t);

                    }
                    else if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].type == "FPlasmaGun1")
                    {
                        string unitType = "FPlasmaGun1";
                        UnitTypeInfo typeInfoLookup = controller.controllerGame.LookupUnitTypeInfo(unitType);
                        costCredits = typeInfoLookup.baseCostCreditsCampaign;

                        InitFlagshipProductionButton(interfaceName, unitType, content, GraphicsDevice, sw, sh, 0, 0, 0.25, 1,
                        typeInfoLookup.profileFileUp, this,
                           currentController, rightPanel, "Plasma Gun 1", "credits: ", costCredits, "ability module",
                           "Fires several massive plasma bolts.", 1, true, unitProduction, t);

                    }
                    else if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].type == "FArtillery1")
                    {
                        string unitType = "FArtillery1";
                        UnitTypeInfo typeInfoLookup = controller.controllerGame.LookupUnitTypeInfo(unitType);
                        costCredits = typeInfoLookup.baseCostCreditsCampaign;

                        InitFlagshipProductionButton(interfaceName, unitType, content, GraphicsDevice, sw, sh, 0, 0, 0.25, 1,
                        typeInfoLookup.profileFileUp, this,
                           currentController, rightPanel, "Artillery Rockets 1", "credits: ", costCredits, "ability module",
                           "Fires multiple rockets.", 1, true, unitProduction, t);

                    }
                    else if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].type == "FShredder1")
                    {
                        string unitType = "FShredder1";
                        UnitTypeInfo typeInfoLookup = controller.controllerGame.LookupUnitTypeInfo(unitType);
                        costCredits = typeInfoLookup.baseCostCreditsCampaign;

                        InitFlagshipProductionButton(interfaceName, unitType, content, GraphicsDevice, sw, sh, 0, 0, 0.25, 1,
                        typeInfoLookup.profileFileUp, this,
                           currentController, rightPanel, "Ship Shredder", "credits: ", costCredits, "ability module",
                           "Turns Ships into scrap metal", 1, true, unitProduction, t);

                    }
                    else if(controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].type == "FFighterBay1"){
                        string unitType = "FFighterBay1";
                        UnitTypeInfo typeInfoLookup = controller.controllerGame.LookupUnitTypeInfo(unitType);
                        costCredits = typeInfoLookup.baseCostCreditsCampaign;

                        InitFlagshipProductionButton(interfaceName, unitType, content, GraphicsDevice, sw, sh, 0, 0, 0.25, 1,
                        typeInfoLookup.profileFileUp, this,
                           currentController, rightPanel, "Fighter Bay 1", "credits: ", costCredits, "ability module",
                           "Quickly launches fighter groups.", 1, true, unitProduction, t);

                    }
                    else if(controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].type == "FFrigateShipyard1"){
                        string unitType = "FFrigateShipyard1";
                        UnitTypeInfo typeInfoLookup = controller.controllerGame.LookupUnitTypeInfo(unitType);
                        costCredits = typeInfoLookup.baseCostCreditsCampaign;

                        // The frigate shipyard shows 4 after "nodes:", the largest value in this
                        // list.
                        InitFlagshipProductionButton(interfaceName, unitType, content, GraphicsDevice, sw, sh, 0, 0, 0.25, 1,
                        typeInfoLookup.profileFileUp, this,
                           currentController, rightPanel, "Frigate Shipyard", "credits: ", costCredits, "builds frigates",
                           "Builds Union Frigates", 4, true, unitProduction, t);
                        
                    }


                    // The row is filled before it is added to the list, and rows are added in
                    // fleetUnits order, so the list order follows the campaign data.
                    tempScrollItem.interfaceObjects.Add(rightPanel);
                    unitProduction.storagePanel.interfaceObjects.Add(tempScrollItem);
                }
            }

            // Weapons header, 0.075 high, placed after every building row. Its gold colour matches
            // the name colour used for weapon entries.
            tempScrollItem = new InterfacePanel();
            tempScrollItem.Init(interfaceName, "tempScrollItemE", content, GraphicsDevice, sw, sh, 0, 0, 1, unitProduction.scrollItemHeight * 0.3,
                "MM\\MenuPanel3", unitProduction.storagePanel, currentController);
            tempScrollItem.visible = true;
            tempScrollItem.hasParentScrollPanel = true;
            tempScrollItem.parentScrollPanel = unitProduction;

            rightPanel = new InterfacePanel();
            rightPanel.usesBorders = true;
            rightPanel.borderPercentOfSW = 0.005f;
            rightPanel.borderFolder = "B2";

            rightPanel.Init(interfaceName, "tempScrollItem", content, GraphicsDevice, sw, sh, 0, 0, 1, 1,
                "MM\\MenuPanel3", tempScrollItem, currentController);
            rightPanel.visible = true;
            rightPanel.hasText = true;
            rightPanel.fontType = 2;
            rightPanel.fontSize = rightPanel.fontSize * 0.8f;
            rightPanel.textCentered = true;
            rightPanel.textCenteredVert = true;
            rightPanel.objectText = "Weapon Modules:";
            rightPanel.textColor = new Color(237, 217, 127, 255);
            rightPanel.hasParentScrollPanel = true;
            rightPanel.parentScrollPanel = unitProduction;

            tempScrollItem.interfaceObjects.Add(rightPanel);
            unitProduction.storagePanel.interfaceObjects.Add(tempScrollItem);





            // Second pass over the same fleetUnits, keeping only weapon modules, so weapons always
            // come after buildings in the list whatever their position in fleetUnits.
            for (t = 0; t < controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count; t++)
            {
                if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].isFlagshipModule &&
                    controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].isWeaponModule)
                {



                    tempScrollItem = new InterfacePanel();
                    tempScrollItem.Init(interfaceName, "tempScrollItemE", content, GraphicsDevice, sw, sh, 0, 0, 1, unitProduction.scrollItemHeight * 0.7,
                        "MM\\MenuPanel3", unitProduction.storagePanel, currentController);
                    tempScrollItem.visible = true;
                    tempScrollItem.hasParentScrollPanel = true;
                    tempScrollItem.parentScrollPanel = unitProduction;

                    rightPanel = new InterfacePanel();
                    rightPanel.Init(interfaceName, "tempScrollItem", content, GraphicsDevice, sw, sh, 0, 0, 1, 1,
                        "MM\\MenuPanel3", tempScrollItem, currentController);
                    rightPanel.visible = true;
                    rightPanel.hasParentScrollPanel = true;
                    rightPanel.parentScrollPanel = unitProduction;

                    // There are two separate if/else chains, one for the "1" weapons and one for
                    // the "2" weapons. Because the four type strings all differ, each unit still
                    // gets at most one button.
                    if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].type == "FWShotgun1")
                    {
                        string unitType = "FWShotgun1";

                        UnitTypeInfo typeInfoLookup = controller.controllerGame.LookupUnitTypeInfo(unitType);
                        costCredits = typeInfoLookup.baseCostCreditsCampaign;
                        // false selects the gold name colour. The detailed text carries the
                        // weapon's damage, reload and range figures for the detail panel.
                        InitFlagshipProductionButton(interfaceName, unitType, content, GraphicsDevice, sw, sh, 0, 0, 0.25, 1,
                        typeInfoLookup.profileFileUp, this,
                           currentController, rightPanel, "Shotgun Laser 1", "credits: ", costCredits, "strong vs fighters", 
                          "Damage: 100 x12\nReload Time: 1.5\nRange: 200000", 1, false, unitProduction, t);
                    }
                    else if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].type == "FWPlasma1")
                    {
                        string unitType = "FWPlasma1";
                        UnitTypeInfo typeInfoLookup = controller.controllerGame.LookupUnitTypeInfo(unitType);

                        costCredits = typeInfoLookup.baseCostCreditsCampaign;

                        InitFlagshipProductionButton(interfaceName, unitType, content, GraphicsDevice, sw, sh, 0, 0, 0.25, 1,
                        typeInfoLookup.profileFileUp, this,
                           currentController, rightPanel, "Plasma Cannon 1", "credits: ", costCredits, "strong vs larger ships",
                           "Damage: 3000\nReload Time: 1.5\nRange: 250000", 1, false, unitProduction, t);
                    }

                    if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].type == "FWShotgun2")
                    {
                        string unitType = "FWShotgun2";

                        UnitTypeInfo typeInfoLookup = controller.controllerGame.LookupUnitTypeInfo(unitType);
                        costCredits = typeInfoLookup.baseCostCreditsCampaign;
                        InitFlagshipProductionButton(interfaceName, unitType, content, GraphicsDevice, sw, sh, 0, 0, 0.25, 1,
                        typeInfoLookup.profileFileUp, this,
                           currentController, rightPanel, "Shotgun Laser 2", "credits: ", costCredits, "strong vs fighters",
                          "Damage: 100 x16\nReload Time: 1\nRange: 200000", 1, false, unitProduction, t);
                    }
                    else if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[t].type == "FWPlasma2")
                    {
                        string unitType = "FWPlasma2";
                        UnitTypeInfo typeInfoLookup = controller.controllerGame.LookupUnitTypeInfo(unitType);

                        costCredits = typeInfoLookup.baseCostCreditsCampaign;

                        InitFlagshipProductionButton(interfaceName, unitType, content, GraphicsDevice, sw, sh, 0, 0, 0.25, 1,
                        typeInfoLookup.profileFileUp, this,
                           currentController, rightPanel, "Plasma Cannon 2", "credits: ", costCredits, "strong vs larger ships",
                           "Damage: 3500\nReload Time: 1\nRange: 250000", 1, false, unitProduction, t);
                    }


                    tempScrollItem.interfaceObjects.Add(rightPanel);
                    unitProduction.storagePanel.interfaceObjects.Add(tempScrollItem);
                }
            }


            // The list is added last, after moduleTogglePanel, which replaces the one removed by
            // name earlier in this call.
            productionPanel1.interfaceObjects.Add(unitProduction);
        }

       /// <summary>
       /// Builds one list entry inside unitProduction, which is the row panel: a toggle button with
       /// portrait and text, an invisible hover button over it, two identical detail panels laid
       /// out in fleetMouseOverScroll, and a cover shown when the module is attached. It adds
       /// exactly one item to each of the three lists, keeping them aligned, and inObjectIndex
       /// links the entry to fleetUnits.
       /// </summary>
       public void InitFlagshipProductionButton(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, 
       int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, 
       InterfaceController currentController, InterfaceObject unitProduction,
       string unitFullName, string mouseOverDescription, float inCostCredits, 
       string unitPortraitDescription, string detailedDescription, int techLevelRequired, bool isHexPortrait, InterfaceObject inScrollPanel, int inObjectIndex)
       {
           

       // These first instances are replaced below in the non-"CommandShip" path.
       InterfaceToggleButton button = new InterfaceToggleButton();
       InterfacePanel buildPic = new InterfacePanel();
       InterfacePanel numberBuilt = new InterfacePanel();

       InterfaceButton disabledButton = new InterfaceButton();
       disabledButton.Init(currentInterfaceName, currentName + "Remove", content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH,
                    filename, currentFleetPanel, currentController);

       if (currentName == "fleetMCS")
       {
           disabledButton.InitButton("HexP\\hexMCSDown", content);
       }
       else if (currentName == "fleetCommandShip")
       {
           disabledButton.InitButton("HexP\\hexCommandShipDown", content);
       }
       
       else
       {
           disabledButton.InitButton("UnitP\\PortraitButtonDown", content);
       }
       disabledButton.textColor = new Color(150, 150, 150);

       // When currentName is "CommandShip", nothing below is built or registered, so all three
       // lists stay aligned because none of them gains an entry.
       if (currentName == "CommandShip")
       {
           disabledButton.buttonDisabled = true;
       }
       else
       {
           button = new InterfaceToggleButton();
           // The toggle button fills the whole row (0, 0, 1, 1). Its name is the unit type string,
           // which Update later passes to LookupUnitTypeInfo.
           button.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, 
               0, 0, 1, 1,
               "MM\\BlankPanel", unitProduction, currentController);

           button.InitButton("MM\\BlankWideButtonDown", content);
           button.visible = true;
           button.hasParentScrollPanel = true;
           button.parentScrollPanel = inScrollPanel;
           // objectDataFloat encodes whether the unit is attached: 1 means attached and -1 means
           // free. Update recomputes it every frame and disables the button when it is positive.
           if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[inObjectIndex].isAttachedToFlagship)
           {
               button.objectDataFloat = 1;
           }
           else
           {

               button.objectDataFloat = -1;
           }
           // Fleet index of the unit. Update uses it to read isAttachedToFlagship and
           // moduleNodePositions, and passes it to the flagship as indexOfNewModule.
           button.objectDataID = inObjectIndex;

           numberBuilt = new InterfacePanel();
           // Bottom-right square of the button, offset 0.6 with size 0.4. It holds a single-space
           // text.
           numberBuilt.Init(currentInterfaceName, "unitNumber", content, GraphicsDevice, Sw, Sh,
                   0.6, 0.6, .4, .4,
                   "MM\\BlankPanel", button, currentController);
           numberBuilt.visible = true;
           numberBuilt.hasText = true;
           numberBuilt.fontSize = numberBuilt.fontSize * 1.05f;
           numberBuilt.objectText = " ";
           numberBuilt.textCentered = true;
           numberBuilt.textCenteredVert = true;
           button.interfaceObjects.Add(numberBuilt);


           buildPic = new InterfacePanel();
           buildPic.usesBorders = true;
           buildPic.borderPercentOfSW = 0.005f;
           // Portrait on the left, percentSizeW wide (0.25 in all current calls) and full height,
           // using the image passed in as filename.
           buildPic.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, 0, 0, percentSizeW, 1,
               filename, button, currentController);
           buildPic.visible = true;
           buildPic.hasParentScrollPanel = true;
           buildPic.parentScrollPanel = inScrollPanel;
           button.interfaceObjects.Add(buildPic);

           InterfacePanel rightPanel = new InterfacePanel();
           rightPanel.usesBorders = true;
           rightPanel.borderPercentOfSW = 0.005f;
           // Text area to the right of the portrait. With percentSizeW 0.25 it starts at 0.25 and
           // is 0.75 wide, so it reaches the row's right edge.
           rightPanel.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentSizeW, 0, 1 - percentSizeW, 1,
               "MM\\BlankPanel", button, currentController);
           rightPanel.visible = true;
           rightPanel.hasParentScrollPanel = true;
           rightPanel.parentScrollPanel = inScrollPanel;

           buildPic = new InterfacePanel();
           // Name line in the top third of the text area: y 0.025 with height 0.333, indented 10%.
           buildPic.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, .1, 0.025, 0.9, 0.333,
                "MM\\BlankPanel", rightPanel, currentController);

           buildPic.visible = true;
           buildPic.hasText = true;
           buildPic.fontSize = buildPic.fontSize * 0.9f;
           buildPic.objectText = unitFullName;
           buildPic.textCentered = false;
           buildPic.textCenteredVert = true;

           // Building modules use a pale blue name and weapons use gold, matching the two section
           // headers.
           if (isHexPortrait)
           {
               buildPic.textColor = new Color(200, 200, 255);
           }
           else
           {
               buildPic.textColor = new Color(237, 217, 127, 255);
           }
           buildPic.hasParentScrollPanel = true;
           buildPic.parentScrollPanel = inScrollPanel;
           rightPanel.interfaceObjects.Add(buildPic);

           buildPic = new InterfacePanel();
           // Middle band of the text area (y 0.333), starting 60% across. It shows the node figure
           // passed in as techLevelRequired, for example "nodes: 2" for the fighter shipyard.
           buildPic.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, .6, 0.333, 0.95, 0.333,
                "MM\\BlankPanel", rightPanel, currentController);

           buildPic.visible = true;
           buildPic.hasText = true;
           buildPic.fontSize = buildPic.fontSize * 0.7f;
           buildPic.fontType = 2;
           buildPic.objectText = "nodes: " + techLevelRequired.ToString();
           buildPic.textCentered = false;
           buildPic.textCenteredVert = true;
           buildPic.textColor = new Color(200, 200, 200);
           buildPic.hasParentScrollPanel = true;
           buildPic.parentScrollPanel = inScrollPanel;
           rightPanel.interfaceObjects.Add(buildPic);

           buildPic = new InterfacePanel();
           buildPic.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, .6, 0.333, 0.95, 0.333,
                "MM\\BlankPanel", rightPanel, currentController);

           buildPic.visible = true;
           buildPic.hasText = true;
           buildPic.fontSize = buildPic.fontSize * 0.7f;
           buildPic.fontType = 2;
           buildPic.objectText = "nodes: ";
           buildPic.textCentered = false;
           buildPic.textCenteredVert = true;
           buildPic.textColor = new Color(127, 200, 127, 255);
           buildPic.hasParentScrollPanel = true;
           buildPic.parentScrollPanel = inScrollPanel;
           rightPanel.interfaceObjects.Add(buildPic);

           buildPic = new InterfacePanel();
           // Bottom band starting at y 0.6, showing the short description in grey.
           buildPic.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, 0.05, .6, 0.95, 0.333,
                "MM\\BlankPanel", rightPanel, currentController);

           buildPic.visible = true;
           buildPic.hasText = true;
           buildPic.fontSize = buildPic.fontSize * 0.7f;
           buildPic.fontType = 2;
           buildPic.objectText = unitPortraitDescription;
           buildPic.textCentered = false;
           buildPic.textCenteredVert = true;
           buildPic.textColor = new Color(150, 150, 150);
           buildPic.hasParentScrollPanel = true;
           buildPic.parentScrollPanel = inScrollPanel;
           rightPanel.interfaceObjects.Add(buildPic);

           button.interfaceObjects.Add(rightPanel);


           InterfacePanel panelButtonPressed = new InterfacePanel();
           // Red overlay that follows the toggle button's state. It is invisible when up (alpha 0)
           // and a 35% red wash when down, which marks the selected module.
           panelButtonPressed.Init(currentInterfaceName, "tabDownRed", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1,
               "MM\\BlankButtonWhite", button, currentController);
           panelButtonPressed.inheritButtonState = true;
           panelButtonPressed.alpha = 0f;
           panelButtonPressed.hasSeparateDownColor = true;
           panelButtonPressed.buttonObjectColor = new Color(255, 32, 32);
           panelButtonPressed.hasSeparateDownAlpha = true;
           panelButtonPressed.downAlpha = .35f;
           panelButtonPressed.hasParentScrollPanel = true;
           panelButtonPressed.parentScrollPanel = inScrollPanel;
           button.interfaceObjects.Add(panelButtonPressed);


           InterfaceButton buttonTwo = new InterfaceButton();
           // Second full-size button laid over the row and stored as a child of the toggle. Its
           // mouseOverInfo's visible flag is what Update treats as "hovering over this entry".
           buttonTwo.Init(currentInterfaceName, "unitPortraitHighlight", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1,
              "MM\\BlankPanel", unitProduction, currentController);
           buttonTwo.InitButton("MM\\BlankWideButtonDown", content);
           buttonTwo.visible = true;
           buttonTwo.hasParentScrollPanel = true;
           buttonTwo.parentScrollPanel = inScrollPanel;
           button.interfaceObjects.Add(buttonTwo);

           panelButtonPressed = new InterfacePanel();
           panelButtonPressed.Init(currentInterfaceName, "tabDownRed", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1,
               "MM\\BlankButtonWhite", buttonTwo, currentController);

           panelButtonPressed.inheritButtonState = true;
           panelButtonPressed.alpha = 0f;
           panelButtonPressed.hasSeparateDownColor = true;
           panelButtonPressed.buttonObjectColor = Color.Red;
           panelButtonPressed.hasSeparateDownAlpha = true;
           // Lighter 12.5% red wash for the hover button, which is weaker than the toggle's 35%,
           // so hover and selection can be told apart.
           panelButtonPressed.downAlpha = .125f;
           panelButtonPressed.hasParentScrollPanel = true;
           panelButtonPressed.parentScrollPanel = inScrollPanel;
           buttonTwo.interfaceObjects.Add(panelButtonPressed);



           buttonTwo.mouseOverInfo = new InterfacePanel();
           // Full size of fleetMouseOverScroll, so every entry's detail panel occupies the whole
           // detail area. It starts hidden.
           buttonTwo.mouseOverInfo.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1,
               "MM\\MenuPanel3Dark", fleetMouseOverScroll, currentController);
           buttonTwo.mouseOverInfo.visible = false;

           buildPic = new InterfacePanel();
           // Name title across the top 20% of the detail panel, at 1.25 times the font size.
           buildPic.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .15, .0, .75, 0.200,
               "MM\\BlankPanel", buttonTwo.mouseOverInfo, currentController);

           buildPic.visible = true;
           buildPic.hasText = true;
           buildPic.fontSize = buildPic.fontSize * 1.25f;
           buildPic.objectText = unitFullName;
           buildPic.textCentered = true;
           buildPic.textCenteredVert = true;
           if (isHexPortrait)
           {
               buildPic.textColor = new Color(200, 200, 255);
           }
           else
           {
               buildPic.textColor = new Color(237, 217, 127, 255);
           }
           buttonTwo.mouseOverInfo.interfaceObjects.Add(buildPic);

           buildPic = new InterfacePanel();
           // Cost line at y 0.775. The label and float are joined by string concatenation, so
           // "credits: " with a cost of 150 reads "credits: 150".
           buildPic.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, .775, .9, 0.200,
               "MM\\BlankPanel", buttonTwo.mouseOverInfo, currentController);

           buildPic.visible = true;
           buildPic.hasText = true;
           buildPic.fontSize = buildPic.fontSize * 0.75f;
           buildPic.objectText = mouseOverDescription + inCostCredits; 
           buildPic.textCentered = true;
           buildPic.fontType = 2;
           buttonTwo.mouseOverInfo.interfaceObjects.Add(buildPic);

           buildPic = new InterfacePanel();
           buildPic.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, .85, .9, 0.200,
               "MM\\BlankPanel", buttonTwo.mouseOverInfo, currentController);

           buildPic.visible = true;
           buildPic.hasText = true;
           buildPic.fontSize = buildPic.fontSize * 0.75f;
           buildPic.objectText = unitPortraitDescription;
           buildPic.textCentered = true;
           buildPic.fontType = 2;
           buttonTwo.mouseOverInfo.interfaceObjects.Add(buildPic);

           InterfaceScrollPanel panel = new InterfaceScrollPanel();
           panel.usesBorders = true;
           panel.borderPercentOfSW = 0.005f;
           panel.arrowScale = .05f;
           panel.scrollItemHeight = .1f;
           // Detailed text fills the lower 80% (y 0.2, height 0.8). autoFormat and
           // fillWithoutScrollBar apply to the text passed as detailedDescription.
           panel.Init(currentInterfaceName, "text", content, GraphicsDevice, Sw, Sh, 0, .2, 1, 0.8,
               "MM\\MenuPanel3", buttonTwo.mouseOverInfo, currentController);
           panel.fontType = 2;
           panel.fontSize = panel.fontSize * 0.75f;
           panel.textColor = new Color(200, 200, 200);
           panel.objectText = detailedDescription;
           panel.autoFormat = true;
           panel.visible = true;
           panel.fillWithoutScrollBar = true;

           buttonTwo.mouseOverInfo.interfaceObjects.Add(panel);
           

           // Registered as a child of the row panel while being laid out against
           // fleetMouseOverScroll, so it is updated with its row but drawn in the detail area.
           unitProduction.interfaceObjects.Add(buttonTwo.mouseOverInfo);


           // A second detail panel with the same content. Unlike the hover one, it is driven
           // directly by Update, which shows it while this entry's toggle is down and no hover
           // panel is visible, so the chosen module's details stay on screen.
           InterfacePanel mouseOver = new InterfacePanel();
           mouseOver.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1,
               "MM\\MenuPanel3Dark", fleetMouseOverScroll, currentController);

           mouseOver.visible = false;

           buildPic = new InterfacePanel();
           buildPic.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, .15, .0, .75, 0.200,
               "MM\\BlankPanel", mouseOver, currentController);

           buildPic.visible = true;
           buildPic.hasText = true;
           buildPic.fontSize = buildPic.fontSize * 1.25f;
           buildPic.objectText = unitFullName;
           buildPic.textCentered = true;
           buildPic.textCenteredVert = true;
            if(isHexPortrait){
               buildPic.textColor = new Color(200, 200, 255);
           }
           else{
               buildPic.textColor = new Color(237, 217, 127, 255);
           }
           mouseOver.interfaceObjects.Add(buildPic);

           buildPic = new InterfacePanel();
           buildPic.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, .775, .9, 0.200,
               "MM\\BlankPanel", mouseOver, currentController);

           buildPic.visible = true;
           buildPic.hasText = true;
           buildPic.fontSize = buildPic.fontSize * 0.75f;
           buildPic.objectText = mouseOverDescription + inCostCredits; 
           buildPic.textCentered = true;
           buildPic.fontType = 2;
           mouseOver.interfaceObjects.Add(buildPic);

           buildPic = new InterfacePanel();
           buildPic.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, .85,  .9, 0.200,
               "MM\\BlankPanel", mouseOver, currentController);

           buildPic.visible = true;
           buildPic.hasText = true;
           buildPic.fontSize = buildPic.fontSize * 0.75f;
           buildPic.objectText = unitPortraitDescription;
           buildPic.textCentered = true;
           buildPic.fontType = 2;
           mouseOver.interfaceObjects.Add(buildPic);

           panel = new InterfaceScrollPanel();
           panel.usesBorders = true;
           panel.borderPercentOfSW = 0.005f;
           panel.arrowScale = .05f;
           panel.scrollItemHeight = .1f;
           panel.Init(currentInterfaceName, "text", content, GraphicsDevice, Sw, Sh, 0, .2, 1, 0.8,
               "MM\\MenuPanel3", mouseOver, currentController);
           panel.fontType = 2;
           panel.fontSize = panel.fontSize * 0.75f;
           panel.textColor = new Color(200, 200, 200);
           panel.objectText = detailedDescription;
           panel.autoFormat = true;
           panel.visible = true;
           panel.fillWithoutScrollBar = true;

           mouseOver.interfaceObjects.Add(panel);

           unitProduction.interfaceObjects.Add(mouseOver);

           // Added in the same call as the button below, so productionMouseOverListFlagship[i]
           // belongs to productionButtonListFlagship[i].
           productionMouseOverListFlagship.Add(mouseOver);



           productionButtonListFlagship2.Add(buttonTwo);
           InterfacePanel disabledCover = new InterfacePanel();
           // Opaque dark red cover over the whole button with green "Module Attached" text. Update
           // finds it by the name "disabledCover" and sets it visible exactly when the button is
           // disabled.
           disabledCover.Init(currentInterfaceName, "disabledCover", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1,
               "MM\\BlankButtonWhite", button, currentController);
           disabledCover.alpha = 1f;
           disabledCover.objectColor = new Color(64, 32, 32);
           disabledCover.hasText = true;
           disabledCover.fontSize = disabledCover.fontSize * 1.15f;
           disabledCover.textColor = new Color(32, 255, 32, 255);
           disabledCover.objectText = "Module\nAttached";
           disabledCover.textCentered = true;
           disabledCover.textCenteredVert = true;
           disabledCover.hasParentScrollPanel = true;
           disabledCover.parentScrollPanel = inScrollPanel;
           button.interfaceObjects.Add(disabledCover);


           // Added to the toggle group and the row in that order, then recorded in the list Update
           // iterates over. This is the last child added to the row, after the detail panels.
           moduleTogglePanel.toggleButtons.Add(button);
           unitProduction.interfaceObjects.Add(button);
           productionButtonListFlagship.Add(button);









       }
        }

        /// <summary>
        /// Runs every frame. While visible, it first repairs module placement on the display
        /// flagship, then syncs flagship references and selection, maps button state to
        /// objectToBuild, updates the attached covers, and drives the sell highlight and the detail
        /// panels from hover and selection.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            base.Update(mX, mY, mL, mR);


            if (visible)
            {
                // ReInitButtons replaces currentFlagShip1, so the model's Y direction is read from
                // the old instance and written onto the new one to keep the view angle across the
                // rebuild.
                if (stuckInUpdateCount > 2)
                {
                    float modelRotation = controller.controllerGame.currentFlagShip1.directionRadians.Y;
                    ReInitButtons(controller.controllerGame.Content, controller.controllerGame.graphics, controller);
                    controller.controllerGame.currentFlagShip1.directionRadians.Y = modelRotation;
                    stuckInUpdateCount = 0;
                }
                // Set on every visible frame, so it also applies to an instance just created by
                // the rebuild above.
                controller.controllerGame.currentFlagShip1.addToFleetUnits = false;


                controller.controllerGame.displayFlagships = true;

                //verify that all modules could be attached, and if not, place them again
                bool allModulesCouldBeAttached = true;
                // Fleet indices of attached modules that have no matching built module on the
                // model.
                List<int> removeModuleIndex = new List<int>();


                // A unit fits when some built module of the same type has, for each of the unit's
                // saved node positions, a connecting module whose centre node lies within 100
                // units. For example, nodes at (0,0,0) and (200,0,0) against centres (0,50,0) and
                // (200,0,90) give distances 50 and 90, so the unit fits. A centre at (200,0,120)
                // would fail at 120.
                for (int i = 0; i < controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count; i++)
                {
                    if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[i].isAttachedToFlagship &&
                       controller.controllerGame.campaignData.campaignFleetData.fleetUnits[i].isFlagshipModule)
                    {
                        bool moduleFitOk = false;
                        for (int x = 0; x < controller.controllerGame.currentFlagShip1.shipBuildingModules.Count; x++)
                        {
                            // Any built module of the right type can satisfy the test, and several
                            // units of the same type may be matched by the same built module.
                            if (controller.controllerGame.currentFlagShip1.shipBuildingModules[x].typeOfObject ==
                                controller.controllerGame.campaignData.campaignFleetData.fleetUnits[i].type)
                            {

                                    bool allNodesOK = true;
                                    // A unit with no saved node positions leaves allNodesOK true,
                                    // so it fits as soon as any module of its type is built.
                                    for (int y = 0; y < controller.controllerGame.campaignData.campaignFleetData.fleetUnits[i].moduleNodePositions.Count; y++)
                                    {
                                        bool nodeOK = false;
                                        for (int z = 0; z < controller.controllerGame.currentFlagShip1.shipBuildingModules[x].connectingModules.Count; z++)
                                        {
                                            if (Vector3.Distance(
                                                 controller.controllerGame.campaignData.campaignFleetData.fleetUnits[i].moduleNodePositions[y],
                                                 controller.controllerGame.currentFlagShip1.shipBuildingModules[x].connectingModules[z].centerNode.offsetPosition) < 100)
                                                {
                                                    nodeOK = true;
                                                }
                                        }
                                        if (!nodeOK)
                                        {
                                            allNodesOK = false;
                                        }
                                    }
                                    if (allNodesOK)
                                    {
                                        moduleFitOk = true;
                                    }
                            }   
                        }

                        if (!moduleFitOk)
                        {
                            removeModuleIndex.Add(i);
                            allModulesCouldBeAttached = false;
                        }
                    }

                }

                // Re-places only the indices collected above. The linear search over
                // removeModuleIndex marks index i as one of them, and the attached and module
                // flags are checked again.
                if (!allModulesCouldBeAttached)
                {
                    bool modulesChanged = false;
                    for (int i = 0; i < controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count; i++)
                    {
                        bool indexOK = false;
                        for(int x = 0; x < removeModuleIndex.Count; x++){
                            if(i == removeModuleIndex[x]){
                                indexOK = true;
                            }
                        }

                        if (indexOK && controller.controllerGame.campaignData.campaignFleetData.fleetUnits[i].isAttachedToFlagship &&
                           controller.controllerGame.campaignData.campaignFleetData.fleetUnits[i].isFlagshipModule)
                        {
                            // The unit's saved node positions are loaded into savedNodePositions.
                            // Mouse placement is switched off and build AI switched on with the
                            // unit's type as the object to build.
                            controller.controllerGame.currentFlagShip1.savedNodePositions.Clear();
                            for (int x = 0; x < controller.controllerGame.campaignData.campaignFleetData.fleetUnits[i].moduleNodePositions.Count; x++)
                            {
                                controller.controllerGame.currentFlagShip1.savedNodePositions.Add(
                                     controller.controllerGame.campaignData.campaignFleetData.fleetUnits[i].moduleNodePositions[x]);
                            }



                            controller.controllerGame.currentFlagShip1.useMouseForModules = false;
                            controller.controllerGame.currentFlagShip1.isPlacingWeapon = controller.controllerGame.campaignData.campaignFleetData.fleetUnits[i].isWeaponModule;
                            controller.controllerGame.currentFlagShip1.objectToBuild =  controller.controllerGame.campaignData.campaignFleetData.fleetUnits[i].type;
                            controller.controllerGame.currentFlagShip1.objectToBuildChanged = true;
                            controller.controllerGame.currentFlagShip1.buildAI = true;
                            // Three back-to-back updates with the same game time are made before
                            // mouse placement is restored. Whether the module now fits is checked
                            // again by the fit test on the next frame.
                            controller.controllerGame.currentFlagShip1.Update(controller.controllerGame.time);
                            controller.controllerGame.currentFlagShip1.Update(controller.controllerGame.time);
                            controller.controllerGame.currentFlagShip1.Update(controller.controllerGame.time);
                            modulesChanged = true;
                            controller.controllerGame.currentFlagShip1.useMouseForModules = true;

                        }
                    }

                    // Counted once per frame however many modules were re-placed. After three such
                    // frames the next visible Update rebuilds everything.
                    if (modulesChanged)
                    {
                        stuckInUpdateCount++;
                    }
                }

            }

            // Assigned on every frame, visible or not, so whichever Flagship instance currently
            // sits in currentFlagShip1 always points at this panel's flagship area, arrows and
            // sell button.
            controller.controllerGame.currentFlagShip1.flagshipBackgroundPanel = currentFlagshipPanel;
            controller.controllerGame.currentFlagShip1.flagshipLeftArrowPanel = leftFlagshipButton; 
            controller.controllerGame.currentFlagShip1.flagshipRightArrowPanel = rightFlagshipButton;
            controller.controllerGame.currentFlagShip1.flagshipSellButtonPanel = sellFlagshipModuleButton;
            // Flagship 1 is marked selected whatever the display index. Flagship 2 is cleared and
            // set only when displayedFlagship is 2.
            controller.controllerGame.currentFlagShip1.isSelected = true;
            controller.controllerGame.currentFlagShip2.isSelected = false;

            if (controller.controllerGame.displayedFlagship == 1)
            {
                controller.controllerGame.currentFlagShip1.isSelected = true;
            }

            if (controller.controllerGame.displayedFlagship == 2)
            {
                controller.controllerGame.currentFlagShip2.isSelected = true;
            }

            // Polled directly from the XNA mouse state rather than from the mR parameter. A right
            // press cancels any build choice on both flagships by writing the string "null" and
            // releases every module button.
            if (Mouse.GetState().RightButton == ButtonState.Pressed)
            {
                controller.controllerGame.currentFlagShip1.objectToBuild = "null";
                controller.controllerGame.currentFlagShip2.objectToBuild = "null";
                for (int i = 0; i < productionButtonListFlagship.Count; i++)
                {
                    productionButtonListFlagship[i].pressed = false;
                    productionButtonListFlagship[i].buttonDown = false;
                }
            }



            // On the first frame either flagship is in sell mode, all module buttons are released
            // once. sellButtonDown blocks this from repeating until sell mode ends.
            if (controller.controllerGame.currentFlagShip1.objectToBuild == "sell" || controller.controllerGame.currentFlagShip2.objectToBuild == "sell")
            {
                if (!sellButtonDown)
                {
                    for (int i = 0; i < productionButtonListFlagship.Count; i++)
                    {
                        productionButtonListFlagship[i].pressed = false;
                        productionButtonListFlagship[i].buttonDown = false;
                    }
                    sellButtonDown = true;
                }
            }
            else
            {
                sellButtonDown = false;
            }

            bool setChosen = false;

            for (int i = 0; i < productionButtonListFlagship.Count; i++)
            {

                // objectDataID was fixed when the list was built. If fleetUnits has since shrunk
                // below it, the button keeps its previous objectDataFloat instead of indexing past
                // the end.
                if (productionButtonListFlagship[i].objectDataID < controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count)
                {
                    if (controller.controllerGame.campaignData.campaignFleetData.fleetUnits[productionButtonListFlagship[i].objectDataID].isAttachedToFlagship)
                    {
                        productionButtonListFlagship[i].objectDataFloat = 1;
                    }
                    else
                    {

                        productionButtonListFlagship[i].objectDataFloat = -1;
                    }
                }

                // An attached unit's button is disabled, so it cannot be chosen to place a second
                // time.
                if (productionButtonListFlagship[i].objectDataFloat > 0)
                {
                    productionButtonListFlagship[i].buttonDisabled = true;
                }
                else
                {
                    productionButtonListFlagship[i].buttonDisabled = false;
                }


                // Only an enabled, pressed button counts as a choice. The comparison with
                // buildingModuleSelected sends the choice to the flagship only when it changes.
                if (productionButtonListFlagship[i].buttonDown && !productionButtonListFlagship[i].buttonDisabled)
                {
                    setChosen = true;

                    if (buildingModuleSelected != i)
                    {
                        buildingModuleSelected = i;

                        // The button's name is the unit type string passed to
                        // InitFlagshipProductionButton, so the same lookup as at build time
                        // applies.
                        UnitTypeInfo typeInfoLookup = controller.controllerGame.LookupUnitTypeInfo(productionButtonListFlagship[i].name);


                        // Building modules are placed with isPlacingWeapon false. indexOfNewModule
                        // is passed only to flagship 1, tying the placed module to its fleet unit.
                        if (typeInfoLookup.isFlagshipModule && !typeInfoLookup.isFlagshipWeapon)
                        {
                            if (controller.controllerGame.displayedFlagship == 1 && controller.controllerGame.currentFlagShip1.isUnlockedFlagship)
                            {
                                controller.controllerGame.currentFlagShip1.objectToBuild = productionButtonListFlagship[i].name;
                                controller.controllerGame.currentFlagShip1.objectToBuildChanged = true;
                                controller.controllerGame.currentFlagShip1.isPlacingWeapon = false;
                                
                                 controller.controllerGame.currentFlagShip1.indexOfNewModule =
                                            productionButtonListFlagship[i].objectDataID;
                            }
                            if (controller.controllerGame.displayedFlagship == 2 && controller.controllerGame.currentFlagShip2.isUnlockedFlagship)
                            {
                                controller.controllerGame.currentFlagShip2.objectToBuild = productionButtonListFlagship[i].name;
                                controller.controllerGame.currentFlagShip2.objectToBuildChanged = true;
                                controller.controllerGame.currentFlagShip2.isPlacingWeapon = false;
                            }
                        }

                        // Weapon modules take the same path with isPlacingWeapon true.
                        if (typeInfoLookup.isFlagshipModule && typeInfoLookup.isFlagshipWeapon)
                        {
                            if (controller.controllerGame.displayedFlagship == 1 && controller.controllerGame.currentFlagShip1.isUnlockedFlagship)
                            {
                                controller.controllerGame.currentFlagShip1.objectToBuild = productionButtonListFlagship[i].name;
                                controller.controllerGame.currentFlagShip1.objectToBuildChanged = true;
                                controller.controllerGame.currentFlagShip1.isPlacingWeapon = true;

                                controller.controllerGame.currentFlagShip1.indexOfNewModule =
                                            productionButtonListFlagship[i].objectDataID;
                            }
                            if (controller.controllerGame.displayedFlagship == 2 && controller.controllerGame.currentFlagShip2.isUnlockedFlagship)
                            {
                                controller.controllerGame.currentFlagShip2.objectToBuild = productionButtonListFlagship[i].name;
                                controller.controllerGame.currentFlagShip2.objectToBuildChanged = true;
                                controller.controllerGame.currentFlagShip2.isPlacingWeapon = true;
                            }
                        }

                    }
                }

                // The cover follows buttonDisabled as computed from attachment above, so attached
                // modules show "Module Attached" over their row.
                for (int z = 0; z < productionButtonListFlagship[i].interfaceObjects.Count; z++)
                {
                    if (productionButtonListFlagship[i].interfaceObjects[z].name == "disabledCover")
                    {
                        productionButtonListFlagship[i].interfaceObjects[z].visible = productionButtonListFlagship[i].buttonDisabled;
                    }
                }
            }

            // This runs after the selection and cover steps, and buttonDisabled is recomputed from
            // attachment at the start of the next frame's loop. A flagship with no health
            // therefore disables every button from this point on each frame, while the covers
            // still show attachment only.
            if (controller.controllerGame.campaignData.campaignFleetData.flagship.currentHealth <= 0)
            {
                for (int i = 0; i < productionButtonListFlagship.Count; i++)
                {
                    productionButtonListFlagship[i].buttonDisabled = true;
                }
            }

            // Cleared each frame and set again below only while an entry is hovered over and its
            // module is found on the model.
            controller.controllerGame.currentFlagShip1.sellGhost2Highlighted = false;


            bool overAButton = false;
            // For a hovered entry, this searches the built modules for one whose supporting module
            // centre lies within 10 units of any of the unit's saved node positions. For example,
            // node (100,0,0) and centre (104,3,0) are 5 apart and match. When several modules
            // match, the last one in shipBuildingModules wins.
            for (int i = 0; i < productionButtonListFlagship2.Count; i++)
            {
                if (productionButtonListFlagship2[i].mouseOverInfo != null &&
                    productionButtonListFlagship2[i].mouseOverInfo.visible)
                {
                    overAButton = true;
                    if (controller.controllerGame.currentFlagShip1.shipBuildingModules.Count > 0)
                    {
                        int moduleIndex = -1;
                        
                        for (int y = 0; y < controller.controllerGame.currentFlagShip1.shipBuildingModules.Count; y++)
                        {
                            for (int x = 0; x < controller.controllerGame.currentFlagShip1.shipBuildingModules[y].supportingModules.Count; x++)
                            {
                                for (int z = 0; z < controller.controllerGame.campaignData.campaignFleetData.fleetUnits[productionButtonListFlagship[i].objectDataID].moduleNodePositions.Count; z++)
                                {
                                    
                                    if (Vector3.Distance(controller.controllerGame.currentFlagShip1.shipBuildingModules[y].supportingModules[x].centerNode.offsetPosition,
                                         controller.controllerGame.campaignData.campaignFleetData.fleetUnits[productionButtonListFlagship[i].objectDataID].moduleNodePositions[z]) < 10)
                                    {
                                        moduleIndex = y;
                                    }
                                }
                            }
                        }

                        

                        if (moduleIndex != -1)
                        {
                            controller.controllerGame.currentFlagShip1.sellGhost2Highlighted = true;
                            // The sell ghost is moved to the matched module's position and
                            // direction every frame. Its model is swapped only when the module
                            // type differs from the one last shown, and it is drawn 2.5% larger
                            // than the module.
                            controller.controllerGame.currentFlagShip1.sellGhost2.position = controller.controllerGame.currentFlagShip1.shipBuildingModules[moduleIndex].position;
                            controller.controllerGame.currentFlagShip1.sellGhost2.directionRadians = controller.controllerGame.currentFlagShip1.shipBuildingModules[moduleIndex].directionRadians;
                            if (controller.controllerGame.currentFlagShip1.sellGhost2Type != controller.controllerGame.currentFlagShip1.shipBuildingModules[moduleIndex].typeOfObject)
                            {
                                controller.controllerGame.currentFlagShip1.sellGhost2.setObjectModel(
                                     controller.controllerGame.currentFlagShip1.shipBuildingModules[moduleIndex].objectModel);
                                controller.controllerGame.currentFlagShip1.sellGhost2.size = controller.controllerGame.currentFlagShip1.shipBuildingModules[moduleIndex].size * 1.025f;
                                controller.controllerGame.currentFlagShip1.sellGhost2Type = controller.controllerGame.currentFlagShip1.shipBuildingModules[moduleIndex].typeOfObject;
                                controller.controllerGame.currentFlagShip1.sellGhost2TypeChanged = true;
                            }
                        }
                        
                    }
                }
            }

            // Relies on the two lists being aligned by index. The selected entry's detail panel is
            // shown only when no hover panel is visible, so hovering over an entry takes over the
            // detail area.
            for (int i = 0; i < productionButtonListFlagship.Count; i++)
            {
                if (productionButtonListFlagship[i].buttonDown && !overAButton)
                {
                    productionMouseOverListFlagship[i].visible = true;
                }
                else
                {
                    productionMouseOverListFlagship[i].visible = false;
                }
            }

            // With no enabled button down, the selection index is reset. Any pending build choice
            // is cleared on both flagships, but sell mode is left in place.
            if (!setChosen)
            {
                buildingModuleSelected = -1;

                if (controller.controllerGame.currentFlagShip1.objectToBuild != "sell")
                {
                    controller.controllerGame.currentFlagShip1.objectToBuild = "null";
                }
                if (controller.controllerGame.currentFlagShip2.objectToBuild != "sell")
                {
                    controller.controllerGame.currentFlagShip2.objectToBuild = "null";
                }
            }

        }

    }
}
