/*
 * Builds and runs the campaign fleet setup screen. Init starts a fresh CampaignData on the shared
 * game object (credits, a flagship entry and one CommandShip unit), sets up two display Flagship
 * models and builds the panel tree. InitProductionButton and InitFlagshipProductionButton create
 * the unit and module buttons and record them in lists. Each frame, Update turns a pressed module
 * toggle into the displayed flagship's build order, disables toggles the credits cannot cover,
 * refreshes stats and node counts, times the Start warnings and lays out the current fleet row.
 * Update relies on every field Init assigns, so Init must run first.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
	/// <summary>
	/// Screen object whose fields keep the panels and buttons that Update rewrites every frame.
	/// Panels that Init builds and never touches again are reachable only through the child lists
	/// they were added to, not through fields.
	/// </summary>
	public class InterfaceCampaignSetupU : InterfaceObject
	{
		/// <summary>
		/// Index into productionButtonListFlagship of the module toggle whose build order was last
		/// handled, with -1 meaning none. Update compares it with the pressed toggle's index, so
		/// the order is issued once when a toggle goes down rather than on every frame it stays
		/// down. Update resets it to -1 whenever no enabled toggle is down.
		/// </summary>
		private int buildingModuleSelected = -1;

		/// <summary>
		/// Fleet Setup production buttons made by InitProductionButton, one per call. The
		/// CommandShip call adds nothing here, because it returns before a production button is
		/// created.
		/// </summary>
		public List<InterfaceButton> productionButtonList = new List<InterfaceButton>();

		/// <summary>
		/// Module and weapon toggles made by InitFlagshipProductionButton. They are appended in the
		/// same call as the entries of productionMouseOverListFlagship and
		/// productionButtonListFlagship2, so index m refers to the same module in all three lists,
		/// and Update relies on that pairing. Each toggle's objectDataFloat holds its credit cost
		/// and its name holds the unit type that is looked up when it is pressed.
		/// </summary>
		public List<InterfaceToggleButton> productionButtonListFlagship = new List<InterfaceToggleButton>();

		/// <summary>
		/// Transparent hover buttons, one per flagship toggle. Update scans their mouseOverInfo
		/// panels to learn whether any hover tooltip is open in this frame.
		/// </summary>
		public List<InterfaceButton> productionButtonListFlagship2 = new List<InterfaceButton>();

		/// <summary>
		/// Panels describing the selected module, one per toggle. Update shows one only while its
		/// toggle is down and no hover tooltip is visible.
		/// </summary>
		public List<InterfaceObject> productionMouseOverListFlagship = new List<InterfaceObject>();

		/// <summary>
		/// Latch for sell mode. It is set after Update has released every module toggle on the
		/// first frame in which either flagship's objectToBuild is "sell", so the release is not
		/// repeated while sell mode lasts. It is cleared on any frame in which neither flagship's
		/// order is "sell".
		/// </summary>
		private bool sellButtonDown;

		/// <summary>
		/// Container given to the Fleet tab scroll list as its specialMouseoverPanel. Init replaces
		/// the field initializer and hands the new panel to the scroll list, but calls the panel's
		/// own Init only near the end of setup. The scroll list therefore holds the reference
		/// before the panel is laid out.
		/// </summary>
		private InterfacePanel fleetProductionScrollMouseOverContainer = new InterfacePanel();

		private InterfaceButton clearFleetButton = new InterfaceButton();

		private InterfaceButton fillFleetButton = new InterfaceButton();

		/// <summary>
		/// Groups every flagship module and weapon toggle. InitFlagshipProductionButton adds each
		/// toggle to its toggleButtons, so this panel must exist before that method is first
		/// called.
		/// </summary>
		private InterfaceTogglePanel moduleTogglePanel;

		/// <summary>
		/// Area where hover panels appear. Init assigns it twice. Fleet production buttons created
		/// between the two assignments attach their hover panels to the Fleet Setup page's
		/// instance, and flagship toggles created after the second assignment attach theirs to the
		/// Flagship Setup page's instance.
		/// </summary>
		private InterfaceScrollPanel fleetMouseOverScroll;

		private InterfacePanel currentFleetPanel;

		/// <summary>
		/// Remove buttons for fleet units, one per InitProductionButton call, CommandShip included.
		/// Update shows, counts and positions them by matching each button name against a fleet
		/// unit type followed by "Remove".
		/// </summary>
		public List<InterfaceButton> currentFleetButtons = new List<InterfaceButton>();

		/// <summary>
		/// Small box on the flagship panel that shows the 1-based flagship index. Update rewrites
		/// it whenever currentFlagshipIndex changes.
		/// </summary>
		private InterfacePanel currentFleetNumberPanel;

		/// <summary>
		/// Update hands the arrow buttons and the sell button to both flagship models every frame
		/// as their arrow and sell panels. The black cover panels start hidden, each filling its
		/// arrow button.
		/// </summary>
		private InterfaceButton leftFlagshipButton;

		private InterfacePanel leftFlagshipButtonCover;

		private InterfaceButton rightFlagshipButton;

		private InterfacePanel rightFlagshipButtonCover;

		private InterfaceButton sellFlagshipModuleButton;

		private InterfacePanel currentFlagshipPanel;

		/// <summary>
		/// Fill panels inside the three stat bars. Update sets each one's width fraction to the
		/// current flagship's stat divided by the largest value of that stat in flagshipsList.
		/// </summary>
		private InterfacePanel flagshipHealthBar;

		private InterfacePanel flagshipSpeedBar;

		private InterfacePanel flagshipEnergyBar;

		/// <summary>
		/// Text panels showing the current flagship's raw health, speed and energy values. The
		/// placeholder numbers set in Init are overwritten on the first Update.
		/// </summary>
		private InterfacePanel flagshipHealth;

		private InterfacePanel flagshipSpeed;

		private InterfacePanel flagshipEnergy;

		/// <summary>
		/// Show the counts of building and weapon nodes on the displayed flagship. Update recounts
		/// them from activeNodes every frame.
		/// </summary>
		private InterfacePanel flagshipBuildings;

		private InterfacePanel flagshipWeapons;

		/// <summary>
		/// Show the campaign ore and credits. The credits text is drawn red while the credits are
		/// below 0.
		/// </summary>
		private InterfacePanel orePanel;

		private InterfacePanel creditsPanel;

		private InterfacePanel flagshipTitle;

		private InterfacePanel flagshipCost;

		/// <summary>
		/// Start button. This class only reads its pressed flag, which raises the three setup
		/// warnings.
		/// </summary>
		private InterfaceButton StartButton;

		private InterfacePanel setupFleetWarningPanel;

		/// <summary>
		/// Seconds left on the empty-fleet warning. Pressing Start while fleetUnits holds one unit
		/// sets it to 10, and each frame it drops by the elapsed game time.
		/// </summary>
		private float setupFleetWarningTimer;

		private InterfacePanel setupCreditsWarningPanel;

		/// <summary>
		/// Seconds left on the credits warning. Pressing Start with negative credits sets it to 10,
		/// and only a later Start press with credits at 0 or more sets it back to 0 early.
		/// </summary>
		private float setupCreditsWarningTimer;

		private InterfacePanel setupFlagshipWarningPanel;

		/// <summary>
		/// Seconds left on the locked-flagship warning. Pressing Start while the displayed model is
		/// locked sets it to 10, and any frame in which that model is unlocked sets it to 0.
		/// </summary>
		private float setupFlagshipWarningTimer;

		/// <summary>
		/// Resets the campaign setup state and builds the whole screen. Update dereferences the
		/// flagship models, campaignData and panel fields made here, so this method must run first.
		/// The build order matters: currentFleetPanel and fleetMouseOverScroll must exist before
		/// the production button helpers run, and moduleTogglePanel must exist before the module
		/// loop.
		/// </summary>
		public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
		{
			base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);
			// Loads and applies the unlocks before any flagshipsList entry is read below.
			base.controller.controllerGame.LoadUnlocks();
			base.controller.controllerGame.SetUnlocks();
			// Both display models start as the type at currentFlagshipIndex and copy its unlocked
			// flag. Model 1 is initialized at the origin and model 2 at X 200000.
			base.controller.controllerGame.currentFlagShip1 = new Flagship();
			base.controller.controllerGame.currentFlagShip1.isDisplayModel = true;
			base.controller.controllerGame.currentFlagShip1.flagshipType = base.controller.controllerGame.flagshipsList[base.controller.controllerGame.currentFlagshipIndex].type;
			base.controller.controllerGame.currentFlagShip1.isUnlockedFlagship = base.controller.controllerGame.flagshipsList[base.controller.controllerGame.currentFlagshipIndex].unlocked;
			base.controller.controllerGame.currentFlagShip1.Initialize(base.controller.controllerGame, content, base.controller.controllerGame.GraphicsDevice, new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), -1);
			base.controller.controllerGame.currentFlagShip2 = new Flagship();
			base.controller.controllerGame.currentFlagShip2.isDisplayModel = true;
			base.controller.controllerGame.currentFlagShip2.flagshipType = base.controller.controllerGame.flagshipsList[base.controller.controllerGame.currentFlagshipIndex].type;
			base.controller.controllerGame.currentFlagShip2.isUnlockedFlagship = base.controller.controllerGame.flagshipsList[base.controller.controllerGame.currentFlagshipIndex].unlocked;
			base.controller.controllerGame.currentFlagShip2.Initialize(base.controller.controllerGame, content, base.controller.controllerGame.GraphicsDevice, new Vector3(200000f, 0f, 0f), new Vector3(0f, 0f, 0f), -1);
			// Takes the model that was displayed before and gives it one sell pass per building
			// module. The display then switches to the other model, displayFlagshipsMoving is
			// raised, and the other model is rebuilt and moved to X 300000. If displayedFlagship
			// is neither 1 nor 2, both branches are skipped and the two models made above are
			// kept.
			if (base.controller.controllerGame.displayedFlagship == 1)
			{
				// The number of passes is fixed when the loop starts, because Count is read only
				// to seed the counter and the counter is not used inside the loop. Each pass sets
				// a "sell" order, flags the change, sets buildAI and calls the model's own Update
				// with the game time. With an empty list the body never runs.
				for (int moduleIndex = base.controller.controllerGame.currentFlagShip1.shipBuildingModules.Count - 1; moduleIndex >= 0; moduleIndex--)
				{
					base.controller.controllerGame.currentFlagShip1.objectToBuild = "sell";
					base.controller.controllerGame.currentFlagShip1.objectToBuildChanged = true;
					base.controller.controllerGame.currentFlagShip1.buildAI = true;
					base.controller.controllerGame.currentFlagShip1.Update(base.controller.controllerGame.time);
				}
				base.controller.controllerGame.displayedFlagship = 2;
				base.controller.controllerGame.displayFlagshipsMoving = true;
				base.controller.controllerGame.currentFlagShip2 = new Flagship();
				base.controller.controllerGame.currentFlagShip2.isDisplayModel = true;
				base.controller.controllerGame.currentFlagShip2.flagshipType = base.controller.controllerGame.flagshipsList[base.controller.controllerGame.currentFlagshipIndex].type;
				base.controller.controllerGame.currentFlagShip2.isUnlockedFlagship = base.controller.controllerGame.flagshipsList[base.controller.controllerGame.currentFlagshipIndex].unlocked;
				base.controller.controllerGame.currentFlagShip2.Initialize(base.controller.controllerGame, base.controller.controllerGame.Content, base.controller.controllerGame.GraphicsDevice, new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), -1);
				// The rebuilt model is initialized at the origin and then moved by writing
				// position.X directly.
				base.controller.controllerGame.currentFlagShip2.position.X = 300000f;
			}
			else if (base.controller.controllerGame.displayedFlagship == 2)
			{
				// Same steps as the branch above, with the roles of model 1 and model 2 swapped.
				for (int moduleIndex = base.controller.controllerGame.currentFlagShip2.shipBuildingModules.Count - 1; moduleIndex >= 0; moduleIndex--)
				{
					base.controller.controllerGame.currentFlagShip2.objectToBuild = "sell";
					base.controller.controllerGame.currentFlagShip2.objectToBuildChanged = true;
					base.controller.controllerGame.currentFlagShip2.buildAI = true;
					base.controller.controllerGame.currentFlagShip2.Update(base.controller.controllerGame.time);
				}
				base.controller.controllerGame.displayedFlagship = 1;
				base.controller.controllerGame.displayFlagshipsMoving = true;
				base.controller.controllerGame.currentFlagShip1 = new Flagship();
				base.controller.controllerGame.currentFlagShip1.isDisplayModel = true;
				base.controller.controllerGame.currentFlagShip1.flagshipType = base.controller.controllerGame.flagshipsList[base.controller.controllerGame.currentFlagshipIndex].type;
				base.controller.controllerGame.currentFlagShip1.isUnlockedFlagship = base.controller.controllerGame.flagshipsList[base.controller.controllerGame.currentFlagshipIndex].unlocked;
				base.controller.controllerGame.currentFlagShip1.Initialize(base.controller.controllerGame, base.controller.controllerGame.Content, base.controller.controllerGame.GraphicsDevice, new Vector3(0f, 0f, 0f), new Vector3(0f, 0f, 0f), -1);
				base.controller.controllerGame.currentFlagShip1.position.X = 300000f;
			}
			InterfacePanel backgroundPanel = new InterfacePanel();
			backgroundPanel.Init(currentInterfaceName, "tempBackgroundPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\CampaignBackground", this, base.controller);
			backgroundPanel.isBackObject = true;
			interfaceObjects.Add(backgroundPanel);
			// Black strip over the right 30% of the screen (offset 0.7, width 0.3). The map, info,
			// Start and hover-container panels added later all start at x 0.7445 or beyond, inside
			// this strip.
			InterfacePanel rightCoverPanel = new InterfacePanel();
			rightCoverPanel.Init(currentInterfaceName, "tempRightCover", content, GraphicsDevice, Sw, Sh, 0.7, 0.0, 0.3, 1.0, "Map\\black", this, base.controller);
			interfaceObjects.Add(rightCoverPanel);
			// A new CampaignData replaces any earlier one each time the screen is initialized, so
			// credits and fleet units always start from the values set here.
			base.controller.controllerGame.campaignData = new CampaignData();
			base.controller.controllerGame.campaignData.campaignFleetData = new CampaignFleetData();
			// "easy" and "normal" are copied as given, and any other value, null included, is
			// stored as "hard". All three branches start with 2000 credits.
			if (base.controller.controllerGame.campaignDifficulty == "easy")
			{
				base.controller.controllerGame.campaignData.difficulty = "easy";
				base.controller.controllerGame.campaignData.campaignFleetData.credits = 2000f;
			}
			else if (base.controller.controllerGame.campaignDifficulty == "normal")
			{
				base.controller.controllerGame.campaignData.difficulty = "normal";
				base.controller.controllerGame.campaignData.campaignFleetData.credits = 2000f;
			}
			else
			{
				base.controller.controllerGame.campaignData.difficulty = "hard";
				base.controller.controllerGame.campaignData.campaignFleetData.credits = 2000f;
			}
			// Adds 100 credits per unlock when the unlock list exists, computed as an int count
			// times 100 and then cast to float. For example, 3 unlocks and 2 cleared zones give
			// 2000 + 300 + 200 = 2500 credits.
			if (base.controller.controllerGame.campaignUnlockData != null && base.controller.controllerGame.campaignUnlockData.unlocks != null)
			{
				base.controller.controllerGame.campaignData.campaignFleetData.credits += (float)(base.controller.controllerGame.campaignUnlockData.unlocks.Count * 100);
			}
			// A null metaCampaignData adds nothing. Otherwise each cleared zone adds 100 credits
			// on top of the unlock bonus.
			if (base.controller.controllerGame.metaCampaignData != null)
			{
				base.controller.controllerGame.campaignData.campaignFleetData.credits += (float)(base.controller.controllerGame.metaCampaignData.zonesCleared * 100);
			}
			// Empties the new fleet list and marks the data as not tied to a save file before the
			// starting units are added.
			base.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Clear();
			base.controller.controllerGame.campaignData.activeSaveFile = false;
			// The flagship goes into its own flagship slot, not into fleetUnits. Its type and full
			// health come from the selected flagshipsList entry.
			CampaignFleetUnit campaignFleetUnit = new CampaignFleetUnit();
			campaignFleetUnit.type = "flagship";
			campaignFleetUnit.flagshipType = base.controller.controllerGame.flagshipsList[base.controller.controllerGame.currentFlagshipIndex].type;
			campaignFleetUnit.currentHealth = base.controller.controllerGame.flagshipsList[base.controller.controllerGame.currentFlagshipIndex].maxHealth;
			base.controller.controllerGame.campaignData.campaignFleetData.flagship = campaignFleetUnit;
			// The CommandShip is the only starting entry in fleetUnits, at its type's max health
			// and with one SCruiserShipyard subsystem. Update treats a fleetUnits count of 1 as an
			// empty fleet, and it never shows the CommandShip's remove button, so this unit does
			// not appear in the fleet row.
			campaignFleetUnit = new CampaignFleetUnit();
			campaignFleetUnit.type = "CommandShip";
			campaignFleetUnit.currentHealth = base.controller.controllerGame.LookupUnitTypeInfo(campaignFleetUnit.type).maxHealth;
			campaignFleetUnit.selectionObjects = new List<CampaignFleetUnit>();
			SubSystemBuilding subSystemBuilding = new SubSystemBuilding();
			subSystemBuilding.type = "SCruiserShipyard";
			campaignFleetUnit.subSystemBuildings.Add(subSystemBuilding);
			base.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Add(campaignFleetUnit);
			// Right-hand panel holding a one-tab page with a scroll list, plus the ore and credits
			// readouts in its bottom fifth.
			InterfacePanel mapImagePanel = new InterfacePanel();
			mapImagePanel.Init(currentInterfaceName, "MapImagePanel", content, GraphicsDevice, Sw, Sh, 0.7445, 0.129, 0.243, 0.428, "MM\\MenuPanel3", this, currentController);
			InterfaceTabPanel interfaceTabPanel = new InterfaceTabPanel();
			interfaceTabPanel.Init(currentInterfaceName, "fleetTabPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 0.8, "MM\\MenuPanel3", mapImagePanel, currentController);
			interfaceTabPanel.visible = true;
			// Single tab that starts pressed. It is linked to its page through tabPanel once the
			// page has been built.
			InterfaceTabButton interfaceTabButton = new InterfaceTabButton();
			interfaceTabButton.Init(currentInterfaceName, "tier1Tab", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.333, 0.1, "MM\\BlankButtonUp", interfaceTabPanel, currentController);
			interfaceTabButton.InitButton("MM\\BlankButtonDown", content);
			interfaceTabButton.parentPanel = interfaceTabPanel;
			interfaceTabButton.visible = true;
			interfaceTabButton.buttonDown = true;
			interfaceTabButton.objectText = "Fleet";
			interfaceTabButton.hasText = true;
			interfaceTabButton.fontSize *= 1.15f;
			interfaceTabButton.fullscreen = false;
			interfaceTabButton.textCentered = true;
			interfaceTabButton.textCenteredVert = true;
			interfaceTabButton.textColor = new Color(237, 217, 127);
			interfaceTabPanel.interfaceObjects.Add(interfaceTabButton);
			InterfacePanel tabBackPanel = new InterfacePanel();
			tabBackPanel.Init("InitTutorial", "backPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.1, 1.0, 0.9, "MM\\MenuPanel3", interfaceTabPanel, currentController);
			// arrowScale and scrollItemHeight are set before Init so that Init sees them.
			// scrollItemHeight is assigned the same 0.1 again afterwards.
			InterfaceScrollPanel interfaceScrollPanel = new InterfaceScrollPanel();
			interfaceScrollPanel.arrowScale = 0.05f;
			interfaceScrollPanel.scrollItemHeight = 0.1f;
			interfaceScrollPanel.Init("Game", "rogueFleetScroll", content, GraphicsDevice, Sw, Sh, 0.0, 0.1, 1.0, 0.9, "MM\\MenuPanel3", tabBackPanel, currentController);
			interfaceScrollPanel.visible = true;
			interfaceScrollPanel.scrollItemHeight = 0.1f;
			interfaceScrollPanel.fillWithoutScrollBar = true;
			// Replaces the field's initial panel before handing it to the scroll list. This
			// panel's own Init runs near the end of the method.
			fleetProductionScrollMouseOverContainer = new InterfacePanel();
			interfaceScrollPanel.specialMouseoverPanel = fleetProductionScrollMouseOverContainer;
			interfaceTabButton.tabPanel = tabBackPanel;
			tabBackPanel.interfaceObjects.Add(interfaceScrollPanel);
			interfaceTabPanel.interfaceObjects.Add(tabBackPanel);
			mapImagePanel.interfaceObjects.Add(interfaceTabPanel);
			// Each label and its value share a row: the label spans x 0.5 to 0.75 and the value x
			// 0.75 to 0.95, with ore on the row at y 0.8 and credits on the row at y 0.9.
			InterfacePanel labelPanel = new InterfacePanel();
			labelPanel.Init(currentInterfaceName, "labelPanel", content, GraphicsDevice, Sw, Sh, 0.5, 0.8, 0.25, 0.1, "MM\\BlankPanel", mapImagePanel, currentController);
			labelPanel.hasText = true;
			labelPanel.fontSize *= 1.1f;
			labelPanel.objectText = "    Ore:";
			// XNA's Color times a float scales every channel with clamping. For example, (64, 74,
			// 90) times 1.5 becomes (96, 111, 135).
			labelPanel.textColor = new Color(64, 74, 90) * 1.5f;
			labelPanel.textCentered = true;
			labelPanel.textCenteredVert = true;
			mapImagePanel.interfaceObjects.Add(labelPanel);
			orePanel = new InterfacePanel();
			orePanel.Init(currentInterfaceName, "orePanel", content, GraphicsDevice, Sw, Sh, 0.75, 0.8, 0.2, 0.1, "MM\\BlankPanel", mapImagePanel, currentController);
			orePanel.hasText = true;
			orePanel.fontSize *= 1.1f;
			orePanel.textColor = new Color(200, 200, 200);
			orePanel.textCentered = true;
			orePanel.textCenteredVert = true;
			mapImagePanel.interfaceObjects.Add(orePanel);
			labelPanel = new InterfacePanel();
			labelPanel.Init(currentInterfaceName, "labelPanel", content, GraphicsDevice, Sw, Sh, 0.5, 0.9, 0.25, 0.07, "MM\\BlankPanel", mapImagePanel, currentController);
			labelPanel.hasText = true;
			labelPanel.fontSize *= 1.1f;
			labelPanel.objectText = "Credits:";
			labelPanel.textColor = new Color(109, 81, 42) * 1.25f;
			labelPanel.textCentered = true;
			labelPanel.textCenteredVert = true;
			mapImagePanel.interfaceObjects.Add(labelPanel);
			creditsPanel = new InterfacePanel();
			creditsPanel.Init(currentInterfaceName, "creditsPanel", content, GraphicsDevice, Sw, Sh, 0.75, 0.9, 0.2, 0.07, "MM\\BlankPanel", mapImagePanel, currentController);
			creditsPanel.hasText = true;
			creditsPanel.fontSize *= 1.1f;
			creditsPanel.textColor = new Color(200, 200, 200);
			creditsPanel.textCentered = true;
			creditsPanel.textCenteredVert = true;
			mapImagePanel.interfaceObjects.Add(creditsPanel);
			interfaceObjects.Add(mapImagePanel);
			// mapPanel and flagshipInfoPanel are given the same rectangle, so the flagship info
			// panel covers the map panel's area.
			InterfacePanel mapPanel = new InterfacePanel();
			mapPanel.Init(currentInterfaceName, "MapPanel", content, GraphicsDevice, Sw, Sh, 0.746, 0.61, 0.239, 0.2626, "MM\\MenuPanel3", this, currentController);
			interfaceObjects.Add(mapPanel);
			InterfacePanel flagshipInfoPanel = new InterfacePanel();
			flagshipInfoPanel.usesBorders = true;
			flagshipInfoPanel.borderPercentOfSW = 0.0025f;
			flagshipInfoPanel.Init(currentInterfaceName, "levelSelectMenu", content, GraphicsDevice, Sw, Sh, 0.746, 0.61, 0.239, 0.2626, "MM\\MenuPanel3Medium", this, currentController);
			// Placeholder title. Update overwrites it each frame with the current flagship's type
			// name, and overwrites the cost line below with its cost.
			flagshipTitle = new InterfacePanel();
			flagshipTitle.Init(currentInterfaceName, "flagshipTitle", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 0.2, "MM\\BlankPanel", flagshipInfoPanel, currentController);
			flagshipTitle.objectText = "Flagship 1";
			flagshipTitle.hasText = true;
			flagshipTitle.fontSize *= 1.5f;
			flagshipTitle.textCentered = true;
			flagshipTitle.textCenteredVert = true;
			flagshipTitle.textColor = new Color(237, 217, 127);
			flagshipInfoPanel.interfaceObjects.Add(flagshipTitle);
			flagshipCost = new InterfacePanel();
			flagshipCost.Init(currentInterfaceName, "flagshipCost", content, GraphicsDevice, Sw, Sh, 0.0, 0.15, 1.0, 0.2, "MM\\BlankPanel", flagshipInfoPanel, currentController);
			flagshipCost.objectText = "0 Credits";
			flagshipCost.hasText = true;
			flagshipCost.fontSize *= 1.25f;
			flagshipCost.textCentered = true;
			flagshipCost.textCenteredVert = true;
			flagshipCost.textColor = new Color(127, 127, 127);
			flagshipInfoPanel.interfaceObjects.Add(flagshipCost);
			// Each stat row is a label at x 0.05, a bar at x 0.225 that is half the panel wide,
			// and a value at x 0.75. The health, speed and energy rows sit at y 0.35, 0.5 and
			// 0.65.
			InterfacePanel healthLabel = new InterfacePanel();
			healthLabel.Init(currentInterfaceName, "tempFlagshipHealth", content, GraphicsDevice, Sw, Sh, 0.05, 0.35, 0.95, 0.1, "MM\\BlankPanel", flagshipInfoPanel, currentController);
			healthLabel.objectText = "Health:";
			healthLabel.hasText = true;
			healthLabel.fontSize *= 0.85f;
			healthLabel.fontType = 2;
			healthLabel.textCentered = false;
			healthLabel.textCenteredVert = true;
			healthLabel.textColor = new Color(64, 127, 64);
			flagshipInfoPanel.interfaceObjects.Add(healthLabel);
			// Bars are nested three deep: a dark outer strip, a lighter inner strip inset 2% at
			// the sides and 15% at the top and bottom, and a half-transparent fill. The fill's
			// 0.75 width is only a starting value that Update replaces.
			InterfacePanel healthBarBack = new InterfacePanel();
			healthBarBack.Init(currentInterfaceName, "tempHealthBarBack", content, GraphicsDevice, Sw, Sh, 0.225, 0.35, 0.5, 0.1, "MM\\WhiteBar", flagshipInfoPanel, currentController);
			healthBarBack.objectColor = new Color(75, 75, 75);
			InterfacePanel healthBarBack2 = new InterfacePanel();
			healthBarBack2.Init(currentInterfaceName, "tempHealthBarBack2", content, GraphicsDevice, Sw, Sh, 0.02, 0.15, 0.96, 0.7, "MM\\WhiteBar", healthBarBack, currentController);
			healthBarBack2.objectColor = new Color(125, 125, 125);
			flagshipHealthBar = new InterfacePanel();
			flagshipHealthBar.Init(currentInterfaceName, "flagshipHealthBar", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.75, 1.0, "MM\\WhiteBar", healthBarBack2, currentController);
			flagshipHealthBar.objectColor = new Color(0, 255, 0);
			flagshipHealthBar.alpha = 0.5f;
			healthBarBack2.interfaceObjects.Add(flagshipHealthBar);
			healthBarBack.interfaceObjects.Add(healthBarBack2);
			flagshipInfoPanel.interfaceObjects.Add(healthBarBack);
			flagshipHealth = new InterfacePanel();
			flagshipHealth.Init(currentInterfaceName, "flagshipHealth", content, GraphicsDevice, Sw, Sh, 0.75, 0.35, 0.25, 0.1, "MM\\BlankPanel", flagshipInfoPanel, currentController);
			flagshipHealth.objectText = "100000";
			flagshipHealth.hasText = true;
			flagshipHealth.fontSize *= 0.85f;
			flagshipHealth.fontType = 2;
			flagshipHealth.textCentered = false;
			flagshipHealth.textCenteredVert = true;
			flagshipHealth.textColor = new Color(150, 255, 150);
			flagshipInfoPanel.interfaceObjects.Add(flagshipHealth);
			InterfacePanel speedLabel = new InterfacePanel();
			speedLabel.Init(currentInterfaceName, "tempFlagshipSpeed", content, GraphicsDevice, Sw, Sh, 0.05, 0.5, 0.95, 0.1, "MM\\BlankPanel", flagshipInfoPanel, currentController);
			speedLabel.objectText = "Speed:";
			speedLabel.hasText = true;
			speedLabel.fontSize *= 0.85f;
			speedLabel.fontType = 2;
			speedLabel.textCentered = false;
			speedLabel.textCenteredVert = true;
			speedLabel.textColor = new Color(127, 127, 64);
			flagshipInfoPanel.interfaceObjects.Add(speedLabel);
			InterfacePanel speedBarBack = new InterfacePanel();
			speedBarBack.Init(currentInterfaceName, "tempSpeedBarBack", content, GraphicsDevice, Sw, Sh, 0.225, 0.5, 0.5, 0.1, "MM\\WhiteBar", flagshipInfoPanel, currentController);
			speedBarBack.objectColor = new Color(75, 75, 75);
			InterfacePanel speedBarBack2 = new InterfacePanel();
			speedBarBack2.Init(currentInterfaceName, "tempSpeedBarBack2", content, GraphicsDevice, Sw, Sh, 0.02, 0.15, 0.96, 0.7, "MM\\WhiteBar", speedBarBack, currentController);
			speedBarBack2.objectColor = new Color(125, 125, 125);
			flagshipSpeedBar = new InterfacePanel();
			flagshipSpeedBar.Init(currentInterfaceName, "flagshipSpeedBar", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.75, 1.0, "MM\\WhiteBar", speedBarBack2, currentController);
			flagshipSpeedBar.objectColor = new Color(255, 255, 0);
			flagshipSpeedBar.alpha = 0.5f;
			speedBarBack2.interfaceObjects.Add(flagshipSpeedBar);
			speedBarBack.interfaceObjects.Add(speedBarBack2);
			flagshipInfoPanel.interfaceObjects.Add(speedBarBack);
			flagshipSpeed = new InterfacePanel();
			flagshipSpeed.Init(currentInterfaceName, "flagshipSpeed", content, GraphicsDevice, Sw, Sh, 0.75, 0.5, 0.25, 0.1, "MM\\BlankPanel", flagshipInfoPanel, currentController);
			flagshipSpeed.objectText = "90";
			flagshipSpeed.hasText = true;
			flagshipSpeed.fontSize *= 0.85f;
			flagshipSpeed.fontType = 2;
			flagshipSpeed.textCentered = false;
			flagshipSpeed.textCenteredVert = true;
			flagshipSpeed.textColor = new Color(255, 255, 150);
			flagshipInfoPanel.interfaceObjects.Add(flagshipSpeed);
			InterfacePanel energyLabel = new InterfacePanel();
			energyLabel.Init(currentInterfaceName, "tempFlagshipEnergy", content, GraphicsDevice, Sw, Sh, 0.05, 0.65, 0.95, 0.1, "MM\\BlankPanel", flagshipInfoPanel, currentController);
			energyLabel.objectText = "Energy:";
			energyLabel.hasText = true;
			energyLabel.fontSize *= 0.85f;
			energyLabel.fontType = 2;
			energyLabel.textCentered = false;
			energyLabel.textCenteredVert = true;
			energyLabel.textColor = new Color(64, 127, 127);
			flagshipInfoPanel.interfaceObjects.Add(energyLabel);
			InterfacePanel energyBarBack = new InterfacePanel();
			energyBarBack.Init(currentInterfaceName, "tempEnergyBarBack", content, GraphicsDevice, Sw, Sh, 0.225, 0.65, 0.5, 0.1, "MM\\WhiteBar", flagshipInfoPanel, currentController);
			energyBarBack.objectColor = new Color(75, 75, 75);
			InterfacePanel energyBarBack2 = new InterfacePanel();
			energyBarBack2.Init(currentInterfaceName, "tempEnergyBarBack2", content, GraphicsDevice, Sw, Sh, 0.02, 0.15, 0.96, 0.7, "MM\\WhiteBar", energyBarBack, currentController);
			energyBarBack2.objectColor = new Color(125, 125, 125);
			flagshipEnergyBar = new InterfacePanel();
			flagshipEnergyBar.Init(currentInterfaceName, "flagshipEnergyBar", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.75, 1.0, "MM\\WhiteBar", energyBarBack2, currentController);
			flagshipEnergyBar.objectColor = new Color(0, 255, 255);
			flagshipEnergyBar.alpha = 0.5f;
			energyBarBack2.interfaceObjects.Add(flagshipEnergyBar);
			energyBarBack.interfaceObjects.Add(energyBarBack2);
			flagshipInfoPanel.interfaceObjects.Add(energyBarBack);
			flagshipEnergy = new InterfacePanel();
			flagshipEnergy.Init(currentInterfaceName, "flagshipEnergy", content, GraphicsDevice, Sw, Sh, 0.75, 0.65, 0.25, 0.1, "MM\\BlankPanel", flagshipInfoPanel, currentController);
			flagshipEnergy.objectText = "150";
			flagshipEnergy.hasText = true;
			flagshipEnergy.fontSize *= 0.85f;
			flagshipEnergy.fontType = 2;
			flagshipEnergy.textCentered = false;
			flagshipEnergy.textCenteredVert = true;
			flagshipEnergy.textColor = new Color(150, 255, 255);
			flagshipInfoPanel.interfaceObjects.Add(flagshipEnergy);
			// Both node counts share the bottom row, with the building label at x 0.05 and its
			// number at 0.4, and the weapon label at about 0.5 and its number at 0.85. Update
			// overwrites both numbers.
			InterfacePanel buildingsLabel = new InterfacePanel();
			buildingsLabel.Init(currentInterfaceName, "tempFlagshipBuildings", content, GraphicsDevice, Sw, Sh, 0.05, 0.8, 0.95, 0.1, "MM\\BlankPanel", flagshipInfoPanel, currentController);
			buildingsLabel.objectText = "Building Nodes:";
			buildingsLabel.hasText = true;
			buildingsLabel.fontSize *= 0.8f;
			buildingsLabel.fontType = 2;
			buildingsLabel.textCentered = false;
			buildingsLabel.textCenteredVert = true;
			buildingsLabel.textColor = new Color(127, 127, 127);
			flagshipInfoPanel.interfaceObjects.Add(buildingsLabel);
			flagshipBuildings = new InterfacePanel();
			flagshipBuildings.Init(currentInterfaceName, "flagshipBuildings", content, GraphicsDevice, Sw, Sh, 0.4, 0.8, 0.95, 0.1, "MM\\BlankPanel", flagshipInfoPanel, currentController);
			flagshipBuildings.objectText = "8";
			flagshipBuildings.hasText = true;
			flagshipBuildings.fontSize *= 0.9f;
			flagshipBuildings.fontType = 2;
			flagshipBuildings.textCentered = false;
			flagshipBuildings.textCenteredVert = true;
			flagshipBuildings.textColor = new Color(200, 200, 200);
			flagshipInfoPanel.interfaceObjects.Add(flagshipBuildings);
			InterfacePanel weaponsLabel = new InterfacePanel();
			weaponsLabel.Init(currentInterfaceName, "tempFlagshipWeapons", content, GraphicsDevice, Sw, Sh, 0.5025, 0.8, 0.95, 0.1, "MM\\BlankPanel", flagshipInfoPanel, currentController);
			weaponsLabel.objectText = "Weapon Nodes:";
			weaponsLabel.hasText = true;
			weaponsLabel.fontSize *= 0.8f;
			weaponsLabel.fontType = 2;
			weaponsLabel.textCentered = false;
			weaponsLabel.textCenteredVert = true;
			weaponsLabel.textColor = new Color(127, 127, 127);
			flagshipInfoPanel.interfaceObjects.Add(weaponsLabel);
			flagshipWeapons = new InterfacePanel();
			flagshipWeapons.Init(currentInterfaceName, "flagshipWeapons", content, GraphicsDevice, Sw, Sh, 0.85, 0.8, 0.95, 0.1, "MM\\BlankPanel", flagshipInfoPanel, currentController);
			flagshipWeapons.objectText = "4";
			flagshipWeapons.hasText = true;
			flagshipWeapons.fontSize *= 0.9f;
			flagshipWeapons.fontType = 2;
			flagshipWeapons.textCentered = false;
			flagshipWeapons.textCenteredVert = true;
			flagshipWeapons.textColor = new Color(200, 200, 200);
			flagshipInfoPanel.interfaceObjects.Add(flagshipWeapons);
			interfaceObjects.Add(flagshipInfoPanel);
			// Main left area. It holds a tab column over its left quarter and, in the right three
			// quarters, a title strip, the current fleet panel (y 0.1 to 0.46) and the flagship
			// panel below it (y 0.459 to 1).
			InterfacePanel fleetBackPanel = new InterfacePanel();
			fleetBackPanel.usesBorders = true;
			fleetBackPanel.borderPercentOfSW = 0.01f;
			fleetBackPanel.Init(currentInterfaceName, "backPanel", content, GraphicsDevice, Sw, Sh, 0.0335, 0.105, 0.665, 0.79, "MM\\MenuPanel3", this, currentController);
			InterfacePanel currentFleetTitle = new InterfacePanel();
			currentFleetTitle.usesBorders = true;
			currentFleetTitle.borderPercentOfSW = 0.005f;
			currentFleetTitle.Init(currentInterfaceName, "currentFleetPanelT", content, GraphicsDevice, Sw, Sh, 0.25, 0.0, 0.75, 0.1, "MM\\MenuPanel3", fleetBackPanel, currentController);
			currentFleetTitle.objectText = "Current Fleet";
			currentFleetTitle.hasText = true;
			currentFleetTitle.fontSize *= 1.25f;
			currentFleetTitle.fullscreen = false;
			currentFleetTitle.textCentered = true;
			currentFleetTitle.textCenteredVert = true;
			currentFleetTitle.textColor = new Color(237, 217, 127);
			fleetBackPanel.interfaceObjects.Add(currentFleetTitle);
			currentFleetPanel = new InterfacePanel();
			currentFleetPanel.usesBorders = true;
			currentFleetPanel.borderPercentOfSW = 0.005f;
			currentFleetPanel.Init(currentInterfaceName, "currentFleetPanel", content, GraphicsDevice, Sw, Sh, 0.25, 0.1, 0.75, 0.36, "MM\\MenuPanel3", fleetBackPanel, currentController);
			// Two instruction lines, at the top fifth and the bottom fifth of the fleet panel.
			// Both reuse the same panel name.
			InterfacePanel instructionsPanel = new InterfacePanel();
			instructionsPanel.Init(currentInterfaceName, "fleetSetupInstructions", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 0.2, "MM\\BlankPanel", currentFleetPanel, currentController);
			instructionsPanel.objectText = "Build your starting fleet by using the Fleet Setup tab to the left.";
			instructionsPanel.hasText = true;
			instructionsPanel.fontSize *= 1.15f;
			instructionsPanel.fullscreen = false;
			instructionsPanel.textCentered = true;
			instructionsPanel.textCenteredVert = true;
			instructionsPanel.textColor = new Color(237, 217, 127);
			currentFleetPanel.interfaceObjects.Add(instructionsPanel);
			instructionsPanel = new InterfacePanel();
			instructionsPanel.Init(currentInterfaceName, "fleetSetupInstructions", content, GraphicsDevice, Sw, Sh, 0.0, 0.8, 1.0, 0.2, "MM\\BlankPanel", currentFleetPanel, currentController);
			instructionsPanel.objectText = "Customize your Flagship by using the Flagship Setup tab to the left.";
			instructionsPanel.hasText = true;
			instructionsPanel.fontSize *= 1.15f;
			instructionsPanel.fullscreen = false;
			instructionsPanel.textCentered = true;
			instructionsPanel.textCenteredVert = true;
			instructionsPanel.textColor = new Color(237, 217, 127);
			currentFleetPanel.interfaceObjects.Add(instructionsPanel);
			fleetBackPanel.interfaceObjects.Add(currentFleetPanel);
			currentFlagshipPanel = new InterfacePanel();
			currentFlagshipPanel.usesBorders = true;
			currentFlagshipPanel.borderPercentOfSW = 0.005f;
			currentFlagshipPanel.Init(currentInterfaceName, "currentFlagshipPanel", content, GraphicsDevice, Sw, Sh, 0.25, 0.459, 0.75, 0.541, "MM\\MenuPanel3", fleetBackPanel, currentController);
			// Starts reading "1" at half alpha in the top-right corner of the flagship panel.
			// Update keeps it equal to currentFlagshipIndex + 1.
			currentFleetNumberPanel = new InterfacePanel();
			currentFleetNumberPanel.Init(currentInterfaceName, "currentFleetNumberPanel", content, GraphicsDevice, Sw, Sh, 0.925, 0.0, 0.075, 0.15, "IB\\ButtonSquareUp", currentFlagshipPanel, controller);
			currentFleetNumberPanel.objectText = "1";
			currentFleetNumberPanel.fontType = 2;
			currentFleetNumberPanel.hasText = true;
			currentFleetNumberPanel.fontSize *= 1.75f;
			currentFleetNumberPanel.fullscreen = false;
			currentFleetNumberPanel.textCentered = true;
			currentFleetNumberPanel.textCenteredVert = true;
			currentFleetNumberPanel.textColor = new Color(150, 150, 150);
			currentFleetNumberPanel.alpha = 0.5f;
			currentFlagshipPanel.interfaceObjects.Add(currentFleetNumberPanel);
			// The arrows sit at the left and right edges at mid height, three-quarters opaque.
			// Each arrow holds a cover that fills it and starts hidden.
			leftFlagshipButton = new InterfaceButton();
			leftFlagshipButton.Init(currentInterfaceName, "leftFlagshipButton", content, GraphicsDevice, Sw, Sh, 0.0, 0.375, 0.075, 0.25, "MM\\ArrowLeftUp", currentFlagshipPanel, controller);
			leftFlagshipButton.InitButton("MM\\ArrowLeftDown", content);
			leftFlagshipButton.visible = true;
			leftFlagshipButton.alpha = 0.75f;
			currentFlagshipPanel.interfaceObjects.Add(leftFlagshipButton);
			leftFlagshipButtonCover = new InterfacePanel();
			leftFlagshipButtonCover.Init(currentInterfaceName, "leftFlagshipButtonCover", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\BlackBar", leftFlagshipButton, controller);
			leftFlagshipButtonCover.visible = false;
			leftFlagshipButtonCover.alpha = 0.75f;
			leftFlagshipButton.interfaceObjects.Add(leftFlagshipButtonCover);
			rightFlagshipButton = new InterfaceButton();
			rightFlagshipButton.Init(currentInterfaceName, "rightFlagshipButton", content, GraphicsDevice, Sw, Sh, 0.925, 0.375, 0.075, 0.25, "MM\\ArrowRightUp", currentFlagshipPanel, controller);
			rightFlagshipButton.InitButton("MM\\ArrowRightDown", content);
			rightFlagshipButton.visible = true;
			rightFlagshipButton.alpha = 0.75f;
			currentFlagshipPanel.interfaceObjects.Add(rightFlagshipButton);
			rightFlagshipButtonCover = new InterfacePanel();
			rightFlagshipButtonCover.Init(currentInterfaceName, "rightFlagshipButtonCover", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\BlackBar", rightFlagshipButton, controller);
			rightFlagshipButtonCover.visible = false;
			rightFlagshipButtonCover.alpha = 0.75f;
			rightFlagshipButton.interfaceObjects.Add(rightFlagshipButtonCover);
			// Sell button in the top-left corner of the flagship panel. Its "Sell Modules" hover
			// box extends to the right of it, starting at x offset 1.0 and spanning 2.5 times the
			// button's width.
			sellFlagshipModuleButton = new InterfaceButton();
			sellFlagshipModuleButton.Init(currentInterfaceName, "sellFlagshipModuleButton", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.07500000298023224, 0.15, "MM\\SellButtonUp", currentFlagshipPanel, controller);
			sellFlagshipModuleButton.InitButton("MM\\SellButtonDown", content);
			sellFlagshipModuleButton.visible = true;
			sellFlagshipModuleButton.alpha = 0.5f;
			sellFlagshipModuleButton.textColor = new Color(220, 180, 0);
			sellFlagshipModuleButton.mouseOverInfo = new InterfacePanel();
			sellFlagshipModuleButton.mouseOverInfo.usesBorders = true;
			sellFlagshipModuleButton.mouseOverInfo.borderPercentOfSW = 0.005f;
			sellFlagshipModuleButton.mouseOverInfo.borderFolder = "B2";
			sellFlagshipModuleButton.mouseOverInfo.Init(currentInterfaceName, "sellMouseOver", content, GraphicsDevice, Sw, Sh, 1.0, 0.0, 2.5, 1.0, "MM\\MenuPanel3", sellFlagshipModuleButton, currentController);
			sellFlagshipModuleButton.mouseOverInfo.visible = true;
			sellFlagshipModuleButton.mouseOverInfo.hasText = true;
			sellFlagshipModuleButton.mouseOverInfo.fontSize *= 1.05f;
			sellFlagshipModuleButton.mouseOverInfo.objectText = "Sell Modules";
			sellFlagshipModuleButton.mouseOverInfo.textCentered = true;
			sellFlagshipModuleButton.mouseOverInfo.textCenteredVert = true;
			sellFlagshipModuleButton.mouseOverInfo.textColor = new Color(220, 180, 0);
			sellFlagshipModuleButton.interfaceObjects.Add(sellFlagshipModuleButton.mouseOverInfo);
			currentFlagshipPanel.interfaceObjects.Add(sellFlagshipModuleButton);
			fleetBackPanel.interfaceObjects.Add(currentFlagshipPanel);
			// Reuses the tab panel variable for the left quarter of fleetBackPanel. It carries the
			// Fleet Setup and Flagship Setup tabs as half-width buttons, each over a page that
			// starts at y 0.1.
			interfaceTabPanel = new InterfaceTabPanel();
			interfaceTabPanel.Init(currentInterfaceName, "fleetTabPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.25, 1.0, "MM\\MenuPanel3", fleetBackPanel, currentController);
			interfaceTabPanel.visible = true;
			interfaceTabButton = new InterfaceTabButton();
			interfaceTabButton.Init(currentInterfaceName, "tier1Tab", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.5, 0.1, "MM\\BlankButtonUp", interfaceTabPanel, currentController);
			interfaceTabButton.InitButton("MM\\BlankButtonDown", content);
			interfaceTabButton.parentPanel = interfaceTabPanel;
			interfaceTabButton.visible = true;
			interfaceTabButton.buttonDown = true;
			interfaceTabButton.objectText = "Fleet\nSetup";
			interfaceTabButton.hasText = true;
			interfaceTabButton.fontSize *= 1.15f;
			interfaceTabButton.fullscreen = false;
			interfaceTabButton.textCentered = true;
			interfaceTabButton.textCenteredVert = true;
			interfaceTabButton.textColor = new Color(237, 217, 127);
			interfaceTabButton.hasSeparateDownTextColor = true;
			interfaceTabButton.buttonTextColor = new Color(220, 180, 0);
			// Overlay that copies its tab's button state. It is invisible (alpha 0) while the tab
			// is up and tinted red at alpha 0.25 while the tab is down, through the separate down
			// colour and down alpha.
			InterfacePanel tabDownPanel = new InterfacePanel();
			tabDownPanel.Init(currentInterfaceName, "tabDownRed", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\BlankButtonWhite", interfaceTabButton, currentController);
			tabDownPanel.inheritButtonState = true;
			tabDownPanel.alpha = 0f;
			tabDownPanel.hasSeparateDownColor = true;
			tabDownPanel.buttonObjectColor = Color.Red;
			tabDownPanel.hasSeparateDownAlpha = true;
			tabDownPanel.downAlpha = 0.25f;
			interfaceTabButton.interfaceObjects.Add(tabDownPanel);
			interfaceTabPanel.interfaceObjects.Add(interfaceTabButton);
			tabBackPanel = new InterfacePanel();
			tabBackPanel.Init(currentInterfaceName, "backPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.1, 1.0, 0.9, "MM\\MenuPanel3", interfaceTabPanel, currentController);
			// First instance of the hover area, covering the top 40% of the Fleet Setup page. The
			// fleet production buttons created below attach their hover panels here.
			fleetMouseOverScroll = new InterfaceScrollPanel();
			fleetMouseOverScroll.usesBorders = true;
			fleetMouseOverScroll.borderPercentOfSW = 0.005f;
			fleetMouseOverScroll.Init(currentInterfaceName, "fleetMouseOverScroll", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 0.4, "MM\\MenuPanel3", tabBackPanel, currentController);
			tabBackPanel.interfaceObjects.Add(fleetMouseOverScroll);
			// The lower 60% of the Fleet Setup page holds the production list. Each row is a
			// quarter of the list's height, split into a label strip (top 30%) and a content strip
			// (bottom 70%) with portrait slots at x 0, 0.25, 0.5 and 0.75.
			InterfaceScrollPanel fleetProductionScroll = new InterfaceScrollPanel();
			fleetProductionScroll.usesBorders = true;
			fleetProductionScroll.borderPercentOfSW = 0.005f;
			fleetProductionScroll.arrowScale = 0.05f;
			fleetProductionScroll.scrollItemHeight = 0.25f;
			fleetProductionScroll.Init(currentInterfaceName, "fleetProductionScroll", content, GraphicsDevice, Sw, Sh, 0.0, 0.399, 1.0, 0.601, "MM\\MenuPanel3", tabBackPanel, currentController);
			fleetProductionScroll.visible = true;
			fleetProductionScroll.scrollItemHeight = 0.25f;
			fleetProductionScroll.fillWithoutScrollBar = true;
			InterfacePanel scrollItem = new InterfacePanel();
			InterfacePanel scrollItemLabel = new InterfacePanel();
			InterfacePanel scrollItemContent = new InterfacePanel();
			new InterfaceUnitButton();
			// The CommandShip call runs before any row exists and passes an uninitialized content
			// panel. InitProductionButton returns early for that name after registering a disabled
			// remove button, so nothing is added to that panel.
			InitProductionButton(currentInterfaceName, "CommandShip", content, GraphicsDevice, Sw, Sh, 0.05, 0.0, 0.2, 1.0, "HexP\\hexCommandShipUp", this, currentController, scrollItemContent, "Command Ship", "-credits: " + controller.controllerGame.LookupUnitTypeInfo("CommandShip").baseCostCreditsCampaign.ToString(), " ", 1);
			scrollItem = new InterfacePanel();
			scrollItem.Init(currentInterfaceName, "tempScrollItemE", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, fleetProductionScroll.scrollItemHeight, "MM\\MenuPanel3", fleetProductionScroll.storagePanel, currentController);
			scrollItem.visible = true;
			scrollItemLabel = new InterfacePanel();
			scrollItemLabel.Init(currentInterfaceName, "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 0.3, "MM\\MenuPanel3", scrollItem, currentController);
			scrollItemLabel.visible = true;
			scrollItemLabel.hasText = true;
			scrollItemLabel.fontType = 2;
			scrollItemLabel.fontSize *= 0.8f;
			scrollItemLabel.textCentered = true;
			scrollItemLabel.textCenteredVert = true;
			scrollItemLabel.objectText = "Fighters";
			scrollItemLabel.textColor = new Color(200, 200, 200);
			scrollItem.interfaceObjects.Add(scrollItemLabel);
			scrollItemContent = new InterfacePanel();
			scrollItemContent.Init(currentInterfaceName, "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0.0, 0.3, 1.0, 0.7, "MM\\MenuPanel3", scrollItem, currentController);
			scrollItemContent.visible = true;
			// Fighter row with three portraits at x 0, 0.25 and 0.5. Their hover cost text is
			// "-credits: " followed by the type's full campaign credit cost, whereas flagship
			// modules show half their cost.
			InitProductionButton(currentInterfaceName, "UFighterGroup", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.25, 1.0, "UnitP\\UFighterPortrait", this, currentController, scrollItemContent, "Fighter Group", "-credits: " + controller.controllerGame.LookupUnitTypeInfo("UFighterGroup").baseCostCreditsCampaign.ToString(), "strong vs fighters", 1);
			InitProductionButton(currentInterfaceName, "UHeavyFighterGroup", content, GraphicsDevice, Sw, Sh, 0.25, 0.0, 0.25, 1.0, "UnitP\\UHeavyFighterPortrait", this, currentController, scrollItemContent, "Heavy Fighter Group", "-credits: " + controller.controllerGame.LookupUnitTypeInfo("UHeavyFighterGroup").baseCostCreditsCampaign.ToString(), "strong vs frigates/cruisers", 1);
			InitProductionButton(currentInterfaceName, "UAdvancedFighterGroup1", content, GraphicsDevice, Sw, Sh, 0.5, 0.0, 0.25, 1.0, "UnitP\\UAdvFighter1Portrait", this, currentController, scrollItemContent, "Advanced Fighter Group", "-credits: " + controller.controllerGame.LookupUnitTypeInfo("UAdvancedFighterGroup1").baseCostCreditsCampaign.ToString(), "hybrid fighter", 1);
			scrollItem.interfaceObjects.Add(scrollItemContent);
			fleetProductionScroll.storagePanel.interfaceObjects.Add(scrollItem);
			scrollItem = new InterfacePanel();
			scrollItem.Init(currentInterfaceName, "tempScrollItemE", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, fleetProductionScroll.scrollItemHeight, "MM\\MenuPanel3", fleetProductionScroll.storagePanel, currentController);
			scrollItem.visible = true;
			scrollItemLabel = new InterfacePanel();
			scrollItemLabel.Init(currentInterfaceName, "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 0.3, "MM\\MenuPanel3", scrollItem, currentController);
			scrollItemLabel.visible = true;
			scrollItemLabel.hasText = true;
			scrollItemLabel.fontType = 2;
			scrollItemLabel.fontSize *= 0.8f;
			scrollItemLabel.textCentered = true;
			scrollItemLabel.textCenteredVert = true;
			scrollItemLabel.objectText = "Frigates";
			scrollItemLabel.textColor = new Color(200, 200, 200);
			scrollItem.interfaceObjects.Add(scrollItemLabel);
			scrollItemContent = new InterfacePanel();
			scrollItemContent.Init(currentInterfaceName, "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0.0, 0.3, 1.0, 0.7, "MM\\MenuPanel3", scrollItem, currentController);
			scrollItemContent.visible = true;
			// Frigate row, built the same way as the fighter row.
			InitProductionButton(currentInterfaceName, "frigate1GroupU", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.25, 1.0, "UnitP\\UFrigate1Portrait", this, currentController, scrollItemContent, "Vulture", "-credits: " + controller.controllerGame.LookupUnitTypeInfo("frigate1GroupU").baseCostCreditsCampaign.ToString(), "strong vs fighters", 2);
			InitProductionButton(currentInterfaceName, "frigate4GroupU", content, GraphicsDevice, Sw, Sh, 0.25, 0.0, 0.25, 1.0, "UnitP\\UFrigate4Portrait", this, currentController, scrollItemContent, "Hammerhead", "-credits: " + controller.controllerGame.LookupUnitTypeInfo("frigate4GroupU").baseCostCreditsCampaign.ToString(), "strong vs frigates/cruisers", 2);
			InitProductionButton(currentInterfaceName, "frigate3GroupU", content, GraphicsDevice, Sw, Sh, 0.5, 0.0, 0.25, 1.0, "UnitP\\UFrigate3Portrait", this, currentController, scrollItemContent, "Disruptor", "-credits: " + controller.controllerGame.LookupUnitTypeInfo("frigate3GroupU").baseCostCreditsCampaign.ToString(), "tractor beam support frigate", 2);
			scrollItem.interfaceObjects.Add(scrollItemContent);
			fleetProductionScroll.storagePanel.interfaceObjects.Add(scrollItem);
			scrollItem = new InterfacePanel();
			scrollItem.Init(currentInterfaceName, "tempScrollItemE", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, fleetProductionScroll.scrollItemHeight, "MM\\MenuPanel3", fleetProductionScroll.storagePanel, currentController);
			scrollItem.visible = true;
			scrollItemLabel = new InterfacePanel();
			scrollItemLabel.Init(currentInterfaceName, "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 0.3, "MM\\MenuPanel3", scrollItem, currentController);
			scrollItemLabel.visible = true;
			scrollItemLabel.hasText = true;
			scrollItemLabel.fontType = 2;
			scrollItemLabel.fontSize *= 0.8f;
			scrollItemLabel.textCentered = true;
			scrollItemLabel.textCenteredVert = true;
			scrollItemLabel.objectText = "Cruisers";
			scrollItemLabel.textColor = new Color(200, 200, 200);
			scrollItem.interfaceObjects.Add(scrollItemLabel);
			scrollItemContent = new InterfacePanel();
			scrollItemContent.Init(currentInterfaceName, "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0.0, 0.3, 1.0, 0.7, "MM\\MenuPanel3", scrollItem, currentController);
			scrollItemContent.visible = true;
			// The cruiser row starts at x 0.25, so its first slot stays empty.
			InitProductionButton(currentInterfaceName, "uArtilleryCruiser", content, GraphicsDevice, Sw, Sh, 0.25, 0.0, 0.25, 1.0, "UnitP\\UArtilleryCruiserPortrait", this, currentController, scrollItemContent, "Artillery Cruiser", "-credits: " + controller.controllerGame.LookupUnitTypeInfo("uArtilleryCruiser").baseCostCreditsCampaign.ToString(), "long range cruiser", 3);
			InitProductionButton(currentInterfaceName, "uAssaultCruiser", content, GraphicsDevice, Sw, Sh, 0.5, 0.0, 0.25, 1.0, "UnitP\\UDroneCruiserPortrait", this, currentController, scrollItemContent, "Assault Cruiser", "-credits: " + controller.controllerGame.LookupUnitTypeInfo("uAssaultCruiser").baseCostCreditsCampaign.ToString(), "short range cruiser", 3);
			scrollItem.interfaceObjects.Add(scrollItemContent);
			fleetProductionScroll.storagePanel.interfaceObjects.Add(scrollItem);
			// Each action button has a black backing panel that is slightly smaller and offset
			// from it (0.7525 against 0.75 across, 0.605 against 0.6 down).
			InterfacePanel buttonBackPanel = new InterfacePanel();
			buttonBackPanel.Init(currentInterfaceName, "clearFleetButtonBack", content, GraphicsDevice, Sw, Sh, 0.7525, 0.605, 0.195, 0.19, "MM\\BlackBar", currentFleetPanel, currentController);
			currentFleetPanel.interfaceObjects.Add(buttonBackPanel);
			clearFleetButton = new InterfaceButton();
			clearFleetButton.Init(currentInterfaceName, "clearFleetButton", content, GraphicsDevice, Sw, Sh, 0.75, 0.6, 0.2, 0.2, "MM\\BlankWideButtonUp", currentFleetPanel, currentController);
			clearFleetButton.InitButton("MM\\BlankWideButtonDown", content);
			clearFleetButton.objectText = "Clear Fleet";
			clearFleetButton.hasText = true;
			clearFleetButton.fontSize *= 1.25f;
			clearFleetButton.fullscreen = false;
			clearFleetButton.textCentered = true;
			clearFleetButton.textCenteredVert = true;
			clearFleetButton.textColor = new Color(200, 64, 64);
			// The Clear Fleet hover box is laid out in currentFleetPanel rather than inside the
			// button. It is added to the fleet panel before the button itself.
			clearFleetButton.mouseOverInfo = new InterfacePanel();
			clearFleetButton.mouseOverInfo.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.25, 0.2, 0.5, 0.35, "MM\\MenuPanel3Dark", currentFleetPanel, currentController);
			clearFleetButton.mouseOverInfo.visible = false;
			// scrollItemHeight is 0.1 when Init runs and is raised to 0.2 afterwards. The Setup
			// Default Fleet text uses the same pattern.
			InterfaceScrollPanel clearFleetText = new InterfaceScrollPanel();
			clearFleetText.usesBorders = true;
			clearFleetText.borderPercentOfSW = 0.005f;
			clearFleetText.hasCoverPanels = true;
			clearFleetText.coverPanelHeightMultiplier = 0.75f;
			clearFleetText.arrowScale = 0.05f;
			clearFleetText.scrollItemHeight = 0.1f;
			clearFleetText.Init(currentInterfaceName, "text", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\BlankPanel", clearFleetButton.mouseOverInfo, currentController);
			clearFleetText.visible = true;
			clearFleetText.scrollItemHeight = 0.2f;
			clearFleetText.fillWithoutScrollBar = true;
			clearFleetText.autoFormat = true;
			clearFleetText.objectText = "Clear all ships and modules in the current fleet list.";
			clearFleetText.fontType = 2;
			clearFleetText.fontSize = 0.9f;
			clearFleetText.textColor = new Color(200, 200, 200);
			clearFleetButton.mouseOverInfo.interfaceObjects.Add(clearFleetText);
			currentFleetPanel.interfaceObjects.Add(clearFleetButton.mouseOverInfo);
			currentFleetPanel.interfaceObjects.Add(clearFleetButton);
			buttonBackPanel = new InterfacePanel();
			buttonBackPanel.Init(currentInterfaceName, "fillFleetButtonBack", content, GraphicsDevice, Sw, Sh, 0.052500000000000005, 0.605, 0.32, 0.19, "MM\\BlackBar", currentFleetPanel, currentController);
			currentFleetPanel.interfaceObjects.Add(buttonBackPanel);
			// Setup Default Fleet button, built the same way as Clear Fleet, with a wider backing
			// panel and its own hover text.
			fillFleetButton = new InterfaceButton();
			fillFleetButton.Init(currentInterfaceName, "fillFleetButton", content, GraphicsDevice, Sw, Sh, 0.05, 0.6, 0.325, 0.2, "MM\\BlankExtraWideButtonUp", currentFleetPanel, currentController);
			fillFleetButton.InitButton("MM\\BlankExtraWideButtonDown", content);
			fillFleetButton.objectText = "Setup Default Fleet";
			fillFleetButton.hasText = true;
			fillFleetButton.fontSize *= 1.25f;
			fillFleetButton.fullscreen = false;
			fillFleetButton.textCentered = true;
			fillFleetButton.textCenteredVert = true;
			fillFleetButton.textColor = new Color(64, 127, 64);
			fillFleetButton.mouseOverInfo = new InterfacePanel();
			fillFleetButton.mouseOverInfo.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.25, 0.2, 0.5, 0.35, "MM\\MenuPanel3Dark", currentFleetPanel, currentController);
			fillFleetButton.mouseOverInfo.visible = false;
			InterfaceScrollPanel fillFleetText = new InterfaceScrollPanel();
			fillFleetText.usesBorders = true;
			fillFleetText.borderPercentOfSW = 0.005f;
			fillFleetText.hasCoverPanels = true;
			fillFleetText.coverPanelHeightMultiplier = 0.75f;
			fillFleetText.arrowScale = 0.05f;
			fillFleetText.scrollItemHeight = 0.1f;
			fillFleetText.Init(currentInterfaceName, "text", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\BlankPanel", fillFleetButton.mouseOverInfo, currentController);
			fillFleetText.visible = true;
			fillFleetText.scrollItemHeight = 0.2f;
			fillFleetText.fillWithoutScrollBar = true;
			fillFleetText.autoFormat = true;
			fillFleetText.objectText = "Automatically setup a default fleet configuration with the currently selected flagship.";
			fillFleetText.fontType = 2;
			fillFleetText.fontSize = 0.9f;
			fillFleetText.textColor = new Color(200, 200, 200);
			fillFleetButton.mouseOverInfo.interfaceObjects.Add(fillFleetText);
			currentFleetPanel.interfaceObjects.Add(fillFleetButton.mouseOverInfo);
			currentFleetPanel.interfaceObjects.Add(fillFleetButton);
			// The fleet warning and the credits warning use the same rectangle in the middle band
			// of the fleet panel (y 0.3 to 0.6), so both can show on top of each other. Update
			// controls their visibility through their timers.
			setupFleetWarningPanel = new InterfacePanel();
			setupFleetWarningPanel.Init(currentInterfaceName, "setupFleetWarningPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.3, 1.0, 0.3, "MM\\BlankPanel", currentFleetPanel, currentController);
			setupFleetWarningPanel.objectText = "You must add units to your fleet\n  before starting the campaign.";
			setupFleetWarningPanel.hasText = true;
			setupFleetWarningPanel.fontSize *= 1.75f;
			setupFleetWarningPanel.fullscreen = false;
			setupFleetWarningPanel.textCentered = true;
			setupFleetWarningPanel.textCenteredVert = true;
			setupFleetWarningPanel.textColor = new Color(255, 32, 32);
			currentFleetPanel.interfaceObjects.Add(setupFleetWarningPanel);
			setupCreditsWarningPanel = new InterfacePanel();
			setupCreditsWarningPanel.Init(currentInterfaceName, "setupCreditsWarningPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.3, 1.0, 0.3, "MM\\BlankPanel", currentFleetPanel, currentController);
			setupCreditsWarningPanel.objectText = "Not enough credits, sell some units first.";
			setupCreditsWarningPanel.hasText = true;
			setupCreditsWarningPanel.fontSize *= 1.75f;
			setupCreditsWarningPanel.fullscreen = false;
			setupCreditsWarningPanel.textCentered = true;
			setupCreditsWarningPanel.textCenteredVert = true;
			setupCreditsWarningPanel.textColor = new Color(255, 32, 32);
			currentFleetPanel.interfaceObjects.Add(setupCreditsWarningPanel);
			// The locked-flagship warning sits in the same middle band, but inside the flagship
			// panel.
			setupFlagshipWarningPanel = new InterfacePanel();
			setupFlagshipWarningPanel.Init(currentInterfaceName, "setupFlagshipWarningPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.3, 1.0, 0.3, "MM\\BlankPanel", currentFlagshipPanel, currentController);
			setupFlagshipWarningPanel.objectText = "You must select an unlocked flagship.";
			setupFlagshipWarningPanel.hasText = true;
			setupFlagshipWarningPanel.fontSize *= 1.75f;
			setupFlagshipWarningPanel.fullscreen = false;
			setupFlagshipWarningPanel.textCentered = true;
			setupFlagshipWarningPanel.textCenteredVert = true;
			setupFlagshipWarningPanel.textColor = new Color(255, 32, 32);
			currentFlagshipPanel.interfaceObjects.Add(setupFlagshipWarningPanel);
			// Links the Fleet Setup tab to its page and adds the tab to tabButtons. The Flagship
			// Setup tab is linked the same way after its page is built.
			interfaceTabButton.tabPanel = tabBackPanel;
			tabBackPanel.interfaceObjects.Add(fleetProductionScroll);
			interfaceTabPanel.interfaceObjects.Add(tabBackPanel);
			interfaceTabPanel.tabButtons.Add(interfaceTabButton);
			// Starts with buttonDown false, while the Fleet Setup tab starts with it true.
			InterfaceTabButton flagshipTabButton = new InterfaceTabButton();
			flagshipTabButton.Init(currentInterfaceName, "tier2Tab", content, GraphicsDevice, Sw, Sh, 0.5, 0.0, 0.5, 0.1, "MM\\BlankButtonUp", interfaceTabPanel, currentController);
			flagshipTabButton.InitButton("MM\\BlankButtonDown", content);
			flagshipTabButton.parentPanel = interfaceTabPanel;
			flagshipTabButton.visible = true;
			flagshipTabButton.buttonDown = false;
			flagshipTabButton.objectText = "Flagship\n  Setup";
			flagshipTabButton.hasText = true;
			flagshipTabButton.fontSize *= 1.15f;
			flagshipTabButton.fullscreen = false;
			flagshipTabButton.textCentered = true;
			flagshipTabButton.textCenteredVert = true;
			flagshipTabButton.textColor = new Color(237, 217, 127);
			flagshipTabButton.hasSeparateDownTextColor = true;
			flagshipTabButton.buttonTextColor = new Color(220, 180, 0);
			tabDownPanel = new InterfacePanel();
			tabDownPanel.Init(currentInterfaceName, "tabDownRed", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\BlankButtonWhite", flagshipTabButton, currentController);
			tabDownPanel.inheritButtonState = true;
			tabDownPanel.alpha = 0f;
			tabDownPanel.hasSeparateDownColor = true;
			tabDownPanel.buttonObjectColor = Color.Red;
			tabDownPanel.hasSeparateDownAlpha = true;
			tabDownPanel.downAlpha = 0.25f;
			flagshipTabButton.interfaceObjects.Add(tabDownPanel);
			interfaceTabPanel.interfaceObjects.Add(flagshipTabButton);
			InterfacePanel flagshipTabBackPanel = new InterfacePanel();
			flagshipTabBackPanel.Init(currentInterfaceName, "backPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.1, 1.0, 0.9, "MM\\MenuPanel3", interfaceTabPanel, currentController);
			// Replaces fleetMouseOverScroll with the Flagship Setup page's hover area. The earlier
			// instance stays in the Fleet Setup page's children and keeps the hover panels of the
			// fleet buttons already built.
			fleetMouseOverScroll = new InterfaceScrollPanel();
			fleetMouseOverScroll.usesBorders = true;
			fleetMouseOverScroll.borderPercentOfSW = 0.005f;
			fleetMouseOverScroll.Init(currentInterfaceName, "fleetMouseOverScroll", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 0.4, "MM\\MenuPanel3", flagshipTabBackPanel, currentController);
			flagshipTabBackPanel.interfaceObjects.Add(fleetMouseOverScroll);
			InterfaceScrollPanel flagshipProductionScroll = new InterfaceScrollPanel();
			flagshipProductionScroll.usesBorders = true;
			flagshipProductionScroll.borderPercentOfSW = 0.005f;
			flagshipProductionScroll.arrowScale = 0.05f;
			flagshipProductionScroll.scrollItemHeight = 0.25f;
			flagshipProductionScroll.Init(currentInterfaceName, "flagshipProductionScroll", content, GraphicsDevice, Sw, Sh, 0.0, 0.399, 1.0, 0.601, "MM\\MenuPanel3", flagshipTabBackPanel, currentController);
			flagshipProductionScroll.visible = true;
			flagshipProductionScroll.scrollItemHeight = 0.25f;
			flagshipProductionScroll.fillWithoutScrollBar = true;
			scrollItem = new InterfacePanel();
			scrollItemLabel = new InterfacePanel();
			scrollItemContent = new InterfacePanel();
			new InterfaceUnitButton();
			// Covers the whole flagship page. It is created before the module loop because every
			// toggle is added to its toggleButtons.
			moduleTogglePanel = new InterfaceTogglePanel();
			moduleTogglePanel.Init(currentInterfaceName, "moduleTogglePanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\BlankPanel", flagshipTabBackPanel, currentController);
			flagshipTabBackPanel.interfaceObjects.Add(moduleTogglePanel);
			// Heading rows are 0.3 of scrollItemHeight tall (0.075) and module rows 0.7 of it
			// (0.175). Every piece is tied to the flagship scroll list through parentScrollPanel.
			scrollItem = new InterfacePanel();
			scrollItem.Init(currentInterfaceName, "tempScrollItemE", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, (double)flagshipProductionScroll.scrollItemHeight * 0.3, "MM\\MenuPanel3", flagshipProductionScroll.storagePanel, currentController);
			scrollItem.visible = true;
			scrollItem.hasParentScrollPanel = true;
			scrollItem.parentScrollPanel = flagshipProductionScroll;
			scrollItemLabel = new InterfacePanel();
			scrollItemLabel.usesBorders = true;
			scrollItemLabel.borderPercentOfSW = 0.005f;
			scrollItemLabel.borderFolder = "B2";
			scrollItemLabel.Init(currentInterfaceName, "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3", scrollItem, currentController);
			scrollItemLabel.visible = true;
			scrollItemLabel.hasText = true;
			scrollItemLabel.fontType = 2;
			scrollItemLabel.fontSize *= 0.8f;
			scrollItemLabel.textCentered = true;
			scrollItemLabel.textCenteredVert = true;
			scrollItemLabel.objectText = "Building Modules:";
			scrollItemLabel.textColor = new Color(200, 200, 255);
			scrollItemLabel.hasParentScrollPanel = true;
			scrollItemLabel.parentScrollPanel = flagshipProductionScroll;
			scrollItem.interfaceObjects.Add(scrollItemLabel);
			flagshipProductionScroll.storagePanel.interfaceObjects.Add(scrollItem);
			// Builds nine module rows, one per index. Each row holds one toggle covering the whole
			// row, with a hex portrait in its left quarter.
			for (int moduleIndex = 0; moduleIndex < 9; moduleIndex++)
			{
				scrollItem = new InterfacePanel();
				scrollItem.Init(currentInterfaceName, "tempScrollItemE", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, (double)flagshipProductionScroll.scrollItemHeight * 0.7, "MM\\MenuPanel3", flagshipProductionScroll.storagePanel, currentController);
				scrollItem.visible = true;
				scrollItem.hasParentScrollPanel = true;
				scrollItem.parentScrollPanel = flagshipProductionScroll;
				scrollItemContent = new InterfacePanel();
				scrollItemContent.Init(currentInterfaceName, "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3", scrollItem, currentController);
				scrollItemContent.visible = true;
				scrollItemContent.hasParentScrollPanel = true;
				scrollItemContent.parentScrollPanel = flagshipProductionScroll;
				if (moduleIndex == 0)
				{
					string unitName = "FRefinery1";
					UnitTypeInfo unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo(unitName);
					// A module costs half of its type's campaign credit cost, worked out in float.
					// A base of 300 gives 150, and a base of 25 gives 12.5. The int argument just
					// before isHexPortrait is shown on the entry as "nodes: N".
					float inCostCredits = unitTypeInfo.baseCostCreditsCampaign / 2f;
					InitFlagshipProductionButton(currentInterfaceName, unitName, content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.25, 1.0, unitTypeInfo.profileFileUp, this, currentController, scrollItemContent, "Refinery", "credits: ", inCostCredits, "collects resources", "Uses modified tractor beam to collect and process nearby scrap metal and asteroids", 1, isHexPortrait: true, flagshipProductionScroll);
				}
				else if (moduleIndex == 1)
				{
					string unitName = "FFighterShipyard1";
					UnitTypeInfo unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo(unitName);
					float inCostCredits = unitTypeInfo.baseCostCreditsCampaign / 2f;
					InitFlagshipProductionButton(currentInterfaceName, unitName, content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.25, 1.0, unitTypeInfo.profileFileUp, this, currentController, scrollItemContent, "Fighter Shipyard", "credits: ", inCostCredits, "builds fighters", "Builds the following units:\n-basic fighter group\n-heavy fighter group", 2, isHexPortrait: true, flagshipProductionScroll);
				}
				else if (moduleIndex == 2)
				{
					string unitName = "FArmor1";
					UnitTypeInfo unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo(unitName);
					float inCostCredits = unitTypeInfo.baseCostCreditsCampaign / 2f;
					InitFlagshipProductionButton(currentInterfaceName, unitName, content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.25, 1.0, unitTypeInfo.profileFileUp, this, currentController, scrollItemContent, "Armor 1", "credits: ", inCostCredits, "armor module", "Cheap module that provides additional armor for the area where it is placed.", 1, isHexPortrait: true, flagshipProductionScroll);
				}
				else if (moduleIndex == 3)
				{
					string unitName = "FSpeedBoost1";
					UnitTypeInfo unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo(unitName);
					float inCostCredits = unitTypeInfo.baseCostCreditsCampaign / 2f;
					InitFlagshipProductionButton(currentInterfaceName, unitName, content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.25, 1.0, unitTypeInfo.profileFileUp, this, currentController, scrollItemContent, "Speed Boost", "credits: ", inCostCredits, "ability module", "Module that enables a support ability that boosts the movement speed of selected units.", 1, isHexPortrait: true, flagshipProductionScroll);
				}
				else if (moduleIndex == 4)
				{
					string unitName = "FShieldBoost1";
					UnitTypeInfo unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo(unitName);
					float inCostCredits = unitTypeInfo.baseCostCreditsCampaign / 2f;
					InitFlagshipProductionButton(currentInterfaceName, unitName, content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.25, 1.0, unitTypeInfo.profileFileUp, this, currentController, scrollItemContent, "Shield Recharge", "credits: ", inCostCredits, "ability module", "Module that enables a support ability that recharges the shields of selected units.", 1, isHexPortrait: true, flagshipProductionScroll);
				}
				else if (moduleIndex == 5)
				{
					string unitName = "FFrigateShipyard1";
					UnitTypeInfo unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo(unitName);
					float inCostCredits = unitTypeInfo.baseCostCreditsCampaign / 2f;
					InitFlagshipProductionButton(currentInterfaceName, unitName, content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.25, 1.0, unitTypeInfo.profileFileUp, this, currentController, scrollItemContent, "Frigate Shipyard", "credits: ", inCostCredits, "builds frigates", "Builds Union Frigates", 4, isHexPortrait: true, flagshipProductionScroll);
				}
				else if (moduleIndex == 6)
				{
					string unitName = "FLaserGrid1";
					UnitTypeInfo unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo(unitName);
					float inCostCredits = unitTypeInfo.baseCostCreditsCampaign / 2f;
					InitFlagshipProductionButton(currentInterfaceName, unitName, content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.25, 1.0, unitTypeInfo.profileFileUp, this, currentController, scrollItemContent, "Laser Grid 1", "credits: ", inCostCredits, "ability module", "Fires a huge number of laser bolts simultaneously.", 1, isHexPortrait: true, flagshipProductionScroll);
				}
				else if (moduleIndex == 7)
				{
					string unitName = "FPlasmaGun1";
					UnitTypeInfo unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo(unitName);
					float inCostCredits = unitTypeInfo.baseCostCreditsCampaign / 2f;
					InitFlagshipProductionButton(currentInterfaceName, unitName, content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.25, 1.0, unitTypeInfo.profileFileUp, this, currentController, scrollItemContent, "Plasma Gun 1", "credits: ", inCostCredits, "ability module", "Fires several massive plasma bolts.", 1, isHexPortrait: true, flagshipProductionScroll);
				}
				else if (moduleIndex == 8)
				{
					string unitName = "FArtillery1";
					UnitTypeInfo unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo(unitName);
					float inCostCredits = unitTypeInfo.baseCostCreditsCampaign / 2f;
					InitFlagshipProductionButton(currentInterfaceName, unitName, content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.25, 1.0, unitTypeInfo.profileFileUp, this, currentController, scrollItemContent, "Artillery Rockets 1", "credits: ", inCostCredits, "ability module", "Fires multiple rockets", 1, isHexPortrait: true, flagshipProductionScroll);
				}
				scrollItem.interfaceObjects.Add(scrollItemContent);
				flagshipProductionScroll.storagePanel.interfaceObjects.Add(scrollItem);
			}
			scrollItem = new InterfacePanel();
			scrollItem.Init(currentInterfaceName, "tempScrollItemE", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, (double)flagshipProductionScroll.scrollItemHeight * 0.3, "MM\\MenuPanel3", flagshipProductionScroll.storagePanel, currentController);
			scrollItem.visible = true;
			scrollItem.hasParentScrollPanel = true;
			scrollItem.parentScrollPanel = flagshipProductionScroll;
			scrollItemLabel = new InterfacePanel();
			scrollItemLabel.usesBorders = true;
			scrollItemLabel.borderPercentOfSW = 0.005f;
			scrollItemLabel.borderFolder = "B2";
			scrollItemLabel.Init(currentInterfaceName, "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3", scrollItem, currentController);
			scrollItemLabel.visible = true;
			scrollItemLabel.hasText = true;
			scrollItemLabel.fontType = 2;
			scrollItemLabel.fontSize *= 0.8f;
			scrollItemLabel.textCentered = true;
			scrollItemLabel.textCenteredVert = true;
			scrollItemLabel.objectText = "Weapon Modules:";
			scrollItemLabel.textColor = new Color(237, 217, 127);
			scrollItemLabel.hasParentScrollPanel = true;
			scrollItemLabel.parentScrollPanel = flagshipProductionScroll;
			scrollItem.interfaceObjects.Add(scrollItemLabel);
			flagshipProductionScroll.storagePanel.interfaceObjects.Add(scrollItem);
			// Two weapon rows, built like the module rows but with isHexPortrait false, which
			// gives their names a different text colour.
			for (int weaponIndex = 0; weaponIndex < 2; weaponIndex++)
			{
				scrollItem = new InterfacePanel();
				scrollItem.Init(currentInterfaceName, "tempScrollItemE", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, (double)flagshipProductionScroll.scrollItemHeight * 0.7, "MM\\MenuPanel3", flagshipProductionScroll.storagePanel, currentController);
				scrollItem.visible = true;
				scrollItem.hasParentScrollPanel = true;
				scrollItem.parentScrollPanel = flagshipProductionScroll;
				scrollItemContent = new InterfacePanel();
				scrollItemContent.Init(currentInterfaceName, "tempScrollItem", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3", scrollItem, currentController);
				scrollItemContent.visible = true;
				scrollItemContent.hasParentScrollPanel = true;
				scrollItemContent.parentScrollPanel = flagshipProductionScroll;
				if (weaponIndex == 0)
				{
					string unitName = "FWShotgun1";
					UnitTypeInfo unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo(unitName);
					float inCostCredits = unitTypeInfo.baseCostCreditsCampaign / 2f;
					InitFlagshipProductionButton(currentInterfaceName, unitName, content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.25, 1.0, unitTypeInfo.profileFileUp, this, currentController, scrollItemContent, "Shotgun Laser 1", "credits: ", inCostCredits, "strong vs fighters", "Damage: 100 x12\nReload Time: 1.5\nRange: 200000", 1, isHexPortrait: false, flagshipProductionScroll);
				}
				else if (weaponIndex == 1)
				{
					string unitName = "FWPlasma1";
					UnitTypeInfo unitTypeInfo = controller.controllerGame.LookupUnitTypeInfo(unitName);
					float inCostCredits = unitTypeInfo.baseCostCreditsCampaign / 2f;
					InitFlagshipProductionButton(currentInterfaceName, unitName, content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.25, 1.0, unitTypeInfo.profileFileUp, this, currentController, scrollItemContent, "Plasma Cannon 1", "credits: ", inCostCredits, "strong vs larger ships", "Damage: 3000\nReload Time: 1.5\nRange: 250000", 1, isHexPortrait: false, flagshipProductionScroll);
				}
				scrollItem.interfaceObjects.Add(scrollItemContent);
				flagshipProductionScroll.storagePanel.interfaceObjects.Add(scrollItem);
			}
			// Links the Flagship Setup tab to its page and registers the tab after the page has
			// been filled.
			flagshipTabButton.tabPanel = flagshipTabBackPanel;
			flagshipTabBackPanel.interfaceObjects.Add(flagshipProductionScroll);
			interfaceTabPanel.interfaceObjects.Add(flagshipTabBackPanel);
			interfaceTabPanel.tabButtons.Add(flagshipTabButton);
			// Two bordered frames lie over the tab buttons. Each is 0.5005 wide, so they overlap
			// by 0.001 at the centre.
			InterfacePanel buttonsBorder = new InterfacePanel();
			buttonsBorder.usesBorders = true;
			buttonsBorder.borderPercentOfSW = 0.005f;
			buttonsBorder.Init(currentInterfaceName, "tempButtonsBorder", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 0.5005, 0.1, "MM\\BlankPanel", interfaceTabPanel, currentController);
			interfaceTabPanel.interfaceObjects.Add(buttonsBorder);
			buttonsBorder = new InterfacePanel();
			buttonsBorder.usesBorders = true;
			buttonsBorder.borderPercentOfSW = 0.005f;
			buttonsBorder.Init(currentInterfaceName, "tempButtonsBorder", content, GraphicsDevice, Sw, Sh, 0.4995, 0.0, 0.5005, 0.1, "MM\\BlankPanel", interfaceTabPanel, currentController);
			interfaceTabPanel.interfaceObjects.Add(buttonsBorder);
			fleetBackPanel.interfaceObjects.Add(interfaceTabPanel);
			interfaceObjects.Add(fleetBackPanel);
			InterfacePanel coverPanel = new InterfacePanel();
			coverPanel.Init(currentInterfaceName, "tempPanel", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\TutorialBackgroundCover", this, controller);
			coverPanel.visible = true;
			interfaceObjects.Add(coverPanel);
			InterfacePanel titlePanel = new InterfacePanel();
			titlePanel.Init(currentInterfaceName, "OptionsTitle", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 0.075, "MM\\BlankPanel", this, controller);
			titlePanel.objectText = "Fleet Setup";
			titlePanel.hasText = true;
			titlePanel.textCentered = true;
			titlePanel.textCenteredVert = true;
			titlePanel.fontSize *= 0.75f;
			titlePanel.fontType = 5;
			titlePanel.textColor = new Color(220, 180, 0);
			interfaceObjects.Add(titlePanel);
			// Lays out the hover container with the same x offset and width as mapImagePanel,
			// below that panel's top edge.
			fleetProductionScrollMouseOverContainer.Init("NewProfile", "tempPanel", content, GraphicsDevice, Sw, Sh, 0.7445, 0.19319999999999998, 0.243, 0.2568, "MM\\BlankPanel", this, controller);
			fleetProductionScrollMouseOverContainer.visible = true;
			interfaceObjects.Add(fleetProductionScrollMouseOverContainer);
			// Start and Back each sit over two backing panels with the same rectangle: an opaque
			// black one and a WhiteBar tinted (50, 0, 0) with alpha 50.
			InterfacePanel applyBackPanel = new InterfacePanel();
			applyBackPanel.Init(currentInterfaceName, "ApplyBack", content, GraphicsDevice, Sw, Sh, 0.872, 0.9275, 0.113, 0.06, "MM\\blackScreen", this, controller);
			applyBackPanel.objectColor = new Color(0, 0, 0);
			interfaceObjects.Add(applyBackPanel);
			applyBackPanel = new InterfacePanel();
			applyBackPanel.Init(currentInterfaceName, "ApplyBack", content, GraphicsDevice, Sw, Sh, 0.872, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, controller);
			applyBackPanel.objectColor = new Color(50, 0, 0, 50);
			interfaceObjects.Add(applyBackPanel);
			// Named "Start". In this class its pressed flag only feeds the three warning checks in
			// Update.
			StartButton = new InterfaceButton();
			StartButton.Init(currentInterfaceName, "Start", content, GraphicsDevice, Sw, Sh, 0.872, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this, controller);
			StartButton.InitButton("MM\\BlankWideButtonDarkDown", content);
			StartButton.visible = true;
			StartButton.fullscreen = false;
			StartButton.hasText = true;
			StartButton.fontSize *= 1.66f;
			StartButton.textCentered = true;
			StartButton.textCenteredVert = true;
			StartButton.objectText = "Start";
			interfaceObjects.Add(StartButton);
			InterfacePanel backBackPanel = new InterfacePanel();
			backBackPanel.Init(currentInterfaceName, "BackBack", content, GraphicsDevice, Sw, Sh, 0.015, 0.9275, 0.113, 0.06, "MM\\blackScreen", this, controller);
			backBackPanel.objectColor = new Color(0, 0, 0);
			interfaceObjects.Add(backBackPanel);
			backBackPanel = new InterfacePanel();
			backBackPanel.Init(currentInterfaceName, "BackBack", content, GraphicsDevice, Sw, Sh, 0.015, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, controller);
			backBackPanel.objectColor = new Color(50, 0, 0, 50);
			interfaceObjects.Add(backBackPanel);
			// Back button named "BackToMain", placed at the bottom-left with the same size as
			// Start.
			InterfaceButton backButton = new InterfaceButton();
			backButton.Init(currentInterfaceName, "BackToMain", content, GraphicsDevice, Sw, Sh, 0.015, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this, controller);
			backButton.InitButton("MM\\BlankWideButtonDarkDown", content);
			backButton.visible = true;
			backButton.fullscreen = false;
			backButton.hasText = true;
			backButton.fontSize *= 1.66f;
			backButton.textCentered = true;
			backButton.textCenteredVert = true;
			backButton.objectText = "Back";
			interfaceObjects.Add(backButton);
		}

		/// <summary>
		/// Builds one module or weapon entry inside unitProduction and registers it. The entry is a
		/// toggle covering the row, holding a portrait percentSizeW wide, an info block beside it,
		/// a red press highlight and a cover that shows when credits fall short. A transparent
		/// hover button over the same row drives a tooltip, and a hidden panel describes the module
		/// while it is selected. The toggle, the selected panel and the hover button are appended
		/// to their three lists in one call, which keeps their indices aligned.
		/// </summary>
		public void InitFlagshipProductionButton(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController, InterfaceObject unitProduction, string unitFullName, string mouseOverDescription, float inCostCredits, string unitPortraitDescription, string detailedDescription, int techLevelRequired, bool isHexPortrait, InterfaceObject inScrollPanel)
		{
			InterfaceToggleButton toggleButton = new InterfaceToggleButton();
			InterfacePanel mouseOverPanel = new InterfacePanel();
			InterfacePanel textPanel = new InterfacePanel();
			InterfaceButton removeButton = new InterfaceButton();
			removeButton.Init(currentInterfaceName, currentName + "Remove", content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentFleetPanel, currentController);
			if (currentName == "fleetMCS")
			{
				removeButton.InitButton("HexP\\hexMCSDown", content);
			}
			else if (currentName == "fleetCommandShip")
			{
				removeButton.InitButton("HexP\\hexCommandShipDown", content);
			}
			else
			{
				removeButton.InitButton("UnitP\\PortraitButtonDown", content);
			}
			removeButton.textColor = new Color(150, 150, 150);
			// A CommandShip name returns before anything is added to the lists or to
			// unitProduction, so the three lists stay aligned.
			if (currentName == "CommandShip")
			{
				removeButton.buttonDisabled = true;
				return;
			}
			// The toggle fills the whole content panel. It and every child below point at
			// inScrollPanel through parentScrollPanel.
			toggleButton = new InterfaceToggleButton();
			toggleButton.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\BlankPanel", unitProduction, currentController);
			toggleButton.InitButton("MM\\BlankWideButtonDown", content);
			toggleButton.visible = true;
			toggleButton.hasParentScrollPanel = true;
			toggleButton.parentScrollPanel = inScrollPanel;
			// Holds the cost that Update compares with the current credits to enable or disable
			// the toggle. The callers in Init pass half the base cost.
			toggleButton.objectDataFloat = inCostCredits;
			// Corner text over the bottom-right 40% of the toggle, left as a single space.
			textPanel = new InterfacePanel();
			textPanel.Init(currentInterfaceName, "unitNumber", content, GraphicsDevice, Sw, Sh, 0.6, 0.6, 0.4, 0.4, "MM\\BlankPanel", toggleButton, currentController);
			textPanel.visible = true;
			textPanel.hasText = true;
			textPanel.fontSize *= 1.05f;
			textPanel.objectText = " ";
			textPanel.textCentered = true;
			textPanel.textCenteredVert = true;
			toggleButton.interfaceObjects.Add(textPanel);
			// Portrait at the left of the toggle, percentSizeW wide, drawn from the unit's image
			// file with a border.
			textPanel = new InterfacePanel();
			textPanel.usesBorders = true;
			textPanel.borderPercentOfSW = 0.005f;
			textPanel.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, 0.0, 0.0, percentSizeW, 1.0, filename, toggleButton, currentController);
			textPanel.visible = true;
			textPanel.hasParentScrollPanel = true;
			textPanel.parentScrollPanel = inScrollPanel;
			toggleButton.interfaceObjects.Add(textPanel);
			// The info block fills the space to the right of the portrait, from x percentSizeW to
			// 1, which is 0.25 to 1 for the callers here.
			InterfacePanel infoPanel = new InterfacePanel();
			infoPanel.usesBorders = true;
			infoPanel.borderPercentOfSW = 0.005f;
			infoPanel.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentSizeW, 0.0, 1.0 - percentSizeW, 1.0, "MM\\BlankPanel", toggleButton, currentController);
			infoPanel.visible = true;
			infoPanel.hasParentScrollPanel = true;
			infoPanel.parentScrollPanel = inScrollPanel;
			textPanel = new InterfacePanel();
			// Unit name on the top third of the info block. Hex-portrait modules and weapons use
			// different name colours, and the same choice is repeated in both tooltips.
			textPanel.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, 0.1, 0.025, 0.9, 0.333, "MM\\BlankPanel", infoPanel, currentController);
			textPanel.visible = true;
			textPanel.hasText = true;
			textPanel.fontSize *= 0.9f;
			textPanel.objectText = unitFullName;
			textPanel.textCentered = false;
			textPanel.textCenteredVert = true;
			if (isHexPortrait)
			{
				textPanel.textColor = new Color(200, 200, 255);
			}
			else
			{
				textPanel.textColor = new Color(237, 217, 127);
			}
			textPanel.hasParentScrollPanel = true;
			textPanel.parentScrollPanel = inScrollPanel;
			infoPanel.interfaceObjects.Add(textPanel);
			textPanel = new InterfacePanel();
			textPanel.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, 0.05, 0.333, 0.95, 0.333, "MM\\BlankPanel", infoPanel, currentController);
			textPanel.visible = true;
			textPanel.hasText = true;
			textPanel.fontSize *= 0.7f;
			textPanel.fontType = 2;
			// Cost line made of the prefix followed by the float, formatted with the current
			// culture. "credits: " with 150 gives "credits: 150", and with 12.5 gives "credits:
			// 12.5".
			textPanel.objectText = mouseOverDescription + inCostCredits;
			textPanel.textCentered = false;
			textPanel.textCenteredVert = true;
			textPanel.textColor = new Color(200, 200, 200);
			textPanel.hasParentScrollPanel = true;
			textPanel.parentScrollPanel = inScrollPanel;
			infoPanel.interfaceObjects.Add(textPanel);
			// A second "credits:" text in its own colour uses exactly the same rectangle as the
			// cost line. The "nodes: " pair below repeats this pattern at x 0.6.
			textPanel = new InterfacePanel();
			textPanel.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, 0.05, 0.333, 0.95, 0.333, "MM\\BlankPanel", infoPanel, currentController);
			textPanel.visible = true;
			textPanel.hasText = true;
			textPanel.fontSize *= 0.7f;
			textPanel.fontType = 2;
			textPanel.objectText = "credits:";
			textPanel.textCentered = false;
			textPanel.textCenteredVert = true;
			textPanel.textColor = new Color(109, 81, 42) * 1.25f;
			textPanel.hasParentScrollPanel = true;
			textPanel.parentScrollPanel = inScrollPanel;
			infoPanel.interfaceObjects.Add(textPanel);
			// Shows techLevelRequired after "nodes: ", for example "nodes: 4" for the frigate
			// shipyard entry.
			textPanel = new InterfacePanel();
			textPanel.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, 0.6, 0.333, 0.95, 0.333, "MM\\BlankPanel", infoPanel, currentController);
			textPanel.visible = true;
			textPanel.hasText = true;
			textPanel.fontSize *= 0.7f;
			textPanel.fontType = 2;
			textPanel.objectText = "nodes: " + techLevelRequired;
			textPanel.textCentered = false;
			textPanel.textCenteredVert = true;
			textPanel.textColor = new Color(200, 200, 200);
			textPanel.hasParentScrollPanel = true;
			textPanel.parentScrollPanel = inScrollPanel;
			infoPanel.interfaceObjects.Add(textPanel);
			textPanel = new InterfacePanel();
			textPanel.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, 0.6, 0.333, 0.95, 0.333, "MM\\BlankPanel", infoPanel, currentController);
			textPanel.visible = true;
			textPanel.hasText = true;
			textPanel.fontSize *= 0.7f;
			textPanel.fontType = 2;
			textPanel.objectText = "nodes: ";
			textPanel.textCentered = false;
			textPanel.textCenteredVert = true;
			textPanel.textColor = new Color(127, 200, 127);
			textPanel.hasParentScrollPanel = true;
			textPanel.parentScrollPanel = inScrollPanel;
			infoPanel.interfaceObjects.Add(textPanel);
			// Short description on the bottom line of the info block, in grey.
			textPanel = new InterfacePanel();
			textPanel.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, 0.05, 0.6, 0.95, 0.333, "MM\\BlankPanel", infoPanel, currentController);
			textPanel.visible = true;
			textPanel.hasText = true;
			textPanel.fontSize *= 0.7f;
			textPanel.fontType = 2;
			textPanel.objectText = unitPortraitDescription;
			textPanel.textCentered = false;
			textPanel.textCenteredVert = true;
			textPanel.textColor = new Color(150, 150, 150);
			textPanel.hasParentScrollPanel = true;
			textPanel.parentScrollPanel = inScrollPanel;
			infoPanel.interfaceObjects.Add(textPanel);
			toggleButton.interfaceObjects.Add(infoPanel);
			// Red highlight that copies the toggle's button state and reaches alpha 0.35 while the
			// toggle is down.
			InterfacePanel highlightPanel = new InterfacePanel();
			highlightPanel.Init(currentInterfaceName, "tabDownRed", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\BlankButtonWhite", toggleButton, currentController);
			highlightPanel.inheritButtonState = true;
			highlightPanel.alpha = 0f;
			highlightPanel.hasSeparateDownColor = true;
			highlightPanel.buttonObjectColor = new Color(255, 32, 32);
			highlightPanel.hasSeparateDownAlpha = true;
			highlightPanel.downAlpha = 0.35f;
			highlightPanel.hasParentScrollPanel = true;
			highlightPanel.parentScrollPanel = inScrollPanel;
			toggleButton.interfaceObjects.Add(highlightPanel);
			// Transparent hover button covering the same row. It is initialized with
			// unitProduction as its parent but stored among the toggle's children, and its own red
			// highlight is fainter (0.125).
			InterfaceButton portraitHighlightButton = new InterfaceButton();
			portraitHighlightButton.Init(currentInterfaceName, "unitPortraitHighlight", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\BlankPanel", unitProduction, currentController);
			portraitHighlightButton.InitButton("MM\\BlankWideButtonDown", content);
			portraitHighlightButton.visible = true;
			portraitHighlightButton.hasParentScrollPanel = true;
			portraitHighlightButton.parentScrollPanel = inScrollPanel;
			toggleButton.interfaceObjects.Add(portraitHighlightButton);
			highlightPanel = new InterfacePanel();
			highlightPanel.Init(currentInterfaceName, "tabDownRed", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\BlankButtonWhite", portraitHighlightButton, currentController);
			highlightPanel.inheritButtonState = true;
			highlightPanel.alpha = 0f;
			highlightPanel.hasSeparateDownColor = true;
			highlightPanel.buttonObjectColor = Color.Red;
			highlightPanel.hasSeparateDownAlpha = true;
			highlightPanel.downAlpha = 0.125f;
			highlightPanel.hasParentScrollPanel = true;
			highlightPanel.parentScrollPanel = inScrollPanel;
			portraitHighlightButton.interfaceObjects.Add(highlightPanel);
			// Hover tooltip in whichever fleetMouseOverScroll is current at the time of the call.
			// It has the name at the top, the cost and short description near the bottom, and the
			// detailed text in a scroll list over the lower 80%.
			portraitHighlightButton.mouseOverInfo = new InterfacePanel();
			portraitHighlightButton.mouseOverInfo.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3Dark", fleetMouseOverScroll, currentController);
			portraitHighlightButton.mouseOverInfo.visible = false;
			mouseOverPanel = new InterfacePanel();
			mouseOverPanel.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0.0, 0.75, 0.2, "MM\\BlankPanel", portraitHighlightButton.mouseOverInfo, currentController);
			mouseOverPanel.visible = true;
			mouseOverPanel.hasText = true;
			mouseOverPanel.fontSize *= 1.25f;
			mouseOverPanel.objectText = unitFullName;
			mouseOverPanel.textCentered = true;
			mouseOverPanel.textCenteredVert = true;
			if (isHexPortrait)
			{
				mouseOverPanel.textColor = new Color(200, 200, 255);
			}
			else
			{
				mouseOverPanel.textColor = new Color(237, 217, 127);
			}
			portraitHighlightButton.mouseOverInfo.interfaceObjects.Add(mouseOverPanel);
			mouseOverPanel = new InterfacePanel();
			mouseOverPanel.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.775, 0.9, 0.2, "MM\\BlankPanel", portraitHighlightButton.mouseOverInfo, currentController);
			mouseOverPanel.visible = true;
			mouseOverPanel.hasText = true;
			mouseOverPanel.fontSize *= 0.75f;
			mouseOverPanel.objectText = mouseOverDescription + inCostCredits;
			mouseOverPanel.textCentered = true;
			mouseOverPanel.fontType = 2;
			portraitHighlightButton.mouseOverInfo.interfaceObjects.Add(mouseOverPanel);
			mouseOverPanel = new InterfacePanel();
			mouseOverPanel.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.85, 0.9, 0.2, "MM\\BlankPanel", portraitHighlightButton.mouseOverInfo, currentController);
			mouseOverPanel.visible = true;
			mouseOverPanel.hasText = true;
			mouseOverPanel.fontSize *= 0.75f;
			mouseOverPanel.objectText = unitPortraitDescription;
			mouseOverPanel.textCentered = true;
			mouseOverPanel.fontType = 2;
			portraitHighlightButton.mouseOverInfo.interfaceObjects.Add(mouseOverPanel);
			// Detailed description, auto-formatted into a scroll list that fills without a scroll
			// bar.
			InterfaceScrollPanel detailScroll = new InterfaceScrollPanel();
			detailScroll.usesBorders = true;
			detailScroll.borderPercentOfSW = 0.005f;
			detailScroll.arrowScale = 0.05f;
			detailScroll.scrollItemHeight = 0.1f;
			detailScroll.Init(currentInterfaceName, "text", content, GraphicsDevice, Sw, Sh, 0.0, 0.2, 1.0, 0.8, "MM\\MenuPanel3", portraitHighlightButton.mouseOverInfo, currentController);
			detailScroll.fontType = 2;
			detailScroll.fontSize *= 0.75f;
			detailScroll.textColor = new Color(200, 200, 200);
			detailScroll.objectText = detailedDescription;
			detailScroll.autoFormat = true;
			detailScroll.visible = true;
			detailScroll.fillWithoutScrollBar = true;
			portraitHighlightButton.mouseOverInfo.interfaceObjects.Add(detailScroll);
			unitProduction.interfaceObjects.Add(portraitHighlightButton.mouseOverInfo);
			// Selected-module panel with the same layout and texts as the hover tooltip, in the
			// same area. It starts hidden, and Update shows it only while its toggle is down and
			// no tooltip is open.
			mouseOverPanel = new InterfacePanel();
			mouseOverPanel.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\MenuPanel3Dark", fleetMouseOverScroll, currentController);
			mouseOverPanel.visible = false;
			textPanel = new InterfacePanel();
			textPanel.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0.0, 0.75, 0.2, "MM\\BlankPanel", mouseOverPanel, currentController);
			textPanel.visible = true;
			textPanel.hasText = true;
			textPanel.fontSize *= 1.25f;
			textPanel.objectText = unitFullName;
			textPanel.textCentered = true;
			textPanel.textCenteredVert = true;
			if (isHexPortrait)
			{
				textPanel.textColor = new Color(200, 200, 255);
			}
			else
			{
				textPanel.textColor = new Color(237, 217, 127);
			}
			mouseOverPanel.interfaceObjects.Add(textPanel);
			textPanel = new InterfacePanel();
			textPanel.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.775, 0.9, 0.2, "MM\\BlankPanel", mouseOverPanel, currentController);
			textPanel.visible = true;
			textPanel.hasText = true;
			textPanel.fontSize *= 0.75f;
			textPanel.objectText = mouseOverDescription + inCostCredits;
			textPanel.textCentered = true;
			textPanel.fontType = 2;
			mouseOverPanel.interfaceObjects.Add(textPanel);
			textPanel = new InterfacePanel();
			textPanel.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.85, 0.9, 0.2, "MM\\BlankPanel", mouseOverPanel, currentController);
			textPanel.visible = true;
			textPanel.hasText = true;
			textPanel.fontSize *= 0.75f;
			textPanel.objectText = unitPortraitDescription;
			textPanel.textCentered = true;
			textPanel.fontType = 2;
			mouseOverPanel.interfaceObjects.Add(textPanel);
			InterfaceScrollPanel selectedDetailScroll = new InterfaceScrollPanel();
			selectedDetailScroll.usesBorders = true;
			selectedDetailScroll.borderPercentOfSW = 0.005f;
			selectedDetailScroll.arrowScale = 0.05f;
			selectedDetailScroll.scrollItemHeight = 0.1f;
			selectedDetailScroll.Init(currentInterfaceName, "text", content, GraphicsDevice, Sw, Sh, 0.0, 0.2, 1.0, 0.8, "MM\\MenuPanel3", mouseOverPanel, currentController);
			selectedDetailScroll.fontType = 2;
			selectedDetailScroll.fontSize *= 0.75f;
			selectedDetailScroll.textColor = new Color(200, 200, 200);
			selectedDetailScroll.objectText = detailedDescription;
			selectedDetailScroll.autoFormat = true;
			selectedDetailScroll.visible = true;
			selectedDetailScroll.fillWithoutScrollBar = true;
			mouseOverPanel.interfaceObjects.Add(selectedDetailScroll);
			unitProduction.interfaceObjects.Add(mouseOverPanel);
			// Appended in step with productionButtonListFlagship below, so Update can pair the two
			// lists by index.
			productionMouseOverListFlagship.Add(mouseOverPanel);
			productionButtonListFlagship2.Add(portraitHighlightButton);
			// Opaque cover reading "Insufficient Credits". Update finds it among the toggle's
			// children by the name "disabledCover" and shows it exactly when the toggle is
			// disabled.
			InterfacePanel disabledCover = new InterfacePanel();
			disabledCover.Init(currentInterfaceName, "disabledCover", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, "MM\\BlankButtonWhite", toggleButton, currentController);
			disabledCover.alpha = 1f;
			disabledCover.objectColor = new Color(64, 32, 32);
			disabledCover.hasText = true;
			disabledCover.fontSize *= 1.15f;
			disabledCover.textColor = new Color(255, 32, 32);
			disabledCover.objectText = "Insufficient\n   Credits";
			disabledCover.textCentered = true;
			disabledCover.textCenteredVert = true;
			disabledCover.hasParentScrollPanel = true;
			disabledCover.parentScrollPanel = inScrollPanel;
			toggleButton.interfaceObjects.Add(disabledCover);
			// The toggle is registered with moduleTogglePanel, added to unitProduction and
			// appended to the toggle list that Update scans.
			moduleTogglePanel.toggleButtons.Add(toggleButton);
			unitProduction.interfaceObjects.Add(toggleButton);
			productionButtonListFlagship.Add(toggleButton);
		}

		/// <summary>
		/// Builds one fleet unit portrait in unitProduction and a matching remove button in
		/// currentFleetPanel. The remove button is registered for every name, CommandShip included,
		/// so Update can count and place it. For CommandShip the remove button is disabled and the
		/// method stops there. For other names a portrait button gets a hover panel in
		/// fleetMouseOverScroll and a count text, and is appended to productionButtonList.
		/// </summary>
		public void InitProductionButton(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController, InterfaceObject unitProduction, string unitFullName, string mouseOverDescription, string unitPortraitDescription, int techLevelRequired)
		{
			InterfaceButton productionButton = new InterfaceButton();
			InterfacePanel mouseOverText = new InterfacePanel();
			InterfacePanel unitNumberPanel = new InterfacePanel();
			InterfaceButton removeButton = new InterfaceButton();
			// The remove button starts with the portrait's rectangle. Update moves and resizes
			// every remove button it shows.
			removeButton.Init(currentInterfaceName, currentName + "Remove", content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentFleetPanel, currentController);
			// fleetMCS and fleetCommandShip get hex down images, and every other name gets the
			// portrait down image. The same choice is repeated for the production button.
			if (currentName == "fleetMCS")
			{
				removeButton.InitButton("HexP\\hexMCSDown", content);
			}
			else if (currentName == "fleetCommandShip")
			{
				removeButton.InitButton("HexP\\hexCommandShipDown", content);
			}
			else
			{
				removeButton.InitButton("UnitP\\PortraitButtonDown", content);
			}
			removeButton.textColor = new Color(150, 150, 150);
			// Added to currentFleetButtons and currentFleetPanel before the CommandShip check, so
			// the CommandShip remove button exists too.
			currentFleetButtons.Add(removeButton);
			currentFleetPanel.interfaceObjects.Add(removeButton);
			if (currentName == "CommandShip")
			{
				removeButton.buttonDisabled = true;
				return;
			}
			// The production button uses the same rectangle and image as the remove button, but is
			// placed inside unitProduction.
			productionButton = new InterfaceButton();
			productionButton.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, unitProduction, currentController);
			if (currentName == "fleetMCS")
			{
				productionButton.InitButton("HexP\\hexMCSDown", content);
			}
			else if (currentName == "fleetCommandShip")
			{
				productionButton.InitButton("HexP\\hexCommandShipDown", content);
			}
			else
			{
				productionButton.InitButton("UnitP\\PortraitButtonDown", content);
			}
			productionButton.visible = true;
			productionButton.mouseOverInfo = new InterfacePanel();
			// The hover panel uses the unit's own image (filename) as its background. It is added
			// to unitProduction, not to the button.
			productionButton.mouseOverInfo.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.0, 0.0, 1.0, 1.0, filename, fleetMouseOverScroll, currentController);
			productionButton.mouseOverInfo.visible = false;
			mouseOverText = new InterfacePanel();
			mouseOverText.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.15, 0.1, 0.75, 0.2, "MM\\BlankPanel", productionButton.mouseOverInfo, currentController);
			mouseOverText.visible = true;
			mouseOverText.hasText = true;
			mouseOverText.fontSize *= 0.975f;
			mouseOverText.objectText = unitFullName;
			mouseOverText.textCentered = true;
			mouseOverText.textColor = new Color(237, 217, 127);
			productionButton.mouseOverInfo.interfaceObjects.Add(mouseOverText);
			mouseOverText = new InterfacePanel();
			mouseOverText.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.775, 0.9, 0.2, "MM\\BlankPanel", productionButton.mouseOverInfo, currentController);
			mouseOverText.visible = true;
			mouseOverText.hasText = true;
			mouseOverText.fontSize *= 0.75f;
			mouseOverText.objectText = mouseOverDescription;
			mouseOverText.textCentered = true;
			mouseOverText.fontType = 2;
			productionButton.mouseOverInfo.interfaceObjects.Add(mouseOverText);
			mouseOverText = new InterfacePanel();
			mouseOverText.Init(currentInterfaceName, "UpgradeButtonMouseOver", content, GraphicsDevice, Sw, Sh, 0.05, 0.85, 0.9, 0.2, "MM\\BlankPanel", productionButton.mouseOverInfo, currentController);
			mouseOverText.visible = true;
			mouseOverText.hasText = true;
			mouseOverText.fontSize *= 0.75f;
			mouseOverText.objectText = unitPortraitDescription;
			mouseOverText.textCentered = true;
			mouseOverText.fontType = 2;
			productionButton.mouseOverInfo.interfaceObjects.Add(mouseOverText);
			unitProduction.interfaceObjects.Add(productionButton.mouseOverInfo);
			// Count text over the bottom-right 40% of the portrait, left as a single space.
			unitNumberPanel = new InterfacePanel();
			unitNumberPanel.Init(currentInterfaceName, "unitNumber", content, GraphicsDevice, Sw, Sh, 0.6, 0.6, 0.4, 0.4, "MM\\BlankPanel", productionButton, currentController);
			unitNumberPanel.visible = true;
			unitNumberPanel.hasText = true;
			unitNumberPanel.fontSize *= 1.05f;
			unitNumberPanel.objectText = " ";
			unitNumberPanel.textCentered = true;
			unitNumberPanel.textCenteredVert = true;
			productionButton.interfaceObjects.Add(unitNumberPanel);
			unitProduction.interfaceObjects.Add(productionButton);
			productionButtonList.Add(productionButton);
		}

		/// <summary>
		/// Synchronizes the screen with the shared game object every frame. It runs after
		/// base.Update, so the button states read here are the ones left after base.Update for this
		/// frame. mL and mR go only to the base; the right-click check reads Mouse.GetState
		/// directly.
		/// </summary>
		public override void Update(double mX, double mY, bool mL, bool mR)
		{
			base.Update(mX, mY, mL, mR);
			// Applied every frame: both models get the same panel references, only model 1 gets
			// addToFleetUnits, and displayFlagships is raised.
			base.controller.controllerGame.currentFlagShip1.addToFleetUnits = true;
			base.controller.controllerGame.displayFlagships = true;
			base.controller.controllerGame.currentFlagShip1.flagshipBackgroundPanel = currentFlagshipPanel;
			base.controller.controllerGame.currentFlagShip1.flagshipLeftArrowPanel = leftFlagshipButton;
			base.controller.controllerGame.currentFlagShip1.flagshipRightArrowPanel = rightFlagshipButton;
			base.controller.controllerGame.currentFlagShip1.flagshipSellButtonPanel = sellFlagshipModuleButton;
			base.controller.controllerGame.currentFlagShip2.flagshipBackgroundPanel = currentFlagshipPanel;
			base.controller.controllerGame.currentFlagShip2.flagshipLeftArrowPanel = leftFlagshipButton;
			base.controller.controllerGame.currentFlagShip2.flagshipRightArrowPanel = rightFlagshipButton;
			base.controller.controllerGame.currentFlagShip2.flagshipSellButtonPanel = sellFlagshipModuleButton;
			// Model 1 is marked selected on every frame, and model 2 is cleared first. The
			// branches below then set isSelected on the displayed model, so while model 2 is
			// displayed both flags are true.
			base.controller.controllerGame.currentFlagShip1.isSelected = true;
			base.controller.controllerGame.currentFlagShip2.isSelected = false;
			// Counts the displayed model's active nodes by isWeaponNode. For example, 6 nodes with
			// 2 weapon nodes show 4 building nodes and 2 weapon nodes. A displayedFlagship other
			// than 1 or 2 leaves both counts at 0.
			int buildingNodes = 0;
			int weaponNodes = 0;
			if (base.controller.controllerGame.displayedFlagship == 1)
			{
				base.controller.controllerGame.currentFlagShip1.isSelected = true;
				for (int i = 0; i < base.controller.controllerGame.currentFlagShip1.activeNodes.Count; i++)
				{
					if (base.controller.controllerGame.currentFlagShip1.activeNodes[i].isWeaponNode)
					{
						weaponNodes++;
					}
					else
					{
						buildingNodes++;
					}
				}
			}
			if (base.controller.controllerGame.displayedFlagship == 2)
			{
				base.controller.controllerGame.currentFlagShip2.isSelected = true;
				for (int j = 0; j < base.controller.controllerGame.currentFlagShip2.activeNodes.Count; j++)
				{
					if (base.controller.controllerGame.currentFlagShip2.activeNodes[j].isWeaponNode)
					{
						weaponNodes++;
					}
					else
					{
						buildingNodes++;
					}
				}
			}
			flagshipBuildings.objectText = buildingNodes.ToString();
			flagshipWeapons.objectText = weaponNodes.ToString();
			// Holding the right button cancels placement on both models and releases every module
			// toggle. The state comes from XNA's Mouse rather than from mR, and the cancel repeats
			// on every frame the button stays held.
			if (Mouse.GetState().RightButton == ButtonState.Pressed)
			{
				base.controller.controllerGame.currentFlagShip1.objectToBuild = "null";
				base.controller.controllerGame.currentFlagShip2.objectToBuild = "null";
				for (int k = 0; k < productionButtonListFlagship.Count; k++)
				{
					productionButtonListFlagship[k].pressed = false;
					productionButtonListFlagship[k].buttonDown = false;
				}
			}
			// Sell mode releases all toggles once through the sellButtonDown latch. The
			// right-click block runs first, so a right-click turns a "sell" order into "null" and
			// resets the latch in the same frame.
			if (base.controller.controllerGame.currentFlagShip1.objectToBuild == "sell" || base.controller.controllerGame.currentFlagShip2.objectToBuild == "sell")
			{
				if (!sellButtonDown)
				{
					for (int l = 0; l < productionButtonListFlagship.Count; l++)
					{
						productionButtonListFlagship[l].pressed = false;
						productionButtonListFlagship[l].buttonDown = false;
					}
					sellButtonDown = true;
				}
			}
			else
			{
				sellButtonDown = false;
			}
			// Records whether any enabled toggle is down in this frame. The reset near the end of
			// Update depends on it.
			bool moduleButtonDown = false;
			for (int m = 0; m < productionButtonListFlagship.Count; m++)
			{
				// A toggle is disabled only when its cost is strictly greater than the credits.
				// With 100 credits, a 100-credit toggle stays enabled and a 100.5-credit one is
				// disabled. The check runs every frame, so toggles become enabled again as credits
				// rise.
				if (productionButtonListFlagship[m].objectDataFloat > base.controller.controllerGame.campaignData.campaignFleetData.credits)
				{
					productionButtonListFlagship[m].buttonDisabled = true;
				}
				else
				{
					productionButtonListFlagship[m].buttonDisabled = false;
				}
				if (productionButtonListFlagship[m].buttonDown && !productionButtonListFlagship[m].buttonDisabled)
				{
					moduleButtonDown = true;
					// A new order is issued only when the pressed index differs from
					// buildingModuleSelected, so holding a toggle flags objectToBuildChanged once.
					// The index is recorded even when the displayed model is locked and no order
					// is sent, so that toggle sends nothing until another one is chosen or all are
					// released.
					if (buildingModuleSelected != m)
					{
						buildingModuleSelected = m;
						UnitTypeInfo unitTypeInfo = base.controller.controllerGame.LookupUnitTypeInfo(productionButtonListFlagship[m].name);
						// The unit type comes from the toggle's name. Non-weapon modules are sent
						// with isPlacingWeapon false and weapons with true, and a type whose
						// isFlagshipModule is false gets no order.
						if (unitTypeInfo.isFlagshipModule && !unitTypeInfo.isFlagshipWeapon)
						{
							if (base.controller.controllerGame.displayedFlagship == 1 && base.controller.controllerGame.currentFlagShip1.isUnlockedFlagship)
							{
								base.controller.controllerGame.currentFlagShip1.objectToBuild = productionButtonListFlagship[m].name;
								base.controller.controllerGame.currentFlagShip1.objectToBuildChanged = true;
								base.controller.controllerGame.currentFlagShip1.isPlacingWeapon = false;
							}
							else if (base.controller.controllerGame.displayedFlagship == 2 && base.controller.controllerGame.currentFlagShip2.isUnlockedFlagship)
							{
								base.controller.controllerGame.currentFlagShip2.objectToBuild = productionButtonListFlagship[m].name;
								base.controller.controllerGame.currentFlagShip2.objectToBuildChanged = true;
								base.controller.controllerGame.currentFlagShip2.isPlacingWeapon = false;
							}
						}
						if (unitTypeInfo.isFlagshipModule && unitTypeInfo.isFlagshipWeapon)
						{
							if (base.controller.controllerGame.displayedFlagship == 1 && base.controller.controllerGame.currentFlagShip1.isUnlockedFlagship)
							{
								base.controller.controllerGame.currentFlagShip1.objectToBuild = productionButtonListFlagship[m].name;
								base.controller.controllerGame.currentFlagShip1.objectToBuildChanged = true;
								base.controller.controllerGame.currentFlagShip1.isPlacingWeapon = true;
							}
							else if (base.controller.controllerGame.displayedFlagship == 2 && base.controller.controllerGame.currentFlagShip2.isUnlockedFlagship)
							{
								base.controller.controllerGame.currentFlagShip2.objectToBuild = productionButtonListFlagship[m].name;
								base.controller.controllerGame.currentFlagShip2.objectToBuildChanged = true;
								base.controller.controllerGame.currentFlagShip2.isPlacingWeapon = true;
							}
						}
					}
				}
				// Finds the "disabledCover" child by name and sets its visibility to the toggle's
				// buttonDisabled. This also runs for toggles that are not down.
				for (int n = 0; n < productionButtonListFlagship[m].interfaceObjects.Count; n++)
				{
					if (productionButtonListFlagship[m].interfaceObjects[n].name == "disabledCover")
					{
						productionButtonListFlagship[m].interfaceObjects[n].visible = productionButtonListFlagship[m].buttonDisabled;
					}
				}
			}
			// If any hover tooltip is open, every selected-module panel is hidden, since both
			// kinds are laid out over the same hover area.
			bool mouseOverVisible = false;
			for (int highlightIndex = 0; highlightIndex < productionButtonListFlagship2.Count; highlightIndex++)
			{
				if (productionButtonListFlagship2[highlightIndex].mouseOverInfo != null && productionButtonListFlagship2[highlightIndex].mouseOverInfo.visible)
				{
					mouseOverVisible = true;
				}
			}
			for (int buttonIndex = 0; buttonIndex < productionButtonListFlagship.Count; buttonIndex++)
			{
				if (productionButtonListFlagship[buttonIndex].buttonDown && !mouseOverVisible)
				{
					productionMouseOverListFlagship[buttonIndex].visible = true;
				}
				else
				{
					productionMouseOverListFlagship[buttonIndex].visible = false;
				}
			}
			// When no enabled toggle is down, the selection resets to -1 and each model's order is
			// set to "null". A "sell" order is left unchanged.
			if (!moduleButtonDown)
			{
				buildingModuleSelected = -1;
				if (base.controller.controllerGame.currentFlagShip1.objectToBuild != "sell")
				{
					base.controller.controllerGame.currentFlagShip1.objectToBuild = "null";
				}
				if (base.controller.controllerGame.currentFlagShip2.objectToBuild != "sell")
				{
					base.controller.controllerGame.currentFlagShip2.objectToBuild = "null";
				}
			}
			// The stats text always comes from flagshipsList[currentFlagshipIndex], whichever
			// model is displayed. The cost is shown as the value followed by " Credits".
			flagshipTitle.objectText = base.controller.controllerGame.flagshipsList[base.controller.controllerGame.currentFlagshipIndex].type;
			flagshipCost.objectText = base.controller.controllerGame.flagshipsList[base.controller.controllerGame.currentFlagshipIndex].cost + " Credits";
			flagshipHealth.objectText = base.controller.controllerGame.flagshipsList[base.controller.controllerGame.currentFlagshipIndex].maxHealth.ToString();
			flagshipSpeed.objectText = base.controller.controllerGame.flagshipsList[base.controller.controllerGame.currentFlagshipIndex].speed.ToString();
			flagshipEnergy.objectText = base.controller.controllerGame.flagshipsList[base.controller.controllerGame.currentFlagshipIndex].maxEnergy.ToString();
			// Largest health, speed and energy in flagshipsList, starting from 0. They are the
			// denominators of the bar widths.
			float maxHealth = 0f;
			float maxSpeed = 0f;
			float maxEnergy = 0f;
			for (int flagshipIndex = 0; flagshipIndex < base.controller.controllerGame.flagshipsList.Count; flagshipIndex++)
			{
				if (base.controller.controllerGame.flagshipsList[flagshipIndex].maxHealth > maxHealth)
				{
					maxHealth = base.controller.controllerGame.flagshipsList[flagshipIndex].maxHealth;
				}
				if (base.controller.controllerGame.flagshipsList[flagshipIndex].speed > maxSpeed)
				{
					maxSpeed = base.controller.controllerGame.flagshipsList[flagshipIndex].speed;
				}
				if (base.controller.controllerGame.flagshipsList[flagshipIndex].maxEnergy > maxEnergy)
				{
					maxEnergy = base.controller.controllerGame.flagshipsList[flagshipIndex].maxEnergy;
				}
			}
			// A health of 6000 against a largest value of 12000 gives a width fraction of 0.5. The
			// current flagship is in the list, so each ratio is at most 1 whenever the maximum is
			// above 0. posNeedsUpdate is raised only when a width actually changes.
			float healthRatio = base.controller.controllerGame.flagshipsList[base.controller.controllerGame.currentFlagshipIndex].maxHealth / maxHealth;
			if (flagshipHealthBar.percentDimensions.X != healthRatio)
			{
				flagshipHealthBar.percentDimensions.X = healthRatio;
				flagshipHealthBar.posNeedsUpdate = true;
			}
			float speedRatio = base.controller.controllerGame.flagshipsList[base.controller.controllerGame.currentFlagshipIndex].speed / maxSpeed;
			if (flagshipSpeedBar.percentDimensions.X != speedRatio)
			{
				flagshipSpeedBar.percentDimensions.X = speedRatio;
				flagshipSpeedBar.posNeedsUpdate = true;
			}
			float energyRatio = base.controller.controllerGame.flagshipsList[base.controller.controllerGame.currentFlagshipIndex].maxEnergy / maxEnergy;
			if (flagshipEnergyBar.percentDimensions.X != energyRatio)
			{
				flagshipEnergyBar.percentDimensions.X = energyRatio;
				flagshipEnergyBar.posNeedsUpdate = true;
			}
			// Index 0 reads "1". The text is written only when it differs from the current one.
			if (currentFleetNumberPanel.objectText != (base.controller.controllerGame.currentFlagshipIndex + 1).ToString())
			{
				currentFleetNumberPanel.objectText = (base.controller.controllerGame.currentFlagshipIndex + 1).ToString();
			}
			// The displayed model decides whether the flagship counts as locked. If
			// displayedFlagship is neither 1 nor 2, the flagship counts as unlocked.
			bool flagshipUnlocked = true;
			if (base.controller.controllerGame.displayedFlagship == 1 && !base.controller.controllerGame.currentFlagShip1.isUnlockedFlagship)
			{
				flagshipUnlocked = false;
			}
			if (base.controller.controllerGame.displayedFlagship == 2 && !base.controller.controllerGame.currentFlagShip2.isUnlockedFlagship)
			{
				flagshipUnlocked = false;
			}
			// The countdown subtracts ElapsedGameTime in seconds each frame. At 60 frames a second
			// that is about 0.0167 per frame, so the 10-second warning stays up for about 600
			// frames unless an unlocked frame clears it.
			if (StartButton.pressed && !flagshipUnlocked)
			{
				setupFlagshipWarningTimer = 10f;
			}
			if (flagshipUnlocked)
			{
				setupFlagshipWarningTimer = 0f;
			}
			if (setupFlagshipWarningTimer > 0f)
			{
				setupFlagshipWarningTimer -= (float)(base.controller.controllerGame.time.ElapsedGameTime.TotalMilliseconds / 1000.0);
				setupFlagshipWarningPanel.visible = true;
			}
			else
			{
				setupFlagshipWarningTimer = 0f;
				setupFlagshipWarningPanel.visible = false;
			}
			// A count of 1 means fleetUnits holds only the starting CommandShip, because the
			// flagship lives in its own slot. The warning clears as soon as a second unit is
			// present, and a count of 0 does not raise it.
			if (StartButton.pressed && base.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count == 1)
			{
				setupFleetWarningTimer = 10f;
			}
			if (base.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count > 1)
			{
				setupFleetWarningTimer = 0f;
			}
			if (setupFleetWarningTimer > 0f)
			{
				setupFleetWarningTimer -= (float)(base.controller.controllerGame.time.ElapsedGameTime.TotalMilliseconds / 1000.0);
				setupFleetWarningPanel.visible = true;
			}
			else
			{
				setupFleetWarningTimer = 0f;
				setupFleetWarningPanel.visible = false;
			}
			// Negative credits at Start raise the credits warning. Unlike the other two warnings,
			// it is cleared early only by another Start press with credits at 0 or more; otherwise
			// it runs out after 10 seconds.
			if (StartButton.pressed && base.controller.controllerGame.campaignData.campaignFleetData.credits < 0f)
			{
				setupCreditsWarningTimer = 10f;
			}
			if (StartButton.pressed && base.controller.controllerGame.campaignData.campaignFleetData.credits >= 0f)
			{
				setupCreditsWarningTimer = 0f;
			}
			if (setupCreditsWarningTimer > 0f)
			{
				setupCreditsWarningTimer -= (float)(base.controller.controllerGame.time.ElapsedGameTime.TotalMilliseconds / 1000.0);
				setupCreditsWarningPanel.visible = true;
			}
			else
			{
				setupCreditsWarningTimer = 0f;
				setupCreditsWarningPanel.visible = false;
			}
			// The ore and credits values are shown with float ToString in the current culture.
			orePanel.objectText = base.controller.controllerGame.campaignData.campaignFleetData.ore.ToString();
			creditsPanel.objectText = base.controller.controllerGame.campaignData.campaignFleetData.credits.ToString();
			if (base.controller.controllerGame.campaignData.campaignFleetData.credits < 0f)
			{
				creditsPanel.textColor = new Color(200, 0, 0);
			}
			else
			{
				creditsPanel.textColor = new Color(200, 200, 200);
			}
			// Shows, counts and packs the remove buttons in the order they were created in Init,
			// not in the order of fleetUnits. shownButtons counts only the visible ones.
			int shownButtons = 0;
			for (int fleetButtonIndex = 0; fleetButtonIndex < currentFleetButtons.Count; fleetButtonIndex++)
			{
				int unitCount = 0;
				for (int unitIndex = 0; unitIndex < base.controller.controllerGame.campaignData.campaignFleetData.fleetUnits.Count; unitIndex++)
				{
					// A unit matches a button when the unit's type plus "Remove" equals the
					// button's name. CommandShipRemove is excluded, so that button always counts 0
					// and stays hidden.
					if (currentFleetButtons[fleetButtonIndex].name == base.controller.controllerGame.campaignData.campaignFleetData.fleetUnits[unitIndex].type + "Remove" && currentFleetButtons[fleetButtonIndex].name != "CommandShipRemove")
					{
						unitCount++;
					}
				}
				if (unitCount > 0)
				{
					currentFleetButtons[fleetButtonIndex].visible = true;
					// Shown buttons are 0.1 wide and 0.275 tall at y 0.25, and the n-th shown one
					// sits at x 0.05 + n × 0.1. With fleet units CommandShip, two UFighterGroup
					// and one frigate1GroupU, the fighter button shows " 2" at x 0.05 and the
					// Vulture button shows " 1" at x 0.15.
					currentFleetButtons[fleetButtonIndex].percentDimensions = new Vector2(0.1f, 0.275f);
					currentFleetButtons[fleetButtonIndex].percentOffset = new Vector2(0.05f + shownButtons * 0.1f, 0.25f);
					currentFleetButtons[fleetButtonIndex].posNeedsUpdate = true;
					currentFleetButtons[fleetButtonIndex].objectText = " " + unitCount;
					currentFleetButtons[fleetButtonIndex].hasText = true;
					shownButtons++;
				}
				else
				{
					currentFleetButtons[fleetButtonIndex].visible = false;
				}
			}
		}

		/// <summary>
		/// Adds nothing to the base drawing. Every visual change on this screen comes from the
		/// panel fields that Update rewrites.
		/// </summary>
		public override void Draw()
		{
			base.Draw();
		}
	}
}
