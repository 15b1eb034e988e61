/*
 * Serializable store for graphics, audio, control, camera, gameplay and color-replacement
 * settings, with field initializers as defaults. setMedium and setHigh fill the graphics preset
 * fields. GetPlayerColor turns the colorReplacementPlayer text into an XNA Color. The three
 * view-distance sliders share a default of 1750000, and the audio sliders default to 100 except
 * music at 75.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
    [Serializable()]
    public class SaveSettingsData
    {
        //graphics settings
        public bool isDefault = true;
        public string graphicsPreset;
        public string versionString = "";
        public bool constrainMouse = true;
        public string aaSetting = "None";
        public bool fullscreen = false;
        public bool windowed = false;
        public bool vSync = false;
        public int screenWidth;
        public int screenHeight;
        public int particleQuality;
        public int engineTrailQuality;
        public int effectsViewSlider = 1750000;
        public int unitsViewSlider = 1750000;
        public int asteroidsViewSlider = 1750000;

        //audio settings
        public int masterVolumeSlider = 100;
        public int effectsVolumeSlider = 100;
        public int musicVolumeSlider = 75;
        public int voiceUnitVolumeSlider = 100;
        public int voiceNotificationsVolumeSlider = 100;

        //controls
        //mouse buttons and sensitivity
        public string placeModules = "Left Click";
        public string placeAbilities = "Left Click";
        public string attackMove = "Left Click";
        public int mouseSensitivitySlider = 100;
        public long timeSpeedFactorSlider = 150;

        //camera controls
        public int dragScrollSlider = 100;
        public int edgeScrollSlider = 100;
        public int zoomSpeedSlider = 100;
        public int rotationSpeedSlider = 100;
        public bool invertDrag = true;
        public bool enableEdgeScroll = true;
        public bool enableMultiEdgeScroll = true;

        //gameplay settings
        public string displayAnimatedText = "Always";
        /// <summary>
        /// The display options are stored as text such as "Always", not as enums.
        /// </summary>
        public string displayHealthbars = "Always";
        public string displayEnergybars = "Always";
        public bool hideUnitIcons = false;
        public bool hideGridlines = false;
        public bool displayControlGroups = true;
        public bool displayRallyLines = true;

        //misc settings
        public string colorReplacement = "Off";
        /// <summary>
        /// Of the three replacement colors, only colorReplacementPlayer is read by GetPlayerColor
        /// in this class.
        /// </summary>
        public string colorReplacementPlayer = "Blue";
        public string colorReplacementAlly = "Yellow";
        public string colorReplacementEnemy = "Red";
        public int textureQuality = 1;

        /// <summary>
        /// setMedium and setHigh differ only in the preset name and in particle and engine trail
        /// quality, 1 versus 2. Both set fullscreen and windowed to false.
        /// </summary>
        public void setMedium()
        {
            graphicsPreset = "medium";
            fullscreen = false;
            windowed = false;
            // Resolution is taken from the default adapter's current display mode, so the saved
            // size matches the desktop when the preset is applied.
            screenWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
            screenHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
            particleQuality = 1;
            engineTrailQuality = 1;
        }

        public void setHigh()
        {
            graphicsPreset = "high";
            fullscreen = false;
            windowed = false;
            screenWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
            screenHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
            particleQuality = 2;
            engineTrailQuality = 2;
        }

        /// <summary>
        /// Maps a color name to an XNA Color by exact, case-sensitive string comparison. Any other
        /// text, including "red" in lower case, falls through to Black. The default "Blue" returns
        /// Color.Blue.
        /// </summary>
        public Color GetPlayerColor()
        {
            Color tempColor = Color.Black;

            if (colorReplacementPlayer == "Red")
            {
                tempColor = Color.Red;
            }
            else if (colorReplacementPlayer == "Blue")
            {
                tempColor = Color.Blue;
            }
            else if (colorReplacementPlayer == "Yellow")
            {
                tempColor = Color.Yellow;
            }
            else if (colorReplacementPlayer == "Green")
            {
                tempColor = Color.Green;
            }
            else if (colorReplacementPlayer == "Orange")
            {
                // Three names map to different named colors: Orange gives OrangeRed, Purple gives
                // Indigo and Pink gives HotPink.
                tempColor = Color.OrangeRed;
            }
            else if (colorReplacementPlayer == "Purple")
            {
                tempColor = Color.Indigo;
            }
            else if (colorReplacementPlayer == "Cyan")
            {
                tempColor = Color.Cyan;
            }
            else if (colorReplacementPlayer == "Pink")
            {
                tempColor = Color.HotPink;
            }

            return tempColor;
        }
    }
}
