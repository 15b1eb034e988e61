/*
 * Declares the controls of the options menu, an InterfaceObject subclass, as fields grouped by
 * graphics, detail and audio, input, display, and color settings. No logic appears here. Because
 * the class is partial, its other declarations can create and read these controls through the
 * fields.
 */
using System.Net.Sockets;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
	public partial class InterfaceOptionsMenu : InterfaceObject
	{
		/// <summary>
		/// Has no access modifier, so unlike every other control here it is private to the class.
		/// </summary>
		InterfaceTogglePanel moduleTogglePanel;

		/// <summary>
		/// These fields are public, so code outside the class can reach the controls directly; each
		/// stays null until assigned.
		/// </summary>
		public InterfaceDropDownPanel thisGraphicsResPanel;
		public InterfaceDropDown thisGraphicsOverallDropDown;
		public InterfaceToggleButton constrainMouseBox;
		public InterfaceToggleButton vSyncBox;
		public InterfaceToggleButton hideUnitIconsBox;
		public InterfaceToggleButton hideGridsBox;

		/// <summary>
		/// Drop-downs and sliders for render detail, the effects, asteroids and units views, and
		/// the separate audio volume channels.
		/// </summary>
		public InterfaceDropDown aaDropDown;
		public InterfaceSlider effectsViewSlider;
		public InterfaceSlider asteroidsViewSlider;
		public InterfaceSlider unitsViewSlider;
		public InterfaceDropDown particleDropDown;
		public InterfaceDropDown exhaustDropDown;
		public InterfaceDropDown textureDropDown;
		public InterfaceSlider mainAudioVolumeSlider;
		public InterfaceSlider effectsAudioVolumeSlider;
		public InterfaceSlider musicAudioVolumeSlider;
		public InterfaceSlider voiceUnitAudioVolumeSlider;
		public InterfaceSlider voiceNotificationsAudioVolumeSlider;

		/// <summary>
		/// Input and camera controls: placement and attack-move drop-downs, speed sliders, and
		/// toggles for drag inversion and edge scrolling.
		/// </summary>
		public InterfaceDropDown placeModulesDropDown;
		public InterfaceDropDown placeAbilitiesDropDown;
		public InterfaceDropDown attackMoveMouseDropDown;
		public InterfaceSlider mouseSensitivitySlider;
		public InterfaceSlider timeSpeedFactorSlider;
		public InterfaceSlider dragScrollSlider;
		public InterfaceSlider edgeScrollSlider;
		public InterfaceSlider zoomSpeedSlider;
		public InterfaceSlider rotationSpeedSlider;
		public InterfaceToggleButton invertDragBox;
		public InterfaceToggleButton enableEdgeScrollBox;
		public InterfaceToggleButton enableMultiEdgeScrollBox;

		/// <summary>
		/// Choices for which animated text and bars are displayed.
		/// </summary>
		public InterfaceDropDown displayAnimatedTextDropDown;
		public InterfaceDropDown displayHealthbarsDropDown;
		public InterfaceDropDown displayEnergybarsDropDown;
		public InterfaceToggleButton displayCGBox;
		public InterfaceToggleButton displayRLBox;

		/// <summary>
		/// Four separate color replacement drop-downs: an unsuffixed one plus the P, A and E
		/// fields.
		/// </summary>
		public InterfaceDropDown colorReplacementDropDown;
		public InterfaceDropDown colorReplacementDropDownP;
		public InterfaceDropDown colorReplacementDropDownA;
		public InterfaceDropDown colorReplacementDropDownE;
	}
}
