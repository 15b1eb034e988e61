/*
 * Builds the entire options menu in one pass. A full-screen root panel holds a right-hand tab
 * strip with five tab buttons: Graphics, Audio, Gameplay, Key Bindings and Credits. Their five tab
 * pages sit beside the strip, and the menu's own background cover, title and Apply/Back buttons
 * are added after them. Each control is created, initialised with its offset and size relative to
 * the parent object passed to Init, styled, and then appended to a container's interfaceObjects
 * list. The checkboxes, sliders and most dropdowns take their starting state from
 * controller.controllerGame.gameSettings. Controls that other members need later are kept in
 * fields. Every dropdown gets a black background button plus one button per option, each added to
 * both its dropDownButtons and interfaceObjects, and the dropdown then joins both dropDownList and
 * interfaceObjects of a panel. Each page is tied to its tab button through tabPanel, and the
 * strip's tabButtons list is filled only once every page exists.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public partial class InterfaceOptionsMenu : InterfaceObject
    {
        /// <summary>
        /// Takes the screen size Sw × Sh and this menu's own rectangle as fractions of the screen.
        /// Every child built below receives the same content manager, graphics device and screen
        /// size. Its placement is given relative to whichever object is passed as the
        /// second-to-last Init argument, so the parent chosen for each Init decides the coordinate
        /// space of the four doubles before it.
        /// </summary>
        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            // i is the one loop index shared by every backPanel search and by the game-speed
            // snapping loop. Each loop starts it again at 0, so no loop depends on the value an
            // earlier loop left behind.
            int i;

            // The base Init runs first with the arguments unchanged. The menu itself is therefore
            // set up before any child refers to it through this, and before the controller field
            // is read for saved settings further down.
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);

            // Root panel covering the whole menu area. Every tab panel is parented to it, so all
            // tabs share one coordinate space.
            InterfacePanel buildingCommandPanel = new InterfacePanel();
            // Offset 0,0 and size 1,1 against this give the root the menu's whole rectangle. It is
            // appended to the menu's interfaceObjects only near the end of Init, after everything
            // under it has been built and attached.
            buildingCommandPanel.Init(currentInterfaceName, "buildingCommands", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\BlankPanel", this, currentController);
            // The root is made visible here, while each tab page created under it is set hidden
            // right after its Init.
            buildingCommandPanel.visible = true;

                // The tab strip holds the five tab buttons, the translucent bars behind four of
                // them, and all five tab pages, all in one interfaceObjects list. Its tabButtons
                // list is filled separately at the very end.
                InterfaceTabPanel commandScreenPanel = new InterfaceTabPanel();
                // usesBorders and borderPercentOfSW are assigned before Init. Every bordered
                // panel, scroll panel and slider in this method keeps that same order.
                commandScreenPanel.usesBorders = true;
                commandScreenPanel.borderPercentOfSW = 0.005f;
                // Tab strip on the right edge. Offsets and sizes are fractions of the parent, so
                // 0.872 + 0.113 puts the strip's right edge at 0.985 of the screen.
                commandScreenPanel.Init(currentInterfaceName, "buildingData", content, GraphicsDevice, Sw, Sh, 0.872, 0.13, 0.113, 0.7426, "MM\\MenuPanel3", buildingCommandPanel, currentController);
                // The strip is shown from the start. The pages stored in its list are each set
                // hidden, so only the strip and its buttons begin visible.
                commandScreenPanel.visible = true;

                    // Backing bar for the graphics tab. The tab buttons step down the strip at
                    // 0.040, 0.1985, 0.358 and 0.5175, roughly 0.16 apart and each 0.125 tall.
                    // That leaves a gap of about 0.034 between neighbouring tabs, for example
                    // 0.1985 − (0.040 + 0.125) = 0.0335.
                    InterfacePanel commandTabPanelTier2 = new InterfacePanel();
                    // An offset of 0.110 with a width of 0.780 centres the bar across the strip,
                    // because 0.110 + 0.780 / 2 = 0.5. The height of 0.125 matches the button
                    // built next on the same rectangle.
                    commandTabPanelTier2.Init(currentInterfaceName, "tier2Tab", content, GraphicsDevice, Sw, Sh, 0.110, 0.040, 0.780, 0.125, "MM\\WhiteBar", commandScreenPanel, currentController);
                    // The translucent bar sits behind the graphics tab button at the same
                    // rectangle, so it shows through the button texture.
                    commandTabPanelTier2.objectColor = new Color(50, 0, 00, 50);
                    // The bar is added to the strip's list before its button, so in
                    // interfaceObjects the bar comes first and the button second for the same
                    // rectangle.
                    commandScreenPanel.interfaceObjects.Add(commandTabPanelTier2);

                    // Button for the graphics tab. Its page is attached through tabPanel only
                    // after commandTabPanel and all three of its columns have been built and
                    // added.
                    InterfaceTabButton optionMenuButton = new InterfaceTabButton();
                    // The button uses exactly the rectangle of the bar above, 0.110, 0.040, 0.780,
                    // 0.125, with the up texture passed to Init.
                    optionMenuButton.Init(currentInterfaceName, "tier1Tab", content, GraphicsDevice, Sw, Sh, 0.110, 0.040, 0.780, 0.125, "MM\\BlankButtonUp", commandScreenPanel, currentController);
                    // InitButton always follows Init and names the pressed-state texture. Every
                    // button, tab button, checkbox and dropdown option in this method pairs an up
                    // texture with a down texture this way.
                    optionMenuButton.InitButton("MM\\BlankButtonDown", content);
                    // parentPanel is set to the strip, the same object passed as the Init parent.
                    // The other tab buttons repeat this pairing.
                    optionMenuButton.parentPanel = commandScreenPanel;
                    optionMenuButton.visible = true;
                    // The graphics tab is the only tab button created already pressed.
                    optionMenuButton.buttonDown = true;

                    // The newline splits the label over two lines. A leading space on the second
                    // line shifts that line relative to the first within the centred text.
                    optionMenuButton.objectText = "Graphics\n Options";
                    optionMenuButton.hasText = true;
                    // The *= form scales whatever font size Init left on the object, so this label
                    // is 15% above that default. The tooltip bodies further down assign a size
                    // outright with =, which ignores the default.
                    optionMenuButton.fontSize *= 1.15f;
                    optionMenuButton.fullscreen = false;
                    optionMenuButton.textCentered = true;
                    optionMenuButton.textCenteredVert = true;
                    // Tab labels use this pale gold (237, 217, 127). Option titles use the
                    // stronger gold (220, 180, 0) and dropdown option rows use grey (175, 175,
                    // 175).
                    optionMenuButton.textColor = new Color(237, 217, 127, 255);
                    // The button follows its backing bar into the strip's list, keeping the
                    // bar-then-button order used for the audio, gameplay and key-binding tabs too.
                    commandScreenPanel.interfaceObjects.Add(optionMenuButton);
                    


                    // The graphics page. Its Init parent is the root panel, not the strip, so its
                    // rectangle is measured on the whole menu area even though the page is stored
                    // in the strip's list. The audio, gameplay, key-binding and credits pages are
                    // set up the same way.
                    InterfacePanel commandTabPanel = new InterfacePanel();
                    commandTabPanel.usesBorders = true;
                    commandTabPanel.borderPercentOfSW = 0.005f;
                    // The page's right edge is 0.0335 + 0.794 = 0.8275, which stops short of the
                    // strip at 0.872. Its bottom is 0.105 + 0.790 = 0.895, which leaves room for
                    // the Apply and Back row starting at 0.9275. It shares the name
                    // "buildingCommands" with the root and with three other pages.
                    commandTabPanel.Init(currentInterfaceName, "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0335, 0.105, 0.794, 0.790, "MM\\MenuPanel3", buildingCommandPanel, currentController);
                    // Each tab panel starts hidden and is linked to its tab button through
                    // tabPanel further down.
                    commandTabPanel.visible = false;

                        // Left column of the graphics page, holding resolution, display mode,
                        // graphics preset and two checkboxes. As an InterfaceDropDownPanel it has
                        // a dropDownList, which each dropdown in this column is added to.
                        InterfaceDropDownPanel leftOptionsPanel = new InterfaceDropDownPanel();
                        leftOptionsPanel.usesBorders = true;
                        leftOptionsPanel.borderPercentOfSW = 0.005f;
                        // The column spans 0.025 to 0.275 of the page's width and 0.05 to 0.95 of
                        // its height. That gives margins of 0.025 at the sides and 0.05 above and
                        // below.
                        leftOptionsPanel.Init(currentInterfaceName, "leftPanel", content, GraphicsDevice, Sw, Sh, 0.025, 0.05, 0.25, 0.9, "MM\\MenuPanel3", commandTabPanel, currentController);

                            // VSYNC
                            InterfacePanel vSyncTitlePanel = new InterfacePanel();
                            // Title rows take the left 0.7 of the column, and the checkbox sits to
                            // their right. The box is centred vertically on its title: title 0.865
                            // + 0.1 / 2 = 0.915, and box 0.880 + 0.072 / 2 = 0.916.
                            vSyncTitlePanel.Init(currentInterfaceName, "vSyncTitle", content, GraphicsDevice, Sw, Sh, 0.025, 0.865, 0.700, 0.1, "MM\\BlankPanel", leftOptionsPanel, currentController);
                            vSyncTitlePanel.objectText = "VSync";
                            vSyncTitlePanel.hasText = true;
                            vSyncTitlePanel.fullscreen = false;
                            vSyncTitlePanel.textCentered = true;
                            vSyncTitlePanel.textCenteredVert = true;
                            // Option titles in this column share this gold colour. The checkbox
                            // titles use a 1.2× font, and the section titles further down use
                            // 1.35×.
                            vSyncTitlePanel.textColor = new Color(220, 180, 0, 255);
                            vSyncTitlePanel.fontSize *= 1.2f;
                            // The title goes into the column's list ahead of the checkbox's
                            // tooltip and the checkbox itself.
                            leftOptionsPanel.interfaceObjects.Add(vSyncTitlePanel);

                            // The checkbox is held in the vSyncBox field, so other members of the
                            // class can read its state after Init.
                            vSyncBox = new InterfaceToggleButton();
                            // x 0.766 + 0.135 = 0.901 keeps the box inside the column with about
                            // 0.1 to spare on the right. Its height of 0.072 is what centres it on
                            // the 0.1-tall title.
                            vSyncBox.Init(currentInterfaceName, "vSyncBox", content, GraphicsDevice, Sw, Sh, 0.766, 0.880, 0.135, 0.072, "MM\\CheckButtonUp", leftOptionsPanel, currentController);
                            // The checkbox gets an up texture and a down texture like any button.
                            // Its initial down state is assigned from the settings a few steps
                            // later.
                            vSyncBox.InitButton("MM\\CheckButtonDown", content);

                            // Each checkbox keeps its hover tooltip in its own mouseOverInfo field
                            // and also adds it to the column's list. Measured against the box, the
                            // tooltip's left edge is 0.766 − 5.5 × 0.135 = 0.0235 and its width is
                            // 7 × 0.135 = 0.945 of the column. Its top is one box height below the
                            // box's top, at 0.880 + 0.072 = 0.952.
                            vSyncBox.mouseOverInfo = new InterfaceUnitInfoPanel();
                            // Tooltip offsets are relative to the small checkbox. A width of 7 and
                            // an x offset of -5.5 make the tooltip much wider than the box and
                            // push it left.
                            vSyncBox.mouseOverInfo.Init("Game", "asteroidsViewSliderMouseOver", content, GraphicsDevice, Sw, Sh, -5.5, 1, 7, 2.00, "MM\\MenuPanel3Dark", vSyncBox, currentController);
                            // The tooltip container starts hidden, and so does the text panel
                            // placed inside it next.
                            vSyncBox.mouseOverInfo.visible = false;

                            // The text panel fills its tooltip with 0, 0, 1, 1. Like every tooltip
                            // in this menu, it passes "Game" as the interface name instead of
                            // currentInterfaceName.
                            InterfaceInfoPanel vSyncBuilTime = new InterfaceInfoPanel();
                            vSyncBuilTime.Init("Game", "asteroidsViewSliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel3Dark", vSyncBox.mouseOverInfo, currentController);
                            vSyncBuilTime.visible = false;
                            vSyncBuilTime.hasText = true;
                            // The leading newline and spaces set the first line of text down and
                            // in from the tooltip's edge. The later newline breaks the sentence
                            // over two lines.
                            vSyncBuilTime.objectText = "\n   Synchronize with monitor \n   refresh rate.";
                            // fontSize is set absolutely to 0.9 here, not scaled. fontType picks a
                            // font by number, and every tooltip body in the graphics and gameplay
                            // tabs uses type 2.
                            vSyncBuilTime.fontSize = 0.9f;
                            vSyncBuilTime.fontType = 2;
                            // The text panel goes into the tooltip's own list. The tooltip itself
                            // is added to the column two statements later.
                            vSyncBox.mouseOverInfo.interfaceObjects.Add(vSyncBuilTime);

                            // The checkbox state is read from the saved settings. Nothing here
                            // writes it back.
                            vSyncBox.buttonDown = controller.controllerGame.gameSettings.vSync;
                            // The tooltip is added to the panel's list ahead of the checkbox it
                            // belongs to.
                            leftOptionsPanel.interfaceObjects.Add(vSyncBox.mouseOverInfo);
                            // With the tooltip placed ahead of its box, each checkbox row appears
                            // in the column's list as title, then tooltip, then box.
                            leftOptionsPanel.interfaceObjects.Add(vSyncBox);

                            // The second checkbox row sits 0.11 above the VSync row (0.865 −
                            // 0.755) and repeats its layout exactly. The box is again centred on
                            // the title: 0.755 + 0.05 = 0.805 and 0.770 + 0.036 = 0.806.
                            InterfacePanel constrainMouseTitlePanel = new InterfacePanel();
                            constrainMouseTitlePanel.Init(currentInterfaceName, "constrainMouseTitle", content, GraphicsDevice, Sw, Sh, 0.025, 0.755, 0.700, 0.1, "MM\\BlankPanel", leftOptionsPanel, currentController);
                            // The two-line label fits in the same 0.1-tall title row used by the
                            // one-line VSync title.
                            constrainMouseTitlePanel.objectText = "Constrain Mouse\nto Game Window";
                            constrainMouseTitlePanel.hasText = true;
                            constrainMouseTitlePanel.fullscreen = false;
                            constrainMouseTitlePanel.textCentered = true;
                            constrainMouseTitlePanel.textCenteredVert = true;
                            constrainMouseTitlePanel.textColor = new Color(220, 180, 0, 255);
                            constrainMouseTitlePanel.fontSize *= 1.2f;
                            leftOptionsPanel.interfaceObjects.Add(constrainMouseTitlePanel);

                            // Held in the constrainMouseBox field, like vSyncBox, so later code
                            // can read whether it is pressed.
                            constrainMouseBox = new InterfaceToggleButton();
                            // Same x, width and height as the VSync box, moved 0.11 up to 0.770.
                            constrainMouseBox.Init(currentInterfaceName, "constrainMouseBox", content, GraphicsDevice, Sw, Sh, 0.766, 0.770, 0.135, 0.072, "MM\\CheckButtonUp", leftOptionsPanel, currentController);
                            constrainMouseBox.InitButton("MM\\CheckButtonDown", content);

                            // The tooltip geometry is the same as for VSync. The left edge is
                            // 0.0235 and the width 0.945 of the column, and its top starts at
                            // 0.770 + 0.072 = 0.842.
                            constrainMouseBox.mouseOverInfo = new InterfaceUnitInfoPanel();
                            constrainMouseBox.mouseOverInfo.Init("Game", "asteroidsViewSliderMouseOver", content, GraphicsDevice, Sw, Sh, -5.5, 1, 7, 2.00, "MM\\MenuPanel3Dark", constrainMouseBox, currentController);
                            constrainMouseBox.mouseOverInfo.visible = false;

                            InterfaceInfoPanel constrainMouseBuilTime = new InterfaceInfoPanel();
                            constrainMouseBuilTime.Init("Game", "asteroidsViewSliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel3Dark", constrainMouseBox.mouseOverInfo, currentController);
                            constrainMouseBuilTime.visible = false;
                            constrainMouseBuilTime.hasText = true;
                            // Three lines of text after the leading newline, in the same
                            // 2.00-box-height tooltip as the two-line VSync text.
                            constrainMouseBuilTime.objectText = "\n   Recommended when running in \n   windowed mode or while \n   multiple monitors are active.";
                            constrainMouseBuilTime.fontSize = 0.9f;
                            constrainMouseBuilTime.fontType = 2;
                            constrainMouseBox.mouseOverInfo.interfaceObjects.Add(constrainMouseBuilTime);

                            // A true constrainMouse setting starts the box pressed and false
                            // leaves it released. The value is copied once here; the box does not
                            // track later changes to the setting.
                            constrainMouseBox.buttonDown = controller.controllerGame.gameSettings.constrainMouse;
                            // Tooltip before box again, keeping the title, tooltip, box order of
                            // the VSync row.
                            leftOptionsPanel.interfaceObjects.Add(constrainMouseBox.mouseOverInfo);
                            leftOptionsPanel.interfaceObjects.Add(constrainMouseBox);

                            // Graphics preset block. The single local overallPresetDropDownButton
                            // is reused for every entry: after each button is added to both lists,
                            // the variable is pointed at a newly created button.
                            InterfaceDropDown overallPresetDropDown = new InterfaceDropDown();
                            InterfaceDropDownButton overallPresetDropDownButton = new InterfaceDropDownButton();
                            // Only this second instance is used. The one created two lines above
                            // is replaced straight away.
                            overallPresetDropDown = new InterfaceDropDown();
                            // 0.05 + 0.9 = 0.95 spans the column with 0.05 margins on both sides.
                            // The closed dropdown ends at 0.56 + 0.125 = 0.685, which is exactly
                            // the offset its list starts from.
                            overallPresetDropDown.Init(currentInterfaceName, "overallDropDown", content, GraphicsDevice, Sw, Sh, 0.05, 0.56, 0.900, 0.125, "MM\\BlankWideButtonUp", leftOptionsPanel, currentController);
                            // InitDropDown supplies the pressed texture for the dropdown face,
                            // just as InitButton does for plain buttons.
                            overallPresetDropDown.InitDropDown("MM\\BlankWideButtonDown", content);
                                // The face shows fixed text, not a value read from gameSettings.
                                // Unlike the other dropdowns in this menu, its label at Init does
                                // not reflect a saved choice.
                                overallPresetDropDown.objectText = "Graphics Preset";
                                overallPresetDropDown.hasText = true;
                                overallPresetDropDown.fullscreen = false;
                                overallPresetDropDown.textCentered = true;
                                overallPresetDropDown.textCenteredVert = true;
                                // The dropdown face text is 1.25× the default, the scale used on
                                // every dropdown face in the graphics tab.
                                overallPresetDropDown.fontSize *= 1.25f;
                                // Fresh background entry for this dropdown. Its parent for
                                // placement is the column, not the dropdown, so the list rows are
                                // positioned on the column's scale.
                                overallPresetDropDownButton = new InterfaceDropDownButton();
                                // The first entry in each dropdown's button list is a black
                                // background sized to cover all the options. Here 0.350 = 4 ×
                                // 0.0875 covers the Low, Medium, High and Extreme rows.
                                overallPresetDropDownButton.Init(currentInterfaceName, "dropBackground", content, GraphicsDevice, Sw, Sh, 0.15, 0.685, 0.700, 0.350, "MM\\blackScreen", leftOptionsPanel, currentController);
                                // Both the up and down textures of the background are the same
                                // black image.
                                overallPresetDropDownButton.InitButton("MM\\blackScreen", content);
                                // The background starts hidden, like every option row in every
                                // dropdown here.
                                overallPresetDropDownButton.visible = false;
                                // parentDropDown links each list entry, including the background,
                                // back to the dropdown it belongs to.
                                overallPresetDropDownButton.parentDropDown = overallPresetDropDown;
                                // The background is the first item added to both dropDownButtons
                                // and interfaceObjects. Index 0 of each list is therefore the
                                // background, and the options follow in the order they are listed
                                // on screen.
                                overallPresetDropDown.dropDownButtons.Add(overallPresetDropDownButton);
                                overallPresetDropDown.interfaceObjects.Add(overallPresetDropDownButton);

                                overallPresetDropDownButton = new InterfaceDropDownButton();
                                // Low is the first option. It starts at 0.685, the same offset as
                                // the background, and is 0.15 + 0.7 / 2 = 0.5 across, centred like
                                // the 0.9-wide face above it.
                                overallPresetDropDownButton.Init(currentInterfaceName, "dropButtonLow", content, GraphicsDevice, Sw, Sh, 0.15, 0.685, 0.700, 0.0875, "MM\\BlankWideButtonUp", leftOptionsPanel, currentController);
                                overallPresetDropDownButton.InitButton("MM\\BlankWideButtonDown", content);
                                overallPresetDropDownButton.visible = false;
                                overallPresetDropDownButton.objectText = "Low";
                                // Option text is grey (175, 175, 175), set for each option row
                                // separately.
                                overallPresetDropDownButton.textColor = new Color(175, 175, 175, 255);
                                overallPresetDropDownButton.hasText = true;
                                overallPresetDropDownButton.fullscreen = false;
                                overallPresetDropDownButton.textCentered = true;
                                overallPresetDropDownButton.textCenteredVert = true;
                                // Each option row is linked back to overallPresetDropDown before
                                // being added to both of its lists.
                                overallPresetDropDownButton.parentDropDown = overallPresetDropDown;
                                overallPresetDropDown.dropDownButtons.Add(overallPresetDropDownButton);
                                // After Low, dropDownButtons holds two entries: the background and
                                // Low.
                                overallPresetDropDown.interfaceObjects.Add(overallPresetDropDownButton);
                                
                                overallPresetDropDownButton = new InterfaceDropDownButton();
                                // Each option row is stacked under the previous one by one row
                                // height, 0.0875. Extreme therefore starts at 0.685 + 3 × 0.0875 =
                                // 0.9475.
                                overallPresetDropDownButton.Init(currentInterfaceName, "dropButtonMedium", content, GraphicsDevice, Sw, Sh, 0.15, 0.685 + 0.0875, 0.700, 0.0875, "MM\\BlankWideButtonUp", leftOptionsPanel, currentController);
                                overallPresetDropDownButton.InitButton("MM\\BlankWideButtonDown", content);
                                overallPresetDropDownButton.visible = false;
                                // Medium is the second of the four labels, in the same
                                // top-to-bottom order as the background rows.
                                overallPresetDropDownButton.objectText = "Medium";
                                overallPresetDropDownButton.textColor = new Color(175, 175, 175, 255);
                                overallPresetDropDownButton.hasText = true;
                                overallPresetDropDownButton.fullscreen = false;
                                overallPresetDropDownButton.textCentered = true;
                                overallPresetDropDownButton.textCenteredVert = true;
                                overallPresetDropDownButton.parentDropDown = overallPresetDropDown;
                                overallPresetDropDown.dropDownButtons.Add(overallPresetDropDownButton);
                                overallPresetDropDown.interfaceObjects.Add(overallPresetDropDownButton);

                                overallPresetDropDownButton = new InterfaceDropDownButton();
                                // High sits at 0.685 + 0.175 = 0.86, two rows down from the top of
                                // the list.
                                overallPresetDropDownButton.Init(currentInterfaceName, "dropButtonHigh", content, GraphicsDevice, Sw, Sh, 0.15, 0.685 + 0.175, 0.700, 0.0875, "MM\\BlankWideButtonUp", leftOptionsPanel, currentController);
                                overallPresetDropDownButton.InitButton("MM\\BlankWideButtonDown", content);
                                overallPresetDropDownButton.visible = false;
                                overallPresetDropDownButton.objectText = "High";
                                overallPresetDropDownButton.textColor = new Color(175, 175, 175, 255);
                                overallPresetDropDownButton.hasText = true;
                                overallPresetDropDownButton.fullscreen = false;
                                overallPresetDropDownButton.textCentered = true;
                                overallPresetDropDownButton.textCenteredVert = true;
                                overallPresetDropDownButton.parentDropDown = overallPresetDropDown;
                                overallPresetDropDown.dropDownButtons.Add(overallPresetDropDownButton);
                                overallPresetDropDown.interfaceObjects.Add(overallPresetDropDownButton);

                                overallPresetDropDownButton = new InterfaceDropDownButton();
                                // Extreme is the fourth option. With it, dropDownButtons holds
                                // five entries: the background and four options.
                                overallPresetDropDownButton.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.15, 0.685 + 0.2625, 0.700, 0.0875, "MM\\BlankWideButtonUp", leftOptionsPanel, currentController);
                                overallPresetDropDownButton.InitButton("MM\\BlankWideButtonDown", content);
                                overallPresetDropDownButton.visible = false;
                                // The option labels are Low, Medium, High and Extreme. The face
                                // itself keeps showing "Graphics Preset" as set above.
                                overallPresetDropDownButton.objectText = "Extreme";
                                overallPresetDropDownButton.textColor = new Color(175, 175, 175, 255);
                                overallPresetDropDownButton.hasText = true;
                                overallPresetDropDownButton.fullscreen = false;
                                overallPresetDropDownButton.textCentered = true;
                                overallPresetDropDownButton.textCenteredVert = true;
                                overallPresetDropDownButton.parentDropDown = overallPresetDropDown;
                                overallPresetDropDown.dropDownButtons.Add(overallPresetDropDownButton);
                                // The last option goes into interfaceObjects, so the dropdown's
                                // own list ends with the Extreme row.
                                overallPresetDropDown.interfaceObjects.Add(overallPresetDropDownButton);
                            // The dropdown goes in both dropDownList and interfaceObjects of its
                            // panel, the same pattern used for every dropdown in this menu.
                            leftOptionsPanel.dropDownList.Add(overallPresetDropDown);
                            // The preset is the first dropdown registered in this column.
                            leftOptionsPanel.interfaceObjects.Add(overallPresetDropDown);
                            // A field keeps a reference to the preset dropdown so other members of
                            // the class can reach it after Init.
                            thisGraphicsOverallDropDown = overallPresetDropDown;


                        // leftOptionsPanel is already in commandTabPanel's list at this point. The
                        // list holds a reference to the same panel object, so controls added to
                        // leftOptionsPanel after this still end up inside what that list reaches.
                        commandTabPanel.interfaceObjects.Add(leftOptionsPanel);

                        // The Display Mode title is 0.1 tall and sits directly on top of its
                        // dropdown: 0.25 + 0.1 = 0.35.
                        InterfacePanel displayTitlePanel = new InterfacePanel();
                        // At 0.05 and 0.9 wide, the title matches the width of the dropdowns under
                        // it.
                        displayTitlePanel.Init(currentInterfaceName, "displayModeTitle", content, GraphicsDevice, Sw, Sh, 0.050, 0.25, 0.900, 0.100, "MM\\BlankPanel", leftOptionsPanel, currentController);
                        displayTitlePanel.objectText = "Display Mode";
                        displayTitlePanel.hasText = true;
                        displayTitlePanel.fullscreen = false;
                        displayTitlePanel.textCentered = true;
                        displayTitlePanel.textCenteredVert = true;
                        // 1.35× is larger than the 1.2× checkbox titles, the same scale the
                        // Resolution title uses.
                        displayTitlePanel.fontSize *= 1.35f;
                        displayTitlePanel.textColor = new Color(220, 180, 0, 255);
                        // The title joins the column's list after the preset dropdown, following
                        // build order rather than screen position.
                        leftOptionsPanel.interfaceObjects.Add(displayTitlePanel);

                        // This dropdown is not stored in a field. After Init it can be reached
                        // through thisGraphicsResPanel, which refers to this same column, via its
                        // dropDownList and interfaceObjects.
                        InterfaceDropDown displayTypeDropDown = new InterfaceDropDown();
                        displayTypeDropDown = new InterfaceDropDown();
                        // The face runs from 0.35 to 0.475, and the list below it starts at 0.475.
                        // Its 0.9 width matches the preset dropdown.
                        displayTypeDropDown.Init(currentInterfaceName, "windowedDropDown", content, GraphicsDevice, Sw, Sh, 0.05, 0.35, 0.900, 0.125, "MM\\BlankWideButtonUp", leftOptionsPanel, currentController);
                        // The face's pressed texture is the wide down texture, matching the wide
                        // up texture given to Init.
                        displayTypeDropDown.InitDropDown("MM\\BlankWideButtonDown", content);
                            // When the saved settings are neither fullscreen nor windowed, the
                            // label falls back to "Borderless Window".
                            if (controller.controllerGame.gameSettings.fullscreen)
                            {
                                // Shown whenever fullscreen is true, whatever windowed holds,
                                // because fullscreen is tested first. Settings with both true
                                // therefore read as Fullscreen.
                                displayTypeDropDown.objectText = "Fullscreen";
                            }
                            else if (controller.controllerGame.gameSettings.windowed)
                            {
                                // Reached only when fullscreen is false and windowed is true.
                                displayTypeDropDown.objectText = "Windowed";
                            }
                            else
                            {
                                // Reached when fullscreen and windowed are both false.
                                displayTypeDropDown.objectText = "Borderless Window";
                            }
                            // Same text settings and 1.25× face font as the preset dropdown.
                            displayTypeDropDown.hasText = true;
                            displayTypeDropDown.fullscreen = false;
                            displayTypeDropDown.textCentered = true;
                            displayTypeDropDown.textCenteredVert = true;
                            displayTypeDropDown.fontSize *= 1.25f;


                            InterfaceDropDownButton displayTypeDropDownButton = new InterfaceDropDownButton();
                            displayTypeDropDownButton = new InterfaceDropDownButton();
                            // Background height 0.300 covers three rows of 0.100, for Fullscreen,
                            // Windowed and Borderless Window.
                            displayTypeDropDownButton.Init(currentInterfaceName, "dropBackground", content, GraphicsDevice, Sw, Sh, 0.15, 0.475, 0.700, 0.300, "MM\\blackScreen", leftOptionsPanel, currentController);
                            // Black texture for both states again, as on the preset background.
                            displayTypeDropDownButton.InitButton("MM\\blackScreen", content);
                            displayTypeDropDownButton.visible = false;
                            displayTypeDropDownButton.parentDropDown = displayTypeDropDown;
                            displayTypeDropDown.dropDownButtons.Add(displayTypeDropDownButton);
                            displayTypeDropDown.interfaceObjects.Add(displayTypeDropDownButton);

                            displayTypeDropDownButton = new InterfaceDropDownButton();
                            // The options are one 0.1 row apart at 0.475, 0.575 and 0.675. The
                            // last ends at 0.775, matching the background's 0.475 + 0.300.
                            displayTypeDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.15, 0.475, 0.700, 0.100, "MM\\BlankWideButtonUp", leftOptionsPanel, currentController);
                            displayTypeDropDownButton.InitButton("MM\\BlankWideButtonDown", content);
                            displayTypeDropDownButton.visible = false;
                            // The three option labels use exactly the strings the face can show at
                            // Init, so the face and the list spell each mode the same way.
                            displayTypeDropDownButton.objectText = "Fullscreen";
                            displayTypeDropDownButton.textColor = new Color(175, 175, 175, 255);
                            displayTypeDropDownButton.hasText = true;
                            displayTypeDropDownButton.fullscreen = false;
                            displayTypeDropDownButton.textCentered = true;
                            displayTypeDropDownButton.textCenteredVert = true;
                            displayTypeDropDownButton.parentDropDown = displayTypeDropDown;
                            displayTypeDropDown.dropDownButtons.Add(displayTypeDropDownButton);
                            displayTypeDropDown.interfaceObjects.Add(displayTypeDropDownButton);

                            displayTypeDropDownButton = new InterfaceDropDownButton();
                            // Windowed is the second row at 0.575. It uses the same
                            // "dropButtonClosed" name as the other display-mode rows.
                            displayTypeDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.15, 0.575, 0.700, 0.100, "MM\\BlankWideButtonUp", leftOptionsPanel, currentController);
                            displayTypeDropDownButton.InitButton("MM\\BlankWideButtonDown", content);
                            displayTypeDropDownButton.visible = false;
                            displayTypeDropDownButton.objectText = "Windowed";
                            displayTypeDropDownButton.textColor = new Color(175, 175, 175, 255);
                            displayTypeDropDownButton.hasText = true;
                            displayTypeDropDownButton.fullscreen = false;
                            displayTypeDropDownButton.textCentered = true;
                            displayTypeDropDownButton.textCenteredVert = true;
                            displayTypeDropDownButton.parentDropDown = displayTypeDropDown;
                            displayTypeDropDown.dropDownButtons.Add(displayTypeDropDownButton);
                            displayTypeDropDown.interfaceObjects.Add(displayTypeDropDownButton);

                            displayTypeDropDownButton = new InterfaceDropDownButton();
                            // Borderless Window is the third row at 0.675, and the longest label
                            // in this list.
                            displayTypeDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.15, 0.675, 0.700, 0.100, "MM\\BlankWideButtonUp", leftOptionsPanel, currentController);
                            displayTypeDropDownButton.InitButton("MM\\BlankWideButtonDown", content);
                            displayTypeDropDownButton.visible = false;
                            displayTypeDropDownButton.objectText = "Borderless Window";
                            displayTypeDropDownButton.textColor = new Color(175, 175, 175, 255);
                            displayTypeDropDownButton.hasText = true;
                            displayTypeDropDownButton.fullscreen = false;
                            displayTypeDropDownButton.textCentered = true;
                            displayTypeDropDownButton.textCenteredVert = true;
                            displayTypeDropDownButton.parentDropDown = displayTypeDropDown;
                            displayTypeDropDown.dropDownButtons.Add(displayTypeDropDownButton);
                            // With the third option added, this dropdown's list holds four
                            // entries: the background and three modes.
                            displayTypeDropDown.interfaceObjects.Add(displayTypeDropDownButton);

                            // After this, the column's dropDownList holds the preset, then display
                            // mode.
                            leftOptionsPanel.dropDownList.Add(displayTypeDropDown);
                            leftOptionsPanel.interfaceObjects.Add(displayTypeDropDown);

                        // The resolution dropdown is not stored in a field either. It sits near
                        // the top of the column, from 0.125 to 0.25.
                        InterfaceDropDown resolutionTypeDropDown = new InterfaceDropDown();
                        resolutionTypeDropDown = new InterfaceDropDown();
                        // Directly under the Resolution title, which ends at 0.125. Like the other
                        // two dropdowns here, it is 0.9 wide.
                        resolutionTypeDropDown.Init(currentInterfaceName, "resDropDown", content, GraphicsDevice, Sw, Sh, 0.05, 0.125, 0.900, 0.125, "MM\\BlankWideButtonUp", leftOptionsPanel, currentController);
                        resolutionTypeDropDown.InitDropDown("MM\\BlankWideButtonDown", content);
                        // The closed dropdown shows the saved resolution, e.g. 1600 and 900 give
                        // "1600 x 900".
                        resolutionTypeDropDown.objectText = controller.controllerGame.gameSettings.screenWidth.ToString() + " x " + controller.controllerGame.gameSettings.screenHeight.ToString();
                        // The face shows saved width and height joined by " x ", built from two
                        // integers converted with ToString.
                        resolutionTypeDropDown.hasText = true;
                        resolutionTypeDropDown.fullscreen = false;
                        resolutionTypeDropDown.textCentered = true;
                        resolutionTypeDropDown.textCenteredVert = true;
                        // Same 1.25× face font as the other two dropdowns in this column.
                        resolutionTypeDropDown.fontSize *= 1.25f;


                        InterfaceDropDownButton resolutionTypeDropDownButton = new InterfaceDropDownButton();
                        resolutionTypeDropDownButton = new InterfaceDropDownButton();
                        // Background height 0.500 covers the five rows below it, each 0.100 high,
                        // from "Monitor Resolution" to "Custom".
                        resolutionTypeDropDownButton.Init(currentInterfaceName, "dropBackground", content, GraphicsDevice, Sw, Sh, 0.15, 0.25, 0.700, 0.500, "MM\\blackScreen", leftOptionsPanel, currentController);
                        // Black for both states, as for the other dropdown backgrounds.
                        resolutionTypeDropDownButton.InitButton("MM\\blackScreen", content);
                        resolutionTypeDropDownButton.visible = false;
                        resolutionTypeDropDownButton.parentDropDown = resolutionTypeDropDown;
                        resolutionTypeDropDown.dropDownButtons.Add(resolutionTypeDropDownButton);
                        resolutionTypeDropDown.interfaceObjects.Add(resolutionTypeDropDownButton);

                        resolutionTypeDropDownButton = new InterfaceDropDownButton();
                        // Monitor Resolution is the top row at 0.25, level with the background's
                        // top. The fixed sizes follow at 0.35, 0.45 and 0.55, and Custom closes
                        // the list at 0.65 to 0.75.
                        resolutionTypeDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.15, 0.25, 0.700, 0.100, "MM\\BlankWideButtonUp", leftOptionsPanel, currentController);
                        resolutionTypeDropDownButton.InitButton("MM\\BlankWideButtonDown", content);
                        resolutionTypeDropDownButton.visible = false;
                        // This label is a phrase, not a "W x H" pair. It is the one option in this
                        // list whose text never matches what the face builds from saved settings.
                        resolutionTypeDropDownButton.objectText = "Monitor Resolution";
                        resolutionTypeDropDownButton.textColor = new Color(175, 175, 175, 255);
                        resolutionTypeDropDownButton.hasText = true;
                        resolutionTypeDropDownButton.fullscreen = false;
                        resolutionTypeDropDownButton.textCentered = true;
                        resolutionTypeDropDownButton.textCenteredVert = true;
                        resolutionTypeDropDownButton.parentDropDown = resolutionTypeDropDown;
                        resolutionTypeDropDown.dropDownButtons.Add(resolutionTypeDropDownButton);
                        resolutionTypeDropDown.interfaceObjects.Add(resolutionTypeDropDownButton);

                        resolutionTypeDropDownButton = new InterfaceDropDownButton();
                        resolutionTypeDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.15, 0.35, 0.700, 0.100, "MM\\BlankWideButtonUp", leftOptionsPanel, currentController);
                        resolutionTypeDropDownButton.InitButton("MM\\BlankWideButtonDown", content);
                        resolutionTypeDropDownButton.visible = false;
                        // Fixed sizes use the same "W x H" spelling as the face built from
                        // screenWidth and screenHeight. For example, 1920 and 1080 give "1920 x
                        // 1080".
                        resolutionTypeDropDownButton.objectText = "1920 x 1080";
                        resolutionTypeDropDownButton.textColor = new Color(175, 175, 175, 255);
                        resolutionTypeDropDownButton.hasText = true;
                        resolutionTypeDropDownButton.fullscreen = false;
                        resolutionTypeDropDownButton.textCentered = true;
                        resolutionTypeDropDownButton.textCenteredVert = true;
                        resolutionTypeDropDownButton.parentDropDown = resolutionTypeDropDown;
                        resolutionTypeDropDown.dropDownButtons.Add(resolutionTypeDropDownButton);
                        resolutionTypeDropDown.interfaceObjects.Add(resolutionTypeDropDownButton);
                        
                        resolutionTypeDropDownButton = new InterfaceDropDownButton();
                        // Third row, at 0.35 + 0.1 = 0.45.
                        resolutionTypeDropDownButton.Init(currentInterfaceName, "dropButtonEasy", content, GraphicsDevice, Sw, Sh, 0.15, 0.35+0.1, 0.700, 0.100, "MM\\BlankWideButtonUp", leftOptionsPanel, currentController);
                        resolutionTypeDropDownButton.InitButton("MM\\BlankWideButtonDown", content);
                        resolutionTypeDropDownButton.visible = false;
                        // The second fixed size, one row below 1920 x 1080.
                        resolutionTypeDropDownButton.objectText = "1600 x 900";
                        resolutionTypeDropDownButton.textColor = new Color(175, 175, 175, 255);
                        resolutionTypeDropDownButton.hasText = true;
                        resolutionTypeDropDownButton.fullscreen = false;
                        resolutionTypeDropDownButton.textCentered = true;
                        resolutionTypeDropDownButton.textCenteredVert = true;
                        resolutionTypeDropDownButton.parentDropDown = resolutionTypeDropDown;
                        resolutionTypeDropDown.dropDownButtons.Add(resolutionTypeDropDownButton);
                        resolutionTypeDropDown.interfaceObjects.Add(resolutionTypeDropDownButton);

                        resolutionTypeDropDownButton = new InterfaceDropDownButton();
                        // Fourth row, at 0.35 + 0.2 = 0.55.
                        resolutionTypeDropDownButton.Init(currentInterfaceName, "dropButtonNormal", content, GraphicsDevice, Sw, Sh, 0.15, 0.35+0.2, 0.700, 0.100, "MM\\BlankWideButtonUp", leftOptionsPanel, currentController);
                        resolutionTypeDropDownButton.InitButton("MM\\BlankWideButtonDown", content);
                        resolutionTypeDropDownButton.visible = false;
                        resolutionTypeDropDownButton.objectText = "1280 x 720";
                        resolutionTypeDropDownButton.textColor = new Color(175, 175, 175, 255);
                        resolutionTypeDropDownButton.hasText = true;
                        resolutionTypeDropDownButton.fullscreen = false;
                        resolutionTypeDropDownButton.textCentered = true;
                        resolutionTypeDropDownButton.textCenteredVert = true;
                        resolutionTypeDropDownButton.parentDropDown = resolutionTypeDropDown;
                        resolutionTypeDropDown.dropDownButtons.Add(resolutionTypeDropDownButton);
                        resolutionTypeDropDown.interfaceObjects.Add(resolutionTypeDropDownButton);

                        resolutionTypeDropDownButton = new InterfaceDropDownButton();
                        // Fifth and last option row, at 0.35 + 0.3 = 0.65, ending at 0.75 with the
                        // background.
                        resolutionTypeDropDownButton.Init(currentInterfaceName, "dropButtonHard", content, GraphicsDevice, Sw, Sh, 0.15, 0.35+0.3, 0.700, 0.100, "MM\\BlankWideButtonUp", leftOptionsPanel, currentController);
                        resolutionTypeDropDownButton.InitButton("MM\\BlankWideButtonDown", content);
                        resolutionTypeDropDownButton.visible = false;
                        // Custom is the last of five options. With the background, dropDownButtons
                        // holds six entries.
                        resolutionTypeDropDownButton.objectText = "Custom";
                        resolutionTypeDropDownButton.textColor = new Color(175, 175, 175, 255);
                        resolutionTypeDropDownButton.hasText = true;
                        resolutionTypeDropDownButton.fullscreen = false;
                        resolutionTypeDropDownButton.textCentered = true;
                        resolutionTypeDropDownButton.textCenteredVert = true;
                        resolutionTypeDropDownButton.parentDropDown = resolutionTypeDropDown;
                        resolutionTypeDropDown.dropDownButtons.Add(resolutionTypeDropDownButton);
                        resolutionTypeDropDown.interfaceObjects.Add(resolutionTypeDropDownButton);

                        // The column's dropDownList now holds preset, display mode and resolution,
                        // in the order they were added.
                        leftOptionsPanel.dropDownList.Add(resolutionTypeDropDown);
                        // In interfaceObjects, the resolution dropdown comes before the Resolution
                        // title and the custom-size container added below.
                        leftOptionsPanel.interfaceObjects.Add(resolutionTypeDropDown);

                        // Title for the resolution block at the top of the column. It is full
                        // width (offset 0, size 1) and 0.1 tall, so it ends at 0.125, where the
                        // resolution dropdown begins.
                        InterfacePanel customResolutionTitlePanel = new InterfacePanel();
                        customResolutionTitlePanel.Init(currentInterfaceName, "presetResPanel", content, GraphicsDevice, Sw, Sh, 0.000, 0.025, 1, 0.1, "MM\\BlankPanel", leftOptionsPanel, currentController);
                        // Set visible explicitly, while the custom-size container built next
                        // starts hidden.
                        customResolutionTitlePanel.visible = true;
                        customResolutionTitlePanel.objectText = "Resolution";
                        customResolutionTitlePanel.hasText = true;
                        customResolutionTitlePanel.fullscreen = false;
                        customResolutionTitlePanel.textCentered = true;
                        customResolutionTitlePanel.textCenteredVert = true;
                        // 1.35× like the Display Mode title, marking both as section titles.
                        customResolutionTitlePanel.fontSize *= 1.35f;
                        customResolutionTitlePanel.textColor = new Color(220, 180, 0, 255);
                        leftOptionsPanel.interfaceObjects.Add(customResolutionTitlePanel);


                        // The custom width and height fields start hidden inside this container.
                        InterfaceButton customResolutionTypePanel = new InterfaceButton();
                        // The container covers 0 to 0.12 of the column's height, the same band as
                        // the Resolution title (0.025 to 0.125). It is an InterfaceButton used
                        // here as a holder for the two labelled fields.
                        customResolutionTypePanel.Init(currentInterfaceName, "customResPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.120, "MM\\BlankPanel", leftOptionsPanel, currentController);
                        customResolutionTypePanel.visible = false;

                            InterfacePanel customResWidthTitlePanel = new InterfacePanel();
                            // The container is split in two halves: width on the left (0.05 to
                            // 0.5) and height on the right (0.5 to 0.95), each 0.45 wide. Titles
                            // fill the top half and text fields the bottom half, at offset 0.5
                            // with size 0.5.
                            customResWidthTitlePanel.Init(currentInterfaceName, "name", content, GraphicsDevice, Sw, Sh, 0.050, 0, 0.450, 0.50, "MM\\BlankPanel", customResolutionTypePanel, currentController);
                            customResWidthTitlePanel.visible = true;
                            customResWidthTitlePanel.objectText = "Screen Width";
                            customResWidthTitlePanel.hasText = true;
                            customResWidthTitlePanel.fullscreen = false;
                            customResWidthTitlePanel.textCentered = true;
                            customResWidthTitlePanel.textCenteredVert = true;
                            // The field titles use the same gold as the other option titles but
                            // keep Init's font size.
                            customResWidthTitlePanel.textColor = new Color(220, 180, 0, 255);
                            customResolutionTypePanel.interfaceObjects.Add(customResWidthTitlePanel);

                            InterfaceTextField customResWidthNumberPanel = new InterfaceTextField();
                            // The width field sits under its title at the same x 0.050 and width
                            // 0.450, filling the lower half of the container.
                            customResWidthNumberPanel.Init(currentInterfaceName, "widthField", content, GraphicsDevice, Sw, Sh, 0.050, 0.5, 0.450, 0.5, "MM\\TextField1Up", customResolutionTypePanel, currentController);
                            // InitTextField gives the field its pressed texture, the text-field
                            // counterpart of InitButton and InitDropDown.
                            customResWidthNumberPanel.InitTextField("MM\\TextField1Down", content);
                            // Both fields always start at 1920 × 1080, whatever resolution is
                            // saved.
                            customResWidthNumberPanel.objectText = "1920";
                            // The font size is set outright to 1.00 rather than scaled, with the
                            // same fontType 2 that the tooltip bodies use.
                            customResWidthNumberPanel.fontSize = 1.00f;
                            customResWidthNumberPanel.fontType = 2;
                            customResWidthNumberPanel.hasText = true;
                            customResWidthNumberPanel.fullscreen = false;
                            customResWidthNumberPanel.textCentered = true;
                            customResWidthNumberPanel.textCenteredVert = true;
                            // numbersOnly restricts typing in this field to digits.
                            customResWidthNumberPanel.numbersOnly = true;
                            customResolutionTypePanel.interfaceObjects.Add(customResWidthNumberPanel);

                            InterfacePanel customResHeightTitlePanel = new InterfacePanel();
                            // The height title mirrors the width title, moved to the right half at
                            // 0.500.
                            customResHeightTitlePanel.Init(currentInterfaceName, "name", content, GraphicsDevice, Sw, Sh, 0.500, 0, 0.450, 0.50, "MM\\BlankPanel", customResolutionTypePanel, currentController);
                            customResHeightTitlePanel.visible = true;
                            customResHeightTitlePanel.objectText = "Screen Height";
                            customResHeightTitlePanel.hasText = true;
                            customResHeightTitlePanel.fullscreen = false;
                            customResHeightTitlePanel.textCentered = true;
                            customResHeightTitlePanel.textCenteredVert = true;
                            customResHeightTitlePanel.textColor = new Color(220, 180, 0, 255);
                            customResolutionTypePanel.interfaceObjects.Add(customResHeightTitlePanel);

                            InterfaceTextField customResHeightNumberPanel = new InterfaceTextField();
                            // The height field mirrors the width field at x 0.500, in the lower
                            // half.
                            customResHeightNumberPanel.Init(currentInterfaceName, "heightField", content, GraphicsDevice, Sw, Sh, 0.500, 0.5, 0.450, 0.5, "MM\\TextField1Up", customResolutionTypePanel, currentController);
                            customResHeightNumberPanel.InitTextField("MM\\TextField1Down", content);
                            // The starting text is the digits 1080, paired with the 1920 in the
                            // width field.
                            customResHeightNumberPanel.objectText = "1080";
                            customResHeightNumberPanel.hasText = true;
                            customResHeightNumberPanel.fontSize = 1.00f;
                            customResHeightNumberPanel.fontType = 2;
                            customResHeightNumberPanel.fullscreen = false;
                            customResHeightNumberPanel.textCentered = true;
                            customResHeightNumberPanel.textCenteredVert = true;
                            customResHeightNumberPanel.numbersOnly = true;
                            // The container's list ends up as width title, width field, height
                            // title, height field.
                            customResolutionTypePanel.interfaceObjects.Add(customResHeightNumberPanel);

                        // The container is added last to the column's list, after the resolution
                        // dropdown and the titles, even though it sits at the top of the column on
                        // screen.
                        leftOptionsPanel.interfaceObjects.Add(customResolutionTypePanel);


                        // The left panel is stored in a field so other members can reach the
                        // resolution controls it holds.
                        thisGraphicsResPanel = leftOptionsPanel;
                    // This reaches commandTabPanel's list after the column has been filled,
                    // including the custom-size container.
                    commandTabPanel.interfaceObjects.Add(leftOptionsPanel);


                        // Right column, holding three view-distance sliders, each with a coloured
                        // band strip under it, plus one hidden slider. It is an
                        // InterfaceDropDownPanel like the others, although no dropdown is added to
                        // it.
                        InterfaceDropDownPanel rightOptionsPanel = new InterfaceDropDownPanel();
                        rightOptionsPanel.usesBorders = true;
                            rightOptionsPanel.borderPercentOfSW = 0.005f;
                        // 0.725 + 0.25 = 0.975 leaves a 0.025 right margin, matching the left
                        // column's 0.025 left margin.
                        rightOptionsPanel.Init(currentInterfaceName, "rightPanel", content, GraphicsDevice, Sw, Sh, 0.725, 0.05, 0.25, 0.900, "MM\\MenuPanel3", commandTabPanel, currentController);


                            // A hidden slider at 0.7. It is not kept in a field, so after Init
                            // only the column's list refers to it.
                            InterfaceSlider dummySlider = new InterfaceSlider();
                            dummySlider.Init(currentInterfaceName, "dummySlider", content, GraphicsDevice, Sw, Sh, 0.050, 0.7, 0.900, 0.05, "MM\\BlankPanel", rightOptionsPanel, currentController);
                            // This invisible slider is set from the same saved value and formula
                            // as the asteroid slider.
                            dummySlider.sliderPosition = (controller.controllerGame.gameSettings.asteroidsViewSlider - 1000000) / -3000000f;
                            dummySlider.visible = false;
                            // Added before anything else, so the hidden slider is the first entry
                            // in the column's list.
                            rightOptionsPanel.interfaceObjects.Add(dummySlider);


                            // Titles step 0.15 apart: Unit at 0.14, Effects at 0.29 and Asteroid
                            // at 0.44. Each title ends 0.01 above its slider, for example 0.44 +
                            // 0.05 = 0.49 against 0.5.
                            InterfacePanel asteroidsViewSliderTitle2 = new InterfacePanel();
                            asteroidsViewSliderTitle2.Init(currentInterfaceName, "asteroidsViewSliderTitle", content, GraphicsDevice, Sw, Sh, 0.050, 0.440, 0.900, 0.050, "MM\\BlankPanel", rightOptionsPanel, currentController);
                            asteroidsViewSliderTitle2.objectText = "Asteroid View Distance";
                            asteroidsViewSliderTitle2.hasText = true;
                            asteroidsViewSliderTitle2.fullscreen = false;
                            asteroidsViewSliderTitle2.textCentered = true;
                            asteroidsViewSliderTitle2.textCenteredVert = true;
                            asteroidsViewSliderTitle2.textColor = new Color(220, 180, 0, 255);
                            // Slider titles here use 1.25×, smaller than the 1.35× section titles
                            // in the left column.
                            asteroidsViewSliderTitle2.fontSize *= 1.25f;
                            rightOptionsPanel.interfaceObjects.Add(asteroidsViewSliderTitle2);

                            InterfacePanel bottomsliderModalAsteroids = new InterfacePanel();
                            // The band container has exactly the slider's rectangle (0.050, 0.5,
                            // 0.900, 0.065) and is added to the column before the slider. In list
                            // order, the bands come before the slider that overlays them.
                            bottomsliderModalAsteroids.Init(currentInterfaceName, "sliderBackgroundLow", content, GraphicsDevice, Sw, Sh, 0.050, 0.5, 0.900, 0.065, "MM\\BlankPanel", rightOptionsPanel, currentController);
                            InterfacePanel sliderModalLowAsteroids = new InterfacePanel();
                            // The coloured bands under each view-distance slider cover
                            // 0.025–0.225, 0.225–0.600, 0.600–0.900 and 0.900–0.975 of the track.
                            // Their alpha rises from 0.20 to 0.40 toward the red band.
                            sliderModalLowAsteroids.Init(currentInterfaceName, "sliderBackgroundLow", content, GraphicsDevice, Sw, Sh, 0.025, 0.20, 0.200, 0.6, "MM\\WhiteBar", bottomsliderModalAsteroids, currentController);
                            // The bands are tinted white bars coloured green, yellow, orange (255,
                            // 127, 0) and red, from left to right.
                            sliderModalLowAsteroids.objectColor = new Color(0, 255, 0, 255);
                            // alpha is set as its own float, separate from the full 255 alpha in
                            // objectColor. It grows band by band from 0.20.
                            sliderModalLowAsteroids.alpha = 0.20f;
                            // Each band goes into the container's list, not the column's, so
                            // moving the container moves all four bands.
                            bottomsliderModalAsteroids.interfaceObjects.Add(sliderModalLowAsteroids);
                            InterfacePanel sliderModalMedAsteroids = new InterfacePanel();
                            sliderModalMedAsteroids.Init(currentInterfaceName, "sliderBackgroundMedium", content, GraphicsDevice, Sw, Sh, 0.225, 0.20, 0.375, 0.6, "MM\\WhiteBar", bottomsliderModalAsteroids, currentController);
                            sliderModalMedAsteroids.objectColor = new Color(255, 255, 0, 255);
                            sliderModalMedAsteroids.alpha = 0.25f;
                            bottomsliderModalAsteroids.interfaceObjects.Add(sliderModalMedAsteroids);
                            InterfacePanel sliderModalHighAsteroids = new InterfacePanel();
                            // The orange band spans 0.600 to 0.900 and is 0.35 alpha.
                            sliderModalHighAsteroids.Init(currentInterfaceName, "sliderBackgroundHigh", content, GraphicsDevice, Sw, Sh, 0.600, 0.20, 0.300, 0.6, "MM\\WhiteBar", bottomsliderModalAsteroids, currentController);
                            sliderModalHighAsteroids.objectColor = new Color(255, 127, 0, 255);
                            sliderModalHighAsteroids.alpha = 0.35f;
                            bottomsliderModalAsteroids.interfaceObjects.Add(sliderModalHighAsteroids);
                            InterfacePanel sliderModalExAsteroids = new InterfacePanel();
                            // The red band is the narrowest at 0.075 wide. It ends at 0.975,
                            // leaving a 0.025 margin, as the green band does at the left.
                            sliderModalExAsteroids.Init(currentInterfaceName, "sliderBackgroundExtreme", content, GraphicsDevice, Sw, Sh, 0.900, 0.20, 0.075, 0.6, "MM\\WhiteBar", bottomsliderModalAsteroids, currentController);
                            sliderModalExAsteroids.objectColor = new Color(255, 0, 0, 255);
                            sliderModalExAsteroids.alpha = 0.40f;
                            bottomsliderModalAsteroids.interfaceObjects.Add(sliderModalExAsteroids);

                            InterfacePanel sliderMarksAsteroidsA = new InterfacePanel();
                            // The tick marks sit on the band boundaries at 0.215, 0.59 and 0.89,
                            // each offset by half of their 0.020 width.
                            sliderMarksAsteroidsA.Init(currentInterfaceName, "sliderBackgroundMark", content, GraphicsDevice, Sw, Sh, 0.215, 0.20, 0.020, 0.6, "MM\\ScrollButtonUp", bottomsliderModalAsteroids, currentController);
                            // Marks are drawn at full alpha 1.0, unlike the 0.20 to 0.40 bands
                            // beneath them.
                            sliderMarksAsteroidsA.alpha = 1.0f;
                            bottomsliderModalAsteroids.interfaceObjects.Add(sliderMarksAsteroidsA);

                            // The one mark variable is reused for all three marks. Each is a new
                            // panel, added before the variable moves on to the next.
                            sliderMarksAsteroidsA = new InterfacePanel();
                            sliderMarksAsteroidsA.Init(currentInterfaceName, "sliderBackgroundMark", content, GraphicsDevice, Sw, Sh, 0.59, 0.20, 0.020, 0.6, "MM\\ScrollButtonUp", bottomsliderModalAsteroids, currentController);
                            sliderMarksAsteroidsA.alpha = 1.0f;
                            bottomsliderModalAsteroids.interfaceObjects.Add(sliderMarksAsteroidsA);

                            sliderMarksAsteroidsA = new InterfacePanel();
                            sliderMarksAsteroidsA.Init(currentInterfaceName, "sliderBackgroundMark", content, GraphicsDevice, Sw, Sh, 0.89, 0.20, 0.020, 0.6, "MM\\ScrollButtonUp", bottomsliderModalAsteroids, currentController);
                            sliderMarksAsteroidsA.alpha = 1.0f;
                            // The third mark marks the orange-to-red boundary. The container's
                            // list ends up with four bands followed by three marks.
                            bottomsliderModalAsteroids.interfaceObjects.Add(sliderMarksAsteroidsA);

                            // The finished band strip joins the column after the asteroid title
                            // and before the slider built next.
                            rightOptionsPanel.interfaceObjects.Add(bottomsliderModalAsteroids);

                            // The slider is held in a field. Its border of 0.0075, set before
                            // Init, is thicker than the 0.005 used on the panels.
                            asteroidsViewSlider = new InterfaceSlider();
                            asteroidsViewSlider.borderPercentOfSW = 0.0075f;
                            // Same rectangle as the band strip, so the slider lies directly over
                            // its bands. The position assigned next is not clamped: 5,500,000
                            // gives −1.5, and 500,000 gives about +0.167.
                            asteroidsViewSlider.Init(currentInterfaceName, "asteroidsViewSlider", content, GraphicsDevice, Sw, Sh, 0.050, 0.5, 0.900, 0.065, "MM\\BlankPanel", rightOptionsPanel, currentController);
                            // This maps the saved distance onto a negative slider position.
                            // 1,000,000 gives 0, 2,500,000 gives -0.5, and 4,000,000 gives -1.
                            asteroidsViewSlider.sliderPosition = (controller.controllerGame.gameSettings.asteroidsViewSlider - 1000000) / -3000000f;

                            // The tooltip is attached to the slider's child named "backPanel". If
                            // no child has that name, the slider gets no tooltip.
                            for (i = 0; i < asteroidsViewSlider.interfaceObjects.Count; i++)
                            {
                                // The match is an exact, case-sensitive string comparison. The
                                // loop does not stop at the first match, so every child named
                                // backPanel would get its own tooltip and its own entry in the
                                // column's list.
                                if (asteroidsViewSlider.interfaceObjects[i].name == "backPanel")
                                {
                                    // The tooltip is stored on the backPanel child, but its Init
                                    // parent is the slider itself, so it is placed using the
                                    // slider's rectangle.
                                    asteroidsViewSlider.interfaceObjects[i].mouseOverInfo = new InterfaceUnitInfoPanel();
                                    // Offset 0,1 with size 1,5 puts the tooltip directly under the
                                    // slider, as wide as the slider, and five slider heights tall,
                                    // which is 5 × 0.065 = 0.325 of the column.
                                    asteroidsViewSlider.interfaceObjects[i].mouseOverInfo.Init("Game", "asteroidsViewSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 1, 1, 5, "MM\\MenuPanel3Dark", asteroidsViewSlider, currentController);
                                    // The tooltip starts hidden, like the two text panels placed
                                    // inside it.
                                    asteroidsViewSlider.interfaceObjects[i].mouseOverInfo.visible = false;

                                    InterfaceInfoPanel asteroidBuilTime = new InterfaceInfoPanel();
                                    // The top 0.34 of the tooltip holds the panel linked to the
                                    // slider. The description below takes the remaining 0.66,
                                    // since 0.34 + 0.66 = 1.
                                    asteroidBuilTime.Init("Game", "asteroidsViewSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.34, "MM\\MenuPanel3Dark", asteroidsViewSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    asteroidBuilTime.visible = false;
                                    asteroidBuilTime.hasText = true;
                                    asteroidBuilTime.textCentered = true;
                                    // The linked panel's text is centred both ways. The
                                    // description panel below sets neither centring flag.
                                    asteroidBuilTime.textCenteredVert = true;
                                    // The top tooltip line starts as "0" and is linked to the
                                    // slider through relatedInterfaceObject.
                                    asteroidBuilTime.objectText = "0";
                                    // Both halves of the view-distance tooltips use font size 0.9
                                    // and fontType 2.
                                    asteroidBuilTime.fontSize = 0.9f;
                                    asteroidBuilTime.fontType = 2;
                                    asteroidBuilTime.relatedInterfaceObject = asteroidsViewSlider;
                                    // The linked panel goes into the tooltip's own list first, so
                                    // it comes before the description.
                                    asteroidsViewSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(asteroidBuilTime);


                                    // The same local variable is reused for the description panel,
                                    // as in every slider tooltip here.
                                    asteroidBuilTime = new InterfaceInfoPanel();
                                    asteroidBuilTime.Init("Game", "asteroidsViewSliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0.34, 1, 0.66, "MM\\MenuPanel3Dark", asteroidsViewSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    asteroidBuilTime.visible = false;
                                    asteroidBuilTime.hasText = true;
                                    asteroidBuilTime.objectText = "\n   Maximum draw distance for \n   asteroids and scrap metal.";
                                    asteroidBuilTime.fontSize = 0.9f;
                                    asteroidBuilTime.fontType = 2;
                                    // The description is the second and last item in this
                                    // tooltip's list.
                                    asteroidsViewSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(asteroidBuilTime);

                                    // The tooltip is added to the right panel, not to the slider,
                                    // and ahead of the slider itself.
                                    rightOptionsPanel.interfaceObjects.Add(asteroidsViewSlider.interfaceObjects[i].mouseOverInfo);

                                }
                            }
                            // The slider is appended after its tooltip, giving the column's list
                            // the order title, band strip, tooltip, slider for this block.
                            rightOptionsPanel.interfaceObjects.Add(asteroidsViewSlider);

                            // The effects block repeats the asteroid block 0.15 higher, with the
                            // title at 0.29 and the band strip and slider at 0.35.
                            InterfacePanel effectsViewSliderTitle2 = new InterfacePanel();
                            effectsViewSliderTitle2.Init(currentInterfaceName, "effectsViewSliderTitle", content, GraphicsDevice, Sw, Sh, 0.050, 0.290, 0.900, 0.050, "MM\\BlankPanel", rightOptionsPanel, currentController);
                            effectsViewSliderTitle2.objectText = "Effects View Distance";
                            effectsViewSliderTitle2.hasText = true;
                            effectsViewSliderTitle2.fullscreen = false;
                            effectsViewSliderTitle2.textCentered = true;
                            effectsViewSliderTitle2.textCenteredVert = true;
                            effectsViewSliderTitle2.textColor = new Color(220, 180, 0, 255);
                            effectsViewSliderTitle2.fontSize *= 1.25f;
                            rightOptionsPanel.interfaceObjects.Add(effectsViewSliderTitle2);

                            InterfacePanel bottomsliderModalEffects = new InterfacePanel();
                            // The band container again has exactly the slider's rectangle, here at
                            // 0.35.
                            bottomsliderModalEffects.Init(currentInterfaceName, "sliderBackgroundLow", content, GraphicsDevice, Sw, Sh, 0.050, 0.35, 0.900, 0.065, "MM\\BlankPanel", rightOptionsPanel, currentController);
                            InterfacePanel sliderModalLowEffects = new InterfacePanel();
                            // Band positions, widths, colours and alphas are identical to the
                            // asteroid strip. Only the parent container differs.
                            sliderModalLowEffects.Init(currentInterfaceName, "sliderBackgroundLow", content, GraphicsDevice, Sw, Sh, 0.025, 0.20, 0.200, 0.6, "MM\\WhiteBar", bottomsliderModalEffects, currentController);
                            sliderModalLowEffects.objectColor = new Color(0, 255, 0, 255);
                            sliderModalLowEffects.alpha = 0.20f;
                            bottomsliderModalEffects.interfaceObjects.Add(sliderModalLowEffects);
                            InterfacePanel sliderModalMedEffects = new InterfacePanel();
                            sliderModalMedEffects.Init(currentInterfaceName, "sliderBackgroundMedium", content, GraphicsDevice, Sw, Sh, 0.225, 0.20, 0.375, 0.6, "MM\\WhiteBar", bottomsliderModalEffects, currentController);
                            sliderModalMedEffects.objectColor = new Color(255, 255, 0, 255);
                            sliderModalMedEffects.alpha = 0.25f;
                            bottomsliderModalEffects.interfaceObjects.Add(sliderModalMedEffects);
                            InterfacePanel sliderModalHighEffects = new InterfacePanel();
                            sliderModalHighEffects.Init(currentInterfaceName, "sliderBackgroundHigh", content, GraphicsDevice, Sw, Sh, 0.600, 0.20, 0.300, 0.6, "MM\\WhiteBar", bottomsliderModalEffects, currentController);
                            sliderModalHighEffects.objectColor = new Color(255, 127, 0, 255);
                            sliderModalHighEffects.alpha = 0.35f;
                            bottomsliderModalEffects.interfaceObjects.Add(sliderModalHighEffects);
                            InterfacePanel sliderModalExEffects = new InterfacePanel();
                            sliderModalExEffects.Init(currentInterfaceName, "sliderBackgroundExtreme", content, GraphicsDevice, Sw, Sh, 0.900, 0.20, 0.075, 0.6, "MM\\WhiteBar", bottomsliderModalEffects, currentController);
                            sliderModalExEffects.objectColor = new Color(255, 0, 0, 255);
                            sliderModalExEffects.alpha = 0.40f;
                            bottomsliderModalEffects.interfaceObjects.Add(sliderModalExEffects);

                            InterfacePanel sliderMarksEffectsA = new InterfacePanel();
                            // The marks sit at the same 0.215, 0.59 and 0.89 as on the asteroid
                            // strip.
                            sliderMarksEffectsA.Init(currentInterfaceName, "sliderBackgroundMark", content, GraphicsDevice, Sw, Sh, 0.215, 0.20, 0.020, 0.6, "MM\\ScrollButtonUp", bottomsliderModalEffects, currentController);
                            sliderMarksEffectsA.alpha = 1.0f;
                            bottomsliderModalEffects.interfaceObjects.Add(sliderMarksEffectsA);

                            sliderMarksEffectsA = new InterfacePanel();
                            sliderMarksEffectsA.Init(currentInterfaceName, "sliderBackgroundMark", content, GraphicsDevice, Sw, Sh, 0.59, 0.20, 0.020, 0.6, "MM\\ScrollButtonUp", bottomsliderModalEffects, currentController);
                            sliderMarksEffectsA.alpha = 1.0f;
                            bottomsliderModalEffects.interfaceObjects.Add(sliderMarksEffectsA);

                            sliderMarksEffectsA = new InterfacePanel();
                            sliderMarksEffectsA.Init(currentInterfaceName, "sliderBackgroundMark", content, GraphicsDevice, Sw, Sh, 0.89, 0.20, 0.020, 0.6, "MM\\ScrollButtonUp", bottomsliderModalEffects, currentController);
                            sliderMarksEffectsA.alpha = 1.0f;
                            bottomsliderModalEffects.interfaceObjects.Add(sliderMarksEffectsA);

                            // The strip joins the column just before the effects slider's tooltip
                            // and slider.
                            rightOptionsPanel.interfaceObjects.Add(bottomsliderModalEffects);

                            effectsViewSlider = new InterfaceSlider();
                            effectsViewSlider.borderPercentOfSW = 0.0075f;
                            // Same 0.0075 border and the same rectangle as its band strip.
                            effectsViewSlider.Init(currentInterfaceName, "effectsViewSlider", content, GraphicsDevice, Sw, Sh, 0.050, 0.35, 0.900, 0.065, "MM\\BlankPanel", rightOptionsPanel, currentController);
                            // This uses the same mapping as the asteroid slider, so a saved
                            // 1,000,000 puts the slider at position 0.
                            effectsViewSlider.sliderPosition = (controller.controllerGame.gameSettings.effectsViewSlider - 1000000) / -3000000f;

                            // Same backPanel search as for the asteroid slider. Each matching
                            // child gets a tooltip named for the effects slider.
                            for (i = 0; i < effectsViewSlider.interfaceObjects.Count; i++)
                            {
                                if (effectsViewSlider.interfaceObjects[i].name == "backPanel")
                                {
                                    effectsViewSlider.interfaceObjects[i].mouseOverInfo = new InterfaceUnitInfoPanel();
                                    // Same 0, 1, 1, 5 tooltip geometry as the asteroid tooltip,
                                    // measured on the effects slider.
                                    effectsViewSlider.interfaceObjects[i].mouseOverInfo.Init("Game", "effectsViewSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 1, 1, 5, "MM\\MenuPanel3Dark", effectsViewSlider, currentController);
                                    effectsViewSlider.interfaceObjects[i].mouseOverInfo.visible = false;

                                    InterfaceInfoPanel effectsBuilTime = new InterfaceInfoPanel();
                                    effectsBuilTime.Init("Game", "effectsViewSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.34, "MM\\MenuPanel3Dark", effectsViewSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    effectsBuilTime.visible = false;
                                    effectsBuilTime.hasText = true;
                                    effectsBuilTime.textCentered = true;
                                    effectsBuilTime.textCenteredVert = true;
                                    effectsBuilTime.objectText = "0";
                                    effectsBuilTime.fontSize = 0.9f;
                                    effectsBuilTime.fontType = 2;
                                    // The linked panel is tied to effectsViewSlider, not to the
                                    // asteroid slider, through relatedInterfaceObject.
                                    effectsBuilTime.relatedInterfaceObject = effectsViewSlider;
                                    effectsViewSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(effectsBuilTime);


                                    effectsBuilTime = new InterfaceInfoPanel();
                                    effectsBuilTime.Init("Game", "effectsViewSliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0.34, 1, 0.66, "MM\\MenuPanel3Dark", effectsViewSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    effectsBuilTime.visible = false;
                                    effectsBuilTime.hasText = true;
                                    // Three lines of description after the leading newline, one
                                    // more than the asteroid text, in the same 0.66 share of the
                                    // tooltip.
                                    effectsBuilTime.objectText = "\n   Maximum draw distance for \n   projectiles, detailed explosions, \n   and engine trails.";
                                    effectsBuilTime.fontSize = 0.9f;
                                    effectsBuilTime.fontType = 2;
                                    effectsViewSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(effectsBuilTime);

                                    // As with the asteroid slider, the tooltip goes into the
                                    // column's list ahead of its slider.
                                    rightOptionsPanel.interfaceObjects.Add(effectsViewSlider.interfaceObjects[i].mouseOverInfo);

                                }
                            }
                            // The effects slider follows its tooltip in the column's list.
                            rightOptionsPanel.interfaceObjects.Add(effectsViewSlider);


                            // The unit block sits highest of the three, with the title at 0.14 and
                            // the strip and slider at 0.2.
                            InterfacePanel unitsViewSliderTitle = new InterfacePanel();
                            unitsViewSliderTitle.Init(currentInterfaceName, "unitsViewSliderTitle", content, GraphicsDevice, Sw, Sh, 0.050, 0.140, 0.900, 0.050, "MM\\BlankPanel", rightOptionsPanel, currentController);
                            unitsViewSliderTitle.objectText = "Unit View Distance";
                            unitsViewSliderTitle.hasText = true;
                            unitsViewSliderTitle.fullscreen = false;
                            unitsViewSliderTitle.textCentered = true;
                            unitsViewSliderTitle.textCenteredVert = true;
                            unitsViewSliderTitle.textColor = new Color(220, 180, 0, 255);
                            unitsViewSliderTitle.fontSize *= 1.25f;
                            rightOptionsPanel.interfaceObjects.Add(unitsViewSliderTitle);

                            InterfacePanel bottomsliderModalUnits = new InterfacePanel();
                            // The band container again matches the slider's rectangle, now at 0.2.
                            bottomsliderModalUnits.Init(currentInterfaceName, "sliderBackgroundLow", content, GraphicsDevice, Sw, Sh, 0.050, 0.2, 0.900, 0.065, "MM\\BlankPanel", rightOptionsPanel, currentController);
                            InterfacePanel sliderModalLowUnits = new InterfacePanel();
                            // Same band layout as the other two strips: green at 0.025 and 0.200
                            // wide.
                            sliderModalLowUnits.Init(currentInterfaceName, "sliderBackgroundLow", content, GraphicsDevice, Sw, Sh, 0.025, 0.20, 0.200, 0.6, "MM\\WhiteBar", bottomsliderModalUnits, currentController);
                            sliderModalLowUnits.objectColor = new Color(0, 255, 0, 255);
                            sliderModalLowUnits.alpha = 0.20f;
                            bottomsliderModalUnits.interfaceObjects.Add(sliderModalLowUnits);
                            InterfacePanel sliderModalMedUnits = new InterfacePanel();
                            sliderModalMedUnits.Init(currentInterfaceName, "sliderBackgroundMedium", content, GraphicsDevice, Sw, Sh, 0.225, 0.20, 0.375, 0.6, "MM\\WhiteBar", bottomsliderModalUnits, currentController);
                            sliderModalMedUnits.objectColor = new Color(255, 255, 0, 255);
                            sliderModalMedUnits.alpha = 0.25f;
                            bottomsliderModalUnits.interfaceObjects.Add(sliderModalMedUnits);
                            InterfacePanel sliderModalHighUnits = new InterfacePanel();
                            sliderModalHighUnits.Init(currentInterfaceName, "sliderBackgroundHigh", content, GraphicsDevice, Sw, Sh, 0.600, 0.20, 0.300, 0.6, "MM\\WhiteBar", bottomsliderModalUnits, currentController);
                            sliderModalHighUnits.objectColor = new Color(255, 127, 0, 255);
                            sliderModalHighUnits.alpha = 0.35f;
                            bottomsliderModalUnits.interfaceObjects.Add(sliderModalHighUnits);
                            InterfacePanel sliderModalExUnits = new InterfacePanel();
                            sliderModalExUnits.Init(currentInterfaceName, "sliderBackgroundExtreme", content, GraphicsDevice, Sw, Sh, 0.900, 0.20, 0.075, 0.6, "MM\\WhiteBar", bottomsliderModalUnits, currentController);
                            sliderModalExUnits.objectColor = new Color(255, 0, 0, 255);
                            sliderModalExUnits.alpha = 0.40f;
                            bottomsliderModalUnits.interfaceObjects.Add(sliderModalExUnits);

                            InterfacePanel sliderMarksUnitsA = new InterfacePanel();
                            // Marks at 0.215, 0.59 and 0.89 once more.
                            sliderMarksUnitsA.Init(currentInterfaceName, "sliderBackgroundMark", content, GraphicsDevice, Sw, Sh, 0.215, 0.20, 0.020, 0.6, "MM\\ScrollButtonUp", bottomsliderModalUnits, currentController);
                            sliderMarksUnitsA.alpha = 1.0f;
                            bottomsliderModalUnits.interfaceObjects.Add(sliderMarksUnitsA);

                            sliderMarksUnitsA = new InterfacePanel();
                            sliderMarksUnitsA.Init(currentInterfaceName, "sliderBackgroundMark", content, GraphicsDevice, Sw, Sh, 0.59, 0.20, 0.020, 0.6, "MM\\ScrollButtonUp", bottomsliderModalUnits, currentController);
                            sliderMarksUnitsA.alpha = 1.0f;
                            bottomsliderModalUnits.interfaceObjects.Add(sliderMarksUnitsA);

                            sliderMarksUnitsA = new InterfacePanel();
                            sliderMarksUnitsA.Init(currentInterfaceName, "sliderBackgroundMark", content, GraphicsDevice, Sw, Sh, 0.89, 0.20, 0.020, 0.6, "MM\\ScrollButtonUp", bottomsliderModalUnits, currentController);
                            sliderMarksUnitsA.alpha = 1.0f;
                            bottomsliderModalUnits.interfaceObjects.Add(sliderMarksUnitsA);

                            // The unit strip joins the column, followed by the unit tooltip and
                            // slider.
                            rightOptionsPanel.interfaceObjects.Add(bottomsliderModalUnits);

                            unitsViewSlider = new InterfaceSlider();
                            unitsViewSlider.borderPercentOfSW = 0.0075f;
                            // Same 0.0075 border and the same rectangle as the strip beneath.
                            unitsViewSlider.Init(currentInterfaceName, "unitsViewSlider", content, GraphicsDevice, Sw, Sh, 0.050, 0.2, 0.900, 0.065, "MM\\BlankPanel", rightOptionsPanel, currentController);
                            // This uses the same mapping again. Unlike the other sliders, this
                            // tooltip is not hidden after its Init.
                            unitsViewSlider.sliderPosition = (controller.controllerGame.gameSettings.unitsViewSlider - 1000000) / -3000000f;

                            // Same backPanel search again, for the unit slider.
                            for (i = 0; i < unitsViewSlider.interfaceObjects.Count; i++)
                            {
                                if (unitsViewSlider.interfaceObjects[i].name == "backPanel")
                                {
                                    unitsViewSlider.interfaceObjects[i].mouseOverInfo = new InterfaceUnitInfoPanel();
                                    unitsViewSlider.interfaceObjects[i].mouseOverInfo.Init("Game", "unitsViewSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 1, 1, 5, "MM\\MenuPanel3Dark", unitsViewSlider, currentController);

                                    // Its two text panels are still set hidden, as in the other
                                    // slider tooltips.
                                    InterfaceInfoPanel unitBuilTime = new InterfaceInfoPanel();
                                    unitBuilTime.Init("Game", "unitsViewSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.34, "MM\\MenuPanel3Dark", unitsViewSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    unitBuilTime.visible = false;
                                    unitBuilTime.hasText = true;
                                    unitBuilTime.textCentered = true;
                                    unitBuilTime.textCenteredVert = true;
                                    unitBuilTime.objectText = "0";
                                    unitBuilTime.fontSize = 0.9f;
                                    unitBuilTime.fontType = 2;
                                    // The linked panel points at unitsViewSlider.
                                    unitBuilTime.relatedInterfaceObject = unitsViewSlider;
                                    unitsViewSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(unitBuilTime);


                                    unitBuilTime = new InterfaceInfoPanel();
                                    unitBuilTime.Init("Game", "unitsViewSliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0.34, 1, 0.66, "MM\\MenuPanel3Dark", unitsViewSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    unitBuilTime.visible = false;
                                    unitBuilTime.hasText = true;
                                    unitBuilTime.objectText = "\n   Maximum draw distance for \n   fighters and frigates.";
                                    unitBuilTime.fontSize = 0.9f;
                                    unitBuilTime.fontType = 2;
                                    unitsViewSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(unitBuilTime);

                                    // The unit tooltip enters the column's list just before the
                                    // unit slider.
                                    rightOptionsPanel.interfaceObjects.Add(unitsViewSlider.interfaceObjects[i].mouseOverInfo);

                                }
                            }
                            // The unit slider is the last entry in the right column's list.
                            rightOptionsPanel.interfaceObjects.Add(unitsViewSlider);

                        // The right column joins the page before the middle column is even built,
                        // so list order and left-to-right screen order differ.
                        commandTabPanel.interfaceObjects.Add(rightOptionsPanel);

                        // Middle column, 0.30 wide, wider than the 0.25 side columns.
                        InterfaceDropDownPanel middleOptionsPanel = new InterfaceDropDownPanel();
                        middleOptionsPanel.usesBorders = true;
                        middleOptionsPanel.borderPercentOfSW = 0.005f;
                        // 0.025 + 0.325 = 0.35 is the left edge. 0.35 + 0.30 = 0.65 leaves a 0.075
                        // gap before the right column at 0.725, the same as the gap after the left
                        // column's 0.275.
                        middleOptionsPanel.Init(currentInterfaceName, "middlePanel", content, GraphicsDevice, Sw, Sh, 0.025 + 0.325, 0.05, 0.30, 0.9, "MM\\MenuPanel3", commandTabPanel, currentController);


                            // hideIcons

                            InterfacePanel hideUnitIconsTitlePanel = new InterfacePanel();
                            // The Hide Unit Icons row repeats the VSync row's layout inside the
                            // middle column, with the title at 0.865 and the box at 0.766, 0.880.
                            hideUnitIconsTitlePanel.Init(currentInterfaceName, "hideUnitIconsTitle", content, GraphicsDevice, Sw, Sh, 0.025, 0.865, 0.700, 0.1, "MM\\BlankPanel", middleOptionsPanel, currentController);
                            hideUnitIconsTitlePanel.objectText = "Hide Unit Icons";
                            hideUnitIconsTitlePanel.hasText = true;
                            hideUnitIconsTitlePanel.fullscreen = false;
                            hideUnitIconsTitlePanel.textCentered = true;
                            hideUnitIconsTitlePanel.textCenteredVert = true;
                            hideUnitIconsTitlePanel.textColor = new Color(220, 180, 0, 255);
                            hideUnitIconsTitlePanel.fontSize *= 1.2f;
                            middleOptionsPanel.interfaceObjects.Add(hideUnitIconsTitlePanel);

                            // Held in the hideUnitIconsBox field.
                            hideUnitIconsBox = new InterfaceToggleButton();
                            hideUnitIconsBox.Init(currentInterfaceName, "hideUnitIconsBox", content, GraphicsDevice, Sw, Sh, 0.766, 0.880, 0.135, 0.072, "MM\\CheckButtonUp", middleOptionsPanel, currentController);
                            hideUnitIconsBox.InitButton("MM\\CheckButtonDown", content);

                            hideUnitIconsBox.mouseOverInfo = new InterfaceUnitInfoPanel();
                            // Geometry is measured against this box. With the same 0.766 offset,
                            // the tooltip again starts 0.0235 from the left edge, now of the
                            // middle column, and spans 0.945 of its width.
                            hideUnitIconsBox.mouseOverInfo.Init("Game", "asteroidsViewSliderMouseOver", content, GraphicsDevice, Sw, Sh, -5.5, 1, 7, 2.00, "MM\\MenuPanel3Dark", hideUnitIconsBox, currentController);
                            hideUnitIconsBox.mouseOverInfo.visible = false;

                            InterfaceInfoPanel hideUnitIconsBuilTime = new InterfaceInfoPanel();
                            hideUnitIconsBuilTime.Init("Game", "asteroidsViewSliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel3Dark", hideUnitIconsBox.mouseOverInfo, currentController);
                            hideUnitIconsBuilTime.visible = false;
                            hideUnitIconsBuilTime.hasText = true;
                            // The second line starts with one space more than the first.
                            hideUnitIconsBuilTime.objectText = "\n   Icons help identify different unit types \n    at great distances.";
                            hideUnitIconsBuilTime.fontSize = 0.9f;
                            hideUnitIconsBuilTime.fontType = 2;
                            hideUnitIconsBox.mouseOverInfo.interfaceObjects.Add(hideUnitIconsBuilTime);

                            // The box starts pressed when gameSettings.hideUnitIcons is true.
                            hideUnitIconsBox.buttonDown = controller.controllerGame.gameSettings.hideUnitIcons;
                            middleOptionsPanel.interfaceObjects.Add(hideUnitIconsBox.mouseOverInfo);
                            // Title, tooltip, box: the same list order as the checkboxes in the
                            // left column.
                            middleOptionsPanel.interfaceObjects.Add(hideUnitIconsBox);

                            // hideGrids
                            InterfacePanel hideGridsTitlePanel = new InterfacePanel();
                            // The Hide Map Grid row sits 0.11 above the icons row, as
                            // constrain-mouse does above VSync.
                            hideGridsTitlePanel.Init(currentInterfaceName, "hideGridsTitle", content, GraphicsDevice, Sw, Sh, 0.025, 0.755, 0.700, 0.1, "MM\\BlankPanel", middleOptionsPanel, currentController);
                            hideGridsTitlePanel.objectText = "Hide Map Grid";
                            hideGridsTitlePanel.hasText = true;
                            hideGridsTitlePanel.fullscreen = false;
                            hideGridsTitlePanel.textCentered = true;
                            hideGridsTitlePanel.textCenteredVert = true;
                            hideGridsTitlePanel.textColor = new Color(220, 180, 0, 255);
                            hideGridsTitlePanel.fontSize *= 1.2f;
                            middleOptionsPanel.interfaceObjects.Add(hideGridsTitlePanel);

                            hideGridsBox = new InterfaceToggleButton();
                            // Box at 0.770, centred on its title: 0.755 + 0.05 = 0.805 against
                            // 0.770 + 0.036 = 0.806.
                            hideGridsBox.Init(currentInterfaceName, "hideGridsBox", content, GraphicsDevice, Sw, Sh, 0.766, 0.770, 0.135, 0.072, "MM\\CheckButtonUp", middleOptionsPanel, currentController);
                            hideGridsBox.InitButton("MM\\CheckButtonDown", content);

                            hideGridsBox.mouseOverInfo = new InterfaceUnitInfoPanel();
                            // This tooltip is half the height of the neighbouring ones (1.00
                            // against 2.00) because its text has a single line.
                            hideGridsBox.mouseOverInfo.Init("Game", "asteroidsViewSliderMouseOver", content, GraphicsDevice, Sw, Sh, -5.5, 1, 7, 1.00, "MM\\MenuPanel3Dark", hideGridsBox, currentController);
                            hideGridsBox.mouseOverInfo.visible = false;

                            InterfaceInfoPanel hideGridsBuilTime = new InterfaceInfoPanel();
                            hideGridsBuilTime.Init("Game", "asteroidsViewSliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel3Dark", hideGridsBox.mouseOverInfo, currentController);
                            hideGridsBuilTime.visible = false;
                            hideGridsBuilTime.hasText = true;
                            hideGridsBuilTime.objectText = "\n   Toggle visibility of map grid lines";
                            hideGridsBuilTime.fontSize = 0.9f;
                            hideGridsBuilTime.fontType = 2;
                            hideGridsBox.mouseOverInfo.interfaceObjects.Add(hideGridsBuilTime);

                            // The initial state comes from hideGridlines.
                            hideGridsBox.buttonDown = controller.controllerGame.gameSettings.hideGridlines;
                            middleOptionsPanel.interfaceObjects.Add(hideGridsBox.mouseOverInfo);
                            middleOptionsPanel.interfaceObjects.Add(hideGridsBox);

                            // antialiasing
                            InterfacePanel antialiasingTitlePanel = new InterfacePanel();
                            // The Antialiasing title takes the left 0.025 to 0.475 and its
                            // dropdown the right 0.5 to 0.95, both at 0.5 and 0.1 tall. The
                            // quality rows above follow the same left/right split.
                            antialiasingTitlePanel.Init(currentInterfaceName, "aaTitle", content, GraphicsDevice, Sw, Sh, 0.025, 0.500, 0.450, 0.1, "MM\\BlankPanel", middleOptionsPanel, currentController);
                            antialiasingTitlePanel.objectText = "Antialiasing";
                            antialiasingTitlePanel.hasText = true;
                            antialiasingTitlePanel.fullscreen = false;
                            antialiasingTitlePanel.textCentered = true;
                            antialiasingTitlePanel.textCenteredVert = true;
                            antialiasingTitlePanel.fontSize *= 1.2f;
                            antialiasingTitlePanel.textColor = new Color(220, 180, 0, 255);
                            middleOptionsPanel.interfaceObjects.Add(antialiasingTitlePanel);


                            // Only the second assignment is kept.
                            aaDropDown = new InterfaceDropDown();
                            // aaDropDown is a field. Its face runs from 0.5 to 0.6, and the list
                            // opens at 0.6.
                            aaDropDown = new InterfaceDropDown();
                            aaDropDown.Init(currentInterfaceName, "aaDropDown", content, GraphicsDevice, Sw, Sh, 0.5, 0.500, 0.450, 0.1, "MM\\BlankButtonUp", middleOptionsPanel, currentController);
                            // Narrow-button textures are used here, unlike the wide ones on the
                            // left column's dropdowns.
                            aaDropDown.InitDropDown("MM\\BlankButtonDown", content);
                            // Any saved value other than "None" is shown as "MSAA".
                            if (controller.controllerGame.gameSettings.aaSetting == "None")
                            {
                                // An exact, case-sensitive match. "none", or a null setting, goes
                                // to the MSAA branch.
                                aaDropDown.objectText = "None";
                            }
                            else
                            {
                                aaDropDown.objectText = "MSAA";
                            }
                            
                            aaDropDown.hasText = true;
                            aaDropDown.fullscreen = false;
                            aaDropDown.textCentered = true;
                            aaDropDown.textCenteredVert = true;
                            // Same 1.25× face scale as the other dropdowns.
                            aaDropDown.fontSize *= 1.25f;


                            InterfaceDropDownButton aaDropDownButton = new InterfaceDropDownButton();
                            aaDropDownButton = new InterfaceDropDownButton();
                            // Background height 0.125 = 2 × 0.0625 covers the None and MSAA rows.
                            aaDropDownButton.Init(currentInterfaceName, "dropBackground", content, GraphicsDevice, Sw, Sh, 0.550, 0.600, 0.350, 0.125, "MM\\blackScreen", middleOptionsPanel, currentController);
                            // Black for both states, like the other backgrounds.
                            aaDropDownButton.InitButton("MM\\blackScreen", content);
                            aaDropDownButton.visible = false;
                            aaDropDownButton.parentDropDown = aaDropDown;
                            aaDropDown.dropDownButtons.Add(aaDropDownButton);
                            aaDropDown.interfaceObjects.Add(aaDropDownButton);

                            aaDropDownButton = new InterfaceDropDownButton();
                            // List rows are 0.35 wide at 0.55, centred under the 0.45-wide
                            // dropdown, since both centres are at 0.725.
                            aaDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.550, 0.600, 0.350, 0.0625, "MM\\BlankButtonUp", middleOptionsPanel, currentController);
                            aaDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            aaDropDownButton.visible = false;
                            // None is the first row, at the top of the list at 0.600.
                            aaDropDownButton.objectText = "None";
                            aaDropDownButton.textColor = new Color(175, 175, 175, 255);
                            aaDropDownButton.hasText = true;
                            aaDropDownButton.fullscreen = false;
                            aaDropDownButton.textCentered = true;
                            aaDropDownButton.textCenteredVert = true;
                            aaDropDownButton.parentDropDown = aaDropDown;
                            aaDropDown.dropDownButtons.Add(aaDropDownButton);
                            aaDropDown.interfaceObjects.Add(aaDropDownButton);

                            aaDropDownButton = new InterfaceDropDownButton();
                            // The second row is at 0.600 + 0.0625 = 0.6625.
                            aaDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.550, 0.6625, 0.350, 0.0625, "MM\\BlankButtonUp", middleOptionsPanel, currentController);
                            aaDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            aaDropDownButton.visible = false;
                            // The two option labels match the two strings the face can show.
                            aaDropDownButton.objectText = "MSAA";
                            aaDropDownButton.textColor = new Color(175, 175, 175, 255);
                            aaDropDownButton.hasText = true;
                            aaDropDownButton.fullscreen = false;
                            aaDropDownButton.textCentered = true;
                            aaDropDownButton.textCenteredVert = true;
                            aaDropDownButton.parentDropDown = aaDropDown;
                            aaDropDown.dropDownButtons.Add(aaDropDownButton);
                            aaDropDown.interfaceObjects.Add(aaDropDownButton);

                            // The middle column's dropDownList fills bottom-up on screen: AA
                            // first, then texture, engine trails and particles.
                            middleOptionsPanel.dropDownList.Add(aaDropDown);
                            middleOptionsPanel.interfaceObjects.Add(aaDropDown);





                            // texture quality
                            float temp;
                            // temp scales the vertical placement of every texture-quality control.
                            // At 1.00 the positions are used as written.
                            temp = 1.00f;
                            // With temp at 1.00, this gives 0.35 and 0.1. A temp of 0.9 would give
                            // 0.315 and 0.09 for the title, dropdown and rows alike, keeping their
                            // stacking because every offset and height is multiplied.
                            InterfacePanel textureQualityTitlePanel = new InterfacePanel();
                            textureQualityTitlePanel.Init(currentInterfaceName, "textureTitle", content, GraphicsDevice, Sw, Sh, 0.025, 0.350 * temp, 0.450, 0.1 * temp, "MM\\BlankPanel", middleOptionsPanel, currentController);
                            textureQualityTitlePanel.objectText = "Texture\n Quality";
                            textureQualityTitlePanel.hasText = true;
                            textureQualityTitlePanel.fullscreen = false;
                            textureQualityTitlePanel.textCentered = true;
                            textureQualityTitlePanel.textCenteredVert = true;
                            textureQualityTitlePanel.textColor = new Color(220, 180, 0, 255);
                            textureQualityTitlePanel.fontSize *= 1.2f;
                            middleOptionsPanel.interfaceObjects.Add(textureQualityTitlePanel);


                            // textureDropDown is a field.
                            textureDropDown = new InterfaceDropDown();
                            textureDropDown = new InterfaceDropDown();
                            // At 0.5, 0.35 and 0.1 tall, so the face ends at 0.45, where the list
                            // begins.
                            textureDropDown.Init(currentInterfaceName, "textureDropDown", content, GraphicsDevice, Sw, Sh, 0.5, 0.350 * temp, 0.450, 0.1 * temp, "MM\\BlankButtonUp", middleOptionsPanel, currentController);
                            textureDropDown.InitDropDown("MM\\BlankButtonDown", content);
                            // Only 0 reads as Low. Any other saved value shows High.
                            if (controller.controllerGame.gameSettings.textureQuality == 0)
                            {
                                textureDropDown.objectText = "Low";
                            }
                            else
                            {
                                textureDropDown.objectText = "High";
                            }
                            textureDropDown.hasText = true;
                            textureDropDown.fullscreen = false;
                            textureDropDown.textCentered = true;
                            textureDropDown.textCenteredVert = true;
                            // 1.25× face font, as on the AA dropdown.
                            textureDropDown.fontSize *= 1.25f;

                            InterfaceDropDownButton textureDropDownButton = new InterfaceDropDownButton();
                            textureDropDownButton = new InterfaceDropDownButton();
                            // Background 0.150 × temp covers the two 0.075 rows below the label.
                            textureDropDownButton.Init(currentInterfaceName, "dropBackground", content, GraphicsDevice, Sw, Sh, 0.550, 0.450 * temp, 0.350, 0.150 * temp, "MM\\blackScreen", middleOptionsPanel, currentController);
                            // Same black background texture for both states.
                            textureDropDownButton.InitButton("MM\\blackScreen", content);
                            textureDropDownButton.visible = false;
                            textureDropDownButton.parentDropDown = textureDropDown;
                            textureDropDown.dropDownButtons.Add(textureDropDownButton);
                            textureDropDown.interfaceObjects.Add(textureDropDownButton);

                            textureDropDownButton = new InterfaceDropDownButton();
                            // The Low row is at 0.45 × temp, directly under the face (0.35 + 0.1).
                            textureDropDownButton.Init(currentInterfaceName, "dropButtonLow", content, GraphicsDevice, Sw, Sh, 0.550, 0.450 * temp, 0.350, 0.075 * temp, "MM\\BlankButtonUp", middleOptionsPanel, currentController);
                            textureDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            textureDropDownButton.visible = false;
                            // Low is the option the face shows when textureQuality is 0.
                            textureDropDownButton.objectText = "Low";
                            textureDropDownButton.textColor = new Color(175, 175, 175, 255);
                            textureDropDownButton.hasText = true;
                            textureDropDownButton.fullscreen = false;
                            textureDropDownButton.textCentered = true;
                            textureDropDownButton.textCenteredVert = true;
                            textureDropDownButton.parentDropDown = textureDropDown;
                            textureDropDown.dropDownButtons.Add(textureDropDownButton);
                            textureDropDown.interfaceObjects.Add(textureDropDownButton);


                            textureDropDownButton = new InterfaceDropDownButton();
                            // The High row is at 0.525 = 0.45 + 0.075. The rows end at 0.6, the
                            // background's 0.45 + 0.15.
                            textureDropDownButton.Init(currentInterfaceName, "dropButtonHigh", content, GraphicsDevice, Sw, Sh, 0.550, 0.525 * temp, 0.350, 0.075 * temp, "MM\\BlankButtonUp", middleOptionsPanel, currentController);
                            textureDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            textureDropDownButton.visible = false;
                            textureDropDownButton.objectText = "High";
                            textureDropDownButton.textColor = new Color(175, 175, 175, 255);
                            textureDropDownButton.hasText = true;
                            textureDropDownButton.fullscreen = false;
                            textureDropDownButton.textCentered = true;
                            textureDropDownButton.textCenteredVert = true;
                            textureDropDownButton.parentDropDown = textureDropDown;
                            textureDropDown.dropDownButtons.Add(textureDropDownButton);
                            textureDropDown.interfaceObjects.Add(textureDropDownButton);

                            // The texture dropdown is the second entry in the middle column's
                            // dropDownList, after AA.
                            middleOptionsPanel.dropDownList.Add(textureDropDown);
                            middleOptionsPanel.interfaceObjects.Add(textureDropDown);


                            // exhaust quality
                            InterfacePanel exhaustQualityTitlePanel = new InterfacePanel();
                            // The Engine Trails title sits 0.15 above texture (0.2 against 0.35).
                            exhaustQualityTitlePanel.Init(currentInterfaceName, "exhaustTitle", content, GraphicsDevice, Sw, Sh, 0.025, 0.200, 0.450, 0.1, "MM\\BlankPanel", middleOptionsPanel, currentController);
                            exhaustQualityTitlePanel.objectText = "Engine\n Trails";
                            exhaustQualityTitlePanel.hasText = true;
                            exhaustQualityTitlePanel.fullscreen = false;
                            exhaustQualityTitlePanel.textCentered = true;
                            exhaustQualityTitlePanel.textCenteredVert = true;
                            exhaustQualityTitlePanel.textColor = new Color(220, 180, 0, 255);
                            exhaustQualityTitlePanel.fontSize *= 1.2f;
                            middleOptionsPanel.interfaceObjects.Add(exhaustQualityTitlePanel);


                            exhaustDropDown = new InterfaceDropDown();
                            exhaustDropDown = new InterfaceDropDown();
                            // exhaustDropDown is a field, placed from 0.2 to 0.3. Its four-row
                            // list fills 0.3 to 0.6.
                            exhaustDropDown.Init(currentInterfaceName, "exhaustDropDown", content, GraphicsDevice, Sw, Sh, 0.5, 0.2, 0.450, 0.1, "MM\\BlankButtonUp", middleOptionsPanel, currentController);
                            exhaustDropDown.InitDropDown("MM\\BlankButtonDown", content);
                            // Values 0–2 map to Off, Medium and High. Anything else, including
                            // negatives or values above 3, shows Extreme.
                            if (controller.controllerGame.gameSettings.engineTrailQuality == 0)
                            {
                                // Only an engineTrailQuality of exactly 0 reads as Off.
                                exhaustDropDown.objectText = "Off";
                            }
                            else if (controller.controllerGame.gameSettings.engineTrailQuality == 1)
                            {
                                exhaustDropDown.objectText = "Medium";
                            }
                            else if (controller.controllerGame.gameSettings.engineTrailQuality == 2)
                            {
                                exhaustDropDown.objectText = "High";
                            }
                            else
                            {
                                exhaustDropDown.objectText = "Extreme";
                            }
                            // Face text settings match the other middle-column dropdowns.
                            exhaustDropDown.hasText = true;
                            exhaustDropDown.fullscreen = false;
                            exhaustDropDown.textCentered = true;
                            exhaustDropDown.textCenteredVert = true;
                            exhaustDropDown.fontSize *= 1.25f;

                            InterfaceDropDownButton exhaustDropDownButton = new InterfaceDropDownButton();
                            exhaustDropDownButton = new InterfaceDropDownButton();
                            // Background 0.300 = 4 × 0.075 for the four options.
                            exhaustDropDownButton.Init(currentInterfaceName, "dropBackground", content, GraphicsDevice, Sw, Sh, 0.550, 0.30, 0.350, 0.300, "MM\\blackScreen", middleOptionsPanel, currentController);
                            exhaustDropDownButton.InitButton("MM\\blackScreen", content);
                            exhaustDropDownButton.visible = false;
                            exhaustDropDownButton.parentDropDown = exhaustDropDown;
                            exhaustDropDown.dropDownButtons.Add(exhaustDropDownButton);
                            exhaustDropDown.interfaceObjects.Add(exhaustDropDownButton);

                            exhaustDropDownButton = new InterfaceDropDownButton();
                            // The rows run in the same order as the values tested above: Off,
                            // Medium, High, Extreme. Off is at the top, 0.30.
                            exhaustDropDownButton.Init(currentInterfaceName, "dropButtonLow", content, GraphicsDevice, Sw, Sh, 0.550, 0.30, 0.350, 0.075, "MM\\BlankButtonUp", middleOptionsPanel, currentController);
                            exhaustDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            exhaustDropDownButton.visible = false;
                            exhaustDropDownButton.objectText = "Off";
                            exhaustDropDownButton.textColor = new Color(175, 175, 175, 255);
                            exhaustDropDownButton.hasText = true;
                            exhaustDropDownButton.fullscreen = false;
                            exhaustDropDownButton.textCentered = true;
                            exhaustDropDownButton.textCenteredVert = true;
                            exhaustDropDownButton.parentDropDown = exhaustDropDown;
                            exhaustDropDown.dropDownButtons.Add(exhaustDropDownButton);
                            exhaustDropDown.interfaceObjects.Add(exhaustDropDownButton);


                            exhaustDropDownButton = new InterfaceDropDownButton();
                            // Rows step 0.075: Medium at 0.375, High at 0.45 and Extreme at 0.525.
                            exhaustDropDownButton.Init(currentInterfaceName, "dropButtonMedium", content, GraphicsDevice, Sw, Sh, 0.550, 0.30+0.0750, 0.350, 0.075, "MM\\BlankButtonUp", middleOptionsPanel, currentController);
                            exhaustDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            exhaustDropDownButton.visible = false;
                            exhaustDropDownButton.objectText = "Medium";
                            exhaustDropDownButton.textColor = new Color(175, 175, 175, 255);
                            exhaustDropDownButton.hasText = true;
                            exhaustDropDownButton.fullscreen = false;
                            exhaustDropDownButton.textCentered = true;
                            exhaustDropDownButton.textCenteredVert = true;
                            exhaustDropDownButton.parentDropDown = exhaustDropDown;
                            exhaustDropDown.dropDownButtons.Add(exhaustDropDownButton);
                            exhaustDropDown.interfaceObjects.Add(exhaustDropDownButton);

                            exhaustDropDownButton = new InterfaceDropDownButton();
                            exhaustDropDownButton.Init(currentInterfaceName, "dropButtonHigh", content, GraphicsDevice, Sw, Sh, 0.550, 0.30+0.15, 0.350, 0.075, "MM\\BlankButtonUp", middleOptionsPanel, currentController);
                            exhaustDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            exhaustDropDownButton.visible = false;
                            exhaustDropDownButton.objectText = "High";
                            exhaustDropDownButton.textColor = new Color(175, 175, 175, 255);
                            exhaustDropDownButton.hasText = true;
                            exhaustDropDownButton.fullscreen = false;
                            exhaustDropDownButton.textCentered = true;
                            exhaustDropDownButton.textCenteredVert = true;
                            exhaustDropDownButton.parentDropDown = exhaustDropDown;
                            exhaustDropDown.dropDownButtons.Add(exhaustDropDownButton);
                            exhaustDropDown.interfaceObjects.Add(exhaustDropDownButton);

                            exhaustDropDownButton = new InterfaceDropDownButton();
                            exhaustDropDownButton.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.550, 0.30+0.225, 0.350, 0.075, "MM\\BlankButtonUp", middleOptionsPanel, currentController);
                            exhaustDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            exhaustDropDownButton.visible = false;
                            // Extreme, at 0.525 to 0.6, is the last row. With the background, the
                            // list holds five entries.
                            exhaustDropDownButton.objectText = "Extreme";
                            exhaustDropDownButton.textColor = new Color(175, 175, 175, 255);
                            exhaustDropDownButton.hasText = true;
                            exhaustDropDownButton.fullscreen = false;
                            exhaustDropDownButton.textCentered = true;
                            exhaustDropDownButton.textCenteredVert = true;
                            exhaustDropDownButton.parentDropDown = exhaustDropDown;
                            exhaustDropDown.dropDownButtons.Add(exhaustDropDownButton);
                            exhaustDropDown.interfaceObjects.Add(exhaustDropDownButton);

                            // Third entry in the middle column's dropDownList.
                            middleOptionsPanel.dropDownList.Add(exhaustDropDown);
                            middleOptionsPanel.interfaceObjects.Add(exhaustDropDown);

                            // particle quality
                            InterfacePanel particleQualityTitlePanel = new InterfacePanel();
                            // Particle Quality sits at the top of the middle column, from 0.05 to
                            // 0.15.
                            particleQualityTitlePanel.Init(currentInterfaceName, "particleTitle", content, GraphicsDevice, Sw, Sh, 0.025, 0.050, 0.450, 0.1, "MM\\BlankPanel", middleOptionsPanel, currentController);
                            particleQualityTitlePanel.objectText = "Particle\n Quality";
                            particleQualityTitlePanel.hasText = true;
                            particleQualityTitlePanel.fullscreen = false;
                            particleQualityTitlePanel.textCentered = true;
                            particleQualityTitlePanel.textCenteredVert = true;
                            particleQualityTitlePanel.textColor = new Color(220, 180, 0, 255);
                            particleQualityTitlePanel.fontSize *= 1.2f;
                            middleOptionsPanel.interfaceObjects.Add(particleQualityTitlePanel);


                            particleDropDown = new InterfaceDropDown();
                            particleDropDown = new InterfaceDropDown();
                            // particleDropDown is a field, at 0.05 to 0.15. Its list fills 0.15 to
                            // 0.45, overlapping the band occupied by the engine-trail and texture
                            // rows.
                            particleDropDown.Init(currentInterfaceName, "particleDropDown", content, GraphicsDevice, Sw, Sh, 0.5, 0.050, 0.450, 0.1, "MM\\BlankButtonUp", middleOptionsPanel, currentController);
                            particleDropDown.InitDropDown("MM\\BlankButtonDown", content);
                            // This uses the same fallback as the engine trails setting: any value
                            // outside 0–2 is labelled Extreme.
                            if (controller.controllerGame.gameSettings.particleQuality == 0)
                            {
                                // Where engine trails label 0 as Off, particle quality labels 0 as
                                // Low.
                                particleDropDown.objectText = "Low";
                            }
                            else if (controller.controllerGame.gameSettings.particleQuality == 1)
                            {
                                particleDropDown.objectText = "Medium";
                            }
                            else if (controller.controllerGame.gameSettings.particleQuality == 2)
                            {
                                particleDropDown.objectText = "High";
                            }
                            else
                            {
                                particleDropDown.objectText = "Extreme";
                            }
                            particleDropDown.hasText = true;
                            particleDropDown.fullscreen = false;
                            particleDropDown.textCentered = true;
                            particleDropDown.textCenteredVert = true;
                            particleDropDown.fontSize *= 1.25f;

                            InterfaceDropDownButton particleDropDownButton = new InterfaceDropDownButton();
                            particleDropDownButton = new InterfaceDropDownButton();
                            // Background 0.3 = 4 × 0.075, as for engine trails, starting at 0.15.
                            particleDropDownButton.Init(currentInterfaceName, "dropBackground", content, GraphicsDevice, Sw, Sh, 0.550, 0.15, 0.350, 0.300, "MM\\blackScreen", middleOptionsPanel, currentController);
                            particleDropDownButton.InitButton("MM\\blackScreen", content);
                            particleDropDownButton.visible = false;
                            particleDropDownButton.parentDropDown = particleDropDown;
                            particleDropDown.dropDownButtons.Add(particleDropDownButton);
                            particleDropDown.interfaceObjects.Add(particleDropDownButton);

                            particleDropDownButton = new InterfaceDropDownButton();
                            // Low, the first row, is at 0.15.
                            particleDropDownButton.Init(currentInterfaceName, "dropButtonLow", content, GraphicsDevice, Sw, Sh, 0.550, 0.15, 0.350, 0.075, "MM\\BlankButtonUp", middleOptionsPanel, currentController);
                            particleDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            particleDropDownButton.visible = false;
                            particleDropDownButton.objectText = "Low";
                            particleDropDownButton.textColor = new Color(175, 175, 175, 255);
                            particleDropDownButton.hasText = true;
                            particleDropDownButton.fullscreen = false;
                            particleDropDownButton.textCentered = true;
                            particleDropDownButton.textCenteredVert = true;
                            particleDropDownButton.parentDropDown = particleDropDown;
                            particleDropDown.dropDownButtons.Add(particleDropDownButton);
                            particleDropDown.interfaceObjects.Add(particleDropDownButton);


                            particleDropDownButton = new InterfaceDropDownButton();
                            // Rows follow at 0.225, 0.3 and 0.375.
                            particleDropDownButton.Init(currentInterfaceName, "dropButtonMedium", content, GraphicsDevice, Sw, Sh, 0.550, 0.15+0.0750, 0.350, 0.075, "MM\\BlankButtonUp", middleOptionsPanel, currentController);
                            particleDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            particleDropDownButton.visible = false;
                            particleDropDownButton.objectText = "Medium";
                            particleDropDownButton.textColor = new Color(175, 175, 175, 255);
                            particleDropDownButton.hasText = true;
                            particleDropDownButton.fullscreen = false;
                            particleDropDownButton.textCentered = true;
                            particleDropDownButton.textCenteredVert = true;
                            particleDropDownButton.parentDropDown = particleDropDown;
                            particleDropDown.dropDownButtons.Add(particleDropDownButton);
                            particleDropDown.interfaceObjects.Add(particleDropDownButton);

                            particleDropDownButton = new InterfaceDropDownButton();
                            particleDropDownButton.Init(currentInterfaceName, "dropButtonHigh", content, GraphicsDevice, Sw, Sh, 0.550, 0.15+0.15, 0.350, 0.075, "MM\\BlankButtonUp", middleOptionsPanel, currentController);
                            particleDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            particleDropDownButton.visible = false;
                            particleDropDownButton.objectText = "High";
                            particleDropDownButton.textColor = new Color(175, 175, 175, 255);
                            particleDropDownButton.hasText = true;
                            particleDropDownButton.fullscreen = false;
                            particleDropDownButton.textCentered = true;
                            particleDropDownButton.textCenteredVert = true;
                            particleDropDownButton.parentDropDown = particleDropDown;
                            particleDropDown.dropDownButtons.Add(particleDropDownButton);
                            particleDropDown.interfaceObjects.Add(particleDropDownButton);

                            particleDropDownButton = new InterfaceDropDownButton();
                            particleDropDownButton.Init(currentInterfaceName, "dropButtonExtreme", content, GraphicsDevice, Sw, Sh, 0.550, 0.15+0.225, 0.350, 0.075, "MM\\BlankButtonUp", middleOptionsPanel, currentController);
                            particleDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            particleDropDownButton.visible = false;
                            // Extreme ends at 0.375 + 0.075 = 0.45, the bottom of the background.
                            particleDropDownButton.objectText = "Extreme";
                            particleDropDownButton.textColor = new Color(175, 175, 175, 255);
                            particleDropDownButton.hasText = true;
                            particleDropDownButton.fullscreen = false;
                            particleDropDownButton.textCentered = true;
                            particleDropDownButton.textCenteredVert = true;
                            particleDropDownButton.parentDropDown = particleDropDown;
                            particleDropDown.dropDownButtons.Add(particleDropDownButton);
                            particleDropDown.interfaceObjects.Add(particleDropDownButton);

                            // Particles are the fourth and last dropdown in this column's
                            // dropDownList.
                            middleOptionsPanel.dropDownList.Add(particleDropDown);
                            middleOptionsPanel.interfaceObjects.Add(particleDropDown);



                        // The middle column is added after the right one.
                        commandTabPanel.interfaceObjects.Add(middleOptionsPanel);

                    // The graphics page goes into the strip's list only now, after all three
                    // columns are inside it.
                    commandScreenPanel.interfaceObjects.Add(commandTabPanel);
                    // Links the graphics tab button to its page. The audio, gameplay, key-binding
                    // and credits buttons are linked the same way, right after their own pages are
                    // added.
                    optionMenuButton.tabPanel = commandTabPanel;

                    // audio options
                    InterfacePanel audioTabBackPanel = new InterfacePanel();
                    // The audio tab's bar and button share the rectangle 0.110, 0.1985, 0.780,
                    // 0.125, one step of 0.1585 below the graphics tab.
                    audioTabBackPanel.Init(currentInterfaceName, "tier2Tab", content, GraphicsDevice, Sw, Sh, 0.110, 0.1985, 0.780, 0.125, "MM\\WhiteBar", commandScreenPanel, currentController);
                    // The same translucent red tint as the graphics tab bar, alpha 50 of 255.
                    audioTabBackPanel.objectColor = new Color(50, 0, 0, 50);
                    commandScreenPanel.interfaceObjects.Add(audioTabBackPanel);

                    // Both the audio bar and the audio button carry the name "tier2Tab".
                    InterfaceTabButton audioMenuButton = new InterfaceTabButton();
                    audioMenuButton.Init(currentInterfaceName, "tier2Tab", content, GraphicsDevice, Sw, Sh, 0.110, 0.1985, 0.780, 0.125, "MM\\BlankButtonUp", commandScreenPanel, currentController);
                    audioMenuButton.InitButton("MM\\BlankButtonDown", content);
                    audioMenuButton.parentPanel = commandScreenPanel;
                    audioMenuButton.visible = true;
                    audioMenuButton.objectText = " Audio\nOptions";
                    audioMenuButton.hasText = true;
                    audioMenuButton.fontSize *= 1.15f;
                    audioMenuButton.fullscreen = false;
                    audioMenuButton.textCentered = true;
                    audioMenuButton.textCenteredVert = true;
                    audioMenuButton.textColor = new Color(237, 217, 127, 255);
                    // Bar first, button second in the strip's list, as for the graphics tab.
                    commandScreenPanel.interfaceObjects.Add(audioMenuButton);

                    // The audio page uses the same rectangle as the graphics page, again parented
                    // to the root, and the same name "buildingCommands".
                    InterfacePanel audioTabPanel = new InterfacePanel();
                    audioTabPanel.usesBorders = true;
                    audioTabPanel.borderPercentOfSW = 0.005f;
                    audioTabPanel.Init(currentInterfaceName, "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0335, 0.105, 0.794, 0.790, "MM\\MenuPanel3", buildingCommandPanel, currentController);
                    // Hidden at creation, like the graphics page.
                    audioTabPanel.visible = false;

                        // One centred panel: 0.05 + 0.9 / 2 = 0.5 across and 0.075 + 0.85 / 2 =
                        // 0.5 down.
                        InterfaceDropDownPanel audioOptionsPanel = new InterfaceDropDownPanel();
                        audioOptionsPanel.usesBorders = true;
                        audioOptionsPanel.borderPercentOfSW = 0.005f;
                        audioOptionsPanel.Init(currentInterfaceName, "audioPanel", content, GraphicsDevice, Sw, Sh, 0.05, 0.075, 0.9, 0.85, "MM\\MenuPanel3", audioTabPanel, currentController);

                            // notifications voice volume
                            InterfacePanel voiceNotificationsTitle = new InterfacePanel();
                            // Audio titles step 0.175 apart, from 0.79 at the bottom to 0.09 at
                            // the top. Each slider starts 0.06 below its title's top (0.79 →
                            // 0.85), 0.01 under the title's 0.05 height.
                            voiceNotificationsTitle.Init(currentInterfaceName, "voiceNotificationsAudioVolumeSliderTitle", content, GraphicsDevice, Sw, Sh, 0.15, 0.79, 0.7, 0.05, "MM\\BlankPanel", audioOptionsPanel, currentController);
                            voiceNotificationsTitle.objectText = "Notifications Voice Volume";
                            voiceNotificationsTitle.hasText = true;
                            voiceNotificationsTitle.fullscreen = false;
                            voiceNotificationsTitle.textCentered = true;
                            voiceNotificationsTitle.textCenteredVert = true;
                            voiceNotificationsTitle.textColor = new Color(220, 180, 0, 255);
                            // The audio titles use 1.5×, larger than any title scale in the
                            // graphics tab.
                            voiceNotificationsTitle.fontSize *= 1.5f;
                            audioOptionsPanel.interfaceObjects.Add(voiceNotificationsTitle);

                            // A slider held in a field. Its border of 0.01 and bar width of 0.05
                            // are both set before Init.
                            voiceNotificationsAudioVolumeSlider = new InterfaceSlider();
                            voiceNotificationsAudioVolumeSlider.borderPercentOfSW = 0.01f;
                            voiceNotificationsAudioVolumeSlider.sliderBarWidth = 0.05f;
                            // 0.15 + 0.7 / 2 = 0.5 centres the slider in the panel; it is 0.075
                            // tall. Nothing clamps the saved volume in the next statement, so a
                            // value of 150 would give a position of −1.5.
                            voiceNotificationsAudioVolumeSlider.Init(currentInterfaceName, "voiceNotificationsAudioVolumeSlider", content, GraphicsDevice, Sw, Sh, 0.15, 0.85, 0.7, 0.075, "MM\\BlankPanel", audioOptionsPanel, currentController);
                            // Saved volume is divided by -100 to get the slider position, so 50
                            // gives -0.5 and 100 gives -1.
                            voiceNotificationsAudioVolumeSlider.sliderPosition = controller.controllerGame.gameSettings.voiceNotificationsVolumeSlider / -100f;

                            // Only children named exactly backPanel get a tooltip. A slider
                            // without such a child ends up with just its title and slider in the
                            // panel's list.
                            for (i = 0; i < voiceNotificationsAudioVolumeSlider.interfaceObjects.Count; i++)
                            {
                                if (voiceNotificationsAudioVolumeSlider.interfaceObjects[i].name == "backPanel")
                                {
                                    voiceNotificationsAudioVolumeSlider.interfaceObjects[i].mouseOverInfo = new InterfaceUnitInfoPanel();
                                    // Audio tooltips differ from the view-distance ones. An x
                                    // offset of 0.325 with a width of 0.35 centres them under the
                                    // slider (0.325 + 0.175 = 0.5). They are two slider heights
                                    // tall and use the solid panel texture.
                                    voiceNotificationsAudioVolumeSlider.interfaceObjects[i].mouseOverInfo.Init("Game", "voiceNotificationsAudioVolumeSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0.325, 1, 0.35, 2, "MM\\MenuPanel3Solid", voiceNotificationsAudioVolumeSlider, currentController);
                                    voiceNotificationsAudioVolumeSlider.interfaceObjects[i].mouseOverInfo.visible = false;

                                    InterfaceInfoPanel voiceNotificationsInfo = new InterfaceInfoPanel();
                                    // The linked panel fills the top half of the tooltip. The
                                    // description below takes 0.5 to 0.8, leaving the lowest 0.2
                                    // of the tooltip without a text panel.
                                    voiceNotificationsInfo.Init("Game", "voiceNotificationsAudioVolumeSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.5, "MM\\MenuPanel3Dark", voiceNotificationsAudioVolumeSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    voiceNotificationsInfo.visible = false;
                                    voiceNotificationsInfo.hasText = true;
                                    voiceNotificationsInfo.textCentered = true;
                                    voiceNotificationsInfo.textCenteredVert = true;
                                    voiceNotificationsInfo.objectText = "0";
                                    // fontSize 1 is larger than the 0.9 used by the graphics-tab
                                    // tooltips.
                                    voiceNotificationsInfo.fontSize = 1f;
                                    voiceNotificationsInfo.fontType = 2;
                                    // Linked to the notifications slider through
                                    // relatedInterfaceObject, in the same role as the
                                    // view-distance links.
                                    voiceNotificationsInfo.relatedInterfaceObject = voiceNotificationsAudioVolumeSlider;
                                    voiceNotificationsAudioVolumeSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(voiceNotificationsInfo);

                                    voiceNotificationsInfo = new InterfaceInfoPanel();
                                    // The description here uses the blank texture rather than the
                                    // dark one and is centred both ways, unlike the view-distance
                                    // descriptions.
                                    voiceNotificationsInfo.Init("Game", "voiceNotificationsAudioVolumeSliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0.5, 1, 0.3, "MM\\BlankPanel", voiceNotificationsAudioVolumeSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    voiceNotificationsInfo.visible = false;
                                    voiceNotificationsInfo.hasText = true;
                                    voiceNotificationsInfo.objectText = "\n   Notifications volume level.";
                                    voiceNotificationsInfo.textCentered = true;
                                    voiceNotificationsInfo.textCenteredVert = true;
                                    voiceNotificationsInfo.fontSize = 1f;
                                    voiceNotificationsInfo.fontType = 2;
                                    voiceNotificationsAudioVolumeSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(voiceNotificationsInfo);

                                    audioOptionsPanel.interfaceObjects.Add(voiceNotificationsAudioVolumeSlider.interfaceObjects[i].mouseOverInfo);
                                }
                            }
                            // Notifications is built first but sits lowest. Each of the four
                            // sliders that follow is 0.175 higher than the one before.
                            audioOptionsPanel.interfaceObjects.Add(voiceNotificationsAudioVolumeSlider);

                            // unit voice volume
                            InterfacePanel voiceUnitTitle = new InterfacePanel();
                            // Unit voice: title at 0.615, slider at 0.675.
                            voiceUnitTitle.Init(currentInterfaceName, "voiceUnitAudioVolumeSliderTitle", content, GraphicsDevice, Sw, Sh, 0.15, 0.615, 0.7, 0.05, "MM\\BlankPanel", audioOptionsPanel, currentController);
                            voiceUnitTitle.objectText = "Unit Voice Volume";
                            voiceUnitTitle.hasText = true;
                            voiceUnitTitle.fullscreen = false;
                            voiceUnitTitle.textCentered = true;
                            voiceUnitTitle.textCenteredVert = true;
                            voiceUnitTitle.textColor = new Color(220, 180, 0, 255);
                            voiceUnitTitle.fontSize *= 1.5f;
                            audioOptionsPanel.interfaceObjects.Add(voiceUnitTitle);

                            voiceUnitAudioVolumeSlider = new InterfaceSlider();
                            voiceUnitAudioVolumeSlider.borderPercentOfSW = 0.01f;
                            voiceUnitAudioVolumeSlider.sliderBarWidth = 0.05f;
                            voiceUnitAudioVolumeSlider.Init(currentInterfaceName, "voiceUnitAudioVolumeSlider", content, GraphicsDevice, Sw, Sh, 0.15, 0.675, 0.7, 0.075, "MM\\BlankPanel", audioOptionsPanel, currentController);
                            // Same /−100 mapping as the notifications slider, so a saved 25 gives
                            // −0.25.
                            voiceUnitAudioVolumeSlider.sliderPosition = controller.controllerGame.gameSettings.voiceUnitVolumeSlider / -100f;

                            for (i = 0; i < voiceUnitAudioVolumeSlider.interfaceObjects.Count; i++)
                            {
                                if (voiceUnitAudioVolumeSlider.interfaceObjects[i].name == "backPanel")
                                {
                                    voiceUnitAudioVolumeSlider.interfaceObjects[i].mouseOverInfo = new InterfaceUnitInfoPanel();
                                    // Same centred, two-slider-height tooltip geometry.
                                    voiceUnitAudioVolumeSlider.interfaceObjects[i].mouseOverInfo.Init("Game", "voiceUnitAudioVolumeSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0.325, 1, 0.35, 2, "MM\\MenuPanel3Solid", voiceUnitAudioVolumeSlider, currentController);
                                    voiceUnitAudioVolumeSlider.interfaceObjects[i].mouseOverInfo.visible = false;

                                    InterfaceInfoPanel voiceUnitInfo = new InterfaceInfoPanel();
                                    voiceUnitInfo.Init("Game", "voiceUnitAudioVolumeSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.5, "MM\\MenuPanel3Dark", voiceUnitAudioVolumeSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    voiceUnitInfo.visible = false;
                                    voiceUnitInfo.hasText = true;
                                    voiceUnitInfo.textCentered = true;
                                    voiceUnitInfo.textCenteredVert = true;
                                    voiceUnitInfo.objectText = "0";
                                    voiceUnitInfo.fontSize = 1f;
                                    voiceUnitInfo.fontType = 2;
                                    // Linked to voiceUnitAudioVolumeSlider.
                                    voiceUnitInfo.relatedInterfaceObject = voiceUnitAudioVolumeSlider;
                                    voiceUnitAudioVolumeSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(voiceUnitInfo);

                                    voiceUnitInfo = new InterfaceInfoPanel();
                                    voiceUnitInfo.Init("Game", "voiceUnitAudioVolumeSliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0.5, 1, 0.3, "MM\\BlankPanel", voiceUnitAudioVolumeSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    voiceUnitInfo.visible = false;
                                    voiceUnitInfo.hasText = true;
                                    voiceUnitInfo.objectText = "\n   Unit Voice volume level.";
                                    voiceUnitInfo.textCentered = true;
                                    voiceUnitInfo.textCenteredVert = true;
                                    voiceUnitInfo.fontSize = 1f;
                                    voiceUnitInfo.fontType = 2;
                                    voiceUnitAudioVolumeSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(voiceUnitInfo);

                                    audioOptionsPanel.interfaceObjects.Add(voiceUnitAudioVolumeSlider.interfaceObjects[i].mouseOverInfo);
                                }
                            }
                            // The panel's list now has two title, tooltip, slider groups.
                            audioOptionsPanel.interfaceObjects.Add(voiceUnitAudioVolumeSlider);

                            // music volume
                            InterfacePanel musicTitle = new InterfacePanel();
                            // Music: title at 0.44, slider at 0.5, the middle row of the five.
                            musicTitle.Init(currentInterfaceName, "musicAudioVolumeSliderTitle", content, GraphicsDevice, Sw, Sh, 0.15, 0.44, 0.7, 0.05, "MM\\BlankPanel", audioOptionsPanel, currentController);
                            musicTitle.objectText = "Music Volume";
                            musicTitle.hasText = true;
                            musicTitle.fullscreen = false;
                            musicTitle.textCentered = true;
                            musicTitle.textCenteredVert = true;
                            musicTitle.textColor = new Color(220, 180, 0, 255);
                            musicTitle.fontSize *= 1.5f;
                            audioOptionsPanel.interfaceObjects.Add(musicTitle);

                            musicAudioVolumeSlider = new InterfaceSlider();
                            musicAudioVolumeSlider.borderPercentOfSW = 0.01f;
                            musicAudioVolumeSlider.sliderBarWidth = 0.05f;
                            musicAudioVolumeSlider.Init(currentInterfaceName, "musicAudioVolumeSlider", content, GraphicsDevice, Sw, Sh, 0.15, 0.5, 0.7, 0.075, "MM\\BlankPanel", audioOptionsPanel, currentController);
                            // /−100 again. A saved 0 gives a position of 0 (negative zero in
                            // float, which compares equal to 0).
                            musicAudioVolumeSlider.sliderPosition = controller.controllerGame.gameSettings.musicVolumeSlider / -100f;

                            for (i = 0; i < musicAudioVolumeSlider.interfaceObjects.Count; i++)
                            {
                                if (musicAudioVolumeSlider.interfaceObjects[i].name == "backPanel")
                                {
                                    musicAudioVolumeSlider.interfaceObjects[i].mouseOverInfo = new InterfaceUnitInfoPanel();
                                    musicAudioVolumeSlider.interfaceObjects[i].mouseOverInfo.Init("Game", "musicAudioVolumeSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0.325, 1, 0.35, 2, "MM\\MenuPanel3Solid", musicAudioVolumeSlider, currentController);
                                    musicAudioVolumeSlider.interfaceObjects[i].mouseOverInfo.visible = false;

                                    InterfaceInfoPanel musicInfo = new InterfaceInfoPanel();
                                    musicInfo.Init("Game", "musicAudioVolumeSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.5, "MM\\MenuPanel3Dark", musicAudioVolumeSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    musicInfo.visible = false;
                                    musicInfo.hasText = true;
                                    musicInfo.textCentered = true;
                                    musicInfo.textCenteredVert = true;
                                    musicInfo.objectText = "0";
                                    musicInfo.fontSize = 1f;
                                    musicInfo.fontType = 2;
                                    // Linked to musicAudioVolumeSlider.
                                    musicInfo.relatedInterfaceObject = musicAudioVolumeSlider;
                                    musicAudioVolumeSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(musicInfo);

                                    musicInfo = new InterfaceInfoPanel();
                                    musicInfo.Init("Game", "musicAudioVolumeSliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0.5, 1, 0.3, "MM\\BlankPanel", musicAudioVolumeSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    musicInfo.visible = false;
                                    musicInfo.hasText = true;
                                    musicInfo.objectText = "\n   Music volume level.";
                                    musicInfo.textCentered = true;
                                    musicInfo.textCenteredVert = true;
                                    musicInfo.fontSize = 1f;
                                    musicInfo.fontType = 2;
                                    musicAudioVolumeSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(musicInfo);

                                    audioOptionsPanel.interfaceObjects.Add(musicAudioVolumeSlider.interfaceObjects[i].mouseOverInfo);
                                }
                            }
                            audioOptionsPanel.interfaceObjects.Add(musicAudioVolumeSlider);

                            // effects volume
                            InterfacePanel effectsAudioTitle = new InterfacePanel();
                            // Effects volume: title at 0.265, slider at 0.325.
                            effectsAudioTitle.Init(currentInterfaceName, "effectsAudioVolumeSliderTitle", content, GraphicsDevice, Sw, Sh, 0.15, 0.265, 0.7, 0.05, "MM\\BlankPanel", audioOptionsPanel, currentController);
                            effectsAudioTitle.objectText = "Effects Volume";
                            effectsAudioTitle.hasText = true;
                            effectsAudioTitle.fullscreen = false;
                            effectsAudioTitle.textCentered = true;
                            effectsAudioTitle.textCenteredVert = true;
                            effectsAudioTitle.textColor = new Color(220, 180, 0, 255);
                            effectsAudioTitle.fontSize *= 1.5f;
                            audioOptionsPanel.interfaceObjects.Add(effectsAudioTitle);

                            effectsAudioVolumeSlider = new InterfaceSlider();
                            effectsAudioVolumeSlider.borderPercentOfSW = 0.01f;
                            effectsAudioVolumeSlider.sliderBarWidth = 0.05f;
                            // This slider is given the title panel's name,
                            // "effectsAudioVolumeSliderTitle", rather than a name of its own. Any
                            // name lookup must use that string.
                            effectsAudioVolumeSlider.Init(currentInterfaceName, "effectsAudioVolumeSliderTitle", content, GraphicsDevice, Sw, Sh, 0.15, 0.325, 0.7, 0.075, "MM\\BlankPanel", audioOptionsPanel, currentController);
                            // Same /−100 mapping as the other volume sliders.
                            effectsAudioVolumeSlider.sliderPosition = controller.controllerGame.gameSettings.effectsVolumeSlider / -100f;

                            for (i = 0; i < effectsAudioVolumeSlider.interfaceObjects.Count; i++)
                            {
                                if (effectsAudioVolumeSlider.interfaceObjects[i].name == "backPanel")
                                {
                                    effectsAudioVolumeSlider.interfaceObjects[i].mouseOverInfo = new InterfaceUnitInfoPanel();
                                    effectsAudioVolumeSlider.interfaceObjects[i].mouseOverInfo.Init("Game", "effectsAudioVolumeSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0.325, 1, 0.35, 2, "MM\\MenuPanel3Solid", effectsAudioVolumeSlider, currentController);
                                    effectsAudioVolumeSlider.interfaceObjects[i].mouseOverInfo.visible = false;

                                    InterfaceInfoPanel effectsAudioInfo = new InterfaceInfoPanel();
                                    effectsAudioInfo.Init("Game", "effectsAudioVolumeSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.5, "MM\\MenuPanel3Dark", effectsAudioVolumeSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    effectsAudioInfo.visible = false;
                                    effectsAudioInfo.hasText = true;
                                    effectsAudioInfo.textCentered = true;
                                    effectsAudioInfo.textCenteredVert = true;
                                    effectsAudioInfo.objectText = "0";
                                    effectsAudioInfo.fontSize = 1f;
                                    effectsAudioInfo.fontType = 2;
                                    // The linked panel points at effectsAudioVolumeSlider,
                                    // whatever name that slider was given at Init.
                                    effectsAudioInfo.relatedInterfaceObject = effectsAudioVolumeSlider;
                                    effectsAudioVolumeSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(effectsAudioInfo);

                                    effectsAudioInfo = new InterfaceInfoPanel();
                                    effectsAudioInfo.Init("Game", "effectsAudioVolumeSliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0.5, 1, 0.3, "MM\\BlankPanel", effectsAudioVolumeSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    effectsAudioInfo.visible = false;
                                    effectsAudioInfo.hasText = true;
                                    effectsAudioInfo.objectText = "\n   Effects volume level.";
                                    effectsAudioInfo.textCentered = true;
                                    effectsAudioInfo.textCenteredVert = true;
                                    effectsAudioInfo.fontSize = 1f;
                                    effectsAudioInfo.fontType = 2;
                                    effectsAudioVolumeSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(effectsAudioInfo);

                                    audioOptionsPanel.interfaceObjects.Add(effectsAudioVolumeSlider.interfaceObjects[i].mouseOverInfo);
                                }
                            }
                            audioOptionsPanel.interfaceObjects.Add(effectsAudioVolumeSlider);

                            // master volume
                            InterfacePanel mainAudioTitle = new InterfacePanel();
                            // Master volume tops the panel, with its title at 0.09 and its slider
                            // at 0.15.
                            mainAudioTitle.Init(currentInterfaceName, "mainAudioVolumeSliderTitle", content, GraphicsDevice, Sw, Sh, 0.15, 0.09, 0.7, 0.05, "MM\\BlankPanel", audioOptionsPanel, currentController);
                            mainAudioTitle.objectText = "Master Volume";
                            mainAudioTitle.hasText = true;
                            mainAudioTitle.fullscreen = false;
                            mainAudioTitle.textCentered = true;
                            mainAudioTitle.textCenteredVert = true;
                            mainAudioTitle.textColor = new Color(220, 180, 0, 255);
                            mainAudioTitle.fontSize *= 1.5f;
                            audioOptionsPanel.interfaceObjects.Add(mainAudioTitle);

                            mainAudioVolumeSlider = new InterfaceSlider();
                            mainAudioVolumeSlider.borderPercentOfSW = 0.01f;
                            mainAudioVolumeSlider.sliderBarWidth = 0.05f;
                            mainAudioVolumeSlider.Init(currentInterfaceName, "mainAudioVolumeSlider", content, GraphicsDevice, Sw, Sh, 0.15, 0.15, 0.7, 0.075, "MM\\BlankPanel", audioOptionsPanel, currentController);
                            // Master uses the same /−100 mapping as the other four.
                            mainAudioVolumeSlider.sliderPosition = controller.controllerGame.gameSettings.masterVolumeSlider / -100f;

                            for (i = 0; i < mainAudioVolumeSlider.interfaceObjects.Count; i++)
                            {
                                if (mainAudioVolumeSlider.interfaceObjects[i].name == "backPanel")
                                {
                                    mainAudioVolumeSlider.interfaceObjects[i].mouseOverInfo = new InterfaceUnitInfoPanel();
                                    mainAudioVolumeSlider.interfaceObjects[i].mouseOverInfo.Init("Game", "mainAudioVolumeSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0.325, 1, 0.35, 2, "MM\\MenuPanel3Solid", mainAudioVolumeSlider, currentController);
                                    mainAudioVolumeSlider.interfaceObjects[i].mouseOverInfo.visible = false;

                                    InterfaceInfoPanel mainAudioInfo = new InterfaceInfoPanel();
                                    mainAudioInfo.Init("Game", "mainAudioVolumeSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.5, "MM\\MenuPanel3Dark", mainAudioVolumeSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    mainAudioInfo.visible = false;
                                    mainAudioInfo.hasText = true;
                                    mainAudioInfo.textCentered = true;
                                    mainAudioInfo.textCenteredVert = true;
                                    mainAudioInfo.objectText = "0";
                                    mainAudioInfo.fontSize = 1f;
                                    mainAudioInfo.fontType = 2;
                                    mainAudioInfo.relatedInterfaceObject = mainAudioVolumeSlider;
                                    mainAudioVolumeSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(mainAudioInfo);

                                    mainAudioInfo = new InterfaceInfoPanel();
                                    mainAudioInfo.Init("Game", "mainAudioVolumeSliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0.5, 1, 0.3, "MM\\BlankPanel", mainAudioVolumeSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    mainAudioInfo.visible = false;
                                    mainAudioInfo.hasText = true;
                                    mainAudioInfo.objectText = "\n   Overall volume level.";
                                    mainAudioInfo.textCentered = true;
                                    mainAudioInfo.textCenteredVert = true;
                                    mainAudioInfo.fontSize = 1f;
                                    mainAudioInfo.fontType = 2;
                                    mainAudioVolumeSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(mainAudioInfo);

                                    audioOptionsPanel.interfaceObjects.Add(mainAudioVolumeSlider.interfaceObjects[i].mouseOverInfo);
                                }
                            }
                            // The panel's list now runs notifications, unit voice, music, effects
                            // and master, each as title, tooltip, slider.
                            audioOptionsPanel.interfaceObjects.Add(mainAudioVolumeSlider);

                        // The audio page holds just this one panel.
                        audioTabPanel.interfaceObjects.Add(audioOptionsPanel);

                    commandScreenPanel.interfaceObjects.Add(audioTabPanel);
                    // Ties the audio button to its page, after the page is already in the strip's
                    // list.
                    audioMenuButton.tabPanel = audioTabPanel;

                    // gameplay options
                    InterfacePanel gameplayTabBackPanel = new InterfacePanel();
                    // The gameplay bar and button sit at 0.358, 0.1595 below the audio tab.
                    gameplayTabBackPanel.Init(currentInterfaceName, "tier3Tab", content, GraphicsDevice, Sw, Sh, 0.110, 0.358, 0.780, 0.125, "MM\\WhiteBar", commandScreenPanel, currentController);
                    gameplayTabBackPanel.objectColor = new Color(50, 0, 0, 50);
                    commandScreenPanel.interfaceObjects.Add(gameplayTabBackPanel);

                    InterfaceTabButton gameplayMenuButton = new InterfaceTabButton();
                    gameplayMenuButton.Init(currentInterfaceName, "tier3Tab", content, GraphicsDevice, Sw, Sh, 0.110, 0.358, 0.780, 0.125, "MM\\BlankButtonUp", commandScreenPanel, currentController);
                    gameplayMenuButton.InitButton("MM\\BlankButtonDown", content);
                    gameplayMenuButton.parentPanel = commandScreenPanel;
                    gameplayMenuButton.visible = true;
                    gameplayMenuButton.objectText = "Gameplay\n Options";
                    gameplayMenuButton.hasText = true;
                    gameplayMenuButton.fontSize *= 1.15f;
                    gameplayMenuButton.fullscreen = false;
                    gameplayMenuButton.textCentered = true;
                    gameplayMenuButton.textCenteredVert = true;
                    gameplayMenuButton.textColor = new Color(237, 217, 127, 255);
                    commandScreenPanel.interfaceObjects.Add(gameplayMenuButton);

                    // The gameplay page has the same rectangle, again parented to the root, but is
                    // named "tier3Panel".
                    InterfacePanel gameplayTabPanel = new InterfacePanel();
                    gameplayTabPanel.usesBorders = true;
                    gameplayTabPanel.borderPercentOfSW = 0.005f;
                    gameplayTabPanel.Init(currentInterfaceName, "tier3Panel", content, GraphicsDevice, Sw, Sh, 0.0335, 0.105, 0.794, 0.790, "MM\\MenuPanel3", buildingCommandPanel, currentController);
                    gameplayTabPanel.visible = false;

                        // control options
                        InterfaceDropDownPanel controlOptionsPanel = new InterfaceDropDownPanel();
                        // Three equal columns, each 0.333 wide, at 0, 0.333 and 0.666, filling the
                        // page to 0.999.
                        controlOptionsPanel.usesBorders = true;
                        controlOptionsPanel.borderPercentOfSW = 0.005f;
                        controlOptionsPanel.Init(currentInterfaceName, "controlOptionsPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 0.333, 1, "MM\\MenuPanel3", gameplayTabPanel, currentController);
                        // Each gameplay column gets alpha 0.5. The graphics-tab columns leave
                        // alpha as Init set it.
                        controlOptionsPanel.alpha = 0.5f;

                            InterfacePanel controlOptionsTitle = new InterfacePanel();
                            // The column heading spans the full width and the top 0.1, in grey
                            // (200, 200, 200) with a 1.66× font, larger than the option titles.
                            controlOptionsTitle.Init(currentInterfaceName, "controlOptionsTitle", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.1f, "MM\\BlankPanel", controlOptionsPanel, currentController);
                            controlOptionsTitle.objectText = "Control Options";
                            controlOptionsTitle.hasText = true;
                            controlOptionsTitle.fullscreen = false;
                            controlOptionsTitle.textCentered = true;
                            controlOptionsTitle.textCenteredVert = true;
                            controlOptionsTitle.textColor = new Color(200, 200, 200, 255);
                            controlOptionsTitle.fontSize *= 1.66f;
                            controlOptionsPanel.interfaceObjects.Add(controlOptionsTitle);

                            InterfacePanel mouseSensitivityTitle = new InterfacePanel();
                            // Slider titles are only 0.025 tall, and 0.515 + 0.025 = 0.54 leaves
                            // 0.01 before the slider at 0.55. Several titles share the name
                            // "optionsSliderTitle".
                            mouseSensitivityTitle.Init(currentInterfaceName, "optionsSliderTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.515, 0.9, 0.025, "MM\\BlankPanel", controlOptionsPanel, currentController);
                            mouseSensitivityTitle.objectText = "Mouse Sensitivity";
                            mouseSensitivityTitle.hasText = true;
                            mouseSensitivityTitle.fullscreen = false;
                            mouseSensitivityTitle.textCentered = true;
                            mouseSensitivityTitle.textCenteredVert = true;
                            mouseSensitivityTitle.textColor = new Color(220, 180, 0, 255);
                            mouseSensitivityTitle.fontSize *= 1.25f;
                            controlOptionsPanel.interfaceObjects.Add(mouseSensitivityTitle);

                            // Held in a field. No sliderBarWidth is set here, unlike on the audio
                            // sliders.
                            mouseSensitivitySlider = new InterfaceSlider();
                            mouseSensitivitySlider.borderPercentOfSW = 0.01f;
                            mouseSensitivitySlider.Init(currentInterfaceName, "mouseSensitivitySlider", content, GraphicsDevice, Sw, Sh, 0.05, 0.55, 0.9, 0.05, "MM\\BlankPanel", controlOptionsPanel, currentController);
                            // Sensitivity maps from 100 to 400 onto 0 to -1. For example, 250
                            // gives (250 - 100) / -300 = -0.5.
                            mouseSensitivitySlider.sliderPosition = (controller.controllerGame.gameSettings.mouseSensitivitySlider - 100f) / -300f;

                            for (i = 0; i < mouseSensitivitySlider.interfaceObjects.Count; i++)
                            {
                                if (mouseSensitivitySlider.interfaceObjects[i].name == "backPanel")
                                {
                                    mouseSensitivitySlider.interfaceObjects[i].mouseOverInfo = new InterfaceUnitInfoPanel();
                                    // The tooltip is three slider heights tall, 3 × 0.05 = 0.15 of
                                    // the column, and sits directly under the slider.
                                    mouseSensitivitySlider.interfaceObjects[i].mouseOverInfo.Init("Game", "mouseSensitivitySliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 1, 1, 3, "MM\\MenuPanel3Dark", mouseSensitivitySlider, currentController);
                                    mouseSensitivitySlider.interfaceObjects[i].mouseOverInfo.visible = false;

                                    InterfaceInfoPanel mouseSensitivityInfo = new InterfaceInfoPanel();
                                    mouseSensitivityInfo.Init("Game", "mouseSensitivitySliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.34, "MM\\MenuPanel3Dark", mouseSensitivitySlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    mouseSensitivityInfo.visible = false;
                                    mouseSensitivityInfo.hasText = true;
                                    mouseSensitivityInfo.textCentered = true;
                                    mouseSensitivityInfo.textCenteredVert = true;
                                    mouseSensitivityInfo.objectText = "0";
                                    mouseSensitivityInfo.fontSize = 0.9f;
                                    mouseSensitivityInfo.fontType = 2;
                                    // Linked to mouseSensitivitySlider.
                                    mouseSensitivityInfo.relatedInterfaceObject = mouseSensitivitySlider;
                                    mouseSensitivitySlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(mouseSensitivityInfo);

                                    mouseSensitivityInfo = new InterfaceInfoPanel();
                                    mouseSensitivityInfo.Init("Game", "mouseSensitivitySliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0.34, 1, 0.66, "MM\\MenuPanel3Dark", mouseSensitivitySlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    mouseSensitivityInfo.visible = false;
                                    mouseSensitivityInfo.hasText = true;
                                    mouseSensitivityInfo.objectText = "\n   Mouse sensitivity (1x recommended)";
                                    mouseSensitivityInfo.fontSize = 0.9f;
                                    mouseSensitivityInfo.fontType = 2;
                                    mouseSensitivitySlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(mouseSensitivityInfo);

                                    controlOptionsPanel.interfaceObjects.Add(mouseSensitivitySlider.interfaceObjects[i].mouseOverInfo);
                                }
                            }
                            // Title, tooltip, slider, as in the other slider columns.
                            controlOptionsPanel.interfaceObjects.Add(mouseSensitivitySlider);

                            InterfacePanel gameSpeedTitle = new InterfacePanel();
                            // The game speed slider sits 0.2 below mouse sensitivity (0.55 →
                            // 0.75).
                            gameSpeedTitle.Init(currentInterfaceName, "optionsSliderTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.715, 0.9, 0.025, "MM\\BlankPanel", controlOptionsPanel, currentController);
                            gameSpeedTitle.objectText = "Game Speed";
                            gameSpeedTitle.hasText = true;
                            gameSpeedTitle.fullscreen = false;
                            gameSpeedTitle.textCentered = true;
                            gameSpeedTitle.textCenteredVert = true;
                            gameSpeedTitle.textColor = new Color(220, 180, 0, 255);
                            gameSpeedTitle.fontSize *= 1.25f;
                            controlOptionsPanel.interfaceObjects.Add(gameSpeedTitle);

                            timeSpeedFactorSlider = new InterfaceSlider();
                            timeSpeedFactorSlider.borderPercentOfSW = 0.01f;
                            timeSpeedFactorSlider.Init(currentInterfaceName, "timeSpeedFactorSlider", content, GraphicsDevice, Sw, Sh, 0.05, 0.75, 0.9, 0.05, "MM\\BlankPanel", controlOptionsPanel, currentController);

                            // snap the slider so that it shows the saved speed in steps of 5
                            float timeSpeedPosition = (controller.controllerGame.gameSettings.timeSpeedFactorSlider - 25) / -475f;
                            // The starting position maps 25 to 0 and 500 to −1, since (500 − 25) /
                            // −475 = −1. A saved 150 gives about −0.263; float rounding can make
                            // it read back as just under 150, which the loop below then corrects
                            // by one step.
                            int timeSpeedValue;
                            // The loop nudges the position 0.001 at a time for 100 steps, so the
                            // position can shift by at most 0.1, about 47.5 speed units. The
                            // position only settles if the saved speed is itself a multiple of 5.
                            for (i = 0; i < 100; i++)
                            {
                                // The cast truncates toward zero before rounding down to a
                                // multiple of 5. For example, 149.9 becomes 149, then 145.
                                timeSpeedValue = (int)(timeSpeedPosition * -475f + 25f);
                                // Integer division followed by multiplication rounds down to a
                                // multiple of 5 for positive values, e.g. 152 / 5 = 30 and 30 × 5
                                // = 150. For negative values it rounds toward zero, so −7 gives
                                // −5.
                                timeSpeedValue /= 5;
                                timeSpeedValue *= 5;
                                // Worked case for a saved 152. The rounded value only ever reads
                                // 150 or 155, so the position keeps stepping: down while it reads
                                // 150 and up once it reads 155. It ends wherever the hundredth
                                // pass leaves it.
                                if (timeSpeedValue < controller.controllerGame.gameSettings.timeSpeedFactorSlider)
                                {
                                    // Lowering the position raises the computed speed by about
                                    // 0.475 per step, because the factor is -475.
                                    timeSpeedPosition -= 0.001f;
                                }
                                else if (timeSpeedValue > controller.controllerGame.gameSettings.timeSpeedFactorSlider)
                                {
                                    // Raising the position lowers the computed speed by about
                                    // 0.475.
                                    timeSpeedPosition += 0.001f;
                                }
                                // Assigned on every pass. Only the value after the last pass
                                // matters, and a pass where the rounded value equals the setting
                                // leaves the position unchanged.
                                timeSpeedFactorSlider.sliderPosition = timeSpeedPosition;
                            }

                            // The tooltip search runs after the snapping loop has finished with i.
                            for (i = 0; i < timeSpeedFactorSlider.interfaceObjects.Count; i++)
                            {
                                if (timeSpeedFactorSlider.interfaceObjects[i].name == "backPanel")
                                {
                                    timeSpeedFactorSlider.interfaceObjects[i].mouseOverInfo = new InterfaceUnitInfoPanel();
                                    // This tooltip takes the name "timeSpeedFactorSlider", the
                                    // same as the slider, while its inner panel uses
                                    // "timeSpeedFactorSliderMouseOver".
                                    timeSpeedFactorSlider.interfaceObjects[i].mouseOverInfo.Init("Game", "timeSpeedFactorSlider", content, GraphicsDevice, Sw, Sh, 0, 1, 1, 3, "MM\\MenuPanel3Dark", timeSpeedFactorSlider, currentController);
                                    timeSpeedFactorSlider.interfaceObjects[i].mouseOverInfo.visible = false;

                                    InterfaceInfoPanel timeSpeedInfo = new InterfaceInfoPanel();
                                    timeSpeedInfo.Init("Game", "timeSpeedFactorSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.34, "MM\\MenuPanel3Dark", timeSpeedFactorSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    timeSpeedInfo.visible = false;
                                    timeSpeedInfo.hasText = true;
                                    timeSpeedInfo.textCentered = true;
                                    timeSpeedInfo.textCenteredVert = true;
                                    timeSpeedInfo.objectText = "0";
                                    timeSpeedInfo.fontSize = 0.9f;
                                    timeSpeedInfo.fontType = 2;
                                    // Linked to timeSpeedFactorSlider.
                                    timeSpeedInfo.relatedInterfaceObject = timeSpeedFactorSlider;
                                    timeSpeedFactorSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(timeSpeedInfo);

                                    timeSpeedInfo = new InterfaceInfoPanel();
                                    timeSpeedInfo.Init("Game", "timeSpeedFactorSliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0.34, 1, 0.66, "MM\\MenuPanel3Dark", timeSpeedFactorSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    timeSpeedInfo.visible = false;
                                    timeSpeedInfo.hasText = true;
                                    timeSpeedInfo.objectText = "\n   Game Speed (1.5x default)";
                                    timeSpeedInfo.fontSize = 0.9f;
                                    timeSpeedInfo.fontType = 2;
                                    timeSpeedFactorSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(timeSpeedInfo);

                                    controlOptionsPanel.interfaceObjects.Add(timeSpeedFactorSlider.interfaceObjects[i].mouseOverInfo);
                                }
                            }
                            controlOptionsPanel.interfaceObjects.Add(timeSpeedFactorSlider);

                            // attack move
                            InterfacePanel attackMoveMouseTitle = new InterfacePanel();
                            // Three click-binding rows step 0.125 apart: modules at 0.135,
                            // abilities at 0.26 and attack-move at 0.385. The title takes the left
                            // half (0.05 to 0.55) and the dropdown the right (0.55 to 0.95).
                            attackMoveMouseTitle.Init(currentInterfaceName, "attackMoveMouseTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.385, 0.5, 0.1, "MM\\BlankPanel", controlOptionsPanel, currentController);
                            attackMoveMouseTitle.objectText = "Attack-Move\nwith:";
                            attackMoveMouseTitle.hasText = true;
                            attackMoveMouseTitle.fullscreen = false;
                            attackMoveMouseTitle.textCentered = true;
                            attackMoveMouseTitle.textCenteredVert = true;
                            attackMoveMouseTitle.textColor = new Color(220, 180, 0, 255);
                            attackMoveMouseTitle.fontSize *= 1.2f;
                            controlOptionsPanel.interfaceObjects.Add(attackMoveMouseTitle);

                            // Held in attackMoveMouseDropDown.
                            attackMoveMouseDropDown = new InterfaceDropDown();
                            attackMoveMouseDropDown.Init(currentInterfaceName, "attackMoveMouseDropDown", content, GraphicsDevice, Sw, Sh, 0.55, 0.385, 0.4, 0.1, "MM\\BlankButtonUp", controlOptionsPanel, currentController);
                            attackMoveMouseDropDown.InitDropDown("MM\\BlankButtonDown", content);
                            // Only the exact string "Left Click" selects Left Click. Anything
                            // else, including a null setting, shows Right Click.
                            if (controller.controllerGame.gameSettings.attackMove == "Left Click")
                            {
                                attackMoveMouseDropDown.objectText = "Left Click";
                            }
                            else
                            {
                                attackMoveMouseDropDown.objectText = "Right Click";
                            }
                            attackMoveMouseDropDown.hasText = true;
                            attackMoveMouseDropDown.fullscreen = false;
                            attackMoveMouseDropDown.textCentered = true;
                            attackMoveMouseDropDown.textCenteredVert = true;
                            attackMoveMouseDropDown.fontSize *= 1.25f;

                            // The background's centre is 0.575 + 0.175 = 0.75, matching the
                            // dropdown's 0.55 + 0.2.
                            InterfaceDropDownButton attackMoveMouseDropDownButton = new InterfaceDropDownButton();
                            // Background 0.15 = 2 × 0.075 for the Right Click and Left Click rows.
                            attackMoveMouseDropDownButton.Init(currentInterfaceName, "dropBackground", content, GraphicsDevice, Sw, Sh, 0.575, 0.485, 0.35, 0.15, "MM\\blackScreen", controlOptionsPanel, currentController);
                            attackMoveMouseDropDownButton.InitButton("MM\\blackScreen", content);
                            attackMoveMouseDropDownButton.visible = false;
                            attackMoveMouseDropDownButton.parentDropDown = attackMoveMouseDropDown;
                            attackMoveMouseDropDown.dropDownButtons.Add(attackMoveMouseDropDownButton);
                            attackMoveMouseDropDown.interfaceObjects.Add(attackMoveMouseDropDownButton);

                            attackMoveMouseDropDownButton = new InterfaceDropDownButton();
                            // Right Click is the first row at 0.485, directly under the face
                            // (0.385 + 0.1). Left Click is the second.
                            attackMoveMouseDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.575, 0.485, 0.35, 0.075, "MM\\BlankButtonUp", controlOptionsPanel, currentController);
                            attackMoveMouseDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            attackMoveMouseDropDownButton.visible = false;
                            attackMoveMouseDropDownButton.objectText = "Right Click";
                            attackMoveMouseDropDownButton.textColor = new Color(175, 175, 175, 255);
                            attackMoveMouseDropDownButton.hasText = true;
                            attackMoveMouseDropDownButton.fullscreen = false;
                            attackMoveMouseDropDownButton.textCentered = true;
                            attackMoveMouseDropDownButton.textCenteredVert = true;
                            attackMoveMouseDropDownButton.parentDropDown = attackMoveMouseDropDown;
                            attackMoveMouseDropDown.dropDownButtons.Add(attackMoveMouseDropDownButton);
                            attackMoveMouseDropDown.interfaceObjects.Add(attackMoveMouseDropDownButton);

                            attackMoveMouseDropDownButton = new InterfaceDropDownButton();
                            // 0.485 + 0.075 = 0.56, ending at 0.635, the background's 0.485 +
                            // 0.15.
                            attackMoveMouseDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.575, 0.485 + 0.075, 0.35, 0.075, "MM\\BlankButtonUp", controlOptionsPanel, currentController);
                            attackMoveMouseDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            attackMoveMouseDropDownButton.visible = false;
                            attackMoveMouseDropDownButton.objectText = "Left Click";
                            attackMoveMouseDropDownButton.textColor = new Color(175, 175, 175, 255);
                            attackMoveMouseDropDownButton.hasText = true;
                            attackMoveMouseDropDownButton.fullscreen = false;
                            attackMoveMouseDropDownButton.textCentered = true;
                            attackMoveMouseDropDownButton.textCenteredVert = true;
                            attackMoveMouseDropDownButton.parentDropDown = attackMoveMouseDropDown;
                            attackMoveMouseDropDown.dropDownButtons.Add(attackMoveMouseDropDownButton);
                            attackMoveMouseDropDown.interfaceObjects.Add(attackMoveMouseDropDownButton);

                            // The column's dropDownList takes attack-move first, then
                            // place-abilities, then place-modules, the reverse of their top-down
                            // order.
                            controlOptionsPanel.dropDownList.Add(attackMoveMouseDropDown);
                            controlOptionsPanel.interfaceObjects.Add(attackMoveMouseDropDown);

                            // place abilities
                            InterfacePanel placeAbilitiesTitle = new InterfacePanel();
                            placeAbilitiesTitle.Init(currentInterfaceName, "placeAbilitiesTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.26, 0.5, 0.1, "MM\\BlankPanel", controlOptionsPanel, currentController);
                            placeAbilitiesTitle.objectText = "Place abilities\nwith:";
                            placeAbilitiesTitle.hasText = true;
                            placeAbilitiesTitle.fullscreen = false;
                            placeAbilitiesTitle.textCentered = true;
                            placeAbilitiesTitle.textCenteredVert = true;
                            placeAbilitiesTitle.textColor = new Color(220, 180, 0, 255);
                            placeAbilitiesTitle.fontSize *= 1.2f;
                            controlOptionsPanel.interfaceObjects.Add(placeAbilitiesTitle);

                            placeAbilitiesDropDown = new InterfaceDropDown();
                            // Same right-half placement as the attack-move dropdown, 0.125 higher.
                            placeAbilitiesDropDown.Init(currentInterfaceName, "placeAbilitiesDropDown", content, GraphicsDevice, Sw, Sh, 0.55, 0.26, 0.4, 0.1, "MM\\BlankButtonUp", controlOptionsPanel, currentController);
                            placeAbilitiesDropDown.InitDropDown("MM\\BlankButtonDown", content);
                            // Same exact-match rule as attack-move.
                            if (controller.controllerGame.gameSettings.placeAbilities == "Left Click")
                            {
                                placeAbilitiesDropDown.objectText = "Left Click";
                            }
                            else
                            {
                                placeAbilitiesDropDown.objectText = "Right Click";
                            }
                            placeAbilitiesDropDown.hasText = true;
                            placeAbilitiesDropDown.fullscreen = false;
                            placeAbilitiesDropDown.textCentered = true;
                            placeAbilitiesDropDown.textCenteredVert = true;
                            placeAbilitiesDropDown.fontSize *= 1.25f;

                            InterfaceDropDownButton placeAbilitiesDropDownButton = new InterfaceDropDownButton();
                            // The background runs from 0.36 to 0.51 and covers the two rows at
                            // 0.36 and 0.435.
                            placeAbilitiesDropDownButton.Init(currentInterfaceName, "dropBackground", content, GraphicsDevice, Sw, Sh, 0.575, 0.36, 0.35, 0.15, "MM\\blackScreen", controlOptionsPanel, currentController);
                            placeAbilitiesDropDownButton.InitButton("MM\\blackScreen", content);
                            placeAbilitiesDropDownButton.visible = false;
                            placeAbilitiesDropDownButton.parentDropDown = placeAbilitiesDropDown;
                            placeAbilitiesDropDown.dropDownButtons.Add(placeAbilitiesDropDownButton);
                            placeAbilitiesDropDown.interfaceObjects.Add(placeAbilitiesDropDownButton);

                            placeAbilitiesDropDownButton = new InterfaceDropDownButton();
                            placeAbilitiesDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.575, 0.36, 0.35, 0.075, "MM\\BlankButtonUp", controlOptionsPanel, currentController);
                            placeAbilitiesDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            placeAbilitiesDropDownButton.visible = false;
                            placeAbilitiesDropDownButton.objectText = "Right Click";
                            placeAbilitiesDropDownButton.textColor = new Color(175, 175, 175, 255);
                            placeAbilitiesDropDownButton.hasText = true;
                            placeAbilitiesDropDownButton.fullscreen = false;
                            placeAbilitiesDropDownButton.textCentered = true;
                            placeAbilitiesDropDownButton.textCenteredVert = true;
                            placeAbilitiesDropDownButton.parentDropDown = placeAbilitiesDropDown;
                            placeAbilitiesDropDown.dropDownButtons.Add(placeAbilitiesDropDownButton);
                            placeAbilitiesDropDown.interfaceObjects.Add(placeAbilitiesDropDownButton);

                            placeAbilitiesDropDownButton = new InterfaceDropDownButton();
                            placeAbilitiesDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.575, 0.435, 0.35, 0.075, "MM\\BlankButtonUp", controlOptionsPanel, currentController);
                            placeAbilitiesDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            placeAbilitiesDropDownButton.visible = false;
                            placeAbilitiesDropDownButton.objectText = "Left Click";
                            placeAbilitiesDropDownButton.textColor = new Color(175, 175, 175, 255);
                            placeAbilitiesDropDownButton.hasText = true;
                            placeAbilitiesDropDownButton.fullscreen = false;
                            placeAbilitiesDropDownButton.textCentered = true;
                            placeAbilitiesDropDownButton.textCenteredVert = true;
                            placeAbilitiesDropDownButton.parentDropDown = placeAbilitiesDropDown;
                            placeAbilitiesDropDown.dropDownButtons.Add(placeAbilitiesDropDownButton);
                            placeAbilitiesDropDown.interfaceObjects.Add(placeAbilitiesDropDownButton);

                            controlOptionsPanel.dropDownList.Add(placeAbilitiesDropDown);
                            controlOptionsPanel.interfaceObjects.Add(placeAbilitiesDropDown);

                            // place modules
                            InterfacePanel placeModulesTitle = new InterfacePanel();
                            placeModulesTitle.Init(currentInterfaceName, "placeModulesTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.135, 0.5, 0.1, "MM\\BlankPanel", controlOptionsPanel, currentController);
                            placeModulesTitle.objectText = "Place modules\nwith:";
                            placeModulesTitle.hasText = true;
                            placeModulesTitle.fullscreen = false;
                            placeModulesTitle.textCentered = true;
                            placeModulesTitle.textCenteredVert = true;
                            placeModulesTitle.textColor = new Color(220, 180, 0, 255);
                            placeModulesTitle.fontSize *= 1.2f;
                            controlOptionsPanel.interfaceObjects.Add(placeModulesTitle);

                            placeModulesDropDown = new InterfaceDropDown();
                            // Placed at 0.135, the top row of the three.
                            placeModulesDropDown.Init(currentInterfaceName, "placeModulesDropDown", content, GraphicsDevice, Sw, Sh, 0.55, 0.135, 0.4, 0.1, "MM\\BlankButtonUp", controlOptionsPanel, currentController);
                            placeModulesDropDown.InitDropDown("MM\\BlankButtonDown", content);
                            // Same exact "Left Click" rule, reading placeModules.
                            if (controller.controllerGame.gameSettings.placeModules == "Left Click")
                            {
                                placeModulesDropDown.objectText = "Left Click";
                            }
                            else
                            {
                                placeModulesDropDown.objectText = "Right Click";
                            }
                            placeModulesDropDown.hasText = true;
                            placeModulesDropDown.fullscreen = false;
                            placeModulesDropDown.textCentered = true;
                            placeModulesDropDown.textCenteredVert = true;
                            placeModulesDropDown.fontSize *= 1.25f;

                            InterfaceDropDownButton placeModulesDropDownButton = new InterfaceDropDownButton();
                            // Background from 0.235 to 0.385, with rows at 0.235 and 0.31.
                            placeModulesDropDownButton.Init(currentInterfaceName, "dropBackground", content, GraphicsDevice, Sw, Sh, 0.575, 0.235, 0.35, 0.15, "MM\\blackScreen", controlOptionsPanel, currentController);
                            placeModulesDropDownButton.InitButton("MM\\blackScreen", content);
                            placeModulesDropDownButton.visible = false;
                            placeModulesDropDownButton.parentDropDown = placeModulesDropDown;
                            placeModulesDropDown.dropDownButtons.Add(placeModulesDropDownButton);
                            placeModulesDropDown.interfaceObjects.Add(placeModulesDropDownButton);

                            placeModulesDropDownButton = new InterfaceDropDownButton();
                            placeModulesDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.575, 0.235, 0.35, 0.075, "MM\\BlankButtonUp", controlOptionsPanel, currentController);
                            placeModulesDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            placeModulesDropDownButton.visible = false;
                            placeModulesDropDownButton.objectText = "Right Click";
                            placeModulesDropDownButton.textColor = new Color(175, 175, 175, 255);
                            placeModulesDropDownButton.hasText = true;
                            placeModulesDropDownButton.fullscreen = false;
                            placeModulesDropDownButton.textCentered = true;
                            placeModulesDropDownButton.textCenteredVert = true;
                            placeModulesDropDownButton.parentDropDown = placeModulesDropDown;
                            placeModulesDropDown.dropDownButtons.Add(placeModulesDropDownButton);
                            placeModulesDropDown.interfaceObjects.Add(placeModulesDropDownButton);

                            placeModulesDropDownButton = new InterfaceDropDownButton();
                            placeModulesDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.575, 0.31, 0.35, 0.075, "MM\\BlankButtonUp", controlOptionsPanel, currentController);
                            placeModulesDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            placeModulesDropDownButton.visible = false;
                            placeModulesDropDownButton.objectText = "Left Click";
                            placeModulesDropDownButton.textColor = new Color(175, 175, 175, 255);
                            placeModulesDropDownButton.hasText = true;
                            placeModulesDropDownButton.fullscreen = false;
                            placeModulesDropDownButton.textCentered = true;
                            placeModulesDropDownButton.textCenteredVert = true;
                            placeModulesDropDownButton.parentDropDown = placeModulesDropDown;
                            placeModulesDropDown.dropDownButtons.Add(placeModulesDropDownButton);
                            placeModulesDropDown.interfaceObjects.Add(placeModulesDropDownButton);

                            controlOptionsPanel.dropDownList.Add(placeModulesDropDown);
                            controlOptionsPanel.interfaceObjects.Add(placeModulesDropDown);

                        // The control column is the first of the three added to the gameplay page.
                        gameplayTabPanel.interfaceObjects.Add(controlOptionsPanel);

                        // camera options
                        InterfaceDropDownPanel cameraControlsPanel = new InterfaceDropDownPanel();
                        cameraControlsPanel.usesBorders = true;
                        cameraControlsPanel.borderPercentOfSW = 0.005f;
                        // The middle gameplay column, at 0.333.
                        cameraControlsPanel.Init(currentInterfaceName, "cameraControlsPanel", content, GraphicsDevice, Sw, Sh, 0.333, 0, 0.333, 1, "MM\\MenuPanel3", gameplayTabPanel, currentController);
                        cameraControlsPanel.alpha = 0.5f;

                            InterfacePanel cameraControlsTitle = new InterfacePanel();
                            cameraControlsTitle.Init(currentInterfaceName, "cameraControlsPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.1f, "MM\\BlankPanel", cameraControlsPanel, currentController);
                            cameraControlsTitle.objectText = "Camera Options";
                            cameraControlsTitle.hasText = true;
                            cameraControlsTitle.fullscreen = false;
                            cameraControlsTitle.textCentered = true;
                            cameraControlsTitle.textCenteredVert = true;
                            cameraControlsTitle.textColor = new Color(200, 200, 200, 255);
                            cameraControlsTitle.fontSize *= 1.66f;
                            cameraControlsPanel.interfaceObjects.Add(cameraControlsTitle);

                            InterfacePanel rotationSpeedTitle = new InterfacePanel();
                            // Camera sliders step 0.1: drag at 0.55, edge at 0.65, zoom at 0.75
                            // and rotation at 0.85. Each has a 0.025 title starting 0.035 above
                            // it.
                            rotationSpeedTitle.Init(currentInterfaceName, "optionsSliderTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.815, 0.9, 0.025, "MM\\BlankPanel", cameraControlsPanel, currentController);
                            rotationSpeedTitle.objectText = "Rotation Speed";
                            rotationSpeedTitle.hasText = true;
                            rotationSpeedTitle.fullscreen = false;
                            rotationSpeedTitle.textCentered = true;
                            rotationSpeedTitle.textCenteredVert = true;
                            rotationSpeedTitle.textColor = new Color(220, 180, 0, 255);
                            rotationSpeedTitle.fontSize *= 1.25f;
                            cameraControlsPanel.interfaceObjects.Add(rotationSpeedTitle);

                            rotationSpeedSlider = new InterfaceSlider();
                            rotationSpeedSlider.borderPercentOfSW = 0.01f;
                            // Same 0.05 height and 0.9 width as the control-column sliders.
                            rotationSpeedSlider.Init(currentInterfaceName, "rotationSpeedSlider", content, GraphicsDevice, Sw, Sh, 0.05, 0.85, 0.9, 0.05, "MM\\BlankPanel", cameraControlsPanel, currentController);
                            // Rotation, zoom, edge scroll and drag scroll all map 10–400 onto 0 to
                            // -1. For example, 205 gives -0.5.
                            rotationSpeedSlider.sliderPosition = (controller.controllerGame.gameSettings.rotationSpeedSlider - 10f) / -390f;

                            // Same backPanel search. The rotation and zoom tooltips are 1.85
                            // slider heights tall with even halves; the edge and drag ones are 3
                            // tall with 0.34 and 0.66 halves.
                            for (i = 0; i < rotationSpeedSlider.interfaceObjects.Count; i++)
                            {
                                if (rotationSpeedSlider.interfaceObjects[i].name == "backPanel")
                                {
                                    rotationSpeedSlider.interfaceObjects[i].mouseOverInfo = new InterfaceUnitInfoPanel();
                                    // 1.85 × 0.05 = 0.0925 of the column tall.
                                    rotationSpeedSlider.interfaceObjects[i].mouseOverInfo.Init("Game", "rotationSpeedSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 1, 1, 1.85, "MM\\MenuPanel3Dark", rotationSpeedSlider, currentController);
                                    rotationSpeedSlider.interfaceObjects[i].mouseOverInfo.visible = false;

                                    InterfaceInfoPanel rotationSpeedInfo = new InterfaceInfoPanel();
                                    rotationSpeedInfo.Init("Game", "rotationSpeedSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.5, "MM\\MenuPanel3Dark", rotationSpeedSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    rotationSpeedInfo.visible = false;
                                    rotationSpeedInfo.hasText = true;
                                    rotationSpeedInfo.textCentered = true;
                                    rotationSpeedInfo.textCenteredVert = true;
                                    rotationSpeedInfo.objectText = "0";
                                    rotationSpeedInfo.fontSize = 0.9f;
                                    rotationSpeedInfo.fontType = 2;
                                    // Linked to rotationSpeedSlider.
                                    rotationSpeedInfo.relatedInterfaceObject = rotationSpeedSlider;
                                    rotationSpeedSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(rotationSpeedInfo);

                                    rotationSpeedInfo = new InterfaceInfoPanel();
                                    rotationSpeedInfo.Init("Game", "rotationSpeedSliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0.5, 1, 0.5, "MM\\MenuPanel3Dark", rotationSpeedSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    rotationSpeedInfo.visible = false;
                                    rotationSpeedInfo.hasText = true;
                                    // The description is centred only vertically; textCentered is
                                    // left unset.
                                    rotationSpeedInfo.textCenteredVert = true;
                                    // Trailing spaces and a final line of spaces pad the text
                                    // block.
                                    rotationSpeedInfo.objectText = "\n   Camera rotation speed  \n    ";
                                    rotationSpeedInfo.fontSize = 0.9f;
                                    rotationSpeedInfo.fontType = 2;
                                    rotationSpeedSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(rotationSpeedInfo);

                                    cameraControlsPanel.interfaceObjects.Add(rotationSpeedSlider.interfaceObjects[i].mouseOverInfo);
                                }
                            }
                            cameraControlsPanel.interfaceObjects.Add(rotationSpeedSlider);

                            InterfacePanel zoomSpeedTitle = new InterfacePanel();
                            zoomSpeedTitle.Init(currentInterfaceName, "optionsSliderTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.715, 0.9, 0.025, "MM\\BlankPanel", cameraControlsPanel, currentController);
                            zoomSpeedTitle.objectText = "Zoom Speed";
                            zoomSpeedTitle.hasText = true;
                            zoomSpeedTitle.fullscreen = false;
                            zoomSpeedTitle.textCentered = true;
                            zoomSpeedTitle.textCenteredVert = true;
                            zoomSpeedTitle.textColor = new Color(220, 180, 0, 255);
                            zoomSpeedTitle.fontSize *= 1.25f;
                            cameraControlsPanel.interfaceObjects.Add(zoomSpeedTitle);

                            zoomSpeedSlider = new InterfaceSlider();
                            zoomSpeedSlider.borderPercentOfSW = 0.01f;
                            zoomSpeedSlider.Init(currentInterfaceName, "zoomSpeedSlider", content, GraphicsDevice, Sw, Sh, 0.05, 0.75, 0.9, 0.05, "MM\\BlankPanel", cameraControlsPanel, currentController);
                            // Same 10 to 400 mapping: 400 gives −1 and 10 gives 0.
                            zoomSpeedSlider.sliderPosition = (controller.controllerGame.gameSettings.zoomSpeedSlider - 10f) / -390f;

                            for (i = 0; i < zoomSpeedSlider.interfaceObjects.Count; i++)
                            {
                                if (zoomSpeedSlider.interfaceObjects[i].name == "backPanel")
                                {
                                    zoomSpeedSlider.interfaceObjects[i].mouseOverInfo = new InterfaceUnitInfoPanel();
                                    zoomSpeedSlider.interfaceObjects[i].mouseOverInfo.Init("Game", "zoomSpeedSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 1, 1, 1.85, "MM\\MenuPanel3Dark", zoomSpeedSlider, currentController);
                                    zoomSpeedSlider.interfaceObjects[i].mouseOverInfo.visible = false;

                                    InterfaceInfoPanel zoomSpeedInfo = new InterfaceInfoPanel();
                                    zoomSpeedInfo.Init("Game", "zoomSpeedSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.5, "MM\\MenuPanel3Dark", zoomSpeedSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    zoomSpeedInfo.visible = false;
                                    zoomSpeedInfo.hasText = true;
                                    zoomSpeedInfo.textCentered = true;
                                    zoomSpeedInfo.textCenteredVert = true;
                                    zoomSpeedInfo.objectText = "0";
                                    zoomSpeedInfo.fontSize = 0.9f;
                                    zoomSpeedInfo.fontType = 2;
                                    // Linked to zoomSpeedSlider.
                                    zoomSpeedInfo.relatedInterfaceObject = zoomSpeedSlider;
                                    zoomSpeedSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(zoomSpeedInfo);

                                    zoomSpeedInfo = new InterfaceInfoPanel();
                                    zoomSpeedInfo.Init("Game", "zoomSpeedSliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0.5, 1, 0.5, "MM\\MenuPanel3Dark", zoomSpeedSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    zoomSpeedInfo.visible = false;
                                    zoomSpeedInfo.hasText = true;
                                    zoomSpeedInfo.textCenteredVert = true;
                                    zoomSpeedInfo.objectText = "\n   Camera zoom speed  \n    ";
                                    zoomSpeedInfo.fontSize = 0.9f;
                                    zoomSpeedInfo.fontType = 2;
                                    zoomSpeedSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(zoomSpeedInfo);

                                    cameraControlsPanel.interfaceObjects.Add(zoomSpeedSlider.interfaceObjects[i].mouseOverInfo);
                                }
                            }
                            cameraControlsPanel.interfaceObjects.Add(zoomSpeedSlider);

                            InterfacePanel edgeScrollTitle = new InterfacePanel();
                            edgeScrollTitle.Init(currentInterfaceName, "optionsSliderTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.615, 0.9, 0.025, "MM\\BlankPanel", cameraControlsPanel, currentController);
                            edgeScrollTitle.objectText = "Edge Scroll Speed";
                            edgeScrollTitle.hasText = true;
                            edgeScrollTitle.fullscreen = false;
                            edgeScrollTitle.textCentered = true;
                            edgeScrollTitle.textCenteredVert = true;
                            edgeScrollTitle.textColor = new Color(220, 180, 0, 255);
                            edgeScrollTitle.fontSize *= 1.25f;
                            cameraControlsPanel.interfaceObjects.Add(edgeScrollTitle);

                            edgeScrollSlider = new InterfaceSlider();
                            edgeScrollSlider.borderPercentOfSW = 0.01f;
                            edgeScrollSlider.Init(currentInterfaceName, "edgeScrollSlider", content, GraphicsDevice, Sw, Sh, 0.05, 0.65, 0.9, 0.05, "MM\\BlankPanel", cameraControlsPanel, currentController);
                            // Same 10 to 400 mapping, reading edgeScrollSlider.
                            edgeScrollSlider.sliderPosition = (controller.controllerGame.gameSettings.edgeScrollSlider - 10f) / -390f;

                            for (i = 0; i < edgeScrollSlider.interfaceObjects.Count; i++)
                            {
                                if (edgeScrollSlider.interfaceObjects[i].name == "backPanel")
                                {
                                    edgeScrollSlider.interfaceObjects[i].mouseOverInfo = new InterfaceUnitInfoPanel();
                                    // Three slider heights tall, the same as the control-column
                                    // tooltips.
                                    edgeScrollSlider.interfaceObjects[i].mouseOverInfo.Init("Game", "edgeScrollSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 1, 1, 3, "MM\\MenuPanel3Dark", edgeScrollSlider, currentController);
                                    edgeScrollSlider.interfaceObjects[i].mouseOverInfo.visible = false;

                                    InterfaceInfoPanel edgeScrollInfo = new InterfaceInfoPanel();
                                    edgeScrollInfo.Init("Game", "edgeScrollSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.34, "MM\\MenuPanel3Dark", edgeScrollSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    edgeScrollInfo.visible = false;
                                    edgeScrollInfo.hasText = true;
                                    edgeScrollInfo.textCentered = true;
                                    edgeScrollInfo.textCenteredVert = true;
                                    edgeScrollInfo.objectText = "0";
                                    edgeScrollInfo.fontSize = 0.9f;
                                    edgeScrollInfo.fontType = 2;
                                    edgeScrollInfo.relatedInterfaceObject = edgeScrollSlider;
                                    edgeScrollSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(edgeScrollInfo);

                                    edgeScrollInfo = new InterfaceInfoPanel();
                                    edgeScrollInfo.Init("Game", "edgeScrollSliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0.34, 1, 0.66, "MM\\MenuPanel3Dark", edgeScrollSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    edgeScrollInfo.visible = false;
                                    edgeScrollInfo.hasText = true;
                                    edgeScrollInfo.objectText = "\n   Camera scroll speed when mouse is at\n   the edges of the screen ";
                                    edgeScrollInfo.fontSize = 0.9f;
                                    edgeScrollInfo.fontType = 2;
                                    edgeScrollSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(edgeScrollInfo);

                                    cameraControlsPanel.interfaceObjects.Add(edgeScrollSlider.interfaceObjects[i].mouseOverInfo);
                                }
                            }
                            cameraControlsPanel.interfaceObjects.Add(edgeScrollSlider);

                            InterfacePanel dragScrollTitle = new InterfacePanel();
                            dragScrollTitle.Init(currentInterfaceName, "optionsSliderTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.515, 0.9, 0.025, "MM\\BlankPanel", cameraControlsPanel, currentController);
                            dragScrollTitle.objectText = "Drag Scroll Speed";
                            dragScrollTitle.hasText = true;
                            dragScrollTitle.fullscreen = false;
                            dragScrollTitle.textCentered = true;
                            dragScrollTitle.textCenteredVert = true;
                            dragScrollTitle.textColor = new Color(220, 180, 0, 255);
                            dragScrollTitle.fontSize *= 1.25f;
                            cameraControlsPanel.interfaceObjects.Add(dragScrollTitle);

                            dragScrollSlider = new InterfaceSlider();
                            dragScrollSlider.borderPercentOfSW = 0.01f;
                            dragScrollSlider.Init(currentInterfaceName, "dragScrollSlider", content, GraphicsDevice, Sw, Sh, 0.05, 0.55, 0.9, 0.05, "MM\\BlankPanel", cameraControlsPanel, currentController);
                            // Same mapping again, reading dragScrollSlider.
                            dragScrollSlider.sliderPosition = (controller.controllerGame.gameSettings.dragScrollSlider - 10f) / -390f;

                            for (i = 0; i < dragScrollSlider.interfaceObjects.Count; i++)
                            {
                                if (dragScrollSlider.interfaceObjects[i].name == "backPanel")
                                {
                                    dragScrollSlider.interfaceObjects[i].mouseOverInfo = new InterfaceUnitInfoPanel();
                                    dragScrollSlider.interfaceObjects[i].mouseOverInfo.Init("Game", "dragScrollSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 1, 1, 3, "MM\\MenuPanel3Dark", dragScrollSlider, currentController);
                                    dragScrollSlider.interfaceObjects[i].mouseOverInfo.visible = false;

                                    InterfaceInfoPanel dragScrollInfo = new InterfaceInfoPanel();
                                    dragScrollInfo.Init("Game", "dragScrollSliderMouseOver", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.34, "MM\\MenuPanel3Dark", dragScrollSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    dragScrollInfo.visible = false;
                                    dragScrollInfo.hasText = true;
                                    dragScrollInfo.textCentered = true;
                                    dragScrollInfo.textCenteredVert = true;
                                    dragScrollInfo.objectText = "0";
                                    dragScrollInfo.fontSize = 0.9f;
                                    dragScrollInfo.fontType = 2;
                                    // Linked to dragScrollSlider.
                                    dragScrollInfo.relatedInterfaceObject = dragScrollSlider;
                                    dragScrollSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(dragScrollInfo);

                                    dragScrollInfo = new InterfaceInfoPanel();
                                    dragScrollInfo.Init("Game", "dragScrollSliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0.34, 1, 0.66, "MM\\MenuPanel3Dark", dragScrollSlider.interfaceObjects[i].mouseOverInfo, currentController);
                                    dragScrollInfo.visible = false;
                                    dragScrollInfo.hasText = true;
                                    dragScrollInfo.objectText = "\n   Camera scroll speed when dragging with \n   the middle or right mouse button ";
                                    dragScrollInfo.fontSize = 0.9f;
                                    dragScrollInfo.fontType = 2;
                                    dragScrollSlider.interfaceObjects[i].mouseOverInfo.interfaceObjects.Add(dragScrollInfo);

                                    cameraControlsPanel.interfaceObjects.Add(dragScrollSlider.interfaceObjects[i].mouseOverInfo);
                                }
                            }
                            // The drag slider is the last slider added to this column; the
                            // checkbox rows follow.
                            cameraControlsPanel.interfaceObjects.Add(dragScrollSlider);

                            // multi-level edge scrolling
                            InterfacePanel enableMultiEdgeTitle = new InterfacePanel();
                            // Checkbox rows in this column: multi-edge at 0.365, edge at 0.265 and
                            // invert-drag at 0.135. Each box is centred on its title, e.g. 0.365 +
                            // 0.05 = 0.415 against 0.38 + 0.036 = 0.416.
                            enableMultiEdgeTitle.Init(currentInterfaceName, "enableMultiEdgeTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.365, 0.5, 0.1, "MM\\BlankPanel", cameraControlsPanel, currentController);
                            enableMultiEdgeTitle.objectText = "Enable Multi-Level\nEdge Scrolling";
                            enableMultiEdgeTitle.hasText = true;
                            enableMultiEdgeTitle.fullscreen = false;
                            enableMultiEdgeTitle.textCentered = true;
                            enableMultiEdgeTitle.textCenteredVert = true;
                            enableMultiEdgeTitle.textColor = new Color(220, 180, 0, 255);
                            enableMultiEdgeTitle.fontSize *= 1.2f;
                            cameraControlsPanel.interfaceObjects.Add(enableMultiEdgeTitle);

                            enableMultiEdgeScrollBox = new InterfaceToggleButton();
                            // Titles here end at 0.55, and the box sits from 0.66 to 0.795.
                            enableMultiEdgeScrollBox.Init(currentInterfaceName, "enableMultiEdgeScrollBox", content, GraphicsDevice, Sw, Sh, 0.66, 0.38, 0.135, 0.072, "MM\\CheckButtonUp", cameraControlsPanel, currentController);
                            enableMultiEdgeScrollBox.InitButton("MM\\CheckButtonDown", content);

                            enableMultiEdgeScrollBox.mouseOverInfo = new InterfaceUnitInfoPanel();
                            // An offset of −4.7 from x 0.66 gives a left edge of 0.66 − 4.7 ×
                            // 0.135 = 0.0255, close to the 0.0235 the graphics checkboxes get from
                            // −5.5 at 0.766. The height is 1.5 box heights.
                            enableMultiEdgeScrollBox.mouseOverInfo.Init("Game", "asteroidsViewSliderMouseOver", content, GraphicsDevice, Sw, Sh, -4.7, 1, 7, 1.5, "MM\\MenuPanel3Dark", enableMultiEdgeScrollBox, currentController);
                            enableMultiEdgeScrollBox.mouseOverInfo.visible = false;

                            InterfaceInfoPanel enableMultiEdgeInfo = new InterfaceInfoPanel();
                            enableMultiEdgeInfo.Init("Game", "asteroidsViewSliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel3Dark", enableMultiEdgeScrollBox.mouseOverInfo, currentController);
                            enableMultiEdgeInfo.visible = false;
                            enableMultiEdgeInfo.hasText = true;
                            enableMultiEdgeInfo.objectText = "\n   Move camera when mouse is near the\n   edge of the screen.";
                            enableMultiEdgeInfo.fontSize = 0.9f;
                            enableMultiEdgeInfo.fontType = 2;
                            enableMultiEdgeScrollBox.mouseOverInfo.interfaceObjects.Add(enableMultiEdgeInfo);

                            // Starts from gameSettings.enableMultiEdgeScroll.
                            enableMultiEdgeScrollBox.buttonDown = controller.controllerGame.gameSettings.enableMultiEdgeScroll;
                            cameraControlsPanel.interfaceObjects.Add(enableMultiEdgeScrollBox.mouseOverInfo);
                            cameraControlsPanel.interfaceObjects.Add(enableMultiEdgeScrollBox);

                            // edge scrolling
                            InterfacePanel enableEdgeTitle = new InterfacePanel();
                            enableEdgeTitle.Init(currentInterfaceName, "enableEdgeTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.265, 0.5, 0.1, "MM\\BlankPanel", cameraControlsPanel, currentController);
                            enableEdgeTitle.objectText = "Enable Edge\nScrolling";
                            enableEdgeTitle.hasText = true;
                            enableEdgeTitle.fullscreen = false;
                            enableEdgeTitle.textCentered = true;
                            enableEdgeTitle.textCenteredVert = true;
                            enableEdgeTitle.textColor = new Color(220, 180, 0, 255);
                            enableEdgeTitle.fontSize *= 1.2f;
                            cameraControlsPanel.interfaceObjects.Add(enableEdgeTitle);

                            enableEdgeScrollBox = new InterfaceToggleButton();
                            // Box at 0.28, centred on its title at 0.265 (0.315 against 0.316).
                            enableEdgeScrollBox.Init(currentInterfaceName, "enableEdgeScrollBox", content, GraphicsDevice, Sw, Sh, 0.66, 0.28, 0.135, 0.072, "MM\\CheckButtonUp", cameraControlsPanel, currentController);
                            enableEdgeScrollBox.InitButton("MM\\CheckButtonDown", content);

                            enableEdgeScrollBox.mouseOverInfo = new InterfaceUnitInfoPanel();
                            enableEdgeScrollBox.mouseOverInfo.Init("Game", "asteroidsViewSliderMouseOver", content, GraphicsDevice, Sw, Sh, -4.7, 1, 7, 1.5, "MM\\MenuPanel3Dark", enableEdgeScrollBox, currentController);
                            enableEdgeScrollBox.mouseOverInfo.visible = false;

                            InterfaceInfoPanel enableEdgeInfo = new InterfaceInfoPanel();
                            enableEdgeInfo.Init("Game", "asteroidsViewSliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel3Dark", enableEdgeScrollBox.mouseOverInfo, currentController);
                            enableEdgeInfo.visible = false;
                            enableEdgeInfo.hasText = true;
                            enableEdgeInfo.objectText = "\n   Move camera when mouse is at the\n   edge of the screen.";
                            enableEdgeInfo.fontSize = 0.9f;
                            enableEdgeInfo.fontType = 2;
                            enableEdgeScrollBox.mouseOverInfo.interfaceObjects.Add(enableEdgeInfo);

                            // Starts from enableEdgeScroll.
                            enableEdgeScrollBox.buttonDown = controller.controllerGame.gameSettings.enableEdgeScroll;
                            cameraControlsPanel.interfaceObjects.Add(enableEdgeScrollBox.mouseOverInfo);
                            cameraControlsPanel.interfaceObjects.Add(enableEdgeScrollBox);

                            // invert drag
                            InterfacePanel invertDragTitle = new InterfacePanel();
                            invertDragTitle.Init(currentInterfaceName, "invertDragTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.135, 0.5, 0.1, "MM\\BlankPanel", cameraControlsPanel, currentController);
                            invertDragTitle.objectText = "Invert Drag\nScrolling";
                            invertDragTitle.hasText = true;
                            invertDragTitle.fullscreen = false;
                            invertDragTitle.textCentered = true;
                            invertDragTitle.textCenteredVert = true;
                            invertDragTitle.textColor = new Color(220, 180, 0, 255);
                            invertDragTitle.fontSize *= 1.2f;
                            cameraControlsPanel.interfaceObjects.Add(invertDragTitle);

                            invertDragBox = new InterfaceToggleButton();
                            // Box at 0.15, centred on its title at 0.135 (0.185 against 0.186).
                            invertDragBox.Init(currentInterfaceName, "invertDragBox", content, GraphicsDevice, Sw, Sh, 0.66, 0.15, 0.135, 0.072, "MM\\CheckButtonUp", cameraControlsPanel, currentController);
                            invertDragBox.InitButton("MM\\CheckButtonDown", content);

                            invertDragBox.mouseOverInfo = new InterfaceUnitInfoPanel();
                            invertDragBox.mouseOverInfo.Init("Game", "asteroidsViewSliderMouseOver", content, GraphicsDevice, Sw, Sh, -4.7, 1, 7, 1.5, "MM\\MenuPanel3Dark", invertDragBox, currentController);
                            invertDragBox.mouseOverInfo.visible = false;

                            InterfaceInfoPanel invertDragInfo = new InterfaceInfoPanel();
                            invertDragInfo.Init("Game", "asteroidsViewSliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel3Dark", invertDragBox.mouseOverInfo, currentController);
                            invertDragInfo.visible = false;
                            invertDragInfo.hasText = true;
                            invertDragInfo.objectText = "\n   When inverted, drag mouse left to move\n   camera right.";
                            invertDragInfo.fontSize = 0.9f;
                            invertDragInfo.fontType = 2;
                            invertDragBox.mouseOverInfo.interfaceObjects.Add(invertDragInfo);

                            // Starts from invertDrag.
                            invertDragBox.buttonDown = controller.controllerGame.gameSettings.invertDrag;
                            cameraControlsPanel.interfaceObjects.Add(invertDragBox.mouseOverInfo);
                            cameraControlsPanel.interfaceObjects.Add(invertDragBox);

                        gameplayTabPanel.interfaceObjects.Add(cameraControlsPanel);

                        // display options
                        InterfaceDropDownPanel displayOptionsPanel = new InterfaceDropDownPanel();
                        displayOptionsPanel.usesBorders = true;
                        displayOptionsPanel.borderPercentOfSW = 0.005f;
                        // The right gameplay column at 0.666, and 0.666 + 0.333 = 0.999.
                        displayOptionsPanel.Init(currentInterfaceName, "displayOptionsPanel", content, GraphicsDevice, Sw, Sh, 0.666, 0, 0.333, 1, "MM\\MenuPanel3", gameplayTabPanel, currentController);
                        displayOptionsPanel.alpha = 0.5f;

                            InterfacePanel displayOptionsTitle = new InterfacePanel();
                            // This heading reuses the name "controlOptionsTitle" from the left
                            // column's heading.
                            displayOptionsTitle.Init(currentInterfaceName, "controlOptionsTitle", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.1f, "MM\\BlankPanel", displayOptionsPanel, currentController);
                            displayOptionsTitle.objectText = "Display Options";
                            displayOptionsTitle.hasText = true;
                            displayOptionsTitle.fullscreen = false;
                            displayOptionsTitle.textCentered = true;
                            displayOptionsTitle.textCenteredVert = true;
                            displayOptionsTitle.textColor = new Color(200, 200, 200, 255);
                            displayOptionsTitle.fontSize *= 1.66f;
                            displayOptionsPanel.interfaceObjects.Add(displayOptionsTitle);

                            InterfacePanel displayCGTitle = new InterfacePanel();
                            // The Display Control Group Numbers row is at 0.875. The box at 0.89
                            // is centred on it (0.925 against 0.926).
                            displayCGTitle.Init(currentInterfaceName, "displayCGTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.875, 0.5, 0.1, "MM\\BlankPanel", displayOptionsPanel, currentController);
                            displayCGTitle.objectText = "Display Control\nGroup Numbers";
                            displayCGTitle.hasText = true;
                            displayCGTitle.fullscreen = false;
                            displayCGTitle.textCentered = true;
                            displayCGTitle.textCenteredVert = true;
                            displayCGTitle.textColor = new Color(220, 180, 0, 255);
                            displayCGTitle.fontSize *= 1.2f;
                            displayOptionsPanel.interfaceObjects.Add(displayCGTitle);

                            displayCGBox = new InterfaceToggleButton();
                            displayCGBox.Init(currentInterfaceName, "displayCGBox", content, GraphicsDevice, Sw, Sh, 0.66, 0.89, 0.135, 0.072, "MM\\CheckButtonUp", displayOptionsPanel, currentController);
                            displayCGBox.InitButton("MM\\CheckButtonDown", content);
                            // These two checkboxes have no hover tooltip, unlike the others.
                            displayCGBox.buttonDown = controller.controllerGame.gameSettings.displayControlGroups;
                            displayOptionsPanel.interfaceObjects.Add(displayCGBox);

                            InterfacePanel displayRLTitle = new InterfacePanel();
                            displayRLTitle.Init(currentInterfaceName, "displayRLTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.775, 0.5, 0.1, "MM\\BlankPanel", displayOptionsPanel, currentController);
                            displayRLTitle.objectText = "Display\nRally Lines";
                            displayRLTitle.hasText = true;
                            displayRLTitle.fullscreen = false;
                            displayRLTitle.textCentered = true;
                            displayRLTitle.textCenteredVert = true;
                            displayRLTitle.textColor = new Color(220, 180, 0, 255);
                            displayRLTitle.fontSize *= 1.2f;
                            displayOptionsPanel.interfaceObjects.Add(displayRLTitle);

                            // The rally lines box at 0.79 is centred on its title at 0.775.
                            displayRLBox = new InterfaceToggleButton();
                            displayRLBox.Init(currentInterfaceName, "displayRLBox", content, GraphicsDevice, Sw, Sh, 0.66, 0.79, 0.135, 0.072, "MM\\CheckButtonUp", displayOptionsPanel, currentController);
                            displayRLBox.InitButton("MM\\CheckButtonDown", content);
                            // Starts from displayRallyLines.
                            displayRLBox.buttonDown = controller.controllerGame.gameSettings.displayRallyLines;
                            displayOptionsPanel.interfaceObjects.Add(displayRLBox);

                            // energy bars
                            float energyScale = 0.9f;
                            // energyScale shrinks the dropdown's height and every list offset and
                            // height, but not the title's 0.1 height or the 0.66 start.
                            InterfacePanel displayEnergybarsTitle = new InterfacePanel();
                            displayEnergybarsTitle.Init(currentInterfaceName, "displayEnergybarsTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.66, 0.5, 0.1, "MM\\BlankPanel", displayOptionsPanel, currentController);
                            displayEnergybarsTitle.objectText = "Display \nEnergy bars:";
                            displayEnergybarsTitle.hasText = true;
                            displayEnergybarsTitle.fullscreen = false;
                            displayEnergybarsTitle.textCentered = true;
                            displayEnergybarsTitle.textCenteredVert = true;
                            displayEnergybarsTitle.textColor = new Color(220, 180, 0, 255);
                            displayEnergybarsTitle.fontSize *= 1.2f;
                            displayOptionsPanel.interfaceObjects.Add(displayEnergybarsTitle);

                            displayEnergybarsDropDown = new InterfaceDropDown();
                            // 0.1 × 0.9 = 0.09 tall, so the list starts at 0.66 + 0.09 = 0.75.
                            displayEnergybarsDropDown.Init(currentInterfaceName, "displayEnergybarsDropDown", content, GraphicsDevice, Sw, Sh, 0.55, 0.66, 0.4, 0.1 * energyScale, "MM\\BlankButtonUp", displayOptionsPanel, currentController);
                            displayEnergybarsDropDown.InitDropDown("MM\\BlankButtonDown", content);
                            // Exact matches on "Always" and "Selected". Any other value, including
                            // null, shows Never.
                            if (controller.controllerGame.gameSettings.displayEnergybars == "Always")
                            {
                                displayEnergybarsDropDown.objectText = "Always";
                            }
                            else if (controller.controllerGame.gameSettings.displayEnergybars == "Selected")
                            {
                                displayEnergybarsDropDown.objectText = "Selected";
                            }
                            else
                            {
                                displayEnergybarsDropDown.objectText = "Never";
                            }
                            displayEnergybarsDropDown.hasText = true;
                            displayEnergybarsDropDown.fullscreen = false;
                            displayEnergybarsDropDown.textCentered = true;
                            displayEnergybarsDropDown.textCenteredVert = true;
                            displayEnergybarsDropDown.fontSize *= 1.25f;

                            InterfaceDropDownButton displayEnergybarsDropDownButton = new InterfaceDropDownButton();
                            // Background 0.225 × 0.9 = 0.2025, covering three rows of 0.0675.
                            displayEnergybarsDropDownButton.Init(currentInterfaceName, "dropBackground", content, GraphicsDevice, Sw, Sh, 0.575, 0.66 + 0.1 * energyScale, 0.35, 0.225 * energyScale, "MM\\blackScreen", displayOptionsPanel, currentController);
                            displayEnergybarsDropDownButton.InitButton("MM\\blackScreen", content);
                            displayEnergybarsDropDownButton.visible = false;
                            displayEnergybarsDropDownButton.parentDropDown = displayEnergybarsDropDown;
                            displayEnergybarsDropDown.dropDownButtons.Add(displayEnergybarsDropDownButton);
                            displayEnergybarsDropDown.interfaceObjects.Add(displayEnergybarsDropDownButton);

                            displayEnergybarsDropDownButton = new InterfaceDropDownButton();
                            displayEnergybarsDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.575, 0.66 + 0.1 * energyScale, 0.35, 0.075 * energyScale, "MM\\BlankButtonUp", displayOptionsPanel, currentController);
                            displayEnergybarsDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            displayEnergybarsDropDownButton.visible = false;
                            displayEnergybarsDropDownButton.objectText = "Always";
                            displayEnergybarsDropDownButton.textColor = new Color(175, 175, 175, 255);
                            displayEnergybarsDropDownButton.hasText = true;
                            displayEnergybarsDropDownButton.fullscreen = false;
                            displayEnergybarsDropDownButton.textCentered = true;
                            displayEnergybarsDropDownButton.textCenteredVert = true;
                            displayEnergybarsDropDownButton.parentDropDown = displayEnergybarsDropDown;
                            displayEnergybarsDropDown.dropDownButtons.Add(displayEnergybarsDropDownButton);
                            displayEnergybarsDropDown.interfaceObjects.Add(displayEnergybarsDropDownButton);

                            displayEnergybarsDropDownButton = new InterfaceDropDownButton();
                            // The second row is at 0.66 + 0.175 × 0.9 = 0.8175, one 0.0675 row
                            // below the first at 0.75.
                            displayEnergybarsDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.575, 0.66 + 0.175 * energyScale, 0.35, 0.075 * energyScale, "MM\\BlankButtonUp", displayOptionsPanel, currentController);
                            displayEnergybarsDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            displayEnergybarsDropDownButton.visible = false;
                            displayEnergybarsDropDownButton.objectText = "Selected";
                            displayEnergybarsDropDownButton.textColor = new Color(175, 175, 175, 255);
                            displayEnergybarsDropDownButton.hasText = true;
                            displayEnergybarsDropDownButton.fullscreen = false;
                            displayEnergybarsDropDownButton.textCentered = true;
                            displayEnergybarsDropDownButton.textCenteredVert = true;
                            displayEnergybarsDropDownButton.parentDropDown = displayEnergybarsDropDown;
                            displayEnergybarsDropDown.dropDownButtons.Add(displayEnergybarsDropDownButton);
                            displayEnergybarsDropDown.interfaceObjects.Add(displayEnergybarsDropDownButton);

                            displayEnergybarsDropDownButton = new InterfaceDropDownButton();
                            // The third row is at 0.885 and ends at 0.9525.
                            displayEnergybarsDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.575, 0.66 + 0.25 * energyScale, 0.35, 0.075 * energyScale, "MM\\BlankButtonUp", displayOptionsPanel, currentController);
                            displayEnergybarsDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            displayEnergybarsDropDownButton.visible = false;
                            displayEnergybarsDropDownButton.objectText = "Never";
                            displayEnergybarsDropDownButton.textColor = new Color(175, 175, 175, 255);
                            displayEnergybarsDropDownButton.hasText = true;
                            displayEnergybarsDropDownButton.fullscreen = false;
                            displayEnergybarsDropDownButton.textCentered = true;
                            displayEnergybarsDropDownButton.textCenteredVert = true;
                            displayEnergybarsDropDownButton.parentDropDown = displayEnergybarsDropDown;
                            displayEnergybarsDropDown.dropDownButtons.Add(displayEnergybarsDropDownButton);
                            displayEnergybarsDropDown.interfaceObjects.Add(displayEnergybarsDropDownButton);

                            displayOptionsPanel.dropDownList.Add(displayEnergybarsDropDown);
                            displayOptionsPanel.interfaceObjects.Add(displayEnergybarsDropDown);

                            // health bars
                            float healthScale = 0.9f;
                            // healthScale also scales the title's height here, to 0.1 × 0.9 =
                            // 0.09, unlike the energy-bar title.
                            InterfacePanel displayHealthbarsTitle = new InterfacePanel();
                            displayHealthbarsTitle.Init(currentInterfaceName, "displayHealthbarsTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.535, 0.5, 0.1 * healthScale, "MM\\BlankPanel", displayOptionsPanel, currentController);
                            displayHealthbarsTitle.objectText = "Display \nHealth bars:";
                            displayHealthbarsTitle.hasText = true;
                            displayHealthbarsTitle.fullscreen = false;
                            displayHealthbarsTitle.textCentered = true;
                            displayHealthbarsTitle.textCenteredVert = true;
                            displayHealthbarsTitle.textColor = new Color(220, 180, 0, 255);
                            displayHealthbarsTitle.fontSize *= 1.2f;
                            displayOptionsPanel.interfaceObjects.Add(displayHealthbarsTitle);

                            displayHealthbarsDropDown = new InterfaceDropDown();
                            displayHealthbarsDropDown.Init(currentInterfaceName, "displayHealthbarsDropDown", content, GraphicsDevice, Sw, Sh, 0.55, 0.535, 0.4, 0.1 * healthScale, "MM\\BlankButtonUp", displayOptionsPanel, currentController);
                            displayHealthbarsDropDown.InitDropDown("MM\\BlankButtonDown", content);
                            // Four exact matches. The third compares against the string with its
                            // embedded newline, so a saved "Damaged/Selected" without the newline
                            // shows Never.
                            if (controller.controllerGame.gameSettings.displayHealthbars == "Always")
                            {
                                displayHealthbarsDropDown.objectText = "Always";
                            }
                            else if (controller.controllerGame.gameSettings.displayHealthbars == "Selected")
                            {
                                displayHealthbarsDropDown.objectText = "Selected";
                            }
                            else if (controller.controllerGame.gameSettings.displayHealthbars == "Damaged/\nSelected")
                            {
                                displayHealthbarsDropDown.objectText = "Damaged/\nSelected";
                            }
                            else
                            {
                                displayHealthbarsDropDown.objectText = "Never";
                            }
                            displayHealthbarsDropDown.hasText = true;
                            displayHealthbarsDropDown.fullscreen = false;
                            displayHealthbarsDropDown.textCentered = true;
                            displayHealthbarsDropDown.textCenteredVert = true;
                            displayHealthbarsDropDown.fontSize *= 1.25f;

                            InterfaceDropDownButton displayHealthbarsDropDownButton = new InterfaceDropDownButton();
                            // Background 0.3 × 0.9 covers four rows of 0.075 × 0.9.
                            displayHealthbarsDropDownButton.Init(currentInterfaceName, "dropBackground", content, GraphicsDevice, Sw, Sh, 0.575, 0.535 + 0.1 * healthScale, 0.35, 0.3 * healthScale, "MM\\blackScreen", displayOptionsPanel, currentController);
                            displayHealthbarsDropDownButton.InitButton("MM\\blackScreen", content);
                            displayHealthbarsDropDownButton.visible = false;
                            displayHealthbarsDropDownButton.parentDropDown = displayHealthbarsDropDown;
                            displayHealthbarsDropDown.dropDownButtons.Add(displayHealthbarsDropDownButton);
                            displayHealthbarsDropDown.interfaceObjects.Add(displayHealthbarsDropDownButton);

                            displayHealthbarsDropDownButton = new InterfaceDropDownButton();
                            // Rows at 0.535 + 0.09 = 0.625, then 0.6925, 0.76 and 0.8275.
                            displayHealthbarsDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.575, 0.535 + 0.1 * healthScale, 0.35, 0.075 * healthScale, "MM\\BlankButtonUp", displayOptionsPanel, currentController);
                            displayHealthbarsDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            displayHealthbarsDropDownButton.visible = false;
                            displayHealthbarsDropDownButton.objectText = "Always";
                            displayHealthbarsDropDownButton.textColor = new Color(175, 175, 175, 255);
                            displayHealthbarsDropDownButton.hasText = true;
                            displayHealthbarsDropDownButton.fullscreen = false;
                            displayHealthbarsDropDownButton.textCentered = true;
                            displayHealthbarsDropDownButton.textCenteredVert = true;
                            displayHealthbarsDropDownButton.parentDropDown = displayHealthbarsDropDown;
                            displayHealthbarsDropDown.dropDownButtons.Add(displayHealthbarsDropDownButton);
                            displayHealthbarsDropDown.interfaceObjects.Add(displayHealthbarsDropDownButton);

                            displayHealthbarsDropDownButton = new InterfaceDropDownButton();
                            displayHealthbarsDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.575, 0.535 + 0.175 * healthScale, 0.35, 0.075 * healthScale, "MM\\BlankButtonUp", displayOptionsPanel, currentController);
                            displayHealthbarsDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            displayHealthbarsDropDownButton.visible = false;
                            displayHealthbarsDropDownButton.objectText = "Selected";
                            displayHealthbarsDropDownButton.textColor = new Color(175, 175, 175, 255);
                            displayHealthbarsDropDownButton.hasText = true;
                            displayHealthbarsDropDownButton.fullscreen = false;
                            displayHealthbarsDropDownButton.textCentered = true;
                            displayHealthbarsDropDownButton.textCenteredVert = true;
                            displayHealthbarsDropDownButton.parentDropDown = displayHealthbarsDropDown;
                            displayHealthbarsDropDown.dropDownButtons.Add(displayHealthbarsDropDownButton);
                            displayHealthbarsDropDown.interfaceObjects.Add(displayHealthbarsDropDownButton);

                            displayHealthbarsDropDownButton = new InterfaceDropDownButton();
                            displayHealthbarsDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.575, 0.535 + 0.25 * healthScale, 0.35, 0.075 * healthScale, "MM\\BlankButtonUp", displayOptionsPanel, currentController);
                            displayHealthbarsDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            displayHealthbarsDropDownButton.visible = false;
                            // The label keeps the same newline as the string the face compares
                            // against, so face and option text match.
                            displayHealthbarsDropDownButton.objectText = "Damaged/\nSelected";
                            displayHealthbarsDropDownButton.textColor = new Color(175, 175, 175, 255);
                            displayHealthbarsDropDownButton.hasText = true;
                            // This option's two-line label uses a smaller font so it fits in one
                            // row.
                            displayHealthbarsDropDownButton.fontSize = 0.8f;
                            displayHealthbarsDropDownButton.fullscreen = false;
                            displayHealthbarsDropDownButton.textCentered = true;
                            displayHealthbarsDropDownButton.textCenteredVert = true;
                            displayHealthbarsDropDownButton.parentDropDown = displayHealthbarsDropDown;
                            displayHealthbarsDropDown.dropDownButtons.Add(displayHealthbarsDropDownButton);
                            displayHealthbarsDropDown.interfaceObjects.Add(displayHealthbarsDropDownButton);

                            displayHealthbarsDropDownButton = new InterfaceDropDownButton();
                            // The fourth row's offset is 0.325 × 0.9 = 0.2925. It ends at 0.535 +
                            // 0.2925 + 0.0675 = 0.895.
                            displayHealthbarsDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.575, 0.535 + 0.325 * healthScale, 0.35, 0.075 * healthScale, "MM\\BlankButtonUp", displayOptionsPanel, currentController);
                            displayHealthbarsDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            displayHealthbarsDropDownButton.visible = false;
                            displayHealthbarsDropDownButton.objectText = "Never";
                            displayHealthbarsDropDownButton.textColor = new Color(175, 175, 175, 255);
                            displayHealthbarsDropDownButton.hasText = true;
                            displayHealthbarsDropDownButton.fullscreen = false;
                            displayHealthbarsDropDownButton.textCentered = true;
                            displayHealthbarsDropDownButton.textCenteredVert = true;
                            displayHealthbarsDropDownButton.parentDropDown = displayHealthbarsDropDown;
                            displayHealthbarsDropDown.dropDownButtons.Add(displayHealthbarsDropDownButton);
                            displayHealthbarsDropDown.interfaceObjects.Add(displayHealthbarsDropDownButton);

                            displayOptionsPanel.dropDownList.Add(displayHealthbarsDropDown);
                            displayOptionsPanel.interfaceObjects.Add(displayHealthbarsDropDown);

                            // animated text
                            float animatedTextScale = 0.9f;
                            // The animated text block sits 0.125 above health bars (0.41 against
                            // 0.535), with the same 0.9 scaling on the title and dropdown heights.
                            InterfacePanel displayAnimatedTextTitle = new InterfacePanel();
                            displayAnimatedTextTitle.Init(currentInterfaceName, "displayAnimatedTextTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.41, 0.5, 0.1 * animatedTextScale, "MM\\BlankPanel", displayOptionsPanel, currentController);
                            displayAnimatedTextTitle.objectText = "Display \nAnimated Text:";
                            displayAnimatedTextTitle.hasText = true;
                            displayAnimatedTextTitle.fullscreen = false;
                            displayAnimatedTextTitle.textCentered = true;
                            displayAnimatedTextTitle.textCenteredVert = true;
                            displayAnimatedTextTitle.textColor = new Color(220, 180, 0, 255);
                            displayAnimatedTextTitle.fontSize *= 1.2f;
                            displayOptionsPanel.interfaceObjects.Add(displayAnimatedTextTitle);

                            displayAnimatedTextDropDown = new InterfaceDropDown();
                            displayAnimatedTextDropDown.Init(currentInterfaceName, "displayAnimatedTextDropDown", content, GraphicsDevice, Sw, Sh, 0.55, 0.41, 0.4, 0.1 * animatedTextScale, "MM\\BlankButtonUp", displayOptionsPanel, currentController);
                            displayAnimatedTextDropDown.InitDropDown("MM\\BlankButtonDown", content);
                            // Exact matches on "Always" and "In Menus". Anything else reads as
                            // Never.
                            if (controller.controllerGame.gameSettings.displayAnimatedText == "Always")
                            {
                                displayAnimatedTextDropDown.objectText = "Always";
                            }
                            else if (controller.controllerGame.gameSettings.displayAnimatedText == "In Menus")
                            {
                                displayAnimatedTextDropDown.objectText = "In Menus";
                            }
                            else
                            {
                                displayAnimatedTextDropDown.objectText = "Never";
                            }
                            displayAnimatedTextDropDown.hasText = true;
                            displayAnimatedTextDropDown.fullscreen = false;
                            displayAnimatedTextDropDown.textCentered = true;
                            displayAnimatedTextDropDown.textCenteredVert = true;
                            displayAnimatedTextDropDown.fontSize *= 1.25f;

                            InterfaceDropDownButton displayAnimatedTextDropDownButton = new InterfaceDropDownButton();
                            // Three rows at 0.5, 0.5675 and 0.635, under a 0.2025-tall background.
                            displayAnimatedTextDropDownButton.Init(currentInterfaceName, "dropBackground", content, GraphicsDevice, Sw, Sh, 0.575, 0.41 + 0.1 * animatedTextScale, 0.35, 0.225 * animatedTextScale, "MM\\blackScreen", displayOptionsPanel, currentController);
                            displayAnimatedTextDropDownButton.InitButton("MM\\blackScreen", content);
                            displayAnimatedTextDropDownButton.visible = false;
                            displayAnimatedTextDropDownButton.parentDropDown = displayAnimatedTextDropDown;
                            displayAnimatedTextDropDown.dropDownButtons.Add(displayAnimatedTextDropDownButton);
                            displayAnimatedTextDropDown.interfaceObjects.Add(displayAnimatedTextDropDownButton);

                            displayAnimatedTextDropDownButton = new InterfaceDropDownButton();
                            displayAnimatedTextDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.575, 0.41 + 0.1 * animatedTextScale, 0.35, 0.075 * animatedTextScale, "MM\\BlankButtonUp", displayOptionsPanel, currentController);
                            displayAnimatedTextDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            displayAnimatedTextDropDownButton.visible = false;
                            displayAnimatedTextDropDownButton.objectText = "Always";
                            displayAnimatedTextDropDownButton.textColor = new Color(175, 175, 175, 255);
                            displayAnimatedTextDropDownButton.hasText = true;
                            displayAnimatedTextDropDownButton.fullscreen = false;
                            displayAnimatedTextDropDownButton.textCentered = true;
                            displayAnimatedTextDropDownButton.textCenteredVert = true;
                            displayAnimatedTextDropDownButton.parentDropDown = displayAnimatedTextDropDown;
                            displayAnimatedTextDropDown.dropDownButtons.Add(displayAnimatedTextDropDownButton);
                            displayAnimatedTextDropDown.interfaceObjects.Add(displayAnimatedTextDropDownButton);

                            displayAnimatedTextDropDownButton = new InterfaceDropDownButton();
                            displayAnimatedTextDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.575, 0.41 + 0.175 * animatedTextScale, 0.35, 0.075 * animatedTextScale, "MM\\BlankButtonUp", displayOptionsPanel, currentController);
                            displayAnimatedTextDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            displayAnimatedTextDropDownButton.visible = false;
                            displayAnimatedTextDropDownButton.objectText = "In Menus";
                            displayAnimatedTextDropDownButton.textColor = new Color(175, 175, 175, 255);
                            displayAnimatedTextDropDownButton.hasText = true;
                            displayAnimatedTextDropDownButton.fullscreen = false;
                            displayAnimatedTextDropDownButton.textCentered = true;
                            displayAnimatedTextDropDownButton.textCenteredVert = true;
                            displayAnimatedTextDropDownButton.parentDropDown = displayAnimatedTextDropDown;
                            displayAnimatedTextDropDown.dropDownButtons.Add(displayAnimatedTextDropDownButton);
                            displayAnimatedTextDropDown.interfaceObjects.Add(displayAnimatedTextDropDownButton);

                            displayAnimatedTextDropDownButton = new InterfaceDropDownButton();
                            displayAnimatedTextDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.575, 0.41 + 0.25 * animatedTextScale, 0.35, 0.075 * animatedTextScale, "MM\\BlankButtonUp", displayOptionsPanel, currentController);
                            displayAnimatedTextDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            displayAnimatedTextDropDownButton.visible = false;
                            displayAnimatedTextDropDownButton.objectText = "Never";
                            displayAnimatedTextDropDownButton.textColor = new Color(175, 175, 175, 255);
                            displayAnimatedTextDropDownButton.hasText = true;
                            displayAnimatedTextDropDownButton.fullscreen = false;
                            displayAnimatedTextDropDownButton.textCentered = true;
                            displayAnimatedTextDropDownButton.textCenteredVert = true;
                            displayAnimatedTextDropDownButton.parentDropDown = displayAnimatedTextDropDown;
                            displayAnimatedTextDropDown.dropDownButtons.Add(displayAnimatedTextDropDownButton);
                            displayAnimatedTextDropDown.interfaceObjects.Add(displayAnimatedTextDropDownButton);

                            displayOptionsPanel.dropDownList.Add(displayAnimatedTextDropDown);
                            displayOptionsPanel.interfaceObjects.Add(displayAnimatedTextDropDown);

                            // faction colors
                            InterfaceDropDownPanel colorPanel = new InterfaceDropDownPanel();
                            // Colour rows are placed inside colorPanel, but the titles are added
                            // to displayOptionsPanel.
                            colorPanel.Init("NewProfile", "ColorPanel", content, GraphicsDevice, Sw, Sh, 0, 0.23, 1, 0.2, "MM\\BlankPanel", displayOptionsPanel, currentController);

                            // Row offsets follow row/3 × 0.75 + 0.05, giving 0.05, 0.30 and 0.55
                            // for Player, Ally and Enemy.
                            double colorTitleOffsetH = 0;
                            // The Player row uses row 0, so the product is 0 and only the 0.05
                            // added next remains.
                            colorTitleOffsetH *= 0.75;
                            colorTitleOffsetH += 0.05;
                            InterfacePanel colorTitle = new InterfacePanel();
                            // The title is 0.45 wide at 0.05 and parented to colorPanel, which
                            // covers 0.23 to 0.43 of the column. Its offsets are therefore on
                            // colorPanel's scale, not the column's.
                            colorTitle.Init(currentInterfaceName, "colorRPlayerTitle", content, GraphicsDevice, Sw, Sh, 0.05, colorTitleOffsetH, 0.45, 0.1, "MM\\BlankPanel", colorPanel, currentController);
                            colorTitle.objectText = "Player Color:";
                            colorTitle.hasText = true;
                            colorTitle.fullscreen = false;
                            colorTitle.textCentered = true;
                            colorTitle.textCenteredVert = true;
                            colorTitle.textColor = new Color(237, 217, 127, 255);
                            colorTitle.fontSize *= 1.1f;
                            displayOptionsPanel.interfaceObjects.Add(colorTitle);

                            colorTitleOffsetH = 1.0 / 3.0;
                            colorTitleOffsetH *= 0.75;
                            colorTitleOffsetH += 0.05;
                            colorTitle = new InterfacePanel();
                            // All three colour titles share the name "colorRPlayerTitle".
                            colorTitle.Init(currentInterfaceName, "colorRPlayerTitle", content, GraphicsDevice, Sw, Sh, 0.05, colorTitleOffsetH, 0.45, 0.1, "MM\\BlankPanel", colorPanel, currentController);
                            colorTitle.objectText = "Ally Color:";
                            colorTitle.hasText = true;
                            colorTitle.fullscreen = false;
                            colorTitle.textCentered = true;
                            colorTitle.textCenteredVert = true;
                            colorTitle.textColor = new Color(237, 217, 127, 255);
                            colorTitle.fontSize *= 1.1f;
                            displayOptionsPanel.interfaceObjects.Add(colorTitle);

                            colorTitleOffsetH = 2.0 / 3.0;
                            colorTitleOffsetH *= 0.75;
                            colorTitleOffsetH += 0.05;
                            colorTitle = new InterfacePanel();
                            colorTitle.Init(currentInterfaceName, "colorRPlayerTitle", content, GraphicsDevice, Sw, Sh, 0.05, colorTitleOffsetH, 0.45, 0.1, "MM\\BlankPanel", colorPanel, currentController);
                            colorTitle.objectText = "Enemy Color:";
                            colorTitle.hasText = true;
                            colorTitle.fullscreen = false;
                            colorTitle.textCentered = true;
                            colorTitle.textCenteredVert = true;
                            colorTitle.textColor = new Color(237, 217, 127, 255);
                            colorTitle.fontSize *= 1.1f;
                            displayOptionsPanel.interfaceObjects.Add(colorTitle);

                            // The eight colour names double as texture-name parts ("MM\\Color" +
                            // name + "ButtonUp") and as each option row's name and objectText.
                            string[] replacementColors = { "Blue", "Yellow", "Red", "Green", "Purple", "Orange", "Cyan", "Pink" };
                            int colorRow;
                            int colorIndex;
                            float colorListScale;
                            double colorOffsetH;
                            double colorListOffsetW;
                            double colorListSizeW;
                            // Rows are built from Enemy (2) down to Player (0), so the Player
                            // dropdown is added to the lists last.
                            for (colorRow = 2; colorRow >= 0; colorRow--)
                            {
                                // colorListScale 1.75 stretches both the 0.1 row height and the
                                // 0.8 background. It is set again on every pass with the same
                                // value.
                                colorListScale = 1.75f;
                                // colorRow * 1.0 makes the arithmetic double before dividing by
                                // 3.0. Enemy, row 2, gives 2/3 × 0.75 + 0.05 = 0.55.
                                colorOffsetH = colorRow * 1.0 / 3.0;
                                colorOffsetH *= 0.75;
                                colorOffsetH += 0.05;
                                colorListOffsetW = 0.65;
                                colorListSizeW = 0.25;

                                string colorDropDownName;
                                string currentColor;
                                // The row number picks both the dropdown's name and the saved
                                // colour it starts from: 0 is Player, 1 is Ally, and anything else
                                // is Enemy.
                                if (colorRow == 0)
                                {
                                    colorDropDownName = "colorReplacementDropDownP";
                                    currentColor = controller.controllerGame.gameSettings.colorReplacementPlayer;
                                }
                                else if (colorRow == 1)
                                {
                                    colorDropDownName = "colorReplacementDropDownA";
                                    currentColor = controller.controllerGame.gameSettings.colorReplacementAlly;
                                }
                                else
                                {
                                    colorDropDownName = "colorReplacementDropDownE";
                                    currentColor = controller.controllerGame.gameSettings.colorReplacementEnemy;
                                }

                                InterfaceDropDown colorDropDown = new InterfaceDropDown();
                                // The same row test stores the new dropdown in
                                // colorReplacementDropDownP, A or E before it is initialised. The
                                // field and the local refer to one object, so the Init that
                                // follows applies to both.
                                if (colorRow == 0)
                                {
                                    colorReplacementDropDownP = colorDropDown;
                                }
                                else if (colorRow == 1)
                                {
                                    colorReplacementDropDownA = colorDropDown;
                                }
                                else
                                {
                                    colorReplacementDropDownE = colorDropDown;
                                }
                                // The button textures are named from the saved colour, e.g. "Blue"
                                // loads "MM\\ColorBlueButtonUp". An unknown saved name gives a
                                // texture path that does not exist.
                                colorDropDown.Init("NewProfile", colorDropDownName, content, GraphicsDevice, Sw, Sh, 0.625, colorOffsetH, 0.3, 0.2, "MM\\Color" + currentColor + "ButtonUp", colorPanel, currentController);
                                // The pressed texture follows the same naming, "...ButtonDown",
                                // built from the saved colour.
                                colorDropDown.InitDropDown("MM\\Color" + currentColor + "ButtonDown", content);
                                // objectText holds the colour name while hasText is false.
                                colorDropDown.objectText = currentColor;
                                colorDropDown.hasText = false;

                                InterfaceDropDownButton colorDropDownButton = new InterfaceDropDownButton();
                                // The background height 0.8 × 1.75 = 1.4 equals 8 rows of 0.175,
                                // one for each entry in replacementColors.
                                colorDropDownButton.Init("NewProfile", "dropBackground", content, GraphicsDevice, Sw, Sh, colorListOffsetW, colorOffsetH + 0.2, colorListSizeW, 0.8 * colorListScale, "MM\\blackScreen", colorPanel, currentController);
                                // Black for both states, as for every dropdown background.
                                colorDropDownButton.InitButton("MM\\blackScreen", content);
                                colorDropDownButton.visible = false;
                                colorDropDownButton.parentDropDown = colorDropDown;
                                colorDropDown.dropDownButtons.Add(colorDropDownButton);
                                colorDropDown.interfaceObjects.Add(colorDropDownButton);

                                // One option per entry in replacementColors, in array order from
                                // Blue to Pink. dropDownButtons ends up with nine entries, the
                                // background first.
                                for (colorIndex = 0; colorIndex < replacementColors.Length; colorIndex++)
                                {
                                    colorDropDownButton = new InterfaceDropDownButton();
                                    // Row k starts at rowOffset + k × 0.175 + 0.2. For the Player
                                    // row, Cyan (k = 6) lands at 0.05 + 1.05 + 0.2 = 1.3.
                                    colorDropDownButton.Init(colorIndex == 0 ? "Controls" : "NewProfile", replacementColors[colorIndex], content, GraphicsDevice, Sw, Sh, colorListOffsetW, colorOffsetH + colorIndex / 10.0 * colorListScale + 0.2, colorListSizeW, 0.1 * colorListScale, "MM\\Color" + replacementColors[colorIndex] + "ButtonUp", colorPanel, currentController);
                                    // Each option's textures come from its own colour, not from
                                    // the saved one.
                                    colorDropDownButton.InitButton("MM\\Color" + replacementColors[colorIndex] + "ButtonDown", content);
                                    colorDropDownButton.visible = false;
                                    colorDropDownButton.objectText = replacementColors[colorIndex];
                                    colorDropDownButton.hasText = false;
                                    colorDropDownButton.parentDropDown = colorDropDown;
                                    colorDropDown.dropDownButtons.Add(colorDropDownButton);
                                    colorDropDown.interfaceObjects.Add(colorDropDownButton);
                                }

                                // The dropdowns go into displayOptionsPanel's lists, not
                                // colorPanel's, in the order Enemy, Ally, Player.
                                displayOptionsPanel.dropDownList.Add(colorDropDown);
                                displayOptionsPanel.interfaceObjects.Add(colorDropDown);
                            }
                            // colorPanel itself follows the three dropdowns in the column's list.
                            displayOptionsPanel.interfaceObjects.Add(colorPanel);

                            float colorReplacementScale = 0.9f;
                            InterfacePanel colorReplacementTitle = new InterfacePanel();
                            // The on/off row sits at 0.135, just under the column heading and
                            // above colorPanel's 0.23.
                            colorReplacementTitle.Init(currentInterfaceName, "colorReplacementTitle", content, GraphicsDevice, Sw, Sh, 0.05, 0.135, 0.5, 0.1 * colorReplacementScale, "MM\\BlankPanel", displayOptionsPanel, currentController);
                            colorReplacementTitle.objectText = "Faction Color \nReplacement:";
                            colorReplacementTitle.hasText = true;
                            colorReplacementTitle.fullscreen = false;
                            colorReplacementTitle.textCentered = true;
                            colorReplacementTitle.textCenteredVert = true;
                            colorReplacementTitle.textColor = new Color(220, 180, 0, 255);
                            colorReplacementTitle.fontSize *= 1.2f;
                            displayOptionsPanel.interfaceObjects.Add(colorReplacementTitle);

                            colorReplacementDropDown = new InterfaceDropDown();
                            colorReplacementDropDown.Init(currentInterfaceName, "colorReplacementDropDown", content, GraphicsDevice, Sw, Sh, 0.55, 0.135, 0.4, 0.1 * colorReplacementScale, "MM\\BlankButtonUp", displayOptionsPanel, currentController);
                            colorReplacementDropDown.InitDropDown("MM\\BlankButtonDown", content);
                            // An exact "On" shows On. Any other value shows Off.
                            if (controller.controllerGame.gameSettings.colorReplacement == "On")
                            {
                                colorReplacementDropDown.objectText = "On";
                            }
                            else
                            {
                                colorReplacementDropDown.objectText = "Off";
                            }
                            colorReplacementDropDown.hasText = true;
                            colorReplacementDropDown.fullscreen = false;
                            colorReplacementDropDown.textCentered = true;
                            colorReplacementDropDown.textCenteredVert = true;
                            colorReplacementDropDown.fontSize *= 1.25f;

                            InterfaceDropDownButton colorReplacementDropDownButton = new InterfaceDropDownButton();
                            // Background 0.155 × 0.9 = 0.1395, slightly taller than its two 0.0675
                            // rows (0.135 in total).
                            colorReplacementDropDownButton.Init(currentInterfaceName, "dropBackground", content, GraphicsDevice, Sw, Sh, 0.575, 0.135 + 0.1 * colorReplacementScale, 0.35, 0.155 * colorReplacementScale, "MM\\blackScreen", displayOptionsPanel, currentController);
                            colorReplacementDropDownButton.InitButton("MM\\blackScreen", content);
                            colorReplacementDropDownButton.visible = false;
                            colorReplacementDropDownButton.parentDropDown = colorReplacementDropDown;
                            colorReplacementDropDown.dropDownButtons.Add(colorReplacementDropDownButton);
                            colorReplacementDropDown.interfaceObjects.Add(colorReplacementDropDownButton);

                            colorReplacementDropDownButton = new InterfaceDropDownButton();
                            colorReplacementDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.575, 0.135 + 0.1 * colorReplacementScale, 0.35, 0.075 * colorReplacementScale, "MM\\BlankButtonUp", displayOptionsPanel, currentController);
                            colorReplacementDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            colorReplacementDropDownButton.visible = false;
                            colorReplacementDropDownButton.objectText = "On";
                            colorReplacementDropDownButton.textColor = new Color(175, 175, 175, 255);
                            colorReplacementDropDownButton.hasText = true;
                            colorReplacementDropDownButton.fullscreen = false;
                            colorReplacementDropDownButton.textCentered = true;
                            colorReplacementDropDownButton.textCenteredVert = true;
                            colorReplacementDropDownButton.parentDropDown = colorReplacementDropDown;
                            colorReplacementDropDown.dropDownButtons.Add(colorReplacementDropDownButton);
                            colorReplacementDropDown.interfaceObjects.Add(colorReplacementDropDownButton);

                            colorReplacementDropDownButton = new InterfaceDropDownButton();
                            colorReplacementDropDownButton.Init(currentInterfaceName, "dropButtonClosed", content, GraphicsDevice, Sw, Sh, 0.575, 0.135 + 0.175 * colorReplacementScale, 0.35, 0.075 * colorReplacementScale, "MM\\BlankButtonUp", displayOptionsPanel, currentController);
                            colorReplacementDropDownButton.InitButton("MM\\BlankButtonDown", content);
                            colorReplacementDropDownButton.visible = false;
                            colorReplacementDropDownButton.objectText = "Off";
                            colorReplacementDropDownButton.textColor = new Color(175, 175, 175, 255);
                            colorReplacementDropDownButton.hasText = true;
                            colorReplacementDropDownButton.fullscreen = false;
                            colorReplacementDropDownButton.textCentered = true;
                            colorReplacementDropDownButton.textCenteredVert = true;
                            colorReplacementDropDownButton.parentDropDown = colorReplacementDropDown;
                            colorReplacementDropDown.dropDownButtons.Add(colorReplacementDropDownButton);
                            colorReplacementDropDown.interfaceObjects.Add(colorReplacementDropDownButton);

                            colorReplacementDropDown.mouseOverInfo = new InterfaceUnitInfoPanel();
                            // Measured against the dropdown at 0.55 and 0.4 wide, −1.25 and 2.25
                            // give a left edge of 0.55 − 0.5 = 0.05 and a width of 0.9, spanning
                            // 0.05 to 0.95 of the column.
                            colorReplacementDropDown.mouseOverInfo.Init("Game", "asteroidsViewSliderMouseOver", content, GraphicsDevice, Sw, Sh, -1.25, 1, 2.25, 1, "MM\\MenuPanel3Dark", colorReplacementDropDown, currentController);
                            // This tooltip and its text start visible, unlike every other tooltip
                            // in the menu.
                            colorReplacementDropDown.mouseOverInfo.visible = true;

                            InterfaceInfoPanel colorReplacementInfo = new InterfaceInfoPanel();
                            colorReplacementInfo.Init("Game", "asteroidsViewSliderMouseOver2", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\MenuPanel3Dark", colorReplacementDropDown.mouseOverInfo, currentController);
                            colorReplacementInfo.visible = true;
                            colorReplacementInfo.hasText = true;
                            colorReplacementInfo.objectText = "\n   Replace default faction colors for player\n   and non-player units.\n";
                            colorReplacementInfo.fontSize = 0.9f;
                            colorReplacementInfo.fontType = 2;
                            colorReplacementDropDown.mouseOverInfo.interfaceObjects.Add(colorReplacementInfo);

                            // Tooltip first, then dropDownList, then interfaceObjects, so the
                            // tooltip comes before its dropdown in the column's list, as with the
                            // checkboxes.
                            displayOptionsPanel.interfaceObjects.Add(colorReplacementDropDown.mouseOverInfo);
                            displayOptionsPanel.dropDownList.Add(colorReplacementDropDown);
                            displayOptionsPanel.interfaceObjects.Add(colorReplacementDropDown);

                        // The display column is the last of the three gameplay columns added.
                        gameplayTabPanel.interfaceObjects.Add(displayOptionsPanel);

                    commandScreenPanel.interfaceObjects.Add(gameplayTabPanel);
                    gameplayMenuButton.tabPanel = gameplayTabPanel;

                    // key bindings
                    keyBindingsList.Clear();

                    // The key bindings tab bar is at 0.5175, 0.1595 below gameplay.
                    // keyBindingsList was emptied just above, before any AddKeyBindingItem call in
                    // this tab.
                    InterfacePanel keyBindingsTabBackPanel = new InterfacePanel();
                    keyBindingsTabBackPanel.Init(currentInterfaceName, "tier4Tab", content, GraphicsDevice, Sw, Sh, 0.110, 0.5175, 0.780, 0.125, "MM\\WhiteBar", commandScreenPanel, currentController);
                    keyBindingsTabBackPanel.objectColor = new Color(50, 0, 0, 50);
                    commandScreenPanel.interfaceObjects.Add(keyBindingsTabBackPanel);

                    InterfaceTabButton keyBindingsMenuButton = new InterfaceTabButton();
                    keyBindingsMenuButton.Init(currentInterfaceName, "tier4Tab", content, GraphicsDevice, Sw, Sh, 0.110, 0.5175, 0.780, 0.125, "MM\\BlankButtonUp", commandScreenPanel, currentController);
                    keyBindingsMenuButton.InitButton("MM\\BlankButtonDown", content);
                    keyBindingsMenuButton.parentPanel = commandScreenPanel;
                    keyBindingsMenuButton.visible = true;
                    keyBindingsMenuButton.objectText = "   Key\nBindings";
                    keyBindingsMenuButton.hasText = true;
                    keyBindingsMenuButton.fontSize *= 1.15f;
                    keyBindingsMenuButton.fullscreen = false;
                    keyBindingsMenuButton.textCentered = true;
                    keyBindingsMenuButton.textCenteredVert = true;
                    keyBindingsMenuButton.textColor = new Color(237, 217, 127, 255);
                    commandScreenPanel.interfaceObjects.Add(keyBindingsMenuButton);

                    InterfacePanel keyBindingsTabPanel = new InterfacePanel();
                    keyBindingsTabPanel.usesBorders = true;
                    keyBindingsTabPanel.borderPercentOfSW = 0.005f;
                    // The page is 0.69 tall, shorter than the 0.790 of the other pages. If sizes
                    // nest as fractions of parents, the bar hung below the scroll panel adds 0.155
                    // × 0.925 × 0.69 ≈ 0.099, bringing the total to about 0.789.
                    keyBindingsTabPanel.Init(currentInterfaceName, "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0335, 0.105, 0.794, 0.69, "MM\\MenuPanel3", buildingCommandPanel, currentController);
                    keyBindingsTabPanel.visible = false;

                        // The moduleTogglePanel field covers the whole page and is added before
                        // the scroll panel. allowDeselection is set right after Init.
                        moduleTogglePanel = new InterfaceTogglePanel();
                        moduleTogglePanel.Init(currentInterfaceName, "moduleTogglePanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\BlankPanel", keyBindingsTabPanel, currentController);
                        moduleTogglePanel.allowDeselection = true;
                        keyBindingsTabPanel.interfaceObjects.Add(moduleTogglePanel);

                        InterfaceScrollPanel keyScrollPanel = new InterfaceScrollPanel();
                        keyScrollPanel.usesBorders = true;
                        keyScrollPanel.borderPercentOfSW = 0.005f;
                        keyScrollPanel.arrowScale = 0.025f;
                        // The scroll panel fills the page below the 0.075 header strip, since
                        // 0.075 + 0.925 = 1.
                        keyScrollPanel.Init(currentInterfaceName, "keyScrollPanel", content, GraphicsDevice, Sw, Sh, 0, 0.075, 1, 0.925, "MM\\MenuPanel3", keyBindingsTabPanel, currentController);
                        keyScrollPanel.visible = true;
                        // scrollItemHeight is set after Init and read by each header's Init below,
                        // so the headers are 0.075 tall.
                        keyScrollPanel.scrollItemHeight = 0.075f;
                        keyBindingsTabPanel.interfaceObjects.Add(keyScrollPanel);

                            // unit controls
                            InterfaceButton unitControlsHeader = new InterfaceButton();
                            // The scroll panel's rows are sized from the screenWidth and
                            // screenHeight fields and the game's content manager, not from the Sw,
                            // Sh and content arguments.
                            unitControlsHeader.Init("Skirmish", "keyButton", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, keyScrollPanel.scrollItemHeight, "MM\\MenuPanel3", keyScrollPanel.storagePanel, controller);
                            // The header is a button with MenuPanel3 up and MenuPanel3Dark down.
                            // It is placed in storagePanel rather than in the scroll panel's own
                            // list.
                            unitControlsHeader.InitButton("MM\\MenuPanel3Dark", controller.controllerGame.Content);
                            unitControlsHeader.visible = true;

                            // The header background is a black bar at alpha 0.75 with a coloured
                            // border. Each group gets its own border colour, green (50, 175, 50)
                            // here.
                            InterfacePanel unitControlsHeaderPanel = new InterfacePanel();
                            unitControlsHeaderPanel.usesBorders = true;
                            unitControlsHeaderPanel.borderPercentOfSW = 0.01f;
                            // borderFolder and the border colour are set before Init, along with
                            // the other border fields.
                            unitControlsHeaderPanel.borderFolder = "B2W";
                            unitControlsHeaderPanel.hasBorderColor = true;
                            unitControlsHeaderPanel.borderColor = new Color(50, 175, 50);
                            unitControlsHeaderPanel.Init("Skirmish", "mapDataName", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, 1, "MM\\BlackBar", unitControlsHeader, controller);
                            unitControlsHeaderPanel.visible = true;
                            unitControlsHeaderPanel.alpha = 0.75f;
                            unitControlsHeader.interfaceObjects.Add(unitControlsHeaderPanel);

                            unitControlsHeaderPanel = new InterfacePanel();
                            // The text layer is inset 0.025 from the left and 0.975 wide, so it
                            // ends at the header's right edge.
                            unitControlsHeaderPanel.Init("Skirmish", "mapDataName", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0.025, 0, 0.975, 1, "MM\\BlankPanel", unitControlsHeader, controller);
                            unitControlsHeaderPanel.visible = true;
                            unitControlsHeaderPanel.fontSize = 1.333f;
                            unitControlsHeaderPanel.objectText = "Unit Controls";
                            unitControlsHeaderPanel.hasText = true;
                            unitControlsHeaderPanel.textCentered = true;
                            unitControlsHeaderPanel.textCenteredVert = true;
                            // Header text uses fontType 1, where tooltip bodies use 2.
                            unitControlsHeaderPanel.fontType = 1;
                            unitControlsHeader.interfaceObjects.Add(unitControlsHeaderPanel);
                            // The finished header joins storagePanel just before its group's
                            // AddKeyBindingItem calls.
                            keyScrollPanel.storagePanel.interfaceObjects.Add(unitControlsHeader);

                            // The fourth argument is true for bindings that carry a named action
                            // in the fifth argument. Fixed inputs pass false with "null".
                            AddKeyBindingItem(keyScrollPanel, "Select", "Left Click", false, "null");
                            // Each call passes the scroll panel, the command label and the key
                            // text, followed by the flag and action name described above.
                            AddKeyBindingItem(keyScrollPanel, "Move/attack", "Right Click", false, "null");
                            AddKeyBindingItem(keyScrollPanel, "Place building module", "Right Click", false, "null");
                            AddKeyBindingItem(keyScrollPanel, "Rotate unit to face target", "Ctrl + Right Click", true, "RotateToFace");
                            AddKeyBindingItem(keyScrollPanel, "Attack move", "A + Right Click", true, "AttackMove");
                            AddKeyBindingItem(keyScrollPanel, "Stop", "S", true, "Stop");
                            AddKeyBindingItem(keyScrollPanel, "Queue move/attack order", "Shift + Right Click", true, "QueueMove");
                            AddKeyBindingItem(keyScrollPanel, "Formation move order", "Alt + Drag Right Mouse", true, "FormationMove");
                            AddKeyBindingItem(keyScrollPanel, "Move in Current Formation", "Formation Move + Ctrl + Right Mouse", true, "FormationMove2");
                            AddKeyBindingItem(keyScrollPanel, "Remove From Selection", "Ctrl + Left Click", true, "RemoveFromSelectionModifier");
                            // The control-group rows pass false with "null", and their keys are
                            // written as ranges.
                            AddKeyBindingItem(keyScrollPanel, "Add to Control Group", "Ctrl + 0-9", false, "null");
                            AddKeyBindingItem(keyScrollPanel, "Select Control Group", "0-9", false, "null");
                            // Four actions pass "Spacebar" as their key text, each with its own
                            // action name.
                            AddKeyBindingItem(keyScrollPanel, "Select All Selected Types", "Spacebar", true, "SelectAllOfType");
                            AddKeyBindingItem(keyScrollPanel, "Select All Combat Units", "Spacebar", true, "SelectAllCombatUnits");
                            AddKeyBindingItem(keyScrollPanel, "Select Everything", "Spacebar", true, "SelectAllUnits");
                            AddKeyBindingItem(keyScrollPanel, "Active Pause", "Spacebar", true, "ActivePause");

                            // camera controls
                            InterfaceButton cameraControlsHeader = new InterfaceButton();
                            // The camera header repeats the unit header with a blue-green border
                            // (50, 150, 175).
                            cameraControlsHeader.Init("Skirmish", "keyButton", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, keyScrollPanel.scrollItemHeight, "MM\\MenuPanel3", keyScrollPanel.storagePanel, controller);
                            cameraControlsHeader.InitButton("MM\\MenuPanel3Dark", controller.controllerGame.Content);
                            cameraControlsHeader.visible = true;

                            InterfacePanel cameraControlsHeaderPanel = new InterfacePanel();
                            cameraControlsHeaderPanel.usesBorders = true;
                            cameraControlsHeaderPanel.borderPercentOfSW = 0.01f;
                            cameraControlsHeaderPanel.borderFolder = "B2W";
                            cameraControlsHeaderPanel.hasBorderColor = true;
                            cameraControlsHeaderPanel.borderColor = new Color(50, 150, 175);
                            cameraControlsHeaderPanel.Init("Skirmish", "mapDataName", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, 1, "MM\\BlackBar", cameraControlsHeader, controller);
                            cameraControlsHeaderPanel.visible = true;
                            cameraControlsHeaderPanel.alpha = 0.75f;
                            cameraControlsHeader.interfaceObjects.Add(cameraControlsHeaderPanel);

                            cameraControlsHeaderPanel = new InterfacePanel();
                            cameraControlsHeaderPanel.Init("Skirmish", "mapDataName", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0.025, 0, 0.975, 1, "MM\\BlankPanel", cameraControlsHeader, controller);
                            cameraControlsHeaderPanel.visible = true;
                            cameraControlsHeaderPanel.fontSize = 1.333f;
                            cameraControlsHeaderPanel.objectText = "Camera Controls";
                            cameraControlsHeaderPanel.hasText = true;
                            cameraControlsHeaderPanel.textCentered = true;
                            cameraControlsHeaderPanel.textCenteredVert = true;
                            cameraControlsHeaderPanel.fontType = 1;
                            cameraControlsHeader.interfaceObjects.Add(cameraControlsHeaderPanel);
                            keyScrollPanel.storagePanel.interfaceObjects.Add(cameraControlsHeader);

                            // Mouse-only camera inputs such as the scroll wheel and middle-button
                            // actions pass false.
                            AddKeyBindingItem(keyScrollPanel, "Zoom", "Scroll Wheel", false, "null");
                            AddKeyBindingItem(keyScrollPanel, "Zoom in", "R", true, "ZoomIn");
                            AddKeyBindingItem(keyScrollPanel, "Zoom out", "F", true, "ZoomOut");
                            AddKeyBindingItem(keyScrollPanel, "Move Camera Forwards", "Up Arrow", true, "MoveCameraForward");
                            AddKeyBindingItem(keyScrollPanel, "Move Camera Backwards", "Down Arrow", true, "MoveCameraBack");
                            AddKeyBindingItem(keyScrollPanel, "Move Camera Left", "Left Arrow", true, "MoveCameraLeft");
                            AddKeyBindingItem(keyScrollPanel, "Move Camera Right", "Right Arrow", true, "MoveCameraRight");
                            AddKeyBindingItem(keyScrollPanel, "Pan down", "T", true, "PanDown");
                            AddKeyBindingItem(keyScrollPanel, "Pan up", "G", true, "PanUp");
                            AddKeyBindingItem(keyScrollPanel, "Rotate camera clockwise", "E", true, "RotateCW");
                            AddKeyBindingItem(keyScrollPanel, "Rotate camera counterclockwise", "Q", true, "RotateCCW");
                            AddKeyBindingItem(keyScrollPanel, "Move camera", "Hold Middle Mouse and Drag", false, "null");
                            AddKeyBindingItem(keyScrollPanel, "Rotate camera around Y axis", "Shift + Drag Middle Mouse", true, "RotateMouseYaw");
                            AddKeyBindingItem(keyScrollPanel, "Rotate camera (free rotation)", "Ctrl + Drag Middle Mouse", true, "RotateMouseYawPitch");
                            AddKeyBindingItem(keyScrollPanel, "Reset camera zoom", "Click Middle Mouse Button", false, "null");
                            AddKeyBindingItem(keyScrollPanel, "Reset camera position", "H", true, "ResetCamera");
                            AddKeyBindingItem(keyScrollPanel, "Follow selected unit", "L", true, "FollowUnit");

                            // interface controls
                            InterfaceButton interfaceControlsHeader = new InterfaceButton();
                            // The interface header gets an orange border (250, 150, 50).
                            interfaceControlsHeader.Init("Skirmish", "keyButton", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, keyScrollPanel.scrollItemHeight, "MM\\MenuPanel3", keyScrollPanel.storagePanel, controller);
                            interfaceControlsHeader.InitButton("MM\\MenuPanel3Dark", controller.controllerGame.Content);
                            interfaceControlsHeader.visible = true;

                            InterfacePanel interfaceControlsHeaderPanel = new InterfacePanel();
                            interfaceControlsHeaderPanel.usesBorders = true;
                            interfaceControlsHeaderPanel.borderPercentOfSW = 0.01f;
                            interfaceControlsHeaderPanel.borderFolder = "B2W";
                            interfaceControlsHeaderPanel.hasBorderColor = true;
                            interfaceControlsHeaderPanel.borderColor = new Color(250, 150, 50);
                            interfaceControlsHeaderPanel.Init("Skirmish", "mapDataName", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, 1, "MM\\BlackBar", interfaceControlsHeader, controller);
                            interfaceControlsHeaderPanel.visible = true;
                            interfaceControlsHeaderPanel.alpha = 0.75f;
                            interfaceControlsHeader.interfaceObjects.Add(interfaceControlsHeaderPanel);

                            interfaceControlsHeaderPanel = new InterfacePanel();
                            interfaceControlsHeaderPanel.Init("Skirmish", "mapDataName", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0.025, 0, 0.975, 1, "MM\\BlankPanel", interfaceControlsHeader, controller);
                            interfaceControlsHeaderPanel.visible = true;
                            interfaceControlsHeaderPanel.fontSize = 1.333f;
                            interfaceControlsHeaderPanel.objectText = "Interface Controls";
                            interfaceControlsHeaderPanel.hasText = true;
                            interfaceControlsHeaderPanel.textCentered = true;
                            interfaceControlsHeaderPanel.textCenteredVert = true;
                            interfaceControlsHeaderPanel.fontType = 1;
                            interfaceControlsHeader.interfaceObjects.Add(interfaceControlsHeaderPanel);
                            keyScrollPanel.storagePanel.interfaceObjects.Add(interfaceControlsHeader);

                            // ShowInterface and the reset row further down both show "~" as their
                            // key text; only ShowInterface carries an action name.
                            AddKeyBindingItem(keyScrollPanel, "Hide/Show Interface", "~", true, "ShowInterface");
                            AddKeyBindingItem(keyScrollPanel, "Hide/Show Framerate Counter", "P", true, "ShowFramerate");
                            AddKeyBindingItem(keyScrollPanel, "Open Pause Menu", "ESC", false, "null");

                            // options menu controls
                            InterfaceButton optionsMenuHeader = new InterfaceButton();
                            // The options-menu header gets a yellow border (200, 200, 50).
                            optionsMenuHeader.Init("Skirmish", "keyButton", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, keyScrollPanel.scrollItemHeight, "MM\\MenuPanel3", keyScrollPanel.storagePanel, controller);
                            optionsMenuHeader.InitButton("MM\\MenuPanel3Dark", controller.controllerGame.Content);
                            optionsMenuHeader.visible = true;

                            InterfacePanel optionsMenuHeaderPanel = new InterfacePanel();
                            optionsMenuHeaderPanel.usesBorders = true;
                            optionsMenuHeaderPanel.borderPercentOfSW = 0.01f;
                            optionsMenuHeaderPanel.borderFolder = "B2W";
                            optionsMenuHeaderPanel.hasBorderColor = true;
                            optionsMenuHeaderPanel.borderColor = new Color(200, 200, 50);
                            optionsMenuHeaderPanel.Init("Skirmish", "mapDataName", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, 1, "MM\\BlackBar", optionsMenuHeader, controller);
                            optionsMenuHeaderPanel.visible = true;
                            optionsMenuHeaderPanel.alpha = 0.75f;
                            optionsMenuHeader.interfaceObjects.Add(optionsMenuHeaderPanel);

                            optionsMenuHeaderPanel = new InterfacePanel();
                            optionsMenuHeaderPanel.Init("Skirmish", "mapDataName", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0.025, 0, 0.975, 1, "MM\\BlankPanel", optionsMenuHeader, controller);
                            optionsMenuHeaderPanel.visible = true;
                            optionsMenuHeaderPanel.fontSize = 1.333f;
                            optionsMenuHeaderPanel.objectText = "Options Menu";
                            optionsMenuHeaderPanel.hasText = true;
                            optionsMenuHeaderPanel.textCentered = true;
                            optionsMenuHeaderPanel.textCenteredVert = true;
                            optionsMenuHeaderPanel.fontType = 1;
                            optionsMenuHeader.interfaceObjects.Add(optionsMenuHeaderPanel);
                            keyScrollPanel.storagePanel.interfaceObjects.Add(optionsMenuHeader);

                            // Both options-menu rows are fixed inputs, passed with false.
                            AddKeyBindingItem(keyScrollPanel, "Apply Options", "Enter", false, "null");
                            AddKeyBindingItem(keyScrollPanel, "Reset to Monitor Resolution", "~", false, "null");

                        InterfacePanel keyBindingsTitlePanel = new InterfacePanel();
                        // A solid strip across the top 0.075 of the page, beneath the two column
                        // headings added next.
                        keyBindingsTitlePanel.Init(currentInterfaceName, "tier4PanelTitle", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.075, "MM\\MenuPanel3Solid", keyBindingsTabPanel, currentController);
                        keyBindingsTitlePanel.visible = true;
                        keyBindingsTabPanel.interfaceObjects.Add(keyBindingsTitlePanel);

                        keyBindingsTitlePanel = new InterfacePanel();
                        // The Command heading covers the left 0.6. The Hotkey heading added later
                        // covers 0.6 to 1.
                        keyBindingsTitlePanel.Init(currentInterfaceName, "tier4PanelTitle", content, GraphicsDevice, Sw, Sh, 0, 0, 0.6, 0.075, "MM\\BlankWideButtonUp", keyBindingsTabPanel, currentController);
                        keyBindingsTitlePanel.visible = true;
                        keyBindingsTitlePanel.objectText = "Command";
                        keyBindingsTitlePanel.hasText = true;
                        keyBindingsTitlePanel.fontSize *= 1.75f;
                        keyBindingsTitlePanel.fullscreen = false;
                        keyBindingsTitlePanel.textCentered = true;
                        keyBindingsTitlePanel.textCenteredVert = true;
                        keyBindingsTabPanel.interfaceObjects.Add(keyBindingsTitlePanel);

                        // The bottom bar is parented to the scroll panel, not the page, and is
                        // added to the scroll panel's own list rather than to storagePanel.
                        InterfacePanel keyBindingsBottomBar = new InterfacePanel();
                        // The bottom bar starts at 1, just below the scroll panel's own area, and
                        // is 0.155 of its height.
                        keyBindingsBottomBar.Init(currentInterfaceName, "tempBottomBar", content, GraphicsDevice, Sw, Sh, 0, 1, 1, 0.155, "Map\\black", keyScrollPanel, currentController);
                        keyBindingsBottomBar.visible = true;

                            // The resetKeyBindings field holds this button for other members.
                            resetKeyBindings = new InterfaceButton();
                            // The reset button is centred in the bar (0.4 + 0.1 = 0.5) and takes
                            // the bar's full height.
                            resetKeyBindings.Init(currentInterfaceName, "resetKeyBindings", content, GraphicsDevice, Sw, Sh, 0.4, 0, 0.2, 1, "MM\\BlankWideButtonUp", keyBindingsBottomBar, currentController);
                            // InitButton here is given the game's content manager, while the Init
                            // above used the content argument.
                            resetKeyBindings.InitButton("MM\\BlankWideButtonDown", controller.controllerGame.Content);
                            resetKeyBindings.visible = true;
                            resetKeyBindings.objectText = "Reset To Defaults";
                            resetKeyBindings.hasText = true;
                            resetKeyBindings.fontSize *= 1.25f;
                            resetKeyBindings.fullscreen = false;
                            resetKeyBindings.textCentered = true;
                            resetKeyBindings.textCenteredVert = true;
                            keyBindingsBottomBar.interfaceObjects.Add(resetKeyBindings);

                        keyScrollPanel.interfaceObjects.Add(keyBindingsBottomBar);

                        keyBindingsTitlePanel = new InterfacePanel();
                        // The Hotkey heading is added after the bottom bar was attached. It shares
                        // the page's list with the solid strip and the Command heading, and its
                        // text is gold while Command keeps the default colour.
                        keyBindingsTitlePanel.Init(currentInterfaceName, "tier4PanelTitle", content, GraphicsDevice, Sw, Sh, 0.6, 0, 0.4, 0.075, "MM\\BlankWideButtonUp", keyBindingsTabPanel, currentController);
                        keyBindingsTitlePanel.visible = true;
                        keyBindingsTitlePanel.objectText = "Hotkey";
                        keyBindingsTitlePanel.hasText = true;
                        keyBindingsTitlePanel.fontSize *= 1.75f;
                        keyBindingsTitlePanel.fullscreen = false;
                        keyBindingsTitlePanel.textCentered = true;
                        keyBindingsTitlePanel.textCenteredVert = true;
                        keyBindingsTitlePanel.textColor = new Color(237, 217, 127, 255);
                        keyBindingsTabPanel.interfaceObjects.Add(keyBindingsTitlePanel);

                    commandScreenPanel.interfaceObjects.Add(keyBindingsTabPanel);
                    keyBindingsMenuButton.tabPanel = keyBindingsTabPanel;

                    // credits
                    InterfaceTabButton creditsMenuButton = new InterfaceTabButton();
                    // The credits tab is at 0.8375, two tab steps below key bindings (0.5175 + 2 ×
                    // 0.16). Its up texture is UnitP\\BlankPortrait, and no backing bar is built
                    // for it.
                    creditsMenuButton.Init(currentInterfaceName, "tier6Tab", content, GraphicsDevice, Sw, Sh, 0.110, 0.8375, 0.780, 0.125, "UnitP\\BlankPortrait", commandScreenPanel, currentController);
                    creditsMenuButton.InitButton("MM\\BlankButtonDown", content);
                    creditsMenuButton.parentPanel = commandScreenPanel;
                    creditsMenuButton.visible = true;
                    creditsMenuButton.objectText = "Credits";
                    creditsMenuButton.hasText = true;
                    creditsMenuButton.fontSize *= 1.15f;
                    creditsMenuButton.fullscreen = false;
                    creditsMenuButton.textCentered = true;
                    creditsMenuButton.textCenteredVert = true;
                    // Text alpha 128 and the object colour (128, 128, 128, 64) set this tab in
                    // greys at reduced alpha, unlike the pale gold of the other tabs.
                    creditsMenuButton.textColor = new Color(155, 155, 155, 128);
                    creditsMenuButton.objectColor = new Color(128, 128, 128, 64);
                    commandScreenPanel.interfaceObjects.Add(creditsMenuButton);

                    InterfacePanel creditsTabPanel = new InterfacePanel();
                    // The credits page has the same rectangle as the graphics page, with no border
                    // fields set before Init.
                    creditsTabPanel.Init(currentInterfaceName, "buildingCommands", content, GraphicsDevice, Sw, Sh, 0.0335, 0.105, 0.794, 0.790, "MM\\MenuPanel3", buildingCommandPanel, currentController);
                    creditsTabPanel.visible = false;

                        InterfaceScrollPanel creditsScrollPanel = new InterfaceScrollPanel();
                        // fillWithoutScrollBar is set before Init. Items here are 0.1 tall, taller
                        // than the 0.075 key-binding rows.
                        creditsScrollPanel.fillWithoutScrollBar = true;
                        creditsScrollPanel.arrowScale = 0.025f;
                        creditsScrollPanel.Init(currentInterfaceName, "defaultScrollPanel", content, GraphicsDevice, Sw, Sh, 0, 0.075, 1, 0.925, "MM\\MenuPanel3", creditsTabPanel, currentController);
                        creditsScrollPanel.visible = true;
                        creditsScrollPanel.scrollItemHeight = 0.1f;
                        creditsTabPanel.interfaceObjects.Add(creditsScrollPanel);

                            InterfaceButton developmentHeader = new InterfaceButton();
                            // The credits headers follow the key-binding header pattern of button,
                            // black bar at alpha 0.75 and inset text layer, but with no border and
                            // BlankPanel as the pressed texture.
                            developmentHeader.Init("Skirmish", "keyButton", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, creditsScrollPanel.scrollItemHeight, "MM\\MenuPanel3", creditsScrollPanel.storagePanel, controller);
                            developmentHeader.InitButton("MM\\BlankPanel", controller.controllerGame.Content);
                            developmentHeader.visible = true;

                            InterfacePanel developmentHeaderPanel = new InterfacePanel();
                            developmentHeaderPanel.Init("Skirmish", "mapDataName", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, 1, "MM\\BlackBar", developmentHeader, controller);
                            developmentHeaderPanel.visible = true;
                            developmentHeaderPanel.alpha = 0.75f;
                            developmentHeader.interfaceObjects.Add(developmentHeaderPanel);

                            developmentHeaderPanel = new InterfacePanel();
                            developmentHeaderPanel.Init("Skirmish", "mapDataName", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0.025, 0, 0.975, 1, "MM\\BlankPanel", developmentHeader, controller);
                            developmentHeaderPanel.visible = true;
                            developmentHeaderPanel.fontSize = 1.333f;
                            developmentHeaderPanel.objectText = "Game Development (Programming, Design, Art)";
                            developmentHeaderPanel.hasText = true;
                            developmentHeaderPanel.textCentered = true;
                            developmentHeaderPanel.textCenteredVert = true;
                            developmentHeaderPanel.fontType = 1;
                            developmentHeader.interfaceObjects.Add(developmentHeaderPanel);
                            creditsScrollPanel.storagePanel.interfaceObjects.Add(developmentHeader);

                            // One credits row under this header. The second argument is a single
                            // space.
                            AddCreditsItem(creditsScrollPanel, "Sam Whitfield", " ");

                            InterfaceButton musicHeader = new InterfaceButton();
                            musicHeader.Init("Skirmish", "keyButton", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, creditsScrollPanel.scrollItemHeight, "MM\\MenuPanel3", creditsScrollPanel.storagePanel, controller);
                            musicHeader.InitButton("MM\\BlankPanel", controller.controllerGame.Content);
                            musicHeader.visible = true;

                            InterfacePanel musicHeaderPanel = new InterfacePanel();
                            musicHeaderPanel.Init("Skirmish", "mapDataName", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0, 0, 1, 1, "MM\\BlackBar", musicHeader, controller);
                            musicHeaderPanel.visible = true;
                            musicHeaderPanel.alpha = 0.75f;
                            musicHeader.interfaceObjects.Add(musicHeaderPanel);

                            musicHeaderPanel = new InterfacePanel();
                            musicHeaderPanel.Init("Skirmish", "mapDataName", controller.controllerGame.Content, controller.controllerGame.graphics, (int)screenWidth, (int)screenHeight, 0.025, 0, 0.975, 1, "MM\\BlankPanel", musicHeader, controller);
                            musicHeaderPanel.visible = true;
                            musicHeaderPanel.fontSize = 1.333f;
                            musicHeaderPanel.objectText = "Featuring Music By:";
                            musicHeaderPanel.hasText = true;
                            musicHeaderPanel.textCentered = true;
                            musicHeaderPanel.textCenteredVert = true;
                            musicHeaderPanel.fontType = 1;
                            musicHeader.interfaceObjects.Add(musicHeaderPanel);
                            creditsScrollPanel.storagePanel.interfaceObjects.Add(musicHeader);

                            // One credits row under the music header, again with a single space as
                            // its second argument.
                            AddCreditsItem(creditsScrollPanel, "Morgan Ellis", " ");

                        InterfacePanel creditsTitlePanel = new InterfacePanel();
                        // A solid strip and then a text panel with the same rectangle, forming the
                        // page's title band from 0 to 0.075.
                        creditsTitlePanel.Init(currentInterfaceName, "tier4PanelTitle", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.075, "MM\\MenuPanel3Solid", creditsTabPanel, currentController);
                        creditsTitlePanel.visible = true;
                        creditsTabPanel.interfaceObjects.Add(creditsTitlePanel);

                        creditsTitlePanel = new InterfacePanel();
                        creditsTitlePanel.Init(currentInterfaceName, "tier4PanelTitle", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.075, "MM\\MenuPanel3", creditsTabPanel, currentController);
                        creditsTitlePanel.visible = true;
                        creditsTitlePanel.objectText = "Credits";
                        creditsTitlePanel.hasText = true;
                        creditsTitlePanel.fontSize *= 1.75f;
                        creditsTitlePanel.fullscreen = false;
                        creditsTitlePanel.textCentered = true;
                        creditsTitlePanel.textCenteredVert = true;
                        creditsTitlePanel.textColor = new Color(237, 217, 127, 255);
                        creditsTabPanel.interfaceObjects.Add(creditsTitlePanel);

                    commandScreenPanel.interfaceObjects.Add(creditsTabPanel);
                    creditsMenuButton.tabPanel = creditsTabPanel;

                    // Tab buttons are added in display order: Graphics, Audio, Gameplay, Key
                    // Bindings, Credits.
                    commandScreenPanel.tabButtons.Add(optionMenuButton);
                    commandScreenPanel.tabButtons.Add(audioMenuButton);
                    commandScreenPanel.tabButtons.Add(gameplayMenuButton);
                    commandScreenPanel.tabButtons.Add(keyBindingsMenuButton);
                    commandScreenPanel.tabButtons.Add(creditsMenuButton);

                // The strip joins the root only now, after every tab and page inside it is built.
                buildingCommandPanel.interfaceObjects.Add(commandScreenPanel);

            // The root joins the menu's own list first. The cover, title and Apply/Back pieces
            // follow it.
            interfaceObjects.Add(buildingCommandPanel);

            // The background cover is added after the root panel, so it comes later in
            // interfaceObjects.
            InterfacePanel tempbackpanel = new InterfacePanel();
            // Full-screen cover image, initialised with "NewProfile" and the controller field
            // rather than currentController, like every piece after it.
            tempbackpanel.Init("NewProfile", "tempPanel", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 1, "MM\\OptionsBackgroundCover", this, controller);
            tempbackpanel.visible = true;
            interfaceObjects.Add(tempbackpanel);

            InterfacePanel optionsTitle = new InterfacePanel();
            // Title band across the top 0.075 of the menu.
            optionsTitle.Init(currentInterfaceName, "OptionsTitle", content, GraphicsDevice, Sw, Sh, 0, 0, 1, 0.075, "MM\\BlankPanel", this, controller);
            optionsTitle.objectText = "Options Menu";
            optionsTitle.hasText = true;
            optionsTitle.textCentered = true;
            optionsTitle.textCenteredVert = true;
            optionsTitle.fontSize *= 0.75f;
            // fontType 5 and a 0.75× font for the menu title. animateTyping is turned off on this
            // panel.
            optionsTitle.fontType = 5;
            optionsTitle.textColor = new Color(220, 180, 0, 255);
            optionsTitle.animateTyping = false;
            interfaceObjects.Add(optionsTitle);


            // Each of the Apply and Back buttons has a solid black panel, then a tinted bar, then
            // the button itself, all on the same rectangle.
            InterfacePanel applyBack = new InterfacePanel();
            // Apply sits under the tab strip with the same x 0.872 and width 0.113. 0.9275 + 0.06
            // = 0.9875 puts its bottom edge near the bottom of the menu.
            applyBack.Init(currentInterfaceName, "ApplyBack", content, GraphicsDevice, Sw, Sh, 0.872, 0.9275 , 0.113, 0.06, "MM\\blackScreen", this, controller);
            // Opaque black layer beneath the translucent tint that follows.
            applyBack.objectColor = new Color(0, 0, 0, 255);
            interfaceObjects.Add(applyBack);

            applyBack = new InterfacePanel();
            applyBack.Init(currentInterfaceName, "ApplyBack", content, GraphicsDevice, Sw, Sh, 0.872, 0.9275 , 0.113, 0.06, "MM\\WhiteBar", this, controller);
            applyBack.objectColor = new Color(50, 0, 00, 50);
            interfaceObjects.Add(applyBack);

            InterfaceButton launchButton = new InterfaceButton();
            // The Apply button is initialised with the interface name "NewProfile" and the name
            // "Apply". The two panels before it share its rectangle.
            launchButton.Init("NewProfile", "Apply", content, GraphicsDevice, Sw, Sh, 0.872, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this, controller);
            // Its pressed texture is the darker BlankWideButtonDarkDown.
            launchButton.InitButton("MM\\BlankWideButtonDarkDown", content);
            launchButton.visible = true;
            launchButton.fullscreen = false;
            launchButton.hasText = true;
            launchButton.fontSize *= 1.66f;
            launchButton.textCentered = true;
            launchButton.textCenteredVert = true;
            launchButton.objectText = "Apply";
            interfaceObjects.Add(launchButton);


            InterfacePanel backButton2 = new InterfacePanel();
            // Back mirrors Apply: it starts 0.015 from the left edge, just as Apply's right edge
            // at 0.985 is 0.015 from the right.
            backButton2.Init(currentInterfaceName, "BackBack", content, GraphicsDevice, Sw, Sh, 0.015, 0.9275, 0.113, 0.06, "MM\\blackScreen", this, controller);
            backButton2.objectColor = new Color(0, 0, 0, 255);
            interfaceObjects.Add(backButton2);

            backButton2 = new InterfacePanel();
            backButton2.Init(currentInterfaceName, "BackBack", content, GraphicsDevice, Sw, Sh, 0.015, 0.9275, 0.113, 0.06, "MM\\WhiteBar", this, controller);
            backButton2.objectColor = new Color(50, 0, 00, 50);
            interfaceObjects.Add(backButton2);

            InterfaceButton backButton = new InterfaceButton();
            // The Back button is named "BackToMain" and uses currentInterfaceName, unlike Apply's
            // "NewProfile".
            backButton.Init(currentInterfaceName, "BackToMain", content, GraphicsDevice, Sw, Sh, 0.015, 0.9275, 0.113, 0.06, "MM\\BlankWideButtonUp", this, controller);
            backButton.InitButton("MM\\BlankWideButtonDarkDown", content);
            backButton.visible = true;
            backButton.fullscreen = false;
            backButton.hasText = true;
            backButton.fontSize *= 1.66f;
            backButton.textCentered = true;
            backButton.textCenteredVert = true;
            backButton.objectText = "Back";
            // Added last, so it ends the menu's list.
            interfaceObjects.Add(backButton);
        }
    }
}
