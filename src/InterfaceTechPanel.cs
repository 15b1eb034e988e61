/*
 * Builds and drives the research screen: four tier tabs of tech buttons, tier unlock controls, a
 * details pane for the tech under the pointer or being researched, and a strip for the research in
 * progress. Init creates every widget once. It records each tech's two buttons and its two grid
 * cells in three parallel lists. Each visible Update reads the "player" entry of
 * controller.controllerGame.level1.players to place buttons in that faction's layout, grey out
 * other-faction techs, show tier locks and progress, and refill the details pane. Init must run
 * before Update, and only Init calls InitTechButton.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Research screen panel. Widgets that Update changes after Init are kept as fields; widgets
    /// that never change after creation stay as locals inside Init. Every field widget is replaced
    /// by a fresh instance in Init, so the initializers below only keep the fields non-null before
    /// Init runs.
    /// </summary>
    public class InterfaceTechPanel : InterfaceObject
    {
        /// <summary>
        /// Close button in the title strip. Init replaces this instance, and this class does not
        /// read its state afterwards.
        /// </summary>
        InterfaceButton panelCloseButton = new InterfaceButton();

        /// <summary>
        /// Tab strip holding the four tier grids. Its tabButtons list is filled at the end of Init
        /// in tier order, and Update uses the list index as the tier number when it compares
        /// against the player's techLevel.
        /// </summary>
        public InterfaceTabPanel buildingCommandsTabs = new InterfaceTabPanel();
        /// <summary>
        /// Tier tab buttons. Each one's tabPanel points at that tier's grid panel, and Update reads
        /// tabPanel.visible to learn which tier is open.
        /// </summary>
        InterfaceTabButton tier1Tab = new InterfaceTabButton();
        InterfaceTabButton tier2Tab = new InterfaceTabButton();
        InterfaceTabButton tier3Tab = new InterfaceTabButton();
        InterfaceTabButton tier4Tab = new InterfaceTabButton();

        /// <summary>
        /// Connector strips hung just below each tab button. Update shows only the pair for the
        /// open tab. The Mid strip is a narrower, darker inner strip inside the outer one.
        /// </summary>
        InterfacePanel tab1ConnectPanel = new InterfacePanel();
        InterfacePanel tab1ConnectPanelMid = new InterfacePanel();
        InterfacePanel tab2ConnectPanel = new InterfacePanel();
        InterfacePanel tab2ConnectPanelMid = new InterfacePanel();
        InterfacePanel tab3ConnectPanel = new InterfacePanel();
        InterfacePanel tab3ConnectPanelMid = new InterfacePanel();
        InterfacePanel tab4ConnectPanel = new InterfacePanel();
        InterfacePanel tab4ConnectPanelMid = new InterfacePanel();

        /// <summary>
        /// Tier 2 unlock widgets: a grey wash over the whole tier panel, a visual unlock button
        /// that carries the progress bar, the cover and the map-lock marks, and a separate
        /// clickable unlock button on the same spot. Update sets them from the player's "T2" tech
        /// entry and from techLevelLimit.
        /// </summary>
        InterfacePanel tier2PanelCover = new InterfacePanel();
        InterfaceButton unlockTier2Button = new InterfaceButton();
        InterfaceButton unlockTier2ButtonReal = new InterfaceButton();
        InterfaceProgressBar tier2MiddleProgressBar = new InterfaceProgressBar();
        InterfacePanel unlockTier2ButtonCover = new InterfacePanel();
        InterfacePanel tier2MapSpecificLock = new InterfacePanel();
        InterfacePanel tier2MapSpecificLockText = new InterfacePanel();

        /// <summary>
        /// Tier 3 counterparts of the tier 2 unlock widgets, driven by the player's "T3" tech entry
        /// and by techLevelLimit below 3.
        /// </summary>
        InterfacePanel tier3PanelCover = new InterfacePanel();
        InterfaceButton unlockTier3Button = new InterfaceButton();
        InterfaceButton unlockTier3ButtonReal = new InterfaceButton();
        InterfaceProgressBar tier3MiddleProgressBar = new InterfaceProgressBar();
        InterfacePanel unlockTier3ButtonCover = new InterfacePanel();
        InterfacePanel tier3MapSpecificLock = new InterfacePanel();
        InterfacePanel tier3MapSpecificLockText = new InterfacePanel();

        /// <summary>
        /// Tier 4 counterparts, driven by the "T4" tech entry and by techLevelLimit below 4. Tier 4
        /// has no tech buttons, so these widgets are its only content.
        /// </summary>
        InterfacePanel tier4PanelCover = new InterfacePanel();
        InterfaceButton unlockTier4Button = new InterfaceButton();
        InterfaceButton unlockTier4ButtonReal = new InterfaceButton();
        InterfaceProgressBar tier4MiddleProgressBar = new InterfaceProgressBar();
        InterfacePanel unlockTier4ButtonCover = new InterfacePanel();
        InterfacePanel tier4MapSpecificLock = new InterfacePanel();
        InterfacePanel tier4MapSpecificLockText = new InterfacePanel();

        /// <summary>
        /// Bar behind the "Currently Researching:" label. Its percentDone is the researching tech's
        /// currentTime divided by its researchTime.
        /// </summary>
        InterfaceProgressBar currentTechProgress = new InterfaceProgressBar();

        /// <summary>
        /// Container for the whole details pane. Update hides it when no tech is pointed at or
        /// pressed and none is being researched.
        /// </summary>
        InterfacePanel techMouseOverPanel = new InterfacePanel();

        /// <summary>
        /// Title line of the details pane. Update also compares its text with the chosen tech's
        /// displayName to decide whether the pane needs rebuilding.
        /// </summary>
        InterfacePanel displayNamePanel = new InterfacePanel();
        /// <summary>
        /// Scroll panel for the tech description. Update clears and refills it only when the chosen
        /// tech changes.
        /// </summary>
        InterfaceScrollPanel techDescriptionPanel = new InterfaceScrollPanel();

        /// <summary>
        /// "Units Improved:" heading. It is shown only for techs that are buffs or that list unit
        /// types to buff.
        /// </summary>
        InterfacePanel techUnitTypesTitlePanel = new InterfacePanel();
        /// <summary>
        /// Scroll panel for the unit types the chosen tech improves. It is refilled together with
        /// the description.
        /// </summary>
        InterfaceScrollPanel techTypesDescriptionPanel = new InterfaceScrollPanel();

        /// <summary>
        /// Value fields beside the "Credits:" and "Build Time:" labels. Update writes
        /// integer-truncated numbers into them.
        /// </summary>
        InterfacePanel techCreditsPanel = new InterfacePanel();
        InterfacePanel techBuildTimePanel = new InterfacePanel();

        /// <summary>
        /// Two scroll panels laid over the same area. The first shows researched prerequisites in
        /// light grey and the second shows missing ones in red. Update pads each with blank lines
        /// so a prerequisite sits on the same row in both.
        /// </summary>
        InterfaceScrollPanel techPrereqPanel = new InterfaceScrollPanel();
        InterfaceScrollPanel techPrereqPanelRed = new InterfaceScrollPanel();
        /// <summary>
        /// Red wash over the details pane with a caption. It is shown when the chosen tech belongs
        /// to the other faction.
        /// </summary>
        InterfacePanel techWrongFactionPanel = new InterfacePanel();
        InterfacePanel techWrongFactionPanelText = new InterfacePanel();

        /// <summary>
        /// Bottom strip showing the tech being researched, with its name and a cancel button.
        /// </summary>
        InterfacePanel currentTechPanel = new InterfacePanel();
        InterfaceButton currentTechCancel = new InterfaceButton();
        InterfacePanel currentTechPanelName = new InterfacePanel();

        /// <summary>
        /// Researching tech seen on the previous Update, or the literal string "null" when there
        /// was none. A change here forces the details pane to rebuild even if the pointed-at tech
        /// keeps the same display name.
        /// </summary>
        string lastCurrentTech = "null";

        /// <summary>
        /// Stays false until Update has placed and tinted the tech buttons for the player's
        /// faction. Setting it back to false from outside makes that pass run again on the next
        /// visible Update.
        /// </summary>
        public bool setTechFaction = false;
        /// <summary>
        /// Faction reading used by the last layout pass: true when a "player" entry had factionType
        /// "union". Update compares each fresh reading against it to detect a change.
        /// </summary>
        public bool unionUnlocked = true;
        public bool empireUnlocked = false;
        /// <summary>
        /// Visual (mouse-over) button of each tech, in creation order. Index i here, in
        /// techRealButtonList and in buttonPositionsEmpireUnion all refer to the same tech, so the
        /// three lists must grow together.
        /// </summary>
        public List<InterfaceButton> techButtonList = new List<InterfaceButton>();
        /// <summary>
        /// Clickable icon button of each tech, stacked on the visual button at the same index.
        /// Update moves, tints, enables and hides the two buttons as a pair.
        /// </summary>
        public List<InterfaceButton> techRealButtonList = new List<InterfaceButton>();
        /// <summary>
        /// Grid cells per tech. X,Y is the column and row used when the player is not union, and
        /// Z,W the cell used when the player is union. For example, beamDamage1's (1,1,3,1) puts it
        /// in column 1 for empire and column 3 for union, both in row 1.
        /// </summary>
        public List<Vector4> buttonPositionsEmpireUnion = new List<Vector4>();

        /// <summary>
        /// Creates one tech's two stacked buttons at column percentOffsetW, row percentOffsetH of a
        /// 10 by 6 grid on currentParent, and appends them to techButtonList and
        /// techRealButtonList. Each caller adds the matching Vector4 to buttonPositionsEmpireUnion
        /// right after the call. inFaction "both" stores 10 in objectDataFloat, "union" stores -1
        /// and disables the buttons, and any other value (callers pass "empire") leaves 1. Update
        /// reads these numbers as faction markers.
        /// </summary>
        public void InitTechButton(string currentInterfaceName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH,
            string inFaction,
            string filename, InterfaceObject currentParent, InterfaceController currentController, string inTechName)
        {
            // Grid size in cells. Update repeats the same 10 by 6 values when it moves buttons, so
            // the two places must change together.
            int gridW = 10;
            int gridH = 6;

            // Turns a cell index into a fraction of the parent: (index + 0.5) / grid, minus a
            // tenth of a cell. Column 3 gives 3.5/10 - 0.01 = 0.34. Row 1 gives 1.5/6 - 0.1/6 ≈
            // 0.2333. The passed-in indices are overwritten here, so from this line on they are
            // fractions.
            percentOffsetW = ((percentOffsetW + 0.5) * (1f / gridW)) - ((0.1f) / gridW);
            percentOffsetH = ((percentOffsetH + 0.5) * (1f / gridH)) - ((0.1f) / gridH);

            // The width is 1.2 cells. The height is the same fraction times the parent's
            // width-to-height pixel ratio, so the button is square in pixels. For a 900 by 600
            // parent, width 0.12 × 900 = 108 px and height 0.18 × 600 = 108 px. Starting a tenth
            // of a cell before the cell centre, the button runs 1.1 cells past that centre.
            double percentSizeW = (1.2f / gridW);
            double percentSizeH = (1.2f / gridW) * (currentParent.pixelDimensions.X / currentParent.pixelDimensions.Y);

            // Mouse-over layer: a blank sprite at half alpha named "researchTechVisual". The
            // selection scan in Update treats this name like "researchTech", and this button also
            // owns the tech's cover and progress bar.
            InterfaceButton newTechButtonMouseOver = new InterfaceButton();
            newTechButtonMouseOver.Init(currentInterfaceName, "researchTechVisual", content, GraphicsDevice, Sw, Sh,
            percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);
            newTechButtonMouseOver.InitButton("MM\\BlankPanel", content);
            newTechButtonMouseOver.reducedActiveScale = 0.8f;
            // The tech name ties this button to the player's playerTechs entry of the same name
            // and to LookupTechInfo in Update.
            newTechButtonMouseOver.objectDataType = inTechName;
            newTechButtonMouseOver.visible = true;
            newTechButtonMouseOver.alpha = 0.5f;
            newTechButtonMouseOver.objectDataFloat = 1f;
            // Marker 10 means usable by both factions. Update's faction test accepts values above
            // 5 for union players and values above 0 for others, so 10 passes both.
            if (inFaction == "both")
            {
                newTechButtonMouseOver.objectDataFloat = 10f;
            }
            // The initial state treats the player as non-union, so union-only techs start faded to
            // 0.25 and disabled. Update's first faction pass recomputes this for the player's real
            // faction.
            if (inFaction == "union")
            {
                newTechButtonMouseOver.alpha = 0.25f;
                newTechButtonMouseOver.objectDataFloat = -1f;
                newTechButtonMouseOver.buttonDisabled = true;
            }
            currentParent.interfaceObjects.Add(newTechButtonMouseOver);
            techButtonList.Add(newTechButtonMouseOver);

            // Clickable icon layer named "researchTech" on the same cell. It is added to
            // currentParent after the visual button, and its down sprite shows at 0.5 alpha.
            InterfaceButton newTechButton = new InterfaceButton();
            newTechButton.Init(currentInterfaceName, "researchTech", content, GraphicsDevice, Sw, Sh,
                percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);
            newTechButton.InitButton("HexP\\hexBlankBlueDown", content);
            newTechButton.reducedActiveScale = 0.8f;
            newTechButton.hasSeparateDownAlpha = true;
            newTechButton.downAlpha = 0.5f;
            newTechButton.objectDataType = inTechName;
            newTechButton.visible = true;
            newTechButton.objectDataFloat = 1f;
            if (inFaction == "both")
            {
                newTechButton.objectDataFloat = 10f;
            }
            // A union-only tech in the initial non-union state shows a red, half-transparent icon
            // with marker -1, the same look Update gives any off-faction tech.
            if (inFaction == "union")
            {
                newTechButton.alpha = 0.5f;
                newTechButton.objectColor = new Color(255, 0, 0);
                newTechButton.objectDataFloat = -1f;
                newTechButton.buttonDisabled = true;
            }
            currentParent.interfaceObjects.Add(newTechButton);
            techRealButtonList.Add(newTechButton);

            // Cover slightly larger than the visual button (offset -0.05, size 1.1). Update finds
            // it by its name "techUnlockButtonCover" and shows it only while this tech is being
            // researched.
            InterfacePanel techUnlockButtonCover = new InterfacePanel();
            techUnlockButtonCover.Init(currentInterfaceName, "techUnlockButtonCover", content, GraphicsDevice, Sw, Sh,
            -0.05f, -0.05f, 1.1f, 1.1f, "MM\\BlankSquareBigDown", newTechButtonMouseOver, currentController);
            techUnlockButtonCover.alpha = 1f;
            newTechButtonMouseOver.interfaceObjects.Add(techUnlockButtonCover);

            // Progress fill inset by 2.5% inside the cover. It takes content, graphics and screen
            // size from controller.controllerGame and this panel's screenWidth and screenHeight,
            // not from the arguments. It is laid out against the cover but added to the visual
            // button's children, where Update finds it by the name "techMiddleProgressBar".
            InterfaceProgressBar techMiddleProgressBar = new InterfaceProgressBar();
            techMiddleProgressBar.Init(currentInterfaceName, "techMiddleProgressBar", controller.controllerGame.Content, controller.controllerGame.graphics, (int)(screenWidth), (int)(screenHeight),
                0.025f, 0.025f, 0.95f, 0.95f,
                "MM\\WhiteBar", techUnlockButtonCover, controller);
            techMiddleProgressBar.visible = true;
            techMiddleProgressBar.objectColor = new Color(255, 50, 50, 255);
            newTechButtonMouseOver.interfaceObjects.Add(techMiddleProgressBar);
        }

        /// <summary>
        /// Builds the whole widget tree once: frame and backing, the title strip with its close
        /// button, the four tier tabs with their grids and unlock controls, the tab connectors, the
        /// details pane on the right and the current-research strip at the bottom. Children go into
        /// their parent's interfaceObjects in the order shown. Update relies on names set here
        /// ("researchTech", "researchTechVisual", "techMiddleProgressBar",
        /// "techUnlockButtonCover"), on the objectDataType tech names and on the tier order of
        /// tabButtons.
        /// </summary>
        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh,
            double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            //Displays information about the currently selected Tech object.

            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh,
                percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);
            //sets base panel objects and init code

            InterfacePanel tempPanel = new InterfacePanel();
            // Outer frame over the whole panel, with a B2 border whose thickness is one percent of
            // the screen width.
            tempPanel.usesBorders = true;
            tempPanel.borderPercentOfSW = (0.01f);
            tempPanel.borderFolder = "B2";
            tempPanel.Init("Game", "backgroundBorderPanel", content, GraphicsDevice, Sw, Sh,
            0, 0, 1, 1,
            "MM\\BlankPanel", this, controller);
            tempPanel.visible = true;
            this.interfaceObjects.Add(tempPanel);

            // Black backing inset just inside the frame: 0.0067 and 0.01 in from the edges, about
            // 98% of each dimension.
            tempPanel = new InterfacePanel();
            tempPanel.Init("Game", "backgroundBorderPanel", content, GraphicsDevice, Sw, Sh,
            0.0067f, 0.0100f, 0.9866f, 0.98f,
            "Map\\black", this, controller);
            tempPanel.visible = true;
            this.interfaceObjects.Add(tempPanel);

            // Unbordered full-size container for the tabs, tier grids and connectors. It is added
            // to this panel's children near the end of the layout, after the title strip and the
            // two side panels.
            InterfacePanel buildingCommandsPanel = new InterfacePanel();
            buildingCommandsPanel.Init(currentInterfaceName, "buildingCommands", content, GraphicsDevice, Sw, Sh,
                0f, 00f, 1f, 1f,
                "MM\\BlankPanel", this, currentController);
            buildingCommandsPanel.visible = true;

            // Right-hand column for the details pane: 0.2366 wide and 0.89 high, starting at
            // 0.7567 across. It is laid out against buildingCommandsPanel but added directly to
            // this panel's children.
            InterfacePanel midRightPanel = new InterfacePanel();
            midRightPanel.usesBorders = true;
            midRightPanel.borderPercentOfSW = (0.005f);
            midRightPanel.Init("Game", "midRightPanel", content, GraphicsDevice, Sw, Sh,
            0.7567f, 0.10f, 0.2366f, 0.89f,
            "MM\\BlankPanel", buildingCommandsPanel, controller);
            midRightPanel.visible = true;
            this.interfaceObjects.Add(midRightPanel);

            // Strip along the bottom of the tier area (from 0.8565 down, 0.14 high) that holds the
            // current-research display.
            InterfacePanel bottomLeftPanel = new InterfacePanel();
            bottomLeftPanel.usesBorders = true;
            bottomLeftPanel.borderPercentOfSW = (0.005f);
            bottomLeftPanel.Init("Game", "bottomLeftPanel", content, GraphicsDevice, Sw, Sh,
            0.0067f, 0.8565f, 0.75f, 0.14f,
            "MM\\BlankPanel", buildingCommandsPanel, controller);
            bottomLeftPanel.visible = true;
            this.interfaceObjects.Add(bottomLeftPanel);

            // Title strip above the details column, tinted dark red. It carries the "Research"
            // title and the close button.
            InterfacePanel topRightPanel = new InterfacePanel();
            topRightPanel.Init("Game", "topRightPanel", content, GraphicsDevice, Sw, Sh,
            0.7567f, 0.01f, 0.2366f, 0.1f,
            "Map\\white", buildingCommandsPanel, controller);
            topRightPanel.visible = true;
            topRightPanel.objectColor = new Color(100, 0, 0, 255);

            // Half-transparent black backing on the right part of the title strip, behind the
            // close button.
            tempPanel = new InterfacePanel();
            tempPanel.Init("Game", "backgroundBorderPanel", content, GraphicsDevice, Sw, Sh,
            0.7100f, 0.0100f, 0.28f, 0.98f,
            "Map\\black", topRightPanel, controller);
            tempPanel.visible = true;
            tempPanel.alpha = 0.5f;
            topRightPanel.interfaceObjects.Add(tempPanel);

            // "Research" title filling the left-middle of the strip, from 0.1 to 0.6 of its width,
            // centred both ways.
            tempPanel = new InterfacePanel();
            tempPanel.Init("Game", "backgroundBorderPanel", content, GraphicsDevice, Sw, Sh,
            0.1f, 0f, 0.5f, 1f,
            "MM\\BlankPanel", topRightPanel, controller);
            tempPanel.visible = true;
            tempPanel.alpha = 0.5f;
            tempPanel.hasText = true;
            tempPanel.objectText = "Research";
            tempPanel.textCentered = true;
            tempPanel.textCenteredVert = true;
            tempPanel.fontSize = 1.5f;
            tempPanel.textColor = new Color(150, 150, 150, 255);
            topRightPanel.interfaceObjects.Add(tempPanel);

            // Close button on the right 30% of the title strip. Its "X" is grey at rest and white
            // when pressed, and the button alpha rises from 0.4 to 1 when down.
            panelCloseButton = new InterfaceButton();
            panelCloseButton.usesBorders = true;
            panelCloseButton.borderPercentOfSW = (0.01f);
            panelCloseButton.borderFolder = "B2";
            panelCloseButton.Init(currentInterfaceName, "closeTechPanelButton", content, GraphicsDevice, Sw, Sh,
            0.7f, 0f, 0.3f, 1f,
            "IB\\ButtonSquareUp", topRightPanel, currentController);
            panelCloseButton.InitButton("MM\\BlankPanel", content);
            panelCloseButton.visible = true;
            panelCloseButton.hasText = true;
            panelCloseButton.objectText = "X";
            panelCloseButton.textCentered = true;
            panelCloseButton.textCenteredVert = true;
            panelCloseButton.fontType = 2;
            panelCloseButton.fontSize = 1.75f;
            panelCloseButton.alpha = 0.4f;
            panelCloseButton.hasSeparateDownAlpha = true;
            panelCloseButton.downAlpha = 1f;
            panelCloseButton.hasSeparateDownTextColor = true;
            panelCloseButton.buttonTextColor = new Color(255, 255, 255, 255);
            panelCloseButton.textColor = new Color(150, 150, 150, 255);
            topRightPanel.interfaceObjects.Add(panelCloseButton);

            // Overlay that follows the close button's state. It is invisible at rest and shows the
            // red-tinted white bar at 0.5 alpha when the button is down, which gives the press
            // feedback.
            InterfacePanel closeButtonWhite = new InterfacePanel();
            closeButtonWhite.Init(currentInterfaceName, "closeButtonWhite", content, GraphicsDevice, Sw, Sh,
                0.00f, 0.00f, 1, 1,
                "MM\\WhiteBar", panelCloseButton, currentController);
            closeButtonWhite.objectColor = new Color(255, 128, 128, 128);
            closeButtonWhite.inheritButtonState = true;
            closeButtonWhite.alpha = (0f);
            closeButtonWhite.hasSeparateDownAlpha = true;
            closeButtonWhite.downAlpha = (0.5f);
            panelCloseButton.interfaceObjects.Add(closeButtonWhite);

            this.interfaceObjects.Add(topRightPanel);

            // Tab strip across the top of the tier area, 0.73 wide and 0.07 high. The four tabs
            // split it into quarters.
            buildingCommandsTabs = new InterfaceTabPanel();
            buildingCommandsTabs.Init(currentInterfaceName, "buildingData", content, GraphicsDevice, Sw, Sh,
                0.017f, 0.0245f, 0.73f, 0.07f,
                "MM\\BlankPanel", buildingCommandsPanel, currentController);
            buildingCommandsTabs.visible = true;

            // Faint dark backing behind the first tab's quarter. Each of the other tabs gets a
            // backing at 0.25, 0.5 and 0.75.
            InterfacePanel techPanel2 = new InterfacePanel();
            techPanel2.Init(currentInterfaceName, "tier2Tab", content, GraphicsDevice, Sw, Sh,
                0, 0, 0.25f, 1,
                "MM\\WhiteBar", buildingCommandsTabs, currentController);
            techPanel2.objectColor = new Color(50, 0, 0, 50);
            buildingCommandsTabs.interfaceObjects.Add(techPanel2);

            // Tier 1 is the only tab created down, so it is the open tab when the panel first
            // appears.
            tier1Tab = new InterfaceTabButton();
            tier1Tab.Init(currentInterfaceName, "tier1Tab", content, GraphicsDevice, Sw, Sh,
                0f, 0f, 0.25f, 1f,
                "MM\\BlankWideButtonUp", buildingCommandsTabs, currentController);
            tier1Tab.InitButton("MM\\BlankWideButtonDown", content);
            tier1Tab.parentPanel = buildingCommandsTabs;
            tier1Tab.visible = true;
            tier1Tab.buttonDown = true;

            tier1Tab.objectText = "Tier 1";
            tier1Tab.hasText = true;
            tier1Tab.fontSize *= 1.15f;
            tier1Tab.fullscreen = false;
            tier1Tab.textCentered = true;
            tier1Tab.textCenteredVert = true;
            tier1Tab.textColor = new Color(237, 217, 127, 255);
            tier1Tab.hasSeparateDownTextColor = true;
            tier1Tab.buttonTextColor = new Color(255, 255, 255, 255);
            buildingCommandsTabs.interfaceObjects.Add(tier1Tab);

            // White overlay that follows the tab's state. It is invisible when the tab is up and
            // shows at 0.5 alpha when the tab is down. The same overlay is repeated for every tab.
            InterfacePanel techPanel2White = new InterfacePanel();
            techPanel2White.Init(currentInterfaceName, "tabButtonWhite", content, GraphicsDevice, Sw, Sh,
                0f, 0f, 1f, 1f,
                "MM\\WhiteBar", tier1Tab, currentController);
            techPanel2White.objectColor = new Color(255, 255, 255, 255);
            techPanel2White.inheritButtonState = true;
            techPanel2White.alpha = 0;
            techPanel2White.hasSeparateDownAlpha = true;
            techPanel2White.downAlpha = 0.5f;
            tier1Tab.interfaceObjects.Add(techPanel2White);

            //start of tier1 tab

            InterfacePanel buildingCommandsPanel2 = new InterfacePanel();
            // Tier 1 grid panel. It starts hidden, is positioned against buildingCommandsPanel and
            // is held in buildingCommandsTabs' children. Which tier panel is visible is left to
            // the tab strip, and Update only reads that visibility.
            buildingCommandsPanel2.usesBorders = true;
            buildingCommandsPanel2.borderPercentOfSW = (0.005f);
            buildingCommandsPanel2.Init(currentInterfaceName, "buildingCommands", content, GraphicsDevice, Sw, Sh,
            0.0067f, 0.1075f, 0.75f, 0.75f,
            "MM\\MenuPanel3", buildingCommandsPanel, currentController);
            buildingCommandsPanel2.visible = false;

            // Records the faction once before the buttons exist. Any players entry with
            // factionName "player" and factionType "union" sets the flag. Update repeats this
            // check on every visible frame.
            bool isUnionUnlocked = false;
            for (int i = 0; i < controller.controllerGame.level1.players.Count; i++)
            {
                if (controller.controllerGame.level1.players[i].factionName == "player" && controller.controllerGame.level1.players[i].factionType == "union")
                {
                    isUnionUnlocked = true;
                }
            }
            unionUnlocked = isUnionUnlocked;

            // The "both" tech sits at cell (0,0) in both layouts, so it never moves.
            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 0, 0, "both",
                "HexB\\hexBEngines1",
                buildingCommandsPanel2, currentController, "engines1");
            buttonPositionsEmpireUnion.Add(new Vector4(0, 0, 0, 0));

            // The empire techs fill the left columns in the empire layout. In the union layout
            // each moves two columns right in the same row, e.g. (1,1) becomes (3,1).
            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 1, 1, "empire",
                "HexB\\hexBBeamD1",
                buildingCommandsPanel2, currentController, "beamDamage1");
            buttonPositionsEmpireUnion.Add(new Vector4(1, 1, 3, 1));
            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 0, 2, "empire",
                "HexB\\hexBBoltD1",
                buildingCommandsPanel2, currentController, "boltDamage1");
            buttonPositionsEmpireUnion.Add(new Vector4(0, 2, 2, 2));
            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 1, 3, "empire",
                "HexB\\hexBPlasmaD1",
                buildingCommandsPanel2, currentController, "plasmaDamage1");
            buttonPositionsEmpireUnion.Add(new Vector4(1, 3, 3, 3));

            // The union techs mirror the empire ones. They are created at their empire-layout
            // cells, which are the right-hand columns, and move two columns left for union, e.g.
            // (3,1) becomes (1,1).
            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 3, 1, "union",
                "HexB\\hexBFighterD1",
                buildingCommandsPanel2, currentController, "fighterDamage1");
            buttonPositionsEmpireUnion.Add(new Vector4(3, 1, 1, 1));
            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 2, 2, "union",
                "HexB\\hexBFrigateD1",
                buildingCommandsPanel2, currentController, "frigateDamage1");
            buttonPositionsEmpireUnion.Add(new Vector4(2, 2, 0, 2));

            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 3, 3, "union",
                "HexB\\hexBCruiserD1",
                buildingCommandsPanel2, currentController, "cruiserDamage1");
            buttonPositionsEmpireUnion.Add(new Vector4(3, 3, 1, 3));

            // The ability techs are created at column 7, which is their union cell (Z). In the
            // empire layout (X) they sit at column 5. Update's first faction pass moves them to
            // the cell that matches the faction.
            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 7, 1, "union",
                "HexB\\hexBSnipe",
                buildingCommandsPanel2, currentController, "ability_Snipe1");
            buttonPositionsEmpireUnion.Add(new Vector4(5, 1, 7, 1));
            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 7, 3, "union",
                "HexB\\hexBSmash",
                buildingCommandsPanel2, currentController, "ability_Smash1");
            buttonPositionsEmpireUnion.Add(new Vector4(5, 3, 7, 3));

            // Registers the grid panel with the tab strip and links it to tier1Tab, so
            // tier1Tab.tabPanel.visible tells Update whether tier 1 is showing.
            buildingCommandsTabs.interfaceObjects.Add(buildingCommandsPanel2);
            tier1Tab.tabPanel = buildingCommandsPanel2;

            //End of tier1 tab
            //Start of tier2 tab

            InterfacePanel techPanel20 = new InterfacePanel();
            // Dark backing behind the second tab's quarter of the strip.
            techPanel20.Init(currentInterfaceName, "tier2Tab", content, GraphicsDevice, Sw, Sh,
                0.25f, 0, 0.25f, 1,
                "MM\\WhiteBar", buildingCommandsTabs, currentController);
            techPanel20.objectColor = new Color(50, 0, 0, 50);
            buildingCommandsTabs.interfaceObjects.Add(techPanel20);

            // Tier 2 tab. It starts up, so its grid panel stays hidden until the tab is chosen.
            tier2Tab = new InterfaceTabButton();
            tier2Tab.Init(currentInterfaceName, "tier2Tab", content, GraphicsDevice, Sw, Sh,
                0.25f, 0f, 0.25f, 1f,
                "MM\\BlankWideButtonUp", buildingCommandsTabs, currentController);
            tier2Tab.InitButton("MM\\BlankWideButtonDown", content);
            tier2Tab.parentPanel = buildingCommandsTabs;
            tier2Tab.visible = true;
            tier2Tab.buttonDown = false;

            tier2Tab.objectText = "Tier 2";
            tier2Tab.hasText = true;
            tier2Tab.fontSize *= 1.15f;
            tier2Tab.fullscreen = false;
            tier2Tab.textCentered = true;
            tier2Tab.textCenteredVert = true;
            tier2Tab.textColor = new Color(237, 217, 127, 255);
            tier2Tab.hasSeparateDownTextColor = true;
            tier2Tab.buttonTextColor = new Color(255, 255, 255, 255);
            buildingCommandsTabs.interfaceObjects.Add(tier2Tab);

            techPanel2White = new InterfacePanel();
            techPanel2White.Init(currentInterfaceName, "tabButtonWhite", content, GraphicsDevice, Sw, Sh,
                0f, 0f, 1f, 1f,
                "MM\\WhiteBar", tier2Tab, currentController);
            techPanel2White.objectColor = new Color(255, 255, 255, 255);
            techPanel2White.inheritButtonState = true;
            techPanel2White.alpha = 0;
            techPanel2White.hasSeparateDownAlpha = true;
            techPanel2White.downAlpha = 0.5f;
            tier2Tab.interfaceObjects.Add(techPanel2White);

            //start of tier2 tab

            InterfacePanel buildingCommandsPanel23 = new InterfacePanel();
            // Tier 2 grid panel, with the same placement and starting state as tier 1's.
            buildingCommandsPanel23.usesBorders = true;
            buildingCommandsPanel23.borderPercentOfSW = (0.005f);
            buildingCommandsPanel23.Init(currentInterfaceName, "buildingCommands", content, GraphicsDevice, Sw, Sh,
            0.0067f, 0.1075f, 0.75f, 0.75f,
            "MM\\MenuPanel3", buildingCommandsPanel, currentController);
            buildingCommandsPanel23.visible = false;

            // The tier 2 techs repeat tier 1's cells and faction markers with level 2 names. Their
            // pairs follow tier 1's in the shared lists.
            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 0, 0, "both",
                "HexB\\hexBEngines2",
                buildingCommandsPanel23, currentController, "engines2");
            buttonPositionsEmpireUnion.Add(new Vector4(0, 0, 0, 0));

            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 1, 1, "empire",
                "HexB\\hexBBeamD2",
                buildingCommandsPanel23, currentController, "beamDamage2");
            buttonPositionsEmpireUnion.Add(new Vector4(1, 1, 3, 1));
            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 0, 2, "empire",
                "HexB\\hexBBoltD2",
                buildingCommandsPanel23, currentController, "boltDamage2");
            buttonPositionsEmpireUnion.Add(new Vector4(0, 2, 2, 2));
            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 1, 3, "empire",
                "HexB\\hexBPlasmaD2",
                buildingCommandsPanel23, currentController, "plasmaDamage2");
            buttonPositionsEmpireUnion.Add(new Vector4(1, 3, 3, 3));

            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 3, 1, "union",
                "HexB\\hexBFighterD2",
                buildingCommandsPanel23, currentController, "fighterDamage2");
            buttonPositionsEmpireUnion.Add(new Vector4(3, 1, 1, 1));
            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 2, 2, "union",
                "HexB\\hexBFrigateD2",
                buildingCommandsPanel23, currentController, "frigateDamage2");
            buttonPositionsEmpireUnion.Add(new Vector4(2, 2, 0, 2));

            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 3, 3, "union",
                "HexB\\hexBCruiserD2",
                buildingCommandsPanel23, currentController, "cruiserDamage2");
            buttonPositionsEmpireUnion.Add(new Vector4(3, 3, 1, 3));

            // The EMP ability is union-only and keeps cell (8,2) in both layouts.
            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 8, 2, "union",
                "HexB\\hexBEMP",
                buildingCommandsPanel23, currentController, "ability_EMP1");
            buttonPositionsEmpireUnion.Add(new Vector4(8, 2, 8, 2));

            // Grey half-alpha wash over the whole tier 2 panel, added after the tech buttons.
            // Update hides it once "T2" is researched, and its visibility also decides the
            // connector colour.
            tier2PanelCover = new InterfacePanel();
            tier2PanelCover.Init(currentInterfaceName, "tier2PanelCover", content, GraphicsDevice, Sw, Sh,
                0f, 0f, 1 * 1f, 1 * 1f,
                "MM\\WhiteBar", buildingCommandsPanel23, currentController);
            tier2PanelCover.alpha = 0.5f;
            tier2PanelCover.objectColor = Color.Gray;
            buildingCommandsPanel23.interfaceObjects.Add(tier2PanelCover);

            // Visual unlock button centred in the tier panel (0.3875 to 0.6125 across, 0.35 to
            // 0.65 down). Its objectDataType "T2" matches the player tech named "T2". Because it
            // is named "researchTechVisual", pointing at it makes T2 the tech shown in the details
            // pane.
            unlockTier2Button = new InterfaceButton();
            unlockTier2Button.Init(currentInterfaceName, "researchTechVisual", content, GraphicsDevice, Sw, Sh,
                0.3875f, 0.35f, 0.225f, 0.3f,
                "MM\\BlankPanel", buildingCommandsPanel23, currentController);
            unlockTier2Button.InitButton("MM\\BlankPanel", content);
            unlockTier2Button.objectDataType = "T2";
            unlockTier2Button.visible = true;
            buildingCommandsPanel23.interfaceObjects.Add(unlockTier2Button);

            // Clickable unlock button on the same spot, drawn with the UnlockT2 sprite. Update
            // disables it when the map's techLevelLimit is below 2.
            unlockTier2ButtonReal = new InterfaceButton();
            unlockTier2ButtonReal.Init(currentInterfaceName, "researchTech", content, GraphicsDevice, Sw, Sh,
                0.3875f, 0.35f, 0.225f, 0.3f,
                "MM\\UnlockT2ButtonUp", buildingCommandsPanel23, currentController);
            unlockTier2ButtonReal.InitButton("MM\\BlankSquareBigDown", content);
            unlockTier2ButtonReal.objectDataType = "T2";
            unlockTier2ButtonReal.visible = true;
            buildingCommandsPanel23.interfaceObjects.Add(unlockTier2ButtonReal);

            // Progress fill inside the visual unlock button. Update sets it from T2's currentTime
            // over researchTime while T2 is being researched.
            tier2MiddleProgressBar = new InterfaceProgressBar();
            tier2MiddleProgressBar.Init(currentInterfaceName, "tier2MiddleProgressBar", controller.controllerGame.Content, controller.controllerGame.graphics, (int)(screenWidth), (int)(screenHeight),
                0.025f, 0.025f, 0.95f, 0.95f,
                "MM\\WhiteBar", unlockTier2Button, controller);
            tier2MiddleProgressBar.visible = true;
            tier2MiddleProgressBar.objectColor = new Color(255, 50, 50, 255);
            unlockTier2Button.interfaceObjects.Add(tier2MiddleProgressBar);

            // Cover over the unlock button. Update shows it together with the progress bar only
            // while T2 is being researched.
            unlockTier2ButtonCover = new InterfacePanel();
            unlockTier2ButtonCover.Init(currentInterfaceName, "unlockTier2ButtonCover", content, GraphicsDevice, Sw, Sh,
                0.00f, 0.00f, 1, 1,
                "MM\\BlankSquareBigDown", unlockTier2Button, currentController);
            unlockTier2ButtonCover.alpha = (1f);
            unlockTier2Button.interfaceObjects.Add(unlockTier2ButtonCover);

            // Grey "X" inset 2% inside the unlock button. It marks tier 2 as barred on the current
            // map whenever techLevelLimit is below 2.
            tier2MapSpecificLock = new InterfacePanel();
            tier2MapSpecificLock.Init(currentInterfaceName, "tier2MapSpecificLock", content, GraphicsDevice, Sw, Sh,
                0.02f, 0.02f, 0.96f, 0.96f,
                "MM\\WhiteBar", unlockTier2Button, currentController);
            tier2MapSpecificLock.alpha = 0.75f;
            tier2MapSpecificLock.objectColor = new Color(128, 128, 128, 255);
            tier2MapSpecificLock.hasText = true;
            tier2MapSpecificLock.objectText = "X";
            tier2MapSpecificLock.fontSize *= 2f;
            tier2MapSpecificLock.fontType = 4;
            tier2MapSpecificLock.textCentered = true;
            tier2MapSpecificLock.textCenteredVert = true;
            tier2MapSpecificLock.textColor = new Color(255, 32, 32, 128);
            unlockTier2Button.interfaceObjects.Add(tier2MapSpecificLock);

            // Caption placed directly under the unlock button (offset 1, half the button's
            // height), shown together with the "X".
            tier2MapSpecificLockText = new InterfacePanel();
            tier2MapSpecificLockText.Init(currentInterfaceName, "tier2MapSpecificLockText", content, GraphicsDevice, Sw, Sh,
                0.00f, 1f, 1, 0.5f,
                "MM\\BlankPanel", unlockTier2Button, currentController);
            tier2MapSpecificLockText.hasText = true;
            tier2MapSpecificLockText.objectText = "Tech Unavailable\n    On This Map";
            tier2MapSpecificLockText.fontSize *= 1f;
            tier2MapSpecificLockText.fontType = 2;
            tier2MapSpecificLockText.textCentered = true;
            tier2MapSpecificLockText.textCenteredVert = true;
            tier2MapSpecificLockText.textColor = new Color(255, 32, 32, 255);
            unlockTier2Button.interfaceObjects.Add(tier2MapSpecificLockText);

            // Registers the tier 2 panel with the tab strip and links it to tier2Tab.
            buildingCommandsTabs.interfaceObjects.Add(buildingCommandsPanel23);
            tier2Tab.tabPanel = buildingCommandsPanel23;

            //End of tier2 tab
            //Start of tier 3 tab

            InterfacePanel techPanel30 = new InterfacePanel();
            // Dark backing behind the third tab's quarter.
            techPanel30.Init(currentInterfaceName, "tier2Tab", content, GraphicsDevice, Sw, Sh,
                0.50f, 0, 0.25f, 1,
                "MM\\WhiteBar", buildingCommandsTabs, currentController);
            techPanel30.objectColor = new Color(50, 0, 0, 50);
            buildingCommandsTabs.interfaceObjects.Add(techPanel30);

            // Tier 3 tab. It starts up and is styled like the other tabs.
            tier3Tab = new InterfaceTabButton();
            tier3Tab.Init(currentInterfaceName, "tier3Tab", content, GraphicsDevice, Sw, Sh,
                0.50f, 0f, 0.25f, 1f,
                "MM\\BlankWideButtonUp", buildingCommandsTabs, currentController);
            tier3Tab.InitButton("MM\\BlankWideButtonDown", content);
            tier3Tab.parentPanel = buildingCommandsTabs;
            tier3Tab.visible = true;
            tier3Tab.buttonDown = false;

            tier3Tab.objectText = "Tier 3";
            tier3Tab.hasText = true;
            tier3Tab.fontSize *= 1.15f;
            tier3Tab.fullscreen = false;
            tier3Tab.textCentered = true;
            tier3Tab.textCenteredVert = true;
            tier3Tab.textColor = new Color(237, 217, 127, 255);
            tier3Tab.hasSeparateDownTextColor = true;
            tier3Tab.buttonTextColor = new Color(255, 255, 255, 255);
            buildingCommandsTabs.interfaceObjects.Add(tier3Tab);

            techPanel2White = new InterfacePanel();
            techPanel2White.Init(currentInterfaceName, "tabButtonWhite", content, GraphicsDevice, Sw, Sh,
                0f, 0f, 1f, 1f,
                "MM\\WhiteBar", tier3Tab, currentController);
            techPanel2White.objectColor = new Color(255, 255, 255, 255);
            techPanel2White.inheritButtonState = true;
            techPanel2White.alpha = 0;
            techPanel2White.hasSeparateDownAlpha = true;
            techPanel2White.downAlpha = 0.5f;
            tier3Tab.interfaceObjects.Add(techPanel2White);

            //start of tier3 tab

            InterfacePanel buildingCommandsPanel3 = new InterfacePanel();
            // Tier 3 grid panel. It has the same placement and starting state as the other tiers.
            buildingCommandsPanel3.usesBorders = true;
            buildingCommandsPanel3.borderPercentOfSW = (0.005f);
            buildingCommandsPanel3.Init(currentInterfaceName, "buildingCommands", content, GraphicsDevice, Sw, Sh,
            0.0067f, 0.1075f, 0.75f, 0.75f,
            "MM\\MenuPanel3", buildingCommandsPanel, currentController);
            buildingCommandsPanel3.visible = false;

            // The tier 3 techs repeat the tier 1 and tier 2 cells and markers with level 3 names.
            // Tier 3 has no ability tech.
            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 0, 0, "both",
                "HexB\\hexBEngines3",
                buildingCommandsPanel3, currentController, "engines3");
            buttonPositionsEmpireUnion.Add(new Vector4(0, 0, 0, 0));

            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 1, 1, "empire",
                "HexB\\hexBBeamD3",
                buildingCommandsPanel3, currentController, "beamDamage3");
            buttonPositionsEmpireUnion.Add(new Vector4(1, 1, 3, 1));
            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 0, 2, "empire",
                "HexB\\hexBBoltD3",
                buildingCommandsPanel3, currentController, "boltDamage3");
            buttonPositionsEmpireUnion.Add(new Vector4(0, 2, 2, 2));
            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 1, 3, "empire",
                "HexB\\hexBPlasmaD3",
                buildingCommandsPanel3, currentController, "plasmaDamage3");
            buttonPositionsEmpireUnion.Add(new Vector4(1, 3, 3, 3));

            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 3, 1, "union",
                "HexB\\hexBFighterD3",
                buildingCommandsPanel3, currentController, "fighterDamage3");
            buttonPositionsEmpireUnion.Add(new Vector4(3, 1, 1, 1));
            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 2, 2, "union",
                "HexB\\hexBFrigateD3",
                buildingCommandsPanel3, currentController, "frigateDamage3");
            buttonPositionsEmpireUnion.Add(new Vector4(2, 2, 0, 2));

            InitTechButton(currentInterfaceName, content, GraphicsDevice, Sw, Sh, 3, 3, "union",
                "HexB\\hexBCruiserD3",
                buildingCommandsPanel3, currentController, "cruiserDamage3");
            buttonPositionsEmpireUnion.Add(new Vector4(3, 3, 1, 3));

            // Tier 3 unlock group. It mirrors tier 2's cover, visual and clickable unlock buttons,
            // progress bar, cover and map lock, using the tech name "T3" and a lock threshold of
            // techLevelLimit below 3.
            tier3PanelCover = new InterfacePanel();
            tier3PanelCover.Init(currentInterfaceName, "tier3PanelCover", content, GraphicsDevice, Sw, Sh,
                0f, 0f, 1 * 1f, 1 * 1f,
                "MM\\WhiteBar", buildingCommandsPanel3, currentController);
            tier3PanelCover.alpha = 0.5f;
            tier3PanelCover.objectColor = Color.Gray;
            buildingCommandsPanel3.interfaceObjects.Add(tier3PanelCover);

            // The visual unlock button for tier 3 is named "researchTechVisual" like the tech
            // buttons, so pointing at it shows T3 in the details pane.
            unlockTier3Button = new InterfaceButton();
            unlockTier3Button.Init(currentInterfaceName, "researchTechVisual", content, GraphicsDevice, Sw, Sh,
                0.3875f, 0.35f, 0.225f, 0.3f,
                "MM\\BlankPanel", buildingCommandsPanel3, currentController);
            unlockTier3Button.InitButton("MM\\BlankPanel", content);
            unlockTier3Button.objectDataType = "T3";
            unlockTier3Button.visible = true;
            buildingCommandsPanel3.interfaceObjects.Add(unlockTier3Button);

            // The clickable tier 3 unlock button is drawn with the UnlockT3 sprite and disabled by
            // Update when techLevelLimit is below 3.
            unlockTier3ButtonReal = new InterfaceButton();
            unlockTier3ButtonReal.Init(currentInterfaceName, "researchTech", content, GraphicsDevice, Sw, Sh,
                0.3875f, 0.35f, 0.225f, 0.3f,
                "MM\\UnlockT3ButtonUp", buildingCommandsPanel3, currentController);
            unlockTier3ButtonReal.InitButton("MM\\BlankSquareBigDown", content);
            unlockTier3ButtonReal.objectDataType = "T3";
            unlockTier3ButtonReal.visible = true;
            buildingCommandsPanel3.interfaceObjects.Add(unlockTier3ButtonReal);

            tier3MiddleProgressBar = new InterfaceProgressBar();
            tier3MiddleProgressBar.Init(currentInterfaceName, "tier3MiddleProgressBar", controller.controllerGame.Content, controller.controllerGame.graphics, (int)(screenWidth), (int)(screenHeight),
                0.025f, 0.025f, 0.95f, 0.95f,
                "MM\\WhiteBar", unlockTier3Button, controller);
            tier3MiddleProgressBar.visible = true;
            tier3MiddleProgressBar.objectColor = new Color(255, 50, 50, 255);
            unlockTier3Button.interfaceObjects.Add(tier3MiddleProgressBar);

            unlockTier3ButtonCover = new InterfacePanel();
            unlockTier3ButtonCover.Init(currentInterfaceName, "unlockTier3ButtonCover", content, GraphicsDevice, Sw, Sh,
                0.00f, 0.00f, 1, 1,
                "MM\\BlankSquareBigDown", unlockTier3Button, currentController);
            unlockTier3ButtonCover.alpha = (1f);
            unlockTier3Button.interfaceObjects.Add(unlockTier3ButtonCover);

            // Map-lock "X" and the caption below it for tier 3. They are shown together whenever
            // techLevelLimit is below 3.
            tier3MapSpecificLock = new InterfacePanel();
            tier3MapSpecificLock.Init(currentInterfaceName, "tier3MapSpecificLock", content, GraphicsDevice, Sw, Sh,
                0.02f, 0.02f, 0.96f, 0.96f,
                "MM\\WhiteBar", unlockTier3Button, currentController);
            tier3MapSpecificLock.alpha = 0.75f;
            tier3MapSpecificLock.objectColor = new Color(128, 128, 128, 255);
            tier3MapSpecificLock.hasText = true;
            tier3MapSpecificLock.objectText = "X";
            tier3MapSpecificLock.fontSize *= 2f;
            tier3MapSpecificLock.fontType = 4;
            tier3MapSpecificLock.textCentered = true;
            tier3MapSpecificLock.textCenteredVert = true;
            tier3MapSpecificLock.textColor = new Color(255, 32, 32, 128);
            unlockTier3Button.interfaceObjects.Add(tier3MapSpecificLock);

            tier3MapSpecificLockText = new InterfacePanel();
            tier3MapSpecificLockText.Init(currentInterfaceName, "tier3MapSpecificLockText", content, GraphicsDevice, Sw, Sh,
                0.00f, 1f, 1, 0.5f,
                "MM\\BlankPanel", unlockTier3Button, currentController);
            tier3MapSpecificLockText.hasText = true;
            tier3MapSpecificLockText.objectText = "Tech Unavailable\n    On This Map";
            tier3MapSpecificLockText.fontSize *= 1f;
            tier3MapSpecificLockText.fontType = 2;
            tier3MapSpecificLockText.textCentered = true;
            tier3MapSpecificLockText.textCenteredVert = true;
            tier3MapSpecificLockText.textColor = new Color(255, 32, 32, 255);
            unlockTier3Button.interfaceObjects.Add(tier3MapSpecificLockText);

            // Registers the tier 3 panel with the tab strip and links it to tier3Tab.
            buildingCommandsTabs.interfaceObjects.Add(buildingCommandsPanel3);
            tier3Tab.tabPanel = buildingCommandsPanel3;

            //End of tier3 tab
            //Start of tier 4 tab

            InterfacePanel techPanel40 = new InterfacePanel();
            // Dark backing behind the fourth tab's quarter.
            techPanel40.Init(currentInterfaceName, "tier2Tab", content, GraphicsDevice, Sw, Sh,
                0.75f, 0, 0.25f, 1,
                "MM\\WhiteBar", buildingCommandsTabs, currentController);
            techPanel40.objectColor = new Color(50, 0, 0, 50);
            buildingCommandsTabs.interfaceObjects.Add(techPanel40);

            // Tier 4 tab. It starts up and is styled like the other tabs.
            tier4Tab = new InterfaceTabButton();
            tier4Tab.Init(currentInterfaceName, "tier4Tab", content, GraphicsDevice, Sw, Sh,
                0.75f, 0f, 0.25f, 1f,
                "MM\\BlankWideButtonUp", buildingCommandsTabs, currentController);
            tier4Tab.InitButton("MM\\BlankWideButtonDown", content);
            tier4Tab.parentPanel = buildingCommandsTabs;
            tier4Tab.visible = true;
            tier4Tab.buttonDown = false;

            tier4Tab.objectText = "Tier 4";
            tier4Tab.hasText = true;
            tier4Tab.fontSize *= 1.15f;
            tier4Tab.fullscreen = false;
            tier4Tab.textCentered = true;
            tier4Tab.textCenteredVert = true;
            tier4Tab.textColor = new Color(237, 217, 127, 255);
            tier4Tab.hasSeparateDownTextColor = true;
            tier4Tab.buttonTextColor = new Color(255, 255, 255, 255);
            buildingCommandsTabs.interfaceObjects.Add(tier4Tab);

            techPanel2White = new InterfacePanel();
            techPanel2White.Init(currentInterfaceName, "tabButtonWhite", content, GraphicsDevice, Sw, Sh,
                0f, 0f, 1f, 1f,
                "MM\\WhiteBar", tier4Tab, currentController);
            techPanel2White.objectColor = new Color(255, 255, 255, 255);
            techPanel2White.inheritButtonState = true;
            techPanel2White.alpha = 0;
            techPanel2White.hasSeparateDownAlpha = true;
            techPanel2White.downAlpha = 0.5f;
            tier4Tab.interfaceObjects.Add(techPanel2White);

            //start of tier4 tab

            InterfacePanel buildingCommandsPanel4 = new InterfacePanel();
            // Tier 4 grid panel. No tech buttons are created here, so it holds only the grey cover
            // and the "T4" unlock controls.
            buildingCommandsPanel4.usesBorders = true;
            buildingCommandsPanel4.borderPercentOfSW = (0.005f);
            buildingCommandsPanel4.Init(currentInterfaceName, "buildingCommands", content, GraphicsDevice, Sw, Sh,
            0.0067f, 0.1075f, 0.75f, 0.75f,
            "MM\\MenuPanel3", buildingCommandsPanel, currentController);
            buildingCommandsPanel4.visible = false;

            // Tier 4 unlock group. It mirrors the tier 2 and tier 3 groups, using the tech name
            // "T4" and a lock threshold of techLevelLimit below 4.
            tier4PanelCover = new InterfacePanel();
            tier4PanelCover.Init(currentInterfaceName, "tier4PanelCover", content, GraphicsDevice, Sw, Sh,
                0f, 0f, 1 * 1f, 1 * 1f,
                "MM\\WhiteBar", buildingCommandsPanel4, currentController);
            tier4PanelCover.alpha = 0.5f;
            tier4PanelCover.objectColor = Color.Gray;
            buildingCommandsPanel4.interfaceObjects.Add(tier4PanelCover);

            unlockTier4Button = new InterfaceButton();
            unlockTier4Button.Init(currentInterfaceName, "researchTechVisual", content, GraphicsDevice, Sw, Sh,
                0.3875f, 0.35f, 0.225f, 0.3f,
                "MM\\BlankPanel", buildingCommandsPanel4, currentController);
            unlockTier4Button.InitButton("MM\\BlankPanel", content);
            unlockTier4Button.objectDataType = "T4";
            unlockTier4Button.visible = true;
            buildingCommandsPanel4.interfaceObjects.Add(unlockTier4Button);

            // The clickable tier 4 unlock button is drawn with the UnlockT4 sprite and disabled by
            // Update when techLevelLimit is below 4.
            unlockTier4ButtonReal = new InterfaceButton();
            unlockTier4ButtonReal.Init(currentInterfaceName, "researchTech", content, GraphicsDevice, Sw, Sh,
                0.3875f, 0.35f, 0.225f, 0.3f,
                "MM\\UnlockT4ButtonUp", buildingCommandsPanel4, currentController);
            unlockTier4ButtonReal.InitButton("MM\\BlankSquareBigDown", content);
            unlockTier4ButtonReal.objectDataType = "T4";
            unlockTier4ButtonReal.visible = true;
            buildingCommandsPanel4.interfaceObjects.Add(unlockTier4ButtonReal);

            tier4MiddleProgressBar = new InterfaceProgressBar();
            tier4MiddleProgressBar.Init(currentInterfaceName, "tier4MiddleProgressBar", controller.controllerGame.Content, controller.controllerGame.graphics, (int)(screenWidth), (int)(screenHeight),
                0.025f, 0.025f, 0.95f, 0.95f,
                "MM\\WhiteBar", unlockTier4Button, controller);
            tier4MiddleProgressBar.visible = true;
            tier4MiddleProgressBar.objectColor = new Color(255, 50, 50, 255);
            unlockTier4Button.interfaceObjects.Add(tier4MiddleProgressBar);

            unlockTier4ButtonCover = new InterfacePanel();
            unlockTier4ButtonCover.Init(currentInterfaceName, "unlockTier4ButtonCover", content, GraphicsDevice, Sw, Sh,
                0.00f, 0.00f, 1, 1,
                "MM\\BlankSquareBigDown", unlockTier4Button, currentController);
            unlockTier4ButtonCover.alpha = (1f);
            unlockTier4Button.interfaceObjects.Add(unlockTier4ButtonCover);

            // Map-lock "X" and the caption below it for tier 4. They are shown together whenever
            // techLevelLimit is below 4.
            tier4MapSpecificLock = new InterfacePanel();
            tier4MapSpecificLock.Init(currentInterfaceName, "tier4MapSpecificLock", content, GraphicsDevice, Sw, Sh,
                0.02f, 0.02f, 0.96f, 0.96f,
                "MM\\WhiteBar", unlockTier4Button, currentController);
            tier4MapSpecificLock.alpha = 0.75f;
            tier4MapSpecificLock.objectColor = new Color(128, 128, 128, 255);
            tier4MapSpecificLock.hasText = true;
            tier4MapSpecificLock.objectText = "X";
            tier4MapSpecificLock.fontSize *= 2f;
            tier4MapSpecificLock.fontType = 4;
            tier4MapSpecificLock.textCentered = true;
            tier4MapSpecificLock.textCenteredVert = true;
            tier4MapSpecificLock.textColor = new Color(255, 32, 32, 128);
            unlockTier4Button.interfaceObjects.Add(tier4MapSpecificLock);

            tier4MapSpecificLockText = new InterfacePanel();
            tier4MapSpecificLockText.Init(currentInterfaceName, "tier4MapSpecificLockText", content, GraphicsDevice, Sw, Sh,
                0.00f, 1f, 1, 0.5f,
                "MM\\BlankPanel", unlockTier4Button, currentController);
            tier4MapSpecificLockText.hasText = true;
            tier4MapSpecificLockText.objectText = "Tech Unavailable\n    On This Map";
            tier4MapSpecificLockText.fontSize *= 1f;
            tier4MapSpecificLockText.fontType = 2;
            tier4MapSpecificLockText.textCentered = true;
            tier4MapSpecificLockText.textCenteredVert = true;
            tier4MapSpecificLockText.textColor = new Color(255, 32, 32, 255);
            unlockTier4Button.interfaceObjects.Add(tier4MapSpecificLockText);

            // Registers the tier 4 panel with the tab strip and links it to tier4Tab.
            buildingCommandsTabs.interfaceObjects.Add(buildingCommandsPanel4);
            tier4Tab.tabPanel = buildingCommandsPanel4;

            //End of tier4 tab

            buildingCommandsTabs.tabButtons.Add(tier1Tab);
            // Together with tier1Tab on the line above, this fixes tabButtons in tier order.
            // Update colours tab i as reached when i is below the player's techLevel, so
            // reordering these lines changes which tab each level lights.
            buildingCommandsTabs.tabButtons.Add(tier2Tab);
            buildingCommandsTabs.tabButtons.Add(tier3Tab);
            buildingCommandsTabs.tabButtons.Add(tier4Tab);

            buildingCommandsPanel.interfaceObjects.Add(buildingCommandsTabs);

            // Bordered header bar across the top of the tier area (0.01 down, 0.1 high), behind
            // the tab strip. It is an InterfaceTabPanel, but no tab buttons are registered on it.
            InterfaceTabPanel buildingDataPanel = new InterfaceTabPanel();
            buildingDataPanel.usesBorders = true;
            buildingDataPanel.borderPercentOfSW = (0.01f);
            buildingDataPanel.borderFolder = "B2";
            buildingDataPanel.Init(currentInterfaceName, "buildingData", content, GraphicsDevice, Sw, Sh,
            0.0067f, 0.01f, 0.75f, 0.1f,
            "MM\\MenuPanel3", buildingCommandsPanel, currentController);
            buildingDataPanel.visible = true;

            buildingCommandsPanel.interfaceObjects.Add(buildingDataPanel);

            // Connector under tier1Tab. Its offset of 1 puts it right below the tab, at 0.3 of the
            // tab's height. It is held in buildingCommandsPanel's children, after the tab strip.
            tab1ConnectPanel = new InterfacePanel();
            tab1ConnectPanel.Init(currentInterfaceName, "tabConnectPanel", content, GraphicsDevice, Sw, Sh,
                0f, 1 * 1f, 1f, 0.3f,
                "Map\\white", tier1Tab, currentController);
            tab1ConnectPanel.visible = true;
            tab1ConnectPanel.objectColor = new Color(0, 0, 0, 255);
            tab1ConnectPanel.alpha = 0.5f;
            buildingCommandsPanel.interfaceObjects.Add(tab1ConnectPanel);

            // Inner strip spanning the middle 94% of the connector, at 0.75 alpha, so the
            // connector reads as a darker centre with lighter ends.
            tab1ConnectPanelMid = new InterfacePanel();
            tab1ConnectPanelMid.Init(currentInterfaceName, "tabConnectPanel", content, GraphicsDevice, Sw, Sh,
                0.03f, 0f, 0.94f, 1f,
                "Map\\white", tab1ConnectPanel, currentController);
            tab1ConnectPanelMid.visible = true;
            tab1ConnectPanelMid.objectColor = new Color(0, 0, 0, 255);
            tab1ConnectPanelMid.alpha = 0.75f;
            buildingCommandsPanel.interfaceObjects.Add(tab1ConnectPanelMid);

            // Tier 2 connector pair, the same as tier 1's but hung under tier2Tab. Update greys it
            // while tier 2 is still locked.
            tab2ConnectPanel = new InterfacePanel();
            tab2ConnectPanel.Init(currentInterfaceName, "tabConnectPanel", content, GraphicsDevice, Sw, Sh,
                0f, 1 * 1f, 1f, 0.3f,
                "Map\\white", tier2Tab, currentController);
            tab2ConnectPanel.visible = true;
            tab2ConnectPanel.objectColor = new Color(0, 0, 0, 255);
            tab2ConnectPanel.alpha = 0.5f;
            buildingCommandsPanel.interfaceObjects.Add(tab2ConnectPanel);

            tab2ConnectPanelMid = new InterfacePanel();
            tab2ConnectPanelMid.Init(currentInterfaceName, "tabConnectPanel", content, GraphicsDevice, Sw, Sh,
                0.03f, 0f, 0.94f, 1f,
                "Map\\white", tab2ConnectPanel, currentController);
            tab2ConnectPanelMid.visible = true;
            tab2ConnectPanelMid.objectColor = new Color(0, 0, 0, 255);
            tab2ConnectPanelMid.alpha = 0.75f;
            buildingCommandsPanel.interfaceObjects.Add(tab2ConnectPanelMid);

            // Tier 3 connector pair under tier3Tab. Update greys it while tier 3 is still locked.
            tab3ConnectPanel = new InterfacePanel();
            tab3ConnectPanel.Init(currentInterfaceName, "tabConnectPanel", content, GraphicsDevice, Sw, Sh,
                0f, 1 * 1f, 1f, 0.3f,
                "Map\\white", tier3Tab, currentController);
            tab3ConnectPanel.visible = true;
            tab3ConnectPanel.objectColor = new Color(0, 0, 0, 255);
            tab3ConnectPanel.alpha = 0.5f;
            buildingCommandsPanel.interfaceObjects.Add(tab3ConnectPanel);

            tab3ConnectPanelMid = new InterfacePanel();
            tab3ConnectPanelMid.Init(currentInterfaceName, "tabConnectPanel", content, GraphicsDevice, Sw, Sh,
                0.03f, 0f, 0.94f, 1f,
                "Map\\white", tab3ConnectPanel, currentController);
            tab3ConnectPanelMid.visible = true;
            tab3ConnectPanelMid.objectColor = new Color(0, 0, 0, 255);
            tab3ConnectPanelMid.alpha = 0.75f;
            buildingCommandsPanel.interfaceObjects.Add(tab3ConnectPanelMid);

            // Tier 4 connector pair under tier4Tab. Update greys it while tier 4 is still locked.
            tab4ConnectPanel = new InterfacePanel();
            tab4ConnectPanel.Init(currentInterfaceName, "tabConnectPanel", content, GraphicsDevice, Sw, Sh,
                0f, 1 * 1f, 1f, 0.3f,
                "Map\\white", tier4Tab, currentController);
            tab4ConnectPanel.visible = true;
            tab4ConnectPanel.objectColor = new Color(0, 0, 0, 255);
            tab4ConnectPanel.alpha = 0.5f;
            buildingCommandsPanel.interfaceObjects.Add(tab4ConnectPanel);

            tab4ConnectPanelMid = new InterfacePanel();
            tab4ConnectPanelMid.Init(currentInterfaceName, "tabConnectPanel", content, GraphicsDevice, Sw, Sh,
                0.03f, 0f, 0.94f, 1f,
                "Map\\white", tab4ConnectPanel, currentController);
            tab4ConnectPanelMid.visible = true;
            tab4ConnectPanelMid.objectColor = new Color(0, 0, 0, 255);
            tab4ConnectPanelMid.alpha = 0.75f;
            buildingCommandsPanel.interfaceObjects.Add(tab4ConnectPanelMid);

            // The tabs, tier grids and connectors reach this panel only through this container,
            // which joins its children after the title strip.
            this.interfaceObjects.Add(buildingCommandsPanel);

            // Container that fills midRightPanel. Hiding it in Update hides the whole details pane
            // at once.
            techMouseOverPanel = new InterfacePanel();
            techMouseOverPanel.Init(currentInterfaceName, "displayNamePanel", content, GraphicsDevice, Sw, Sh,
                0f, 0, 1f, 1f,
                "MM\\BlankPanel", midRightPanel, controller);
            techMouseOverPanel.visible = true;
            midRightPanel.interfaceObjects.Add(techMouseOverPanel);

            // Bordered title across the top tenth of the details pane. "Display Name" is a
            // placeholder that Update replaces.
            displayNamePanel = new InterfacePanel();
            displayNamePanel.usesBorders = true;
            displayNamePanel.borderPercentOfSW = 0.005f;
            displayNamePanel.Init(currentInterfaceName, "displayNamePanel", content, GraphicsDevice, Sw, Sh,
                0f, 0f, 1f, 0.1f,
                "MM\\BlankPanel", techMouseOverPanel, controller);
            displayNamePanel.visible = true;
            displayNamePanel.objectText = "Display Name";
            displayNamePanel.hasText = true;
            displayNamePanel.fontSize *= 1.2f;
            displayNamePanel.fullscreen = false;
            displayNamePanel.textCentered = true;
            displayNamePanel.textCenteredVert = true;
            displayNamePanel.textColor = new Color(237, 217, 127, 255);
            techMouseOverPanel.interfaceObjects.Add(displayNamePanel);

            // Description area from 0.10 to 0.325 of the pane's height. On this and the other
            // scroll panels, hasText is false, and Update refreshes them by clearing
            // storagePanel's children, setting objectText, nulling originalText and setting
            // autoFormat.
            techDescriptionPanel = new InterfaceScrollPanel();
            techDescriptionPanel.arrowScale = 0.05f;
            techDescriptionPanel.scrollItemHeight = 0.1f;
            techDescriptionPanel.autoFormat = true;
            techDescriptionPanel.fillWithoutScrollBar = true;
            techDescriptionPanel.Init(currentInterfaceName, "text", content, GraphicsDevice, Sw, Sh,
                0.025f, 0.10f, 0.975f, 0.225f,
                "MM\\BlankPanel", techMouseOverPanel, controller);
            techDescriptionPanel.visible = true;
            techDescriptionPanel.objectText = "Description";
            techDescriptionPanel.hasText = false;
            techDescriptionPanel.fontSize *= 0.75f;
            techDescriptionPanel.fontType = 2;
            techDescriptionPanel.textColor = new Color(127, 225, 225, 255);
            techMouseOverPanel.interfaceObjects.Add(techDescriptionPanel);

            // "Units Improved:" heading at 0.325. Update hides it for techs that are neither buffs
            // nor list any unit types to buff.
            techUnitTypesTitlePanel = new InterfacePanel();
            techUnitTypesTitlePanel.Init(currentInterfaceName, "techUnitTypesTitlePanel", content, GraphicsDevice, Sw, Sh,
                0.05f, 0.325f, 0.9f, 0.05f,
                "MM\\BlankPanel", techMouseOverPanel, controller);
            techUnitTypesTitlePanel.visible = true;
            techUnitTypesTitlePanel.objectText = "Units Improved:";
            techUnitTypesTitlePanel.hasText = true;
            techUnitTypesTitlePanel.fontSize *= 1.0f;
            techUnitTypesTitlePanel.fullscreen = false;
            techUnitTypesTitlePanel.textCentered = false;
            techUnitTypesTitlePanel.textCenteredVert = true;
            techUnitTypesTitlePanel.textColor = new Color(237, 217, 127, 255);
            techMouseOverPanel.interfaceObjects.Add(techUnitTypesTitlePanel);

            // Unit-type list from 0.375 to 0.6, in green, filled from the tech's
            // unitTypesDescription.
            techTypesDescriptionPanel = new InterfaceScrollPanel();
            techTypesDescriptionPanel.arrowScale = 0.05f;
            techTypesDescriptionPanel.scrollItemHeight = 0.1f;
            techTypesDescriptionPanel.autoFormat = true;
            techTypesDescriptionPanel.fillWithoutScrollBar = true;
            techTypesDescriptionPanel.Init(currentInterfaceName, "text", content, GraphicsDevice, Sw, Sh,
                0.025f, 0.375f, 0.975f, 0.225f,
                "MM\\BlankPanel", techMouseOverPanel, controller);
            techTypesDescriptionPanel.visible = true;
            techTypesDescriptionPanel.objectText = "Description";
            techTypesDescriptionPanel.hasText = false;
            techTypesDescriptionPanel.fontSize *= 0.75f;
            techTypesDescriptionPanel.fontType = 2;
            techTypesDescriptionPanel.textColor = new Color(50, 200, 50, 255);
            techMouseOverPanel.interfaceObjects.Add(techTypesDescriptionPanel);

            // "Credits:" label at 0.6 of the pane's height, with its value field just to its
            // right.
            InterfacePanel displayName4 = new InterfacePanel();
            displayName4.Init(currentInterfaceName, "techTitlePanel", content, GraphicsDevice, Sw, Sh,
                0.05f, 0.600f, 0.9f, 0.05f,
                "MM\\BlankPanel", techMouseOverPanel, controller);
            displayName4.visible = true;
            displayName4.objectText = "Credits:";
            displayName4.hasText = true;
            displayName4.fontSize *= 1.0f;
            displayName4.fullscreen = false;
            displayName4.textCentered = false;
            displayName4.textCenteredVert = true;
            displayName4.textColor = new Color(237, 217, 127, 255);
            techMouseOverPanel.interfaceObjects.Add(displayName4);

            // Credits value, starting at 0.43 across. "Credits:" is only a placeholder until
            // Update writes the number.
            techCreditsPanel = new InterfacePanel();
            techCreditsPanel.Init(currentInterfaceName, "techCreditsPanel", content, GraphicsDevice, Sw, Sh,
                0.4300f, 0.6035f, 0.57f, 0.05f,
                "MM\\BlankPanel", techMouseOverPanel, controller);
            techCreditsPanel.visible = true;
            techCreditsPanel.objectText = "Credits:";
            techCreditsPanel.hasText = true;
            techCreditsPanel.fontType = 2;
            techCreditsPanel.fontSize *= 0.75f;
            techCreditsPanel.fullscreen = false;
            techCreditsPanel.textCentered = false;
            techCreditsPanel.textCenteredVert = true;
            techCreditsPanel.textColor = new Color(200, 200, 200, 255);
            techMouseOverPanel.interfaceObjects.Add(techCreditsPanel);

            // "Build Time:" label at 0.64, just below the credits row.
            InterfacePanel displayName5 = new InterfacePanel();
            displayName5.Init(currentInterfaceName, "techTitlePanel", content, GraphicsDevice, Sw, Sh,
                0.05f, 0.640f, 0.9f, 0.05f,
                "MM\\BlankPanel", techMouseOverPanel, controller);
            displayName5.visible = true;
            displayName5.objectText = "Build Time:";
            displayName5.hasText = true;
            displayName5.fontSize *= 1.0f;
            displayName5.fullscreen = false;
            displayName5.textCentered = false;
            displayName5.textCenteredVert = true;
            displayName5.textColor = new Color(237, 217, 127, 255);
            techMouseOverPanel.interfaceObjects.Add(displayName5);

            // Build-time value, starting at 0.575 across. Its "Credits:" text is also a
            // placeholder that Update overwrites with seconds.
            techBuildTimePanel = new InterfacePanel();
            techBuildTimePanel.Init(currentInterfaceName, "techBuildTimePanel", content, GraphicsDevice, Sw, Sh,
                0.575f, 0.6435f, 0.425f, 0.05f,
                "MM\\BlankPanel", techMouseOverPanel, controller);
            techBuildTimePanel.visible = true;
            techBuildTimePanel.objectText = "Credits:";
            techBuildTimePanel.hasText = true;
            techBuildTimePanel.fontType = 2;
            techBuildTimePanel.fontSize *= 0.75f;
            techBuildTimePanel.fullscreen = false;
            techBuildTimePanel.textCentered = false;
            techBuildTimePanel.textCenteredVert = true;
            techBuildTimePanel.textColor = new Color(200, 200, 200, 255);
            techMouseOverPanel.interfaceObjects.Add(techBuildTimePanel);

            // Bordered "Prerequisites:" heading from 0.7 to 0.775. The prerequisite lists below
            // start at 0.76, slightly overlapping it.
            InterfacePanel displayName2 = new InterfacePanel();
            displayName2.usesBorders = true;
            displayName2.borderPercentOfSW = 0.005f;
            displayName2.Init(currentInterfaceName, "techTitlePanel", content, GraphicsDevice, Sw, Sh,
                0.0f, 0.7f, 1f, 0.075f,
                "MM\\BlankPanel", techMouseOverPanel, controller);
            displayName2.visible = true;
            displayName2.objectText = "Prerequisites:";
            displayName2.hasText = true;
            displayName2.fontSize *= 1.25f;
            displayName2.fullscreen = false;
            displayName2.textCentered = true;
            displayName2.textCenteredVert = true;
            displayName2.textColor = new Color(237, 217, 127, 255);
            techMouseOverPanel.interfaceObjects.Add(displayName2);

            // Light-grey list of prerequisites the player has already researched. It shares its
            // rectangle with the red list below.
            techPrereqPanel = new InterfaceScrollPanel();
            techPrereqPanel.arrowScale = 0.05f;
            techPrereqPanel.scrollItemHeight = 0.15f;
            techPrereqPanel.autoFormat = true;
            techPrereqPanel.fillWithoutScrollBar = true;
            techPrereqPanel.Init(currentInterfaceName, "text", content, GraphicsDevice, Sw, Sh,
                0.025f, 0.76f, 0.975f, 0.24f,
                "MM\\BlankPanel", techMouseOverPanel, controller);
            techPrereqPanel.visible = true;
            techPrereqPanel.objectText = "test";
            techPrereqPanel.hasText = false;
            techPrereqPanel.fontSize *= 1.10f;
            techPrereqPanel.textColor = new Color(200, 200, 200, 255);
            techMouseOverPanel.interfaceObjects.Add(techPrereqPanel);

            // Red list of prerequisites not yet researched. It is added after the grey list and
            // uses the same size, spacing and font scale, so the rows of the two lists line up.
            techPrereqPanelRed = new InterfaceScrollPanel();
            techPrereqPanelRed.arrowScale = 0.05f;
            techPrereqPanelRed.scrollItemHeight = 0.15f;
            techPrereqPanelRed.autoFormat = true;
            techPrereqPanelRed.fillWithoutScrollBar = true;
            techPrereqPanelRed.Init(currentInterfaceName, "text", content, GraphicsDevice, Sw, Sh,
                0.025f, 0.76f, 0.975f, 0.24f,
                "MM\\BlankPanel", techMouseOverPanel, controller);
            techPrereqPanelRed.visible = true;
            techPrereqPanelRed.objectText = "test";
            techPrereqPanelRed.hasText = false;
            techPrereqPanelRed.fontSize *= 1.10f;
            techPrereqPanelRed.textColor = new Color(255, 100, 100, 255);
            techMouseOverPanel.interfaceObjects.Add(techPrereqPanelRed);

            // Red wash over the whole details pane at 0.75 alpha. It starts visible, and each
            // rebuild in Update hides it unless the chosen tech is off-faction.
            techWrongFactionPanel = new InterfacePanel();
            techWrongFactionPanel.Init(currentInterfaceName, "techTitlePanel", content, GraphicsDevice, Sw, Sh,
                0.0f, 0f, 1f, 1f,
                "MM\\WhiteBar", techMouseOverPanel, controller);
            techWrongFactionPanel.visible = true;
            techWrongFactionPanel.alpha = 0.75f;
            techWrongFactionPanel.objectColor = new Color(150, 50, 50, 255);

            techMouseOverPanel.interfaceObjects.Add(techWrongFactionPanel);

            // Caption over the top half of the pane. Update switches it between "Imperial Tech"
            // and "Union Tech" depending on the faction mismatch.
            techWrongFactionPanelText = new InterfacePanel();
            techWrongFactionPanelText.Init(currentInterfaceName, "techTitlePanel", content, GraphicsDevice, Sw, Sh,
                0.0f, 0f, 1f, 0.5f,
                "MM\\BlankPanel", techMouseOverPanel, controller);
            techWrongFactionPanelText.visible = true;
            techWrongFactionPanelText.objectText = "Imperial\n  Tech";
            techWrongFactionPanelText.hasText = true;
            techWrongFactionPanelText.fontSize *= 1.75f;
            techWrongFactionPanelText.fullscreen = false;
            techWrongFactionPanelText.textCentered = true;
            techWrongFactionPanelText.textCenteredVert = true;
            techWrongFactionPanelText.textColor = new Color(255, 127, 127, 255);
            techMouseOverPanel.interfaceObjects.Add(techWrongFactionPanelText);

            // Fills bottomLeftPanel. Update hides it whenever nothing is being researched.
            currentTechPanel = new InterfacePanel();
            currentTechPanel.Init(currentInterfaceName, "currentTechPanel", content, GraphicsDevice, Sw, Sh,
                0f, 0, 1f, 1f,
                "MM\\BlankPanel", bottomLeftPanel, controller);
            currentTechPanel.visible = true;
            bottomLeftPanel.interfaceObjects.Add(currentTechPanel);

            // "Currently Researching:" label from 0.15 to 0.6 across. It also parents the progress
            // bar and the framing cover.
            InterfacePanel displayName3 = new InterfacePanel();
            displayName3.Init(currentInterfaceName, "techTitlePanel", content, GraphicsDevice, Sw, Sh,
                0.15f, 0f, 0.45f, 1f,
                "MM\\BlankPanel", currentTechPanel, controller);
            displayName3.visible = true;
            displayName3.objectText = "Currently Researching:";
            displayName3.hasText = true;
            displayName3.fontSize *= 1.25f;
            displayName3.fullscreen = false;
            displayName3.textCentered = false;
            displayName3.textCenteredVert = true;
            displayName3.textColor = new Color(200, 200, 200, 255);
            currentTechPanel.interfaceObjects.Add(displayName3);

            // Half-transparent red fill behind the label, shifted 2.5% left and inset 2.5% from
            // the top.
            currentTechProgress = new InterfaceProgressBar();
            currentTechProgress.Init(currentInterfaceName, "currentTechProgress", controller.controllerGame.Content, controller.controllerGame.graphics, (int)(screenWidth), (int)(screenHeight),
                -0.025f, 0.025f, 0.95f, 0.95f,
                "MM\\WhiteBar", displayName3, controller);
            currentTechProgress.visible = true;
            currentTechProgress.objectColor = new Color(255, 50, 50, 255);
            currentTechProgress.alpha = 0.5f;
            displayName3.interfaceObjects.Add(currentTechProgress);

            // Bordered frame over the label area, shifted 5% left so it lines up with the progress
            // fill.
            InterfacePanel currentTechProgressCover = new InterfacePanel();
            currentTechProgressCover.usesBorders = true;
            currentTechProgressCover.borderPercentOfSW = (0.01f);
            currentTechProgressCover.borderFolder = "B2";
            currentTechProgressCover.Init(currentInterfaceName, "currentTechProgressCover", content, GraphicsDevice, Sw, Sh,
            -0.05f, 0f, 1 * 1, 1,
            "MM\\BlankWideButtonDown", displayName3, currentController);
            displayName3.interfaceObjects.Add(currentTechProgressCover);

            // Tech name at the right of the strip (from 0.585). "None" shows only until Update
            // writes the researching tech's displayName.
            currentTechPanelName = new InterfacePanel();
            currentTechPanelName.Init(currentInterfaceName, "currentTechPanelName", content, GraphicsDevice, Sw, Sh,
                0.585f, 0f, 0.415f, 1f,
                "MM\\BlankPanel", currentTechPanel, controller);
            currentTechPanelName.visible = true;
            currentTechPanelName.objectText="None";
            currentTechPanelName.hasText = true;
            currentTechPanelName.fontSize *= 1.5f;
            currentTechPanelName.fullscreen = false;
            currentTechPanelName.textCentered = false;
            currentTechPanelName.textCenteredVert = true;
            currentTechPanelName.textColor = new Color(237, 217, 127, 255);
            currentTechPanel.interfaceObjects.Add(currentTechPanelName);


            // Cancel button on the left 13.5% of the strip. Its red "X" brightens and its alpha
            // rises from 0.4 to 1 when pressed.
            currentTechCancel = new InterfaceButton();
            currentTechCancel.usesBorders = true;
            currentTechCancel.borderPercentOfSW = (0.01f);
            currentTechCancel.borderFolder = "B2";
            currentTechCancel.Init(currentInterfaceName, "currentTechCancel", content, GraphicsDevice, Sw, Sh,
            0f, 0f, 0.135f, 1f,
            "MM\\TechButtonUp", currentTechPanel, currentController);
            currentTechCancel.InitButton("MM\\BlankPanel", content);
            currentTechCancel.visible = true;
            currentTechCancel.hasText = true;
            currentTechCancel.objectText = "X";
            currentTechCancel.textCentered = true;
            currentTechCancel.textCenteredVert = true;
            currentTechCancel.fontType = 2;
            currentTechCancel.fontSize = 4f;
            currentTechCancel.alpha = 0.4f;
            currentTechCancel.hasSeparateDownAlpha = true;
            currentTechCancel.downAlpha = 1f;
            currentTechCancel.hasSeparateDownTextColor = true;
            currentTechCancel.buttonTextColor = new Color(255, 0, 0, 255);
            currentTechCancel.textColor = new Color(128, 32, 32, 200);
            // Tooltip for the cancel button, placed to its right (offset 1.0), 1.5 times its width
            // and 70% of its height. It starts hidden.
            currentTechCancel.mouseOverInfo = new InterfaceUnitInfoPanel();
            currentTechCancel.mouseOverInfo.usesBorders = true;
            currentTechCancel.mouseOverInfo.borderPercentOfSW = (0.01f);
            currentTechCancel.mouseOverInfo.borderFolder = "B2";
            currentTechCancel.mouseOverInfo.Init("Game", "currentTechCancelMouseOver", content, GraphicsDevice, Sw, Sh,
            1.0f, 0.15f, 1.5f, 0.7f,
            "MM\\MenuPanel3Dark", currentTechCancel, currentController);
            currentTechCancel.mouseOverInfo.visible = false;

            // Text layer filling the tooltip with "Cancel Research". It also starts hidden.
            InterfaceInfoPanel currentTechCancelMouseOver2 = new InterfaceInfoPanel();
            currentTechCancelMouseOver2.Init("Game", "currentTechCancelMouseOver2", content, GraphicsDevice, Sw, Sh,
                0.0f, 0f, 1f, 1f,
                "MM\\MenuPanel3Dark", currentTechCancel.mouseOverInfo, currentController);
            currentTechCancelMouseOver2.visible = false;
            currentTechCancelMouseOver2.hasText = true;
            currentTechCancelMouseOver2.objectText = "  Cancel\nResearch";
            currentTechCancelMouseOver2.fontSize = 0.9f;
            currentTechCancelMouseOver2.fontType = 2;
            currentTechCancelMouseOver2.textCentered = true;
            currentTechCancelMouseOver2.textCenteredVert = true;
            currentTechCancel.mouseOverInfo.interfaceObjects.Add(currentTechCancelMouseOver2);

            // The tooltip is added to the strip before the cancel button, so the button comes
            // after it in the strip's children.
            currentTechPanel.interfaceObjects.Add(currentTechCancel.mouseOverInfo);
            currentTechPanel.interfaceObjects.Add(currentTechCancel);
        }

        /// <summary>
        /// Runs every frame. While the panel is visible it colours the tabs by tech level, redoes
        /// the faction layout when needed, syncs the unlock and tech buttons with the player's
        /// playerTechs, matches connectors to the open tab, then chooses the tech to describe and
        /// rebuilds the details pane only when that tech or the researching tech changes.
        /// base.Update runs whether or not the panel is visible.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            if (visible)
            {
                // The tech level defaults to 1 when no "player" entry exists. If several entries
                // match, the last one in the list wins.
                int tL = 1;

                for (int i = 0; i < controller.controllerGame.level1.players.Count; i++)
                {
                    if (controller.controllerGame.level1.players[i].factionName == "player")
                    {
                        tL = controller.controllerGame.level1.players[i].techLevel;
                    }
                }

                // Tabs below the tech level get gold text and the rest a dimmer tan. With
                // techLevel 2, tabs 0 and 1 (tiers 1 and 2) turn gold and tiers 3 and 4 stay tan.
                for (int i = 0; i < buildingCommandsTabs.tabButtons.Count; i++)
                {
                    if(i < tL)
                    {
                        buildingCommandsTabs.tabButtons[i].textColor.R = (byte)237;
                        buildingCommandsTabs.tabButtons[i].textColor.G = (byte)217;
                        buildingCommandsTabs.tabButtons[i].textColor.B = (byte)127;
                    }
                    else
                    {
                        buildingCommandsTabs.tabButtons[i].textColor.R = (byte)168;
                        buildingCommandsTabs.tabButtons[i].textColor.G = (byte)158;
                        buildingCommandsTabs.tabButtons[i].textColor.B = (byte)113;
                    }
                }

                // Rereads the faction each frame with the same rule as Init, so a faction change
                // on the "player" entry is noticed here.
                bool isUnionUnlocked = false;
                for (int i = 0; i < controller.controllerGame.level1.players.Count; i++)
                {
                    if (controller.controllerGame.level1.players[i].factionName == "player" && controller.controllerGame.level1.players[i].factionType == "union")
                    {
                        isUnionUnlocked = true;
                    }
                }

                // The layout pass runs on the first visible Update (setTechFaction false) and
                // again whenever the faction reading differs from the one used last time.
                if (isUnionUnlocked != unionUnlocked || setTechFaction==false)
                {
                    for (int i = 0; i < techButtonList.Count; i++)
                    {
                        int gridW = 10;
                        int gridH = 6;

                        double techButtonPercentOffsetW = 0f;
                        double techButtonPercentOffsetH = 0f;
                        // Non-union players use cell X,Y and union players Z,W, through the same
                        // formula as InitTechButton. For ability_Snipe1 (5,1,7,1), an empire
                        // player gets 5.5/10 - 0.01 = 0.54 across and a union player gets 7.5/10 -
                        // 0.01 = 0.74.
                        if (!isUnionUnlocked)
                        {
                            techButtonPercentOffsetW = ((buttonPositionsEmpireUnion[i].X + 0.5) * (1f / gridW)) - ((0.1f) / gridW);
                            techButtonPercentOffsetH = ((buttonPositionsEmpireUnion[i].Y + 0.5) * (1f / gridH)) - ((0.1f) / gridH);
                        }
                        else
                        {
                            techButtonPercentOffsetW = ((buttonPositionsEmpireUnion[i].Z + 0.5) * (1f / gridW)) - ((0.1f) / gridW);
                            techButtonPercentOffsetH = ((buttonPositionsEmpireUnion[i].W + 0.5) * (1f / gridH)) - ((0.1f) / gridH);
                        }

                        techButtonList[i].percentOffset.X = (float)techButtonPercentOffsetW;
                        techButtonList[i].percentOffset.Y = (float)techButtonPercentOffsetH;
                        // Both buttons of the pair get the same offset and are flagged so their
                        // positions are recomputed.
                        techButtonList[i].posNeedsUpdate = true;

                        techRealButtonList[i].percentOffset.X = (float)techButtonPercentOffsetW;
                        techRealButtonList[i].percentOffset.Y = (float)techButtonPercentOffsetH;
                        techRealButtonList[i].posNeedsUpdate = true;

                        // For a union player the tech matches when its marker is negative
                        // (union-only) or above 5 (both). For others it matches when the marker is
                        // positive. On the first pass a "both" tech (10) matches either way, an
                        // "empire" tech (1) matches only non-union players, and a "union" tech
                        // (-1) matches only union players.
                        bool techMatchesFaction = false;
                        if (isUnionUnlocked)
                        {
                            if (techButtonList[i].objectDataFloat < 0 || techButtonList[i].objectDataFloat > 5)
                            {
                                techMatchesFaction = true;
                            }
                        }
                        if (!isUnionUnlocked)
                        {
                            if (techButtonList[i].objectDataFloat > 0 || techButtonList[i].objectDataFloat > 5)
                            {
                                techMatchesFaction = true;
                            }
                        }

                        // Every marker is overwritten with 1 or -1. After the first pass the value
                        // 10 for "both" is gone, and later passes read these rewritten values.
                        if (techMatchesFaction)
                        {
                            // The matching branch restores the look and marker but does not touch
                            // buttonDisabled. Re-enabling happens in the playerTechs loop below.
                            techButtonList[i].objectDataFloat = 1;
                            techButtonList[i].alpha = 0.5f;
                            techRealButtonList[i].objectDataFloat = 1;
                            techRealButtonList[i].alpha = 1;
                            techRealButtonList[i].objectColor = new Color(255, 255, 255);
                        }
                        else
                        {
                            //disable tech buttons based on imperial or union
                            //red X on unneeded buttons

                            techButtonList[i].objectDataFloat = -1;
                            // Off-faction techs get a faded visual layer and a red, half-alpha
                            // icon, and both buttons are disabled. The negative marker also makes
                            // the selection scan raise the wrong-faction overlay.
                            techButtonList[i].alpha = 0.25f;
                            techButtonList[i].objectDataFloat = -1;
                            techButtonList[i].buttonDisabled = true;
                            techRealButtonList[i].objectDataFloat = -1;
                            techRealButtonList[i].alpha = 0.5f;
                            techRealButtonList[i].objectColor = new Color(255, 0, 0);
                            techRealButtonList[i].objectDataFloat = -1;
                            techRealButtonList[i].buttonDisabled = true;
                        }
                    }

                    // Records the faction that was laid out, so the next frames skip this pass
                    // until the faction changes.
                    unionUnlocked = isUnionUnlocked;

                    setTechFaction = true;
                }

                // Tier locks and button states come only from entries whose factionName is
                // "player". If there are several, each one rewrites the same widgets, and the last
                // one wins.
                for (int i = 0; i < controller.controllerGame.level1.players.Count; i++)
                {
                    if (controller.controllerGame.level1.players[i].factionName == "player")
                    {
                        // Each tier above the map's techLevelLimit gets its "X" and caption and a
                        // disabled clickable unlock. With techLevelLimit 3, tiers 2 and 3 are open
                        // and tier 4 is locked.
                        if (controller.controllerGame.level1.players[i].techLevelLimit < 2)
                        {
                            tier2MapSpecificLock.visible = true;
                            tier2MapSpecificLockText.visible = true;
                            unlockTier2ButtonReal.buttonDisabled = true;
                        }
                        else
                        {
                            tier2MapSpecificLock.visible = false;
                            tier2MapSpecificLockText.visible = false;
                            unlockTier2ButtonReal.buttonDisabled = false;
                        }
                        if (controller.controllerGame.level1.players[i].techLevelLimit < 3)
                        {
                            tier3MapSpecificLock.visible = true;
                            tier3MapSpecificLockText.visible = true;
                            unlockTier3ButtonReal.buttonDisabled = true;
                        }
                        else
                        {
                            tier3MapSpecificLock.visible = false;
                            tier3MapSpecificLockText.visible = false;
                            unlockTier3ButtonReal.buttonDisabled = false;
                        }
                        if (controller.controllerGame.level1.players[i].techLevelLimit < 4)
                        {
                            tier4MapSpecificLock.visible = true;
                            tier4MapSpecificLockText.visible = true;
                            unlockTier4ButtonReal.buttonDisabled = true;
                        }
                        else
                        {
                            tier4MapSpecificLock.visible = false;
                            tier4MapSpecificLockText.visible = false;
                            unlockTier4ButtonReal.buttonDisabled = false;
                        }
                        // Walks the player's techs. "T2", "T3" and "T4" drive the tier unlock
                        // widgets, and every other name is matched against the tech buttons. If a
                        // tier has no entry, its unlock widgets keep whatever state they had,
                        // visible as created.
                        for (int j = 0; j < controller.controllerGame.level1.players[i].playerTechs.Count; j++)
                        {
                            // While T2 is unresearched, the grey cover and both unlock buttons
                            // show. The progress bar and cover appear only while it is being
                            // researched.
                            if (controller.controllerGame.level1.players[i].playerTechs[j].name == "T2")
                            {
                                if (!controller.controllerGame.level1.players[i].playerTechs[j].isResearched)
                                {
                                    unlockTier2Button.visible = true;
                                    unlockTier2ButtonReal.visible = true;
                                    tier2PanelCover.visible = true;

                                    if (controller.controllerGame.level1.players[i].playerTechs[j].isResearching)
                                    {
                                        // The fraction of T2 research done. For example,
                                        // currentTime 15 of researchTime 60 gives 0.25.
                                        tier2MiddleProgressBar.percentDone = (controller.controllerGame.level1.players[i].playerTechs[j].currentTime) / (controller.controllerGame.level1.players[i].playerTechs[j].researchTime);
                                        tier2MiddleProgressBar.visible = true;
                                        unlockTier2ButtonCover.visible = true;
                                    }
                                    else
                                    {
                                        tier2MiddleProgressBar.percentDone = 0;
                                        tier2MiddleProgressBar.visible = false;
                                        unlockTier2ButtonCover.visible = false;
                                    }
                                }
                                else
                                {
                                    // Once T2 is researched, the cover and unlock controls
                                    // disappear and the tier's tech buttons become reachable.
                                    tier2PanelCover.visible = false;
                                    unlockTier2Button.visible = false;
                                    unlockTier2ButtonReal.visible = false;
                                    tier2MiddleProgressBar.percentDone = 0;
                                    tier2MiddleProgressBar.visible = false;
                                    unlockTier2ButtonCover.visible = false;
                                }
                            }
                            else if (controller.controllerGame.level1.players[i].playerTechs[j].name == "T3")
                            {
                                // T3 follows the same rules as T2, using its own unlock widgets.
                                if (!controller.controllerGame.level1.players[i].playerTechs[j].isResearched)
                                {
                                    unlockTier3Button.visible = true;
                                    unlockTier3ButtonReal.visible = true;
                                    tier3PanelCover.visible = true;

                                    if (controller.controllerGame.level1.players[i].playerTechs[j].isResearching)
                                    {
                                        tier3MiddleProgressBar.percentDone = (controller.controllerGame.level1.players[i].playerTechs[j].currentTime) / (controller.controllerGame.level1.players[i].playerTechs[j].researchTime);
                                        tier3MiddleProgressBar.visible = true;
                                        unlockTier3ButtonCover.visible = true;
                                    }
                                    else
                                    {
                                        tier3MiddleProgressBar.percentDone = 0;
                                        tier3MiddleProgressBar.visible = false;
                                        unlockTier3ButtonCover.visible = false;
                                    }
                                }
                                else
                                {
                                    tier3PanelCover.visible = false;
                                    unlockTier3Button.visible = false;
                                    unlockTier3ButtonReal.visible = false;
                                    tier3MiddleProgressBar.percentDone = 0;
                                    tier3MiddleProgressBar.visible = false;
                                    unlockTier3ButtonCover.visible = false;
                                }
                            }
                            else if (controller.controllerGame.level1.players[i].playerTechs[j].name == "T4")
                            {
                                // T4 follows the same rules as T2, using its own unlock widgets.
                                if (!controller.controllerGame.level1.players[i].playerTechs[j].isResearched)
                                {
                                    unlockTier4Button.visible = true;
                                    unlockTier4ButtonReal.visible = true;
                                    tier4PanelCover.visible = true;

                                    if (controller.controllerGame.level1.players[i].playerTechs[j].isResearching)
                                    {
                                        tier4MiddleProgressBar.percentDone = (controller.controllerGame.level1.players[i].playerTechs[j].currentTime) / (controller.controllerGame.level1.players[i].playerTechs[j].researchTime);
                                        tier4MiddleProgressBar.visible = true;
                                        unlockTier4ButtonCover.visible = true;
                                    }
                                    else
                                    {
                                        tier4MiddleProgressBar.percentDone = 0;
                                        tier4MiddleProgressBar.visible = false;
                                        unlockTier4ButtonCover.visible = false;
                                    }
                                }
                                else
                                {
                                    tier4PanelCover.visible = false;
                                    unlockTier4Button.visible = false;
                                    unlockTier4ButtonReal.visible = false;
                                    tier4MiddleProgressBar.percentDone = 0;
                                    tier4MiddleProgressBar.visible = false;
                                    unlockTier4ButtonCover.visible = false;
                                }
                            }
                            else
                            {
                                // Any other tech name is matched against every tech button in all
                                // tiers by objectDataType. The k bound on techRealButtonList holds
                                // because both lists are filled in the same calls.
                                for (int k = 0; k < techButtonList.Count; k++)
                                {
                                    if (controller.controllerGame.level1.players[i].playerTechs[j].name == techButtonList[k].objectDataType && k < techRealButtonList.Count)
                                    {
                                        // While any clickable unlock button is highlighted, every
                                        // matched tech button loses both clicks and mouse-over.
                                        // The unlock buttons sit over the centre of their tier
                                        // panel, on top of tech buttons there.
                                        if (unlockTier2ButtonReal.buttonIsHighlighted || unlockTier3ButtonReal.buttonIsHighlighted || unlockTier4ButtonReal.buttonIsHighlighted)
                                        {
                                            techButtonList[k].buttonDisabled = true;
                                            techRealButtonList[k].buttonDisabled = true;
                                            techButtonList[k].mouseOverDisabled = true;
                                            techRealButtonList[k].mouseOverDisabled = true;
                                        }
                                        else
                                        {
                                            // The real button is re-enabled only for techs whose
                                            // marker is positive (on-faction after the layout
                                            // pass). The visual button below is re-enabled
                                            // regardless of faction.
                                            if (techButtonList[k].objectDataFloat > 0)
                                            {
                                                techButtonList[k].buttonDisabled = false;
                                                techRealButtonList[k].buttonDisabled = false;
                                                techButtonList[k].mouseOverDisabled = false;
                                                techRealButtonList[k].mouseOverDisabled = false;
                                            }
                                            techButtonList[k].buttonDisabled = false;
                                            techButtonList[k].mouseOverDisabled = false;
                                        }

                                        // Both layers of an unresearched tech show. The progress
                                        // bar and cover, found by name among the visual button's
                                        // children, show only while the tech is being researched.
                                        if (!controller.controllerGame.level1.players[i].playerTechs[j].isResearched)
                                        {
                                            techButtonList[k].visible = true;
                                            techRealButtonList[k].visible = true;

                                            if (controller.controllerGame.level1.players[i].playerTechs[j].isResearching)
                                            {
                                                for (int l = 0; l < techButtonList[k].interfaceObjects.Count; l++)
                                                {
                                                    if (techButtonList[k].interfaceObjects[l].name == "techMiddleProgressBar")
                                                    {
                                                        // Same ratio as the tier bars: currentTime over
                                                        // researchTime, e.g. 30 of 40 gives 0.75.
                                                        techButtonList[k].interfaceObjects[l].percentDone = (controller.controllerGame.level1.players[i].playerTechs[j].currentTime) / (controller.controllerGame.level1.players[i].playerTechs[j].researchTime);
                                                        techButtonList[k].interfaceObjects[l].visible = true;
                                                    }
                                                    if (techButtonList[k].interfaceObjects[l].name == "techUnlockButtonCover")
                                                    {
                                                        techButtonList[k].interfaceObjects[l].visible = true;
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                for (int l = 0; l < techButtonList[k].interfaceObjects.Count; l++)
                                                {
                                                    if (techButtonList[k].interfaceObjects[l].name == "techMiddleProgressBar")
                                                    {
                                                        techButtonList[k].interfaceObjects[l].percentDone = 0;
                                                        techButtonList[k].interfaceObjects[l].visible = false;
                                                    }
                                                    if (techButtonList[k].interfaceObjects[l].name == "techUnlockButtonCover")
                                                    {
                                                        techButtonList[k].interfaceObjects[l].visible = false;
                                                    }
                                                }
                                            }
                                        }
                                        else
                                        {
                                            // A researched tech keeps only its visual layer,
                                            // tinted green at half alpha. The icon button is
                                            // hidden, and the progress bar is reset and hidden.
                                            techButtonList[k].objectColor = new Color(128, 255, 128);
                                            techButtonList[k].alpha = 0.5f;
                                            techRealButtonList[k].visible = false;
                                            for (int l = 0; l < techButtonList[k].interfaceObjects.Count; l++)
                                            {
                                                if (techButtonList[k].interfaceObjects[l].name == "techMiddleProgressBar")
                                                {
                                                    techButtonList[k].interfaceObjects[l].percentDone = 0;
                                                    techButtonList[k].interfaceObjects[l].visible = false;
                                                }
                                                if (techButtonList[k].interfaceObjects[l].name == "techUnlockButtonCover")
                                                {
                                                    techButtonList[k].interfaceObjects[l].visible = false;
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // Each connector pair is shown only while its tab's grid panel is visible, so it
                // joins the open tab to its panel.
                tab1ConnectPanel.visible = tier1Tab.tabPanel.visible;
                tab1ConnectPanelMid.visible = tier1Tab.tabPanel.visible;

                tab2ConnectPanel.visible = tier2Tab.tabPanel.visible;
                tab2ConnectPanelMid.visible = tier2Tab.tabPanel.visible;
                // On a still-locked tier the connector turns dark grey to match the grey wash over
                // the panel, and on an unlocked tier it is black. On a hidden tier its colour is
                // left as it was.
                if (tier2Tab.tabPanel.visible && tier2PanelCover.visible)
                {
                    tab2ConnectPanel.objectColor = new Color(32, 32, 32, 255);
                    tab2ConnectPanelMid.objectColor = new Color(32, 32, 32, 255);
                }
                else if (tier2Tab.tabPanel.visible)
                {
                    tab2ConnectPanel.objectColor = new Color(0, 0, 0, 255);
                    tab2ConnectPanelMid.objectColor = new Color(0, 0, 0, 255);
                }

                tab3ConnectPanel.visible = tier3Tab.tabPanel.visible;
                tab3ConnectPanelMid.visible = tier3Tab.tabPanel.visible;
                if (tier3Tab.tabPanel.visible && tier3PanelCover.visible)
                {
                    tab3ConnectPanel.objectColor = new Color(32, 32, 32, 255);
                    tab3ConnectPanelMid.objectColor = new Color(32, 32, 32, 255);
                }
                else if (tier3Tab.tabPanel.visible)
                {
                    tab3ConnectPanel.objectColor = new Color(0, 0, 0, 255);
                    tab3ConnectPanelMid.objectColor = new Color(0, 0, 0, 255);
                }

                tab4ConnectPanel.visible = tier4Tab.tabPanel.visible;
                tab4ConnectPanelMid.visible = tier4Tab.tabPanel.visible;
                if (tier4Tab.tabPanel.visible && tier4PanelCover.visible)
                {
                    tab4ConnectPanel.objectColor = new Color(32, 32, 32, 255);
                    tab4ConnectPanelMid.objectColor = new Color(32, 32, 32, 255);
                }
                else if (tier4Tab.tabPanel.visible)
                {
                    tab4ConnectPanel.objectColor = new Color(0, 0, 0, 255);
                    tab4ConnectPanelMid.objectColor = new Color(0, 0, 0, 255);
                }

                // The literal string "null" marks "no tech" in both values. tech is the one shown
                // in the details pane, and currentTech is the one being researched.
                string tech = "null";
                string currentTech = "null";

                // Both hold default TechData until a lookup succeeds. currentTechData2 feeds the
                // bottom strip and currentTechData the details pane.
                TechData currentTechData = new TechData();
                TechData currentTechData2 = new TechData();

                // Set when the chosen button carries a negative marker. The first flag selects the
                // "Imperial Tech" caption for a union player and the second the "Union Tech"
                // caption otherwise.
                bool currentMatchesFaction = false;
                bool currentNotMatchesFaction = false;
                // Looks for a tech or unlock button showing its down sprite in the open tier. If
                // several do, the last in the panel's children wins.
                if (tier1Tab.tabPanel.visible)
                {
                    for (int i = 0; i < tier1Tab.tabPanel.interfaceObjects.Count; i++)
                    {
                        if (tier1Tab.tabPanel.interfaceObjects[i].buttonDownSpriteVisible)
                        {
                            if (tier1Tab.tabPanel.interfaceObjects[i].name == "researchTech" || tier1Tab.tabPanel.interfaceObjects[i].name == "researchTechVisual")
                            {
                                // The name comes from objectDataType, so pointing at a tier unlock
                                // button chooses "T2", "T3" or "T4".
                                tech = tier1Tab.tabPanel.interfaceObjects[i].objectDataType;
                                currentTechData = controller.controllerGame.LookupTechInfo(tier1Tab.tabPanel.interfaceObjects[i].objectDataType, "player");

                                // A negative marker means the layout pass judged this tech
                                // off-faction for the current player.
                                if (tier1Tab.tabPanel.interfaceObjects[i].objectDataFloat < 0)
                                {
                                    if (isUnionUnlocked)
                                    {
                                        currentMatchesFaction = true;
                                    }
                                    else
                                    {
                                        currentNotMatchesFaction = true;
                                    }
                                }
                            }
                        }
                    }
                }
                // Tier 2 scan, the same as tier 1's.
                if (tier2Tab.tabPanel.visible)
                {
                    for (int i = 0; i < tier2Tab.tabPanel.interfaceObjects.Count; i++)
                    {
                        if (tier2Tab.tabPanel.interfaceObjects[i].buttonDownSpriteVisible)
                        {
                            if (tier2Tab.tabPanel.interfaceObjects[i].name == "researchTech" || tier2Tab.tabPanel.interfaceObjects[i].name == "researchTechVisual")
                            {
                                tech = tier2Tab.tabPanel.interfaceObjects[i].objectDataType;
                                currentTechData = controller.controllerGame.LookupTechInfo(tier2Tab.tabPanel.interfaceObjects[i].objectDataType, "player");

                                if (tier2Tab.tabPanel.interfaceObjects[i].objectDataFloat < 0)
                                {
                                    if (isUnionUnlocked)
                                    {
                                        currentMatchesFaction = true;
                                    }
                                    else
                                    {
                                        currentNotMatchesFaction = true;
                                    }
                                }
                            }
                        }
                    }
                }
                // Tier 3 scan, the same as tier 1's.
                if (tier3Tab.tabPanel.visible)
                {
                    for (int i = 0; i < tier3Tab.tabPanel.interfaceObjects.Count; i++)
                    {
                        if (tier3Tab.tabPanel.interfaceObjects[i].buttonDownSpriteVisible)
                        {
                            if (tier3Tab.tabPanel.interfaceObjects[i].name == "researchTech" || tier3Tab.tabPanel.interfaceObjects[i].name == "researchTechVisual")
                            {
                                tech = tier3Tab.tabPanel.interfaceObjects[i].objectDataType;
                                currentTechData = controller.controllerGame.LookupTechInfo(tier3Tab.tabPanel.interfaceObjects[i].objectDataType, "player");

                                if (tier3Tab.tabPanel.interfaceObjects[i].objectDataFloat < 0)
                                {
                                    if (isUnionUnlocked)
                                    {
                                        currentMatchesFaction = true;
                                    }
                                    else
                                    {
                                        currentNotMatchesFaction = true;
                                    }
                                }
                            }
                        }
                    }
                }
                // Tier 4 scan, the same as tier 1's. Only its unlock buttons can match.
                if (tier4Tab.tabPanel.visible)
                {
                    for (int i = 0; i < tier4Tab.tabPanel.interfaceObjects.Count; i++)
                    {
                        if (tier4Tab.tabPanel.interfaceObjects[i].buttonDownSpriteVisible)
                        {
                            if (tier4Tab.tabPanel.interfaceObjects[i].name == "researchTech" || tier4Tab.tabPanel.interfaceObjects[i].name == "researchTechVisual")
                            {
                                tech = tier4Tab.tabPanel.interfaceObjects[i].objectDataType;
                                currentTechData = controller.controllerGame.LookupTechInfo(tier4Tab.tabPanel.interfaceObjects[i].objectDataType, "player");

                                if (tier4Tab.tabPanel.interfaceObjects[i].objectDataFloat < 0)
                                {
                                    if (isUnionUnlocked)
                                    {
                                        currentMatchesFaction = true;
                                    }
                                    else
                                    {
                                        currentNotMatchesFaction = true;
                                    }
                                }
                            }
                        }
                    }
                }

                // With nothing pointed at or pressed, the details pane falls back to the tech
                // being researched, and the bottom strip is filled from the same entry. If several
                // techs are being researched, the last one found wins.
                if (tech == "null")
                {
                    for (int i = 0; i < controller.controllerGame.level1.players.Count; i++)
                    {
                        if (controller.controllerGame.level1.players[i].factionName == "player")
                        {
                            for (int j = 0; j < controller.controllerGame.level1.players[i].playerTechs.Count; j++)
                            {
                                if (controller.controllerGame.level1.players[i].playerTechs[j].isResearching)
                                {
                                    tech = controller.controllerGame.level1.players[i].playerTechs[j].name;
                                    currentTech = controller.controllerGame.level1.players[i].playerTechs[j].name;
                                    currentTechData = controller.controllerGame.LookupTechInfo(controller.controllerGame.level1.players[i].playerTechs[j].name, "player");
                                    currentTechData2 = controller.controllerGame.LookupTechInfo(controller.controllerGame.level1.players[i].playerTechs[j].name, "player");
                                }
                            }
                        }
                    }
                }

                if (tech == "null")
                {
                    for (int i = 0; i < controller.controllerGame.level1.players.Count; i++)
                    {
                        if (controller.controllerGame.level1.players[i].factionName == "player")
                        {
                            for (int j = 0; j < controller.controllerGame.level1.players[i].playerTechs.Count; j++)
                            {
                                if (controller.controllerGame.level1.players[i].playerTechs[j].isResearching)
                                {
                                    tech = controller.controllerGame.level1.players[i].playerTechs[j].name;
                                    currentTechData = controller.controllerGame.LookupTechInfo(controller.controllerGame.level1.players[i].playerTechs[j].name, "player");
                                }
                            }
                        }
                    }
                }

                // When a pointed-at tech filled the details pane, currentTech is still "null"
                // here. This scan finds the researching tech for the bottom strip independently.
                if (currentTech == "null")
                {
                    for (int i = 0; i < controller.controllerGame.level1.players.Count; i++)
                    {
                        if (controller.controllerGame.level1.players[i].factionName == "player")
                        {
                            for (int j = 0; j < controller.controllerGame.level1.players[i].playerTechs.Count; j++)
                            {
                                if (controller.controllerGame.level1.players[i].playerTechs[j].isResearching)
                                {
                                    currentTech = controller.controllerGame.level1.players[i].playerTechs[j].name;
                                    currentTechData2 = controller.controllerGame.LookupTechInfo(controller.controllerGame.level1.players[i].playerTechs[j].name, "player");
                                }
                            }
                        }
                    }
                }

                // The strip hides when nothing is being researched.
                if (currentTech == "null")
                {
                    currentTechPanel.visible = false;
                }
                else
                {
                    currentTechPanel.visible = true;
                    currentTechPanelName.objectText = currentTechData2.displayName;
                    // Progress is currentTime over researchTime, read from the TechData returned
                    // by LookupTechInfo rather than from the playerTechs entry.
                    currentTechProgress.percentDone = (currentTechData2.currentTime) / (currentTechData2.researchTime);
                }

                if (tech == "null")
                {
                    // Writing "null" into the title guarantees that the next chosen tech differs
                    // from it and triggers a full rebuild.
                    techMouseOverPanel.visible = false;
                    displayNamePanel.objectText = "null";
                }
                else
                {
                    techMouseOverPanel.visible = true;
                    // The pane is rebuilt only when the chosen tech's display name differs from
                    // the title already shown, or when the researching tech changed since the last
                    // frame. Otherwise the scroll panels keep their laid-out content.
                    if (displayNamePanel.objectText != currentTechData.displayName || lastCurrentTech != currentTech)
                    {

                        displayNamePanel.objectText = currentTechData.displayName;

                        // Clearing storagePanel's children, setting objectText, nulling
                        // originalText and setting autoFormat are done together for every scroll
                        // panel refreshed here.
                        techDescriptionPanel.storagePanel.interfaceObjects.Clear();
                        techDescriptionPanel.objectText = currentTechData.description;
                        techDescriptionPanel.originalText = null;
                        techDescriptionPanel.autoFormat = true;
                        // Buff techs, or techs that list unit types to buff, show the "Units
                        // Improved:" heading and a cyan description. Other techs hide the heading
                        // and use light grey.
                        if (currentTechData.isBuff || currentTechData.unitTypesToBuff.Count > 0)
                        {
                            techUnitTypesTitlePanel.visible = true;
                            techDescriptionPanel.textColor = new Color(127, 225, 225, 255);
                        }
                        else
                        {
                            techUnitTypesTitlePanel.visible = false;
                            techDescriptionPanel.textColor = new Color(200, 200, 200, 255);
                        }

                        techTypesDescriptionPanel.storagePanel.interfaceObjects.Clear();
                        techTypesDescriptionPanel.objectText = currentTechData.unitTypesDescription;
                        techTypesDescriptionPanel.originalText = null;
                        techTypesDescriptionPanel.autoFormat = true;

                        // Cost and time are truncated to whole numbers, e.g. 149.9 credits shows
                        // as 149 and 59.7 seconds as "59 sec".
                        techCreditsPanel.objectText = ((int)(currentTechData.initialCostCredits)).ToString();
                        techBuildTimePanel.objectText = ((int)(currentTechData.researchTime)).ToString() + " sec";

                        // The overlay is hidden first, then shown only when the selection scan
                        // flagged an off-faction tech.
                        techWrongFactionPanel.visible = false;
                        techWrongFactionPanelText.visible = false;
                        if (currentMatchesFaction)
                        {
                            techWrongFactionPanel.visible = true;
                            techWrongFactionPanelText.visible = true;
                            techWrongFactionPanelText.objectText = "Imperial\n  Tech";
                        }
                        else if (currentNotMatchesFaction)
                        {
                            techWrongFactionPanel.visible = true;
                            techWrongFactionPanelText.visible = true;
                            techWrongFactionPanelText.objectText = "Union\n Tech";
                        }

                        // checks which techs are needed vs which have already been researched.
                        string prereqs = "";
                        string prereqs2 = "";
                        // Each prerequisite found in the player's techs adds a line to both lists:
                        // its name in the grey list if researched, otherwise in the red list, with
                        // a blank line in the other. With A researched and B not, the grey list
                        // gets "A\n\n" and the red list "\nB\n". Prerequisites not in playerTechs
                        // add no line.
                        for (int i = 0; i < currentTechData.prereqs.Count; i++)
                        {
                            for (int j = 0; j < controller.controllerGame.level1.players.Count; j++)
                            {
                                if (controller.controllerGame.level1.players[j].factionName == "player")
                                {
                                    for (int k = 0; k < controller.controllerGame.level1.players[j].playerTechs.Count; k++)
                                    {
                                        if (controller.controllerGame.level1.players[j].playerTechs[k].name == currentTechData.prereqs[i])
                                        {
                                            if (controller.controllerGame.level1.players[j].playerTechs[k].isResearched)
                                            {
                                                prereqs = prereqs + controller.controllerGame.level1.players[j].playerTechs[k].displayName + "\n";
                                                prereqs2 = prereqs2 + "\n";
                                            }
                                            else
                                            {
                                                prereqs = prereqs + "\n";
                                                prereqs2 = prereqs2 + controller.controllerGame.level1.players[j].playerTechs[k].displayName + "\n";
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        // Both prerequisite panels are refreshed after the loop, with the same
                        // steps used for the description panels.
                        techPrereqPanel.storagePanel.interfaceObjects.Clear();
                        techPrereqPanel.objectText = prereqs;
                        techPrereqPanel.originalText = null;
                        techPrereqPanel.autoFormat = true;

                        techPrereqPanelRed.storagePanel.interfaceObjects.Clear();
                        techPrereqPanelRed.objectText = prereqs2;
                        techPrereqPanelRed.originalText = null;
                        techPrereqPanelRed.autoFormat = true;
                    }
                }
                // Stored every visible frame, so the next frame can tell when the researching tech
                // changes and force a rebuild.
                lastCurrentTech = currentTech;
            }
            // The base update runs on every call, including frames when this panel is hidden.
            base.Update(mX, mY, mL, mR);
        }
    }
}
