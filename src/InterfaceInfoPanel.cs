/*
 * Shows a text panel whose text is rebuilt every frame from its name. When a related slider is
 * attached, the slider's position is turned into a readable value: a view distance, a volume, or a
 * speed multiplier. A panel named systemTime instead shows the visible solar system's clock as
 * hours, minutes and seconds. After the text is set, Update hands off to the base InterfaceObject
 * update, and Draw adds nothing beyond the base drawing.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class InterfaceInfoPanel : InterfaceObject
    {
        /// <summary>
        /// Slider whose position this panel reports. It must be an InterfaceSlider whenever the
        /// panel's name matches one of the slider cases, or the cast in Update throws
        /// InvalidCastException.
        /// </summary>
        public InterfaceObject relatedInterfaceObject = null;

        /// <summary>
        /// Runs the base initialisation first, then overwrites the type tag so this object is
        /// identified as an info panel.
        /// </summary>
        public override void Init(string currentInterfaceName, string currentName, Microsoft.Xna.Framework.Content.ContentManager content,
            Microsoft.Xna.Framework.GraphicsDeviceManager GraphicsDevice, int Sw, int Sh, double percentOffsetW, double percentOffsetH,
            double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);

            interfaceObjectType = "InterfaceInfoPanel";
        }

        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            // Without a related object, only the systemTime case below can set the text. Each name
            // check is a separate if rather than else-if, but the names are distinct, so at most
            // one slider case applies.
            if(relatedInterfaceObject != null)
            {
                if(name == "effectsViewSliderMouseOver")
                {
                    InterfaceSlider effectsViewSlider = (InterfaceSlider)relatedInterfaceObject;
                    // A position of exactly -1 is shown as "Unlimited" instead of going through
                    // the distance formula.
                    if (effectsViewSlider.sliderPosition == -1)
                    {
                        objectText = "Unlimited";
                    }
                    else
                    {
                        // Subtracting .00001 adds 0.003 before truncation, so a result that falls
                        // a hair under a whole number from floating-point error still truncates to
                        // that number. For example, position -0.5 gives 100 + 150.003 = 250.003,
                        // truncated to 250, times 10000 = "2500000". Position 0 gives "1000000".
                        objectText = ( (int)( (100) + (-300*(effectsViewSlider.sliderPosition - .00001)) ) * 10000).ToString();
                    }
                }

                if (name == "asteroidsViewSliderMouseOver")
                {
                    InterfaceSlider asteroidsViewSlider = (InterfaceSlider)relatedInterfaceObject;
                    if (asteroidsViewSlider.sliderPosition == -1)
                    {
                        objectText = "Unlimited";
                    }
                    else
                    {
                        // Same distance formula as the effects slider: position -0.25 gives 100 +
                        // 75.003, truncated to 175, shown as "1750000".
                        objectText = ((int)((100) + (-300 * (asteroidsViewSlider.sliderPosition - .00001))) * 10000).ToString();
                    }
                }

                if (name == "unitsViewSliderMouseOver")
                {
                    InterfaceSlider unitsViewSlider = (InterfaceSlider)relatedInterfaceObject;
                    if (unitsViewSlider.sliderPosition == -1)
                    {
                        objectText = "Unlimited";
                    }
                    else
                    {
                        objectText = ((int)((100) + (-300 * (unitsViewSlider.sliderPosition - .00001))) * 10000).ToString();
                    }
                }

                if (name == "mainAudioVolumeSliderMouseOver")
                {
                    InterfaceSlider mainAudioVolumeSlider = (InterfaceSlider)relatedInterfaceObject;
                    // Only an exact position of 0 reads as "Muted". Any other position is shown as
                    // a number.
                    if (mainAudioVolumeSlider.sliderPosition == 0)
                    {
                        objectText = "Muted";
                    }
                    else
                    {
                        // Negating and scaling gives the displayed number, so position -0.75 shows
                        // "75". The cast truncates, so -0.756 also shows "75".
                        objectText = ((int)(mainAudioVolumeSlider.sliderPosition * -100)).ToString();
                    }
                }

                if (name == "effectsAudioVolumeSliderMouseOver")
                {
                    InterfaceSlider effectsAudioVolumeSlider = (InterfaceSlider)relatedInterfaceObject;
                    if (effectsAudioVolumeSlider.sliderPosition == 0)
                    {
                        objectText = "Muted";
                    }
                    else
                    {
                        objectText = ((int)(effectsAudioVolumeSlider.sliderPosition * -100)).ToString();
                    }
                }

                if (name == "musicAudioVolumeSliderMouseOver")
                {
                    InterfaceSlider musicAudioVolumeSlider = (InterfaceSlider)relatedInterfaceObject;
                    if (musicAudioVolumeSlider.sliderPosition == 0)
                    {
                        objectText = "Muted";
                    }
                    else
                    {
                        objectText = ((int)(musicAudioVolumeSlider.sliderPosition * -100)).ToString();
                    }
                }

                if (name == "voiceUnitAudioVolumeSliderMouseOver")
                {
                    InterfaceSlider voiceUnitAudioVolumeSlider = (InterfaceSlider)relatedInterfaceObject;
                    if (voiceUnitAudioVolumeSlider.sliderPosition == 0)
                    {
                        objectText = "Muted";
                    }
                    else
                    {
                        objectText = ((int)(voiceUnitAudioVolumeSlider.sliderPosition * -100)).ToString();
                    }
                }

                if (name == "voiceNotificationsAudioVolumeSliderMouseOver")
                {
                    InterfaceSlider voiceNotificationsAudioVolumeSlider = (InterfaceSlider)relatedInterfaceObject;
                    if (voiceNotificationsAudioVolumeSlider.sliderPosition == 0)
                    {
                        objectText = "Muted";
                    }
                    else
                    {
                        objectText = ((int)(voiceNotificationsAudioVolumeSlider.sliderPosition * -100)).ToString();
                    }
                }

                if(name == "dragScrollSliderMouseOver")
                {
                    InterfaceSlider dragScrollSlider = (InterfaceSlider)relatedInterfaceObject;
                    // Truncates to whole hundredths before scaling. Position -0.5 gives 195 + 10 =
                    // 205, shown as "2.05x". Position 0 gives 10, shown as "0.1x".
                    int myInt = (int)((dragScrollSlider.sliderPosition * -390) + 10);                                       
                    float finalFloat = (float)(myInt * .01);                    
                    // float.ToString uses the current culture, so the decimal separator may be a
                    // comma on some systems.
                    objectText = finalFloat.ToString() + "x"; 
                }

                if(name == "edgeScrollSliderMouseOver")
                {
                    InterfaceSlider edgeScrollSlider = (InterfaceSlider)relatedInterfaceObject;
                    int myInt = (int)((edgeScrollSlider.sliderPosition * -390) + 10);
                    float finalFloat = (float)(myInt * .01);
                    objectText = finalFloat.ToString() + "x"; 
                }

                if(name == "zoomSpeedSliderMouseOver")
                {
                    InterfaceSlider zoomSpeedSlider = (InterfaceSlider)relatedInterfaceObject;
                    int myInt = (int)((zoomSpeedSlider.sliderPosition * -390) + 10);
                    float finalFloat = (float)(myInt * .01);
                    objectText = finalFloat.ToString() + "x"; 
                }

                if(name == "rotationSpeedSliderMouseOver")
                {
                    InterfaceSlider rotationSpeedSlider = (InterfaceSlider)relatedInterfaceObject;
                    int myInt = (int)((rotationSpeedSlider.sliderPosition * -390) + 10);
                    float finalFloat = (float)(myInt * .01);
                    objectText = finalFloat.ToString() + "x"; 
                }

                if(name == "mouseSensitivitySliderMouseOver")
                {
                    InterfaceSlider mouseSensitivitySlider = (InterfaceSlider)relatedInterfaceObject;
                    // Uses a different scale and offset from the scroll sliders, so position 0
                    // reads "1x" and -0.5 gives 150 + 100 = 250, shown as "2.5x".
                    int myInt = (int)((mouseSensitivitySlider.sliderPosition * -300) + 100);
                    float finalFloat = (float)(myInt * .01);
                    objectText = finalFloat.ToString() + "x"; 
                }


                if (name == "timeSpeedFactorSliderMouseOver")
                {
                    InterfaceSlider timeSpeedFactorSlider = (InterfaceSlider)relatedInterfaceObject;
                    // Position -0.3 gives 142.5 + 25 = 167.5, truncated to 167.
                    int myInt = (int)((timeSpeedFactorSlider.sliderPosition * -475) + 25);
                    // Integer division followed by multiplying back by 5 snaps the value down to a
                    // multiple of 5 hundredths. In the example, 167 / 5 = 33 and 33 * 5 = 165,
                    // shown as "1.65x".
                    myInt = (int)(myInt / 5);
                    myInt = (int)(myInt * 5);
                    float finalFloat = (float)(myInt * .01);
                    objectText = finalFloat.ToString() + "x";
                }
            }

            if(name == "systemTime")
            {
                int timeRemaining = 0;
                // FindSolarSystemWithIndex returns -1 when the visible system is not found. In
                // that case timeRemaining stays 0 and the panel shows "0:00:00". The lookup is run
                // a second time to index solarSystems.
                if (controller.controllerGame.FindSolarSystemWithIndex(controller.controllerGame.level1.visibleSystem) != -1)
                {
                    // Casting to int drops fractional seconds before the clock is formatted.
                    timeRemaining = (int)(controller.controllerGame.level1.
                        solarSystems[controller.controllerGame.FindSolarSystemWithIndex(controller.controllerGame.level1.visibleSystem)].systemTime);
                }
                
                int minutes = 0;
                int hours = 0;

                string leadingSecondsZero = "";
                string leadingMinutesZero = "";

                // Splits whole seconds into minutes by repeated subtraction. For example, 3725
                // seconds leaves 5 seconds and 62 minutes.
                while(timeRemaining >= 60)
                {
                    timeRemaining -= 60;
                    minutes++;
                }

                // Carries minutes into hours the same way, so 62 minutes becomes 1 hour and 2
                // minutes. Hours have no upper limit.
                while(minutes >= 60)
                {
                    minutes -= 60;
                    hours++;
                }

                // Seconds and minutes are padded to two digits but hours are not, so 3725 seconds
                // formats as "1:02:05".
                if(timeRemaining < 10)
                {
                    leadingSecondsZero = "0";
                }

                if(minutes < 10)
                {
                    leadingMinutesZero = "0";
                }

                objectText = hours.ToString() + ":" + leadingMinutesZero + minutes.ToString() + ":"
                    + leadingSecondsZero + timeRemaining.ToString();
            }
            // Runs after objectText has been set for this frame.
            base.Update(mX, mY, mL, mR);
        }

        public override void Draw()
        {
            // Draws exactly as the base InterfaceObject does.
            base.Draw();
        }
    }
}
