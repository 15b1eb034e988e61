/*
 * Builds the rows of the options menu's scrollable lists and copies the menu's control states into
 * the game settings. AddKeyBindingItem and AddCreditsItem each build one button row out of child
 * panels and append it to a scroll panel's storagePanel. The key-binding row also registers its
 * hotkey label in keyBindingsList and, when the binding is editable, a toggle in
 * moduleTogglePanel. SaveOptionsData reads checkboxes, dropdown text and slider positions into
 * controller.controllerGame.gameSettings, mostly as integers, and updates the live volume fields.
 * MatchSettingsToPreset only moves the graphics dropdowns and view sliders, so a preset reaches
 * gameSettings only when SaveOptionsData runs afterwards.
 */
using System;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    public partial class InterfaceOptionsMenu : InterfaceObject
    {
        #region Constructors

        #endregion
        #region Variables

        #endregion
        #region Update

        #endregion

        #region Interface Methods
        /// <summary>
        /// Appends one key-binding row to inScrollPanel: a background, the command name on the left
        /// and the hotkey on the right. An editable binding also gets a toggle laid over the
        /// hotkey. The hotkey label is added to keyBindingsList whether or not it can change, so
        /// that list holds one entry per call.
        /// </summary>
        public void AddKeyBindingItem(InterfaceScrollPanel inScrollPanel, String inCommand, String inHotkey, Boolean inCanChange, String keyType)
        {
            // The row button spans the full width and is inScrollPanel.scrollItemHeight tall. Its
            // parent is the storage panel, which is the same panel the finished row is added to at
            // the end.
            InterfaceButton newKeyButton = new InterfaceButton();
            newKeyButton.Init("Skirmish", "keyButton", controller.controllerGame.Content, controller.controllerGame.graphics, (Int32)screenWidth, (Int32)screenHeight, 0, 0, 1, inScrollPanel.scrollItemHeight, "MM\\MenuPanel3", inScrollPanel.storagePanel, controller);
            newKeyButton.InitButton("MM\\MenuPanel3Dark", controller.controllerGame.Content);
            newKeyButton.visible = true;

            // Background strip behind the command name, covering the left part of the row up to
            // .616, just past where the hotkey panel begins at .615.
            InterfacePanel unitPanel = new InterfacePanel();
            unitPanel.Init("Skirmish", "mapDataName", controller.controllerGame.Content, controller.controllerGame.graphics, (Int32)screenWidth, (Int32)screenHeight, 0, 0, .616, 1, "MM\\MenuPanel3", newKeyButton, controller);
            unitPanel.visible = true;
            newKeyButton.interfaceObjects.Add(unitPanel);

            // Reuses the unitPanel variable for the command-name label. The first panel is already
            // held by newKeyButton.interfaceObjects, so it is not lost. The label is inset by .025
            // and its text is left-aligned.
            unitPanel = new InterfacePanel();
            unitPanel.Init("Skirmish", "mapDataName", controller.controllerGame.Content, controller.controllerGame.graphics, (Int32)screenWidth, (Int32)screenHeight, .025, 0, .66, 1, "MM\\BlankPanel", newKeyButton, controller);
            unitPanel.visible = true;
            unitPanel.fontSize = 1f;
            unitPanel.objectText = inCommand;
            unitPanel.hasText = true;
            unitPanel.textCentered = false;
            unitPanel.textCenteredVert = true;
            unitPanel.fontType = EmpyreanFrontier.FontType.Font12;
            newKeyButton.interfaceObjects.Add(unitPanel);

            // Hotkey panel on the right: an offset of .615 plus a width of .385 reaches exactly 1,
            // so it fills the rest of the row. objectDataType carries keyType, which is the same
            // value later set on the toggle.
            InterfacePanel unitTypePanel = new InterfacePanel();
            unitTypePanel.Init("Skirmish", "mapDataType", controller.controllerGame.Content, controller.controllerGame.graphics, (Int32)screenWidth, (Int32)screenHeight, .615, 0, .385, 1, "MM\\MenuPanel3", newKeyButton, controller);
            unitTypePanel.visible = true;
            unitTypePanel.fontSize = 1f;
            unitTypePanel.objectText = inHotkey;
            unitTypePanel.objectDataType = keyType;
            unitTypePanel.hasText = true;
            unitTypePanel.textCentered = true;
            unitTypePanel.textCenteredVert = true;
            // The text colour marks whether the player can rebind: a gold tone for editable
            // bindings and grey for fixed ones.
            if (inCanChange)
            {
                unitTypePanel.textColor = new Color(237, 217, 127, 255);
            }
            else
            {
                unitTypePanel.textColor = new Color(175, 175, 175, 255);
            }
            unitTypePanel.fontType = EmpyreanFrontier.FontType.Font12;
            newKeyButton.interfaceObjects.Add(unitTypePanel);

            // Added before the inCanChange check, so fixed bindings are listed here too.
            keyBindingsList.Add(unitTypePanel);
            // Only editable bindings get a toggle. A fixed binding's row has no clickable overlay
            // and is not added to moduleTogglePanel.
            if (inCanChange)
            {

                // The toggle uses the same offset and size as the hotkey panel, so it sits exactly
                // over it. It records inScrollPanel as its parent scroll panel and shares keyType
                // with the label beneath it.
                InterfaceToggleButton changeKeyBox = new InterfaceToggleButton();
                changeKeyBox.usesBorders = true;
                changeKeyBox.borderPercentOfSW = .0075f;
                changeKeyBox.borderFolder = "B2";
                changeKeyBox.Init("Skirmish", "mapDataType", controller.controllerGame.Content, controller.controllerGame.graphics, (Int32)screenWidth, (Int32)screenHeight, .615, 0, .385, 1, "MM\\BlankPanel", newKeyButton, controller);
                changeKeyBox.InitButton("MM\\BlankWideButtonDown", controller.controllerGame.Content);
                changeKeyBox.visible = true;
                changeKeyBox.hasParentScrollPanel = true;
                changeKeyBox.parentScrollPanel = inScrollPanel;
                changeKeyBox.objectDataType = keyType;

                // White bar that fills the toggle. It is fully transparent (alpha 0) while the
                // toggle is up and becomes opaque (downAlpha 1) while it is down. It flashes in
                // red during that time.
                InterfacePanel unitPanel3 = new InterfacePanel();
                unitPanel3.Init("Skirmish", "mapDataType", controller.controllerGame.Content, controller.controllerGame.graphics, (Int32)screenWidth, (Int32)screenHeight, 0, 0, 1, 1, "MM\\WhiteBar", changeKeyBox, controller);
                unitPanel3.visible = true;
                unitPanel3.fontSize = 1f;
                unitPanel3.hasText = false;
                unitPanel3.textCentered = true;
                unitPanel3.textCenteredVert = true;
                unitPanel3.fontType = EmpyreanFrontier.FontType.Font12;
                // inheritButtonState makes this panel follow the toggle's up or down state. The
                // down-only alpha and text visibility settings below depend on it.
                unitPanel3.inheritButtonState = true;
                unitPanel3.alpha = 0;
                unitPanel3.hasSeparateDownAlpha = true;
                unitPanel3.downAlpha = 1;
                unitPanel3.hasSeparateDownTextVisibility = true;
                unitPanel3.downTextVisibility = true;
                unitPanel3.upTextVisibility = false;
                unitPanel3.flashing = true;
                unitPanel3.objectColor = Color.Red;
                changeKeyBox.interfaceObjects.Add(unitPanel3);

                // Second overlay panel, a black bar carrying the "Press any key" text. Like the
                // white bar, it is transparent until the toggle is down.
                unitPanel3 = new InterfacePanel();
                unitPanel3.Init("Skirmish", "mapDataType", controller.controllerGame.Content, controller.controllerGame.graphics, (Int32)screenWidth, (Int32)screenHeight, 0, 0, 1, 1, "MM\\BlackBar", changeKeyBox, controller);
                unitPanel3.visible = true;
                unitPanel3.fontSize = 1f;
                unitPanel3.objectText = "Press any key";
                unitPanel3.hasText = false;
                unitPanel3.textCentered = true;
                unitPanel3.textCenteredVert = true;
                unitPanel3.fontType = EmpyreanFrontier.FontType.Font12;
                unitPanel3.inheritButtonState = true;
                unitPanel3.alpha = 0;
                unitPanel3.hasSeparateDownAlpha = true;
                unitPanel3.downAlpha = 1;
                unitPanel3.hasSeparateDownTextVisibility = true;
                unitPanel3.downTextVisibility = true;
                unitPanel3.upTextVisibility = false;
                changeKeyBox.interfaceObjects.Add(unitPanel3);

                // The toggle is added to the row after the label panels. This places it after them
                // in the row's interfaceObjects.
                newKeyButton.interfaceObjects.Add(changeKeyBox);

                // Registering the toggle with moduleTogglePanel puts every editable key box from
                // every row into one shared toggle group.
                moduleTogglePanel.toggleButtons.Add(changeKeyBox);
            }

            // The row only becomes part of the list here, after all of its children are attached.
            inScrollPanel.storagePanel.interfaceObjects.Add(newKeyButton);
        }
        /// <summary>
        /// Appends a two-column row to inScrollPanel, showing soundName on the left and
        /// soundAddress on the right. It uses the same button and panel set-up as a key-binding row
        /// but splits the width evenly. It adds no toggle and leaves keyBindingsList untouched.
        /// </summary>
        public void AddCreditsItem(InterfaceScrollPanel inScrollPanel, String soundName, String soundAddress)
        {
            InterfaceButton newKeyButton = new InterfaceButton();
            newKeyButton.Init("Skirmish", "keyButton", controller.controllerGame.Content, controller.controllerGame.graphics, (Int32)screenWidth, (Int32)screenHeight, 0, 0, 1, inScrollPanel.scrollItemHeight, "MM\\MenuPanel3", inScrollPanel.storagePanel, controller);
            newKeyButton.InitButton("MM\\MenuPanel3Dark", controller.controllerGame.Content);
            newKeyButton.visible = true;

            // The background covers the left half, and the name label inside it is inset by .025
            // with a width of .475, so it ends at .5.
            InterfacePanel unitPanel = new InterfacePanel();
            unitPanel.Init("Skirmish", "mapDataName", controller.controllerGame.Content, controller.controllerGame.graphics, (Int32)screenWidth, (Int32)screenHeight, 0, 0, .5, 1, "MM\\MenuPanel3", newKeyButton, controller);
            unitPanel.visible = true;
            newKeyButton.interfaceObjects.Add(unitPanel);

            unitPanel = new InterfacePanel();
            unitPanel.Init("Skirmish", "mapDataName", controller.controllerGame.Content, controller.controllerGame.graphics, (Int32)screenWidth, (Int32)screenHeight, .025, 0, .475, 1, "MM\\BlankPanel", newKeyButton, controller);
            unitPanel.visible = true;
            unitPanel.fontSize = 1f;
            unitPanel.objectText = soundName;
            unitPanel.hasText = true;
            unitPanel.textCentered = false;
            unitPanel.textCenteredVert = true;
            unitPanel.fontType = EmpyreanFrontier.FontType.Font12;
            newKeyButton.interfaceObjects.Add(unitPanel);

            // The right half (offset .5, width .5) shows soundAddress centred in gold. Its font
            // scale of .9 is slightly smaller than the left label's 1.
            InterfacePanel unitTypePanel = new InterfacePanel();
            unitTypePanel.Init("Skirmish", "mapDataType", controller.controllerGame.Content, controller.controllerGame.graphics, (Int32)screenWidth, (Int32)screenHeight, .5, 0, .5, 1, "MM\\MenuPanel3", newKeyButton, controller);
            unitTypePanel.visible = true;
            unitTypePanel.fontSize = .9f;
            unitTypePanel.objectText = soundAddress;
            unitTypePanel.hasText = true;
            unitTypePanel.textCentered = true;
            unitTypePanel.textCenteredVert = true;
            unitTypePanel.textColor = new Color(237, 217, 127, 255);
            unitTypePanel.fontType = EmpyreanFrontier.FontType.Font12;
            newKeyButton.interfaceObjects.Add(unitTypePanel);

            inScrollPanel.storagePanel.interfaceObjects.Add(newKeyButton);
        }
        /// <summary>
        /// Writes the current state of every options control into gameSettings. Sliders are read
        /// through their sliderPosition, and the formulas below treat positions as running from 0
        /// down to -1. The five volume values are also pushed straight to controllerGame as 0 to 1
        /// factors, so they take effect without reloading settings.
        /// </summary>
        public virtual void SaveOptionsData()
        {
            // Checkbox settings take the toggle's buttonDown state directly.
            controller.controllerGame.gameSettings.constrainMouse = constrainMouseBox.buttonDown;

            controller.controllerGame.gameSettings.vSync = vSyncBox.buttonDown;
            controller.controllerGame.gameSettings.aaSetting = aaDropDown.objectText;

            // Dropdown text is matched against fixed labels. Text that matches none of them leaves
            // engineTrailQuality at whatever value it had before.
            if (exhaustDropDown.objectText == "Off")
            {
                controller.controllerGame.gameSettings.engineTrailQuality = 0;
            }
            if (exhaustDropDown.objectText == "Medium")
            {
                controller.controllerGame.gameSettings.engineTrailQuality = 1;
            }
            if (exhaustDropDown.objectText == "High")
            {
                controller.controllerGame.gameSettings.engineTrailQuality = 2;
            }
            if (exhaustDropDown.objectText == "Extreme")
            {
                controller.controllerGame.gameSettings.engineTrailQuality = 3;
            }
            // Particle levels map as follows: Low 0, Medium 1, High 2, Extreme 3. Any other text
            // keeps the previous particleQuality.
            if (particleDropDown.objectText == "Low")
            {
                controller.controllerGame.gameSettings.particleQuality = 0;
            }
            if (particleDropDown.objectText == "Medium")
            {
                controller.controllerGame.gameSettings.particleQuality = 1;
            }
            if (particleDropDown.objectText == "High")
            {
                controller.controllerGame.gameSettings.particleQuality = 2;
            }            
            if (particleDropDown.objectText == "Extreme")
            {
                controller.controllerGame.gameSettings.particleQuality = 3;
            }
            // Texture quality has only two levels: Low is 0 and High is 1. Other text leaves the
            // value unchanged.
            if (textureDropDown.objectText == "Low")
            {
                controller.controllerGame.gameSettings.textureQuality = 0;
            }
            if (textureDropDown.objectText == "High")
            {
                controller.controllerGame.gameSettings.textureQuality = 1;
            }

            // A position p becomes (100 - 300p) * 10000, truncated to an integer. For example, p =
            // 0 gives 1,000,000, p = -0.25 gives 1,750,000 and p = -1 gives 4,000,000.
            controller.controllerGame.gameSettings.effectsViewSlider = (Int32)((100 + (-300 * effectsViewSlider.sliderPosition)) * 10000);
            controller.controllerGame.gameSettings.asteroidsViewSlider = (Int32)((100 + (-300 * asteroidsViewSlider.sliderPosition)) * 10000);
            controller.controllerGame.gameSettings.unitsViewSlider = (Int32)((100 + (-300 * unitsViewSlider.sliderPosition)) * 10000);

            // Volume is -100p truncated. For example, p = -0.5 gives 50, and the live volume on
            // the next line becomes 50 * .01 = 0.5.
            controller.controllerGame.gameSettings.masterVolumeSlider = (Int32)(mainAudioVolumeSlider.sliderPosition * -100);
            controller.controllerGame.masterVolume = controller.controllerGame.gameSettings.masterVolumeSlider * .01f;
            controller.controllerGame.gameSettings.effectsVolumeSlider = (Int32)(effectsAudioVolumeSlider.sliderPosition * -100);
            controller.controllerGame.effectsVolume = controller.controllerGame.gameSettings.effectsVolumeSlider * .01f;
            controller.controllerGame.gameSettings.musicVolumeSlider = (Int32)(musicAudioVolumeSlider.sliderPosition * -100);
            controller.controllerGame.musicVolume = controller.controllerGame.gameSettings.musicVolumeSlider * .01f;
            controller.controllerGame.gameSettings.voiceUnitVolumeSlider = (Int32)(voiceUnitAudioVolumeSlider.sliderPosition * -100);
            controller.controllerGame.voiceUnitsVolume = controller.controllerGame.gameSettings.voiceUnitVolumeSlider * .01f;
            controller.controllerGame.gameSettings.voiceNotificationsVolumeSlider = (Int32)(voiceNotificationsAudioVolumeSlider.sliderPosition * -100);
            controller.controllerGame.voiceNotificationsVolume = controller.controllerGame.gameSettings.voiceNotificationsVolumeSlider * .01f;

            controller.controllerGame.gameSettings.placeModules = placeModulesDropDown.objectText;
            controller.controllerGame.gameSettings.placeAbilities = placeAbilitiesDropDown.objectText;
            controller.controllerGame.gameSettings.attackMove = attackMoveMouseDropDown.objectText;
            // Mouse sensitivity is 100 - 300p, so it ranges from 100 at p = 0 to 400 at p = -1.
            controller.controllerGame.gameSettings.mouseSensitivitySlider = (Int32)((mouseSensitivitySlider.sliderPosition * -300) + 100);
            // Time speed is 25 - 475p, which runs from 25 to 500.
            controller.controllerGame.gameSettings.timeSpeedFactorSlider = (Int32)((timeSpeedFactorSlider.sliderPosition * -475) + 25);
            // Integer division followed by multiplication snaps the value down to a multiple of 5.
            // For example, p = -0.3 gives 167.5, which truncates to 167, then 167 / 5 = 33, and 33
            // * 5 = 165.
            controller.controllerGame.gameSettings.timeSpeedFactorSlider /= 5;
            controller.controllerGame.gameSettings.timeSpeedFactorSlider *= 5;
            // The drag, edge, zoom and rotation speeds all use 10 - 390p, giving a range of 10 to
            // 400.
            controller.controllerGame.gameSettings.dragScrollSlider = (Int32)((dragScrollSlider.sliderPosition * -390) + 10);
            controller.controllerGame.gameSettings.edgeScrollSlider = (Int32)((edgeScrollSlider.sliderPosition * -390) + 10);
            controller.controllerGame.gameSettings.zoomSpeedSlider = (Int32)((zoomSpeedSlider.sliderPosition * -390) + 10);
            controller.controllerGame.gameSettings.rotationSpeedSlider = (Int32)((rotationSpeedSlider.sliderPosition * -390) + 10);
            controller.controllerGame.gameSettings.invertDrag = invertDragBox.buttonDown;
            controller.controllerGame.gameSettings.enableEdgeScroll = enableEdgeScrollBox.buttonDown;
            controller.controllerGame.gameSettings.enableMultiEdgeScroll = enableMultiEdgeScrollBox.buttonDown;

            // Display and colour-replacement options are stored as the dropdown's visible text,
            // with no conversion.
            controller.controllerGame.gameSettings.displayAnimatedText = displayAnimatedTextDropDown.objectText;
            controller.controllerGame.gameSettings.displayHealthbars = displayHealthbarsDropDown.objectText;
            controller.controllerGame.gameSettings.displayEnergybars = displayEnergybarsDropDown.objectText;
            controller.controllerGame.gameSettings.displayControlGroups = displayCGBox.buttonDown;
            controller.controllerGame.gameSettings.displayRallyLines = displayRLBox.buttonDown;

            controller.controllerGame.gameSettings.colorReplacement = colorReplacementDropDown.objectText;
            controller.controllerGame.gameSettings.colorReplacementPlayer = colorReplacementDropDownP.objectText;
            controller.controllerGame.gameSettings.colorReplacementAlly = colorReplacementDropDownA.objectText;
            controller.controllerGame.gameSettings.colorReplacementEnemy = colorReplacementDropDownE.objectText;

            controller.controllerGame.gameSettings.hideUnitIcons = hideUnitIconsBox.buttonDown;
            controller.controllerGame.gameSettings.hideGridlines = hideGridsBox.buttonDown;

        }
        /// <summary>
        /// Applies graphics preset presetNum (0 to 3) by selecting dropdown entries by index and
        /// setting the three view sliders. Any other value changes nothing. Only the controls
        /// change here; gameSettings is untouched until SaveOptionsData reads them. Presets 2 and 3
        /// index dropDownButtons up to [4], so the exhaust and particle dropdowns need at least
        /// five entries or the lookup throws.
        /// </summary>
        public virtual void MatchSettingsToPreset(Int32 presetNum)
        {
            // Both activeButton and objectText are set. SaveOptionsData decides quality from
            // objectText alone, so a changed activeButton without matching text would not be
            // saved.
            if (presetNum == 0)
            {
                exhaustDropDown.activeButton = exhaustDropDown.dropDownButtons[1].name;
                exhaustDropDown.objectText = exhaustDropDown.dropDownButtons[1].objectText;
                particleDropDown.activeButton = particleDropDown.dropDownButtons[1].name;
                particleDropDown.objectText = particleDropDown.dropDownButtons[1].objectText;
                textureDropDown.activeButton = textureDropDown.dropDownButtons[1].name;
                textureDropDown.objectText = textureDropDown.dropDownButtons[1].objectText;

                // A slider position of 0 saves as 1,000,000 in the view formula. Preset 1's -.25
                // gives 1,750,000.
                unitsViewSlider.sliderPosition = -0f;
                asteroidsViewSlider.sliderPosition = -0f;
                effectsViewSlider.sliderPosition = -0f;
            }
            if (presetNum == 1)
            {
                exhaustDropDown.activeButton = exhaustDropDown.dropDownButtons[2].name;
                exhaustDropDown.objectText = exhaustDropDown.dropDownButtons[2].objectText;
                particleDropDown.activeButton = particleDropDown.dropDownButtons[2].name;
                particleDropDown.objectText = particleDropDown.dropDownButtons[2].objectText;
                textureDropDown.activeButton = textureDropDown.dropDownButtons[2].name;
                textureDropDown.objectText = textureDropDown.dropDownButtons[2].objectText;

                unitsViewSlider.sliderPosition = -.25f;
                asteroidsViewSlider.sliderPosition = -.25f;
                effectsViewSlider.sliderPosition = -.25f;
            }
            if (presetNum == 2)
            {
                exhaustDropDown.activeButton = exhaustDropDown.dropDownButtons[3].name;
                exhaustDropDown.objectText = exhaustDropDown.dropDownButtons[3].objectText;
                particleDropDown.activeButton = particleDropDown.dropDownButtons[3].name;
                particleDropDown.objectText = particleDropDown.dropDownButtons[3].objectText;
                // Presets 1, 2 and 3 all select texture entry [2]. Only the exhaust and particle
                // entries and the sliders differ between these presets.
                textureDropDown.activeButton = textureDropDown.dropDownButtons[2].name;
                textureDropDown.objectText = textureDropDown.dropDownButtons[2].objectText;

                // A position of -2/3 saves as about (100 + 200) * 10000 = 3,000,000. Preset 3's -1
                // gives 4,000,000.
                unitsViewSlider.sliderPosition = -.666666667f;
                asteroidsViewSlider.sliderPosition = -.666666667f;
                effectsViewSlider.sliderPosition = -.666666667f;
            }
            if (presetNum == 3)
            {
                exhaustDropDown.activeButton = exhaustDropDown.dropDownButtons[4].name;
                exhaustDropDown.objectText = exhaustDropDown.dropDownButtons[4].objectText;
                particleDropDown.activeButton = particleDropDown.dropDownButtons[4].name;
                particleDropDown.objectText = particleDropDown.dropDownButtons[4].objectText;
                textureDropDown.activeButton = textureDropDown.dropDownButtons[2].name;
                textureDropDown.objectText = textureDropDown.dropDownButtons[2].objectText;

                unitsViewSlider.sliderPosition = -1f;
                asteroidsViewSlider.sliderPosition = -1f;
                effectsViewSlider.sliderPosition = -1f;
            }
        }
        #endregion
        
    }
}
