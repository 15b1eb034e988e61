/*
 * Runs once per update of the options menu. It first refreshes the key-binding row labels from the
 * saved bindings. It then assigns a new key to any toggle button waiting for one, and keeps the
 * graphics panel's controls in step with the dropdown choices. Screen size and window mode are
 * copied from the game settings into locals, overwritten by what the window and resolution
 * controls say, and written back only when Apply is pressed or Enter is down. On Apply, options
 * and key bindings are saved and the resolution is clamped and fitted to the monitor. Every
 * control's value then goes into the game settings before settings are saved and graphics reset.
 * The back button instead reloads key bindings through LoadKeyBindings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier{
    public partial class InterfaceOptionsMenu : InterfaceObject{


        /// <summary>
        /// The four arguments are only handed on to the base update; nothing else in this method
        /// reads them, and all input below comes from Keyboard.GetState and the controls' own
        /// pressed and buttonDown flags.
        /// </summary>
        public override void Update(double mX, double mY, bool mL, bool mR){
				base.Update (mX,mY,mL,mR);
				// These locals start from the stored settings, so any control that does not
				// override them writes the same value back on Apply. For example, a resolution
				// dropdown text that matches no known entry leaves the saved width and height in
				// place.
				int screenWidth = controller.controllerGame.gameSettings.screenWidth;
				int screenHeight = controller.controllerGame.gameSettings.screenHeight;
				bool fullscreen = controller.controllerGame.gameSettings.fullscreen;
				bool windowed = controller.controllerGame.gameSettings.windowed;
				// Each row's objectDataType picks the saved binding list that feeds its label.
				// Only element 0 of that list is shown. An empty list leaves the row's previous
				// text untouched. Actions used together with the mouse get a suffix, so AttackMove
				// bound to A reads "A + Right Click". The rows are rebuilt every frame, so a
				// binding changed further down shows up on the next Update.
				for (int i = 0; i < keyBindingsList.Count; i++){
					// temp is always overwritten before it is read, because every branch assigns
					// it only inside the non-empty check.
					string temp = " ";
					if (keyBindingsList[i].objectDataType == "RotateToFace"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.RotateToFace.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.RotateToFace[0].ToString();
							keyBindingsList[i].objectText = temp + " + Right Click";
						}
					}else if (keyBindingsList[i].objectDataType == "AttackMove"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.AttackMove.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.AttackMove[0].ToString();
							keyBindingsList[i].objectText = temp + " + Right Click";
						}
					}else if (keyBindingsList[i].objectDataType == "Stop"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.Stop.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.Stop[0].ToString();
							keyBindingsList[i].objectText = temp;
						}
					}else if (keyBindingsList[i].objectDataType == "QueueMove"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.QueueMove.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.QueueMove[0].ToString();
							keyBindingsList[i].objectText = temp + " + Right Click";
						}
					}else if (keyBindingsList[i].objectDataType == "FormationMove"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.FormationMove.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.FormationMove[0].ToString();
							keyBindingsList[i].objectText = temp + " + Drag Right Mouse";
						}
					}else if (keyBindingsList[i].objectDataType == "FormationMove2"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.FormationMove2.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.FormationMove2[0].ToString();
							// This label names the formation move action in brackets ahead of its
							// own key, so a FormationMove2 binding of LeftShift reads "[Formation
							// Move] + LeftShift + Right Mouse".
							keyBindingsList[i].objectText = "[Formation Move] + " + temp + " + Right Mouse";
						}
					}else if (keyBindingsList[i].objectDataType == "RemoveFromSelectionModifier"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.RemoveFromSelectionModifier.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.RemoveFromSelectionModifier[0].ToString();
							keyBindingsList[i].objectText = temp + " + Left Click";
						}
					}else if (keyBindingsList[i].objectDataType == "ActivePause"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.ActivePause.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.ActivePause[0].ToString();
							keyBindingsList[i].objectText = temp;
						}
					}else if (keyBindingsList[i].objectDataType == "SelectAllOfType"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.SelectAllOfType.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.SelectAllOfType[0].ToString();
							keyBindingsList[i].objectText = temp;
						}
					}else if (keyBindingsList[i].objectDataType == "SelectAllCombatUnits"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.SelectAllCombatUnits.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.SelectAllCombatUnits[0].ToString();
							keyBindingsList[i].objectText = temp;
						}
					}else if (keyBindingsList[i].objectDataType == "SelectAllUnits"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.SelectAllUnits.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.SelectAllUnits[0].ToString();
							keyBindingsList[i].objectText = temp;
						}
					}else if (keyBindingsList[i].objectDataType == "ZoomIn"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.ZoomIn.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.ZoomIn[0].ToString();
							keyBindingsList[i].objectText = temp;
						}
					}else if (keyBindingsList[i].objectDataType == "ZoomOut"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.ZoomOut.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.ZoomOut[0].ToString();
							keyBindingsList[i].objectText = temp;
						}
					}else if (keyBindingsList[i].objectDataType == "MoveCameraForward"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.MoveCameraForward.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.MoveCameraForward[0].ToString();
							keyBindingsList[i].objectText = temp;
						}
					}else if (keyBindingsList[i].objectDataType == "MoveCameraBack"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.MoveCameraBack.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.MoveCameraBack[0].ToString();
							keyBindingsList[i].objectText = temp;
						}
					}else if (keyBindingsList[i].objectDataType == "MoveCameraLeft"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.MoveCameraLeft.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.MoveCameraLeft[0].ToString();
							keyBindingsList[i].objectText = temp;
						}
					}else if (keyBindingsList[i].objectDataType == "MoveCameraRight"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.MoveCameraRight.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.MoveCameraRight[0].ToString();
							keyBindingsList[i].objectText = temp;
						}
					}else if (keyBindingsList[i].objectDataType == "PanDown"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.PanDown.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.PanDown[0].ToString();
							keyBindingsList[i].objectText = temp;
						}
					}else if (keyBindingsList[i].objectDataType == "PanUp"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.PanUp.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.PanUp[0].ToString();
							keyBindingsList[i].objectText = temp;
						}
					}else if (keyBindingsList[i].objectDataType == "RotateCW"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.RotateCW.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.RotateCW[0].ToString();
							keyBindingsList[i].objectText = temp;
						}
					}else if (keyBindingsList[i].objectDataType == "RotateCCW"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.RotateCCW.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.RotateCCW[0].ToString();
							keyBindingsList[i].objectText = temp;
						}
					}else if (keyBindingsList[i].objectDataType == "RotateMouseYaw"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.RotateMouseYaw.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.RotateMouseYaw[0].ToString();
							keyBindingsList[i].objectText = temp + " + Drag Middle Mouse";
						}
					}else if (keyBindingsList[i].objectDataType == "RotateMouseYawPitch"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.RotateMouseYawPitch.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.RotateMouseYawPitch[0].ToString();
							keyBindingsList[i].objectText = temp + " + Drag Middle Mouse";
						}
					}else if (keyBindingsList[i].objectDataType == "ResetCamera"){
					}else if (keyBindingsList[i].objectDataType == "FollowUnit"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.FollowUnit.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.FollowUnit[0].ToString();
							keyBindingsList[i].objectText = temp;
						}
					}else if (keyBindingsList[i].objectDataType == "ShowInterface"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.ShowInterface.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.ShowInterface[0].ToString();
							keyBindingsList[i].objectText = temp;
						}
					}else if (keyBindingsList[i].objectDataType == "ShowFramerate"){
						if (controller.controllerGame.keyBindings.savedKeyBindings.ShowFramerate.Count > 0){
							temp = controller.controllerGame.keyBindings.savedKeyBindings.ShowFramerate[0].ToString();
							keyBindingsList[i].objectText = temp;
						}
					}
				}
			
				//Toggle Keybinds
				KeyboardState kbState = Keyboard.GetState();
				// Only the first entry of the pressed-key array is used below, so with several
				// keys held the new binding is whichever key the array lists first.
				Keys[] keysPressed = kbState.GetPressedKeys();
				// A toggle button left down marks a row waiting for a key. On the first frame any
				// key is held, that key becomes the binding and the button is raised. Several
				// buttons down at once would all receive the same key in the same frame.
				for (int i = 0; i < moduleTogglePanel.toggleButtons.Count; i++){
					if (moduleTogglePanel.toggleButtons[i].buttonDown && keysPressed.Count() > 0){
						List<Keys> newBinding = new List<Keys>();
						newBinding.Add(keysPressed[0]);
						// Each modifier key gets its other-side twin appended, so the stored list
						// holds both. For example, LeftShift becomes [LeftShift, RightShift]. The
						// label loop above still shows only element 0, here LeftShift.
						if (newBinding[0] == Keys.LeftAlt){
							newBinding.Add(Keys.RightAlt);
						}else if (newBinding[0] == Keys.RightAlt){
							newBinding.Add(Keys.LeftAlt);
						}else if (newBinding[0] == Keys.LeftControl){
							newBinding.Add(Keys.RightControl);
						}else if (newBinding[0] == Keys.RightControl){
							newBinding.Add(Keys.LeftControl);
						}else if (newBinding[0] == Keys.LeftShift){
							newBinding.Add(Keys.RightShift);
						}else if (newBinding[0] == Keys.RightShift){
							newBinding.Add(Keys.LeftShift);
						}else if (newBinding[0] == Keys.LeftWindows){
							newBinding.Add(Keys.RightWindows);
						}else if (newBinding[0] == Keys.RightWindows){
							newBinding.Add(Keys.LeftWindows);
						}
						// Each branch clears the list before AddRange, so the action's previous
						// keys are replaced, not added to. A data type with no matching branch
						// changes nothing, but its button is still raised below.
						string stringValue = moduleTogglePanel.toggleButtons[i].objectDataType;
						if (stringValue == "RotateToFace"){
							controller.controllerGame.keyBindings.savedKeyBindings.RotateToFace.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.RotateToFace.AddRange(newBinding);
						}else if (stringValue == "AttackMove"){
							controller.controllerGame.keyBindings.savedKeyBindings.AttackMove.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.AttackMove.AddRange(newBinding);
						}else if (stringValue == "Stop"){
							controller.controllerGame.keyBindings.savedKeyBindings.Stop.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.Stop.AddRange(newBinding);
						}else if (stringValue == "QueueMove"){
							controller.controllerGame.keyBindings.savedKeyBindings.QueueMove.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.QueueMove.AddRange(newBinding);
						}else if (stringValue == "FormationMove"){
							controller.controllerGame.keyBindings.savedKeyBindings.FormationMove.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.FormationMove.AddRange(newBinding);
						}else if (stringValue == "FormationMove2"){
							controller.controllerGame.keyBindings.savedKeyBindings.FormationMove2.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.FormationMove2.AddRange(newBinding);
						}else if (stringValue == "ActivePause"){
							controller.controllerGame.keyBindings.savedKeyBindings.ActivePause.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.ActivePause.AddRange(newBinding);
						}else if (stringValue == "SelectAllOfType"){
							controller.controllerGame.keyBindings.savedKeyBindings.SelectAllOfType.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.SelectAllOfType.AddRange(newBinding);
						}else if (stringValue == "SelectAllCombatUnits"){
							controller.controllerGame.keyBindings.savedKeyBindings.SelectAllCombatUnits.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.SelectAllCombatUnits.AddRange(newBinding);
						}else if (stringValue == "SelectAllUnits"){
							controller.controllerGame.keyBindings.savedKeyBindings.SelectAllUnits.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.SelectAllUnits.AddRange(newBinding);
						}else if (stringValue == "ZoomIn"){
							controller.controllerGame.keyBindings.savedKeyBindings.ZoomIn.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.ZoomIn.AddRange(newBinding);
						}else if (stringValue == "ZoomOut"){
							controller.controllerGame.keyBindings.savedKeyBindings.ZoomOut.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.ZoomOut.AddRange(newBinding);
						}else if (stringValue == "MoveCameraForward"){
							controller.controllerGame.keyBindings.savedKeyBindings.MoveCameraForward.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.MoveCameraForward.AddRange(newBinding);
						}else if (stringValue == "MoveCameraBack"){
							controller.controllerGame.keyBindings.savedKeyBindings.MoveCameraBack.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.MoveCameraBack.AddRange(newBinding);
						}else if (stringValue == "MoveCameraLeft"){
							controller.controllerGame.keyBindings.savedKeyBindings.MoveCameraLeft.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.MoveCameraLeft.AddRange(newBinding);
						}else if (stringValue == "MoveCameraRight"){
							controller.controllerGame.keyBindings.savedKeyBindings.MoveCameraRight.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.MoveCameraRight.AddRange(newBinding);
						}else if (stringValue == "PanDown"){
							controller.controllerGame.keyBindings.savedKeyBindings.PanDown.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.PanDown.AddRange(newBinding);
						}else if (stringValue == "PanUp"){
							controller.controllerGame.keyBindings.savedKeyBindings.PanUp.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.PanUp.AddRange(newBinding);
						}else if (stringValue == "RotateCW"){
							controller.controllerGame.keyBindings.savedKeyBindings.RotateCW.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.RotateCW.AddRange(newBinding);
						}else if (stringValue == "RotateCCW"){
							controller.controllerGame.keyBindings.savedKeyBindings.RotateCCW.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.RotateCCW.AddRange(newBinding);
						}else if (stringValue == "RotateMouseYaw"){
							controller.controllerGame.keyBindings.savedKeyBindings.RotateMouseYaw.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.RotateMouseYaw.AddRange(newBinding);
						}else if (stringValue == "RotateMouseYawPitch"){
							controller.controllerGame.keyBindings.savedKeyBindings.RotateMouseYawPitch.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.RotateMouseYawPitch.AddRange(newBinding);
						}else if (stringValue == "ResetCamera"){
							controller.controllerGame.keyBindings.savedKeyBindings.ResetCamera.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.ResetCamera.AddRange(newBinding);
						}else if (stringValue == "FollowUnit"){
							controller.controllerGame.keyBindings.savedKeyBindings.FollowUnit.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.FollowUnit.AddRange(newBinding);
						}else if (stringValue == "ShowInterface"){
							controller.controllerGame.keyBindings.savedKeyBindings.ShowInterface.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.ShowInterface.AddRange(newBinding);
						}else if (stringValue == "ShowFramerate"){
							controller.controllerGame.keyBindings.savedKeyBindings.ShowFramerate.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.ShowFramerate.AddRange(newBinding);
						}else if (stringValue == "RemoveFromSelectionModifier"){
							controller.controllerGame.keyBindings.savedKeyBindings.RemoveFromSelectionModifier.Clear ();
							controller.controllerGame.keyBindings.savedKeyBindings.RemoveFromSelectionModifier.AddRange(newBinding);
						}
						
						// Raising the button ends the capture. Without this, the next frame would
						// rebind the same action to whatever key is still held.
						moduleTogglePanel.toggleButtons[i].buttonDown = false;
					}
				}
				// SetDefaultValues runs after this frame's label loop, so the rows show the
				// default keys from the next Update on.
				if (resetKeyBindings.pressed){
					controller.controllerGame.keyBindings.SetDefaultValues();
				}
				
				// Everything that reads or adjusts the graphics controls runs only while this
				// panel exists. The preset buttons, the tilde handling and the Apply block below
				// refer to the panel outside this check.
				if (thisGraphicsResPanel != null){
					//Graphics Resolution
					bool isCustom = false;
					// The window dropdown text sets both flags. "Fullscreen" sets fullscreen and
					// leaves windowed at its saved value. "Windowed" sets windowed and clears
					// fullscreen. Any other text clears both, so fullscreen=false and
					// windowed=false is the third mode.
					for (int i = 0; i < thisGraphicsResPanel.interfaceObjects.Count; i++){
						if (thisGraphicsResPanel.interfaceObjects[i].name == "windowedDropDown"){
							if (thisGraphicsResPanel.interfaceObjects[i].objectText == "Fullscreen"){
								fullscreen = true;
							}else{
								if (thisGraphicsResPanel.interfaceObjects[i].objectText == "Windowed"){
									windowed = true;
								}else{
									windowed = false;
								}
								fullscreen = false;
							}
						}
						// isCustom is true only while the resolution dropdown reads exactly
						// "Custom". It decides both which sub-panel is visible and where the size
						// comes from this frame.
						if (thisGraphicsResPanel.interfaceObjects[i].name == "resDropDown"){
							if (thisGraphicsResPanel.interfaceObjects[i].objectText == "Custom"){
								isCustom = true;
							}
						}
					}
					// The preset and custom sub-panels are shown as a strict pair: exactly one of
					// them is visible, depending on isCustom.
					for (int i = 0; i < thisGraphicsResPanel.interfaceObjects.Count; i++){
						if (thisGraphicsResPanel.interfaceObjects[i].name == "presetResPanel"){//Preset Res
							if (isCustom){
								thisGraphicsResPanel.interfaceObjects[i].visible = false;
							}else{
								thisGraphicsResPanel.interfaceObjects[i].visible = true;
							}
						}
						if (thisGraphicsResPanel.interfaceObjects[i].name == "customResPanel"){
							if (isCustom){
								thisGraphicsResPanel.interfaceObjects[i].visible = true;
							}else{
								thisGraphicsResPanel.interfaceObjects[i].visible = false;
							}
						}
					}
					
					// In custom mode the width and height come from the text fields inside
					// customResPanel rather than from a preset.
					if (isCustom){
						for (int i = 0; i < thisGraphicsResPanel.interfaceObjects.Count; i++){
							if (thisGraphicsResPanel.interfaceObjects[i].name == "customResPanel"){
								for (int j = 0; j < thisGraphicsResPanel.interfaceObjects[i].interfaceObjects.Count; j++){
									// An empty or unparsable field keeps the value loaded from
									// settings, so typing "abc" into width leaves the saved width
									// in use.
									if (thisGraphicsResPanel.interfaceObjects[i].interfaceObjects[j].name == "widthField"){
										// An empty field keeps the saved dimension. Non-numeric
										// text keeps it as well. InvariantCulture keeps
										// the parse independent of the user's locale.
										if (thisGraphicsResPanel.interfaceObjects[i].interfaceObjects[j].objectText.Length > 0){
											int parsedWidth;
											// NumberStyles.Integer accepts a leading sign and
											// surrounding white space, so " -5" parses as -5.
											// Apply then lifts such a value to the 1024 minimum. A
											// number too large for int fails TryParse and keeps
											// the saved width.
											if (int.TryParse(thisGraphicsResPanel.interfaceObjects[i].interfaceObjects[j].objectText, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out parsedWidth)){
												screenWidth = parsedWidth;
											}
										}
									}
									if (thisGraphicsResPanel.interfaceObjects[i].interfaceObjects[j].name == "heightField"){
										if (thisGraphicsResPanel.interfaceObjects[i].interfaceObjects[j].objectText.Length > 0){
											int parsedHeight;
											if (int.TryParse(thisGraphicsResPanel.interfaceObjects[i].interfaceObjects[j].objectText, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture, out parsedHeight)){
												screenHeight = parsedHeight;
											}
										}
									}
								}
							}
						}
					}else{
						// Preset texts map to fixed sizes, and any other text keeps the saved
						// size. "Monitor Resolution" reads the default adapter's current display
						// mode every frame, so it follows the desktop mode at the time of the
						// frame.
						for (int i = 0; i < thisGraphicsResPanel.interfaceObjects.Count; i++){
							if (thisGraphicsResPanel.interfaceObjects[i].name == "resDropDown"){
								if (thisGraphicsResPanel.interfaceObjects[i].objectText == "1920 x 1080"){
									screenWidth = 1920;
									screenHeight = 1080;
								}
								if (thisGraphicsResPanel.interfaceObjects[i].objectText == "1600 x 900"){
									screenWidth = 1600;
									screenHeight = 900;
								}
								if (thisGraphicsResPanel.interfaceObjects[i].objectText == "1280 x 720"){
									screenWidth = 1280;
									screenHeight = 720;
								}
								if (thisGraphicsResPanel.interfaceObjects[i].objectText == "Monitor Resolution"){
									screenWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
									screenHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
								}
							}
						}
					}
					
					//Color Replacement
					bool colorReplacementVisible = false;
					// Any color replacement choice other than the exact text "Off" turns on the
					// three per-side dropdowns and their title.
					if (colorReplacementDropDown.objectText != "Off"){
						colorReplacementVisible = true;
					}
					// The matching controls are found among the siblings of
					// colorReplacementDropDown in its parent, by name. A control moved to another
					// parent would no longer be dimmed or enabled.
					for (int i = 0; i < colorReplacementDropDown.parent.interfaceObjects.Count; i++){
						if (colorReplacementDropDown.parent.interfaceObjects[i].name == "colorReplacementDropDownP" || colorReplacementDropDown.parent.interfaceObjects[i].name == "colorReplacementDropDownA" || colorReplacementDropDown.parent.interfaceObjects[i].name == "colorReplacementDropDownE"){
							if (colorReplacementVisible){
								// Enabled controls get full alpha and accept clicks. Disabled ones
								// drop to alpha 0.25 and have buttonDisabled set, so they are both
								// greyed and inert.
								colorReplacementDropDown.parent.interfaceObjects[i].alpha = 1;
								colorReplacementDropDown.parent.interfaceObjects[i].buttonDisabled = false;
							}else{
								colorReplacementDropDown.parent.interfaceObjects[i].alpha = 0.25f;
								colorReplacementDropDown.parent.interfaceObjects[i].buttonDisabled = true;
							}
						}
						if (colorReplacementDropDown.parent.interfaceObjects[i].name == "colorRPlayerTitle"){
							if (colorReplacementVisible){
								colorReplacementDropDown.parent.interfaceObjects[i].alpha = 1;
								// The title colour is switched along with alpha. The dim colour
								// also carries its own alpha of 63, so the text fades further than
								// the 0.25 alpha alone.
								colorReplacementDropDown.parent.interfaceObjects[i].textColor = new Color(237, 217, 127);
							}else{
								colorReplacementDropDown.parent.interfaceObjects[i].alpha = 0.25f;
								colorReplacementDropDown.parent.interfaceObjects[i].textColor = new Color(59, 54, 31, 63);
							}
						}
					}
				}
				//Graphics Preset
				for (int i = 0; i < thisGraphicsOverallDropDown.interfaceObjects.Count; i++){
					// The four preset buttons map Low, Medium, High and Extreme to 0, 1, 2 and 3
					// for MatchSettingsToPreset. The pressed flag is checked on every frame, so
					// the call happens on whatever frame the button reports pressed.
					if (thisGraphicsOverallDropDown.interfaceObjects[i].name == "dropButtonLow"){
						InterfaceDropDownButton thisButton = (InterfaceDropDownButton)thisGraphicsOverallDropDown.interfaceObjects[i];
						if (thisButton.pressed){
							MatchSettingsToPreset(0);
						}
					}
					if (thisGraphicsOverallDropDown.interfaceObjects[i].name == "dropButtonMedium"){
						InterfaceDropDownButton thisButton = (InterfaceDropDownButton)thisGraphicsOverallDropDown.interfaceObjects[i];
						if (thisButton.pressed){
							MatchSettingsToPreset(1);
						}
					}
					if (thisGraphicsOverallDropDown.interfaceObjects[i].name == "dropButtonHigh"){
						InterfaceDropDownButton thisButton = (InterfaceDropDownButton)thisGraphicsOverallDropDown.interfaceObjects[i];
						if (thisButton.pressed){
							MatchSettingsToPreset(2);
						}
					}
					if (thisGraphicsOverallDropDown.interfaceObjects[i].name == "dropButtonExtreme"){
						InterfaceDropDownButton thisButton = (InterfaceDropDownButton)thisGraphicsOverallDropDown.interfaceObjects[i];
						if (thisButton.pressed){
							MatchSettingsToPreset(3);
						}
					}
				}
				
				//Testing
				KeyboardState testingState = Keyboard.GetState();
				// While OemTilde is down and the graphics panel is visible, the resolution
				// dropdown is forced to "Monitor Resolution". Both activeButton and objectText are
				// set, and the resolution code above reads objectText on the next frame.
				if (testingState.IsKeyDown(Keys.OemTilde) && thisGraphicsResPanel.isVisible){
					for (int i = 0; i < thisGraphicsResPanel.interfaceObjects.Count; i++){
						if (thisGraphicsResPanel.interfaceObjects[i].name == "resDropDown"){
							InterfaceDropDown thisDrop = (InterfaceDropDown)thisGraphicsResPanel.interfaceObjects[i];
							thisDrop.activeButton = "Monitor Resolution";
							thisDrop.objectText = "Monitor Resolution";
						}
					}
				}
				
				// The top-level controls are matched by name. Apply and BackToMain are handled in
				// separate branches, so one object never runs both.
				for (int i = 0; i < interfaceObjects.Count; i++){
					if (interfaceObjects[i].name == "Apply"){
						InterfaceButton button = (InterfaceButton)interfaceObjects[i];
						// Either a press of the button or Enter being down starts the whole apply
						// sequence. The sequence runs again on every frame in which the condition
						// holds.
						if (button.pressed || Keyboard.GetState().IsKeyDown(Keys.Enter)){
							// Options data and key bindings are saved first. The game settings
							// fields are only assigned and saved further down, after the
							// resolution has been adjusted.
							SaveOptionsData();
							controller.controllerGame.SaveKeyBindings();
							
							// This re-checks the dropdown for "Custom" here, so the clamping below
							// touches the text fields only in custom mode.
							bool saveCustom = false;
							for (int j = 0; j < thisGraphicsResPanel.interfaceObjects.Count; j++){
								if (thisGraphicsResPanel.interfaceObjects[j].name == "resDropDown" && thisGraphicsResPanel.interfaceObjects[j].objectText == "Custom"){
									saveCustom = true;
								}
							}
							if (saveCustom){
								// The ratio from this first block is recomputed at the next step
								// before anything reads it. It stays 0 when height is 0 or
								// negative.
								float aspectRatio = 0;
								float width = screenWidth;
								float height = screenHeight;
								if (height > 0){
									aspectRatio = width/height;
								}
								for (int i2 = 0; i2 < thisGraphicsResPanel.interfaceObjects.Count; i2++){
									if (thisGraphicsResPanel.interfaceObjects[i2].name == "customResPanel"){
										for (int j = 0; j < thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects.Count; j++){
											if (thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].name == "widthField"){
												// The minimum size is 1024 by 768. The clamped
												// number is written into the field and read back
												// through Convert.ToInt32, so the local and the
												// visible text always agree. For example, a typed
												// width of 800 becomes "1024" and screenWidth 1024.
												if (screenWidth < 1024){
													thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].objectText = 1024.ToString();
													screenWidth = Convert.ToInt32(thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].objectText, System.Globalization.CultureInfo.InvariantCulture);
												}
											}
											if (thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].name == "heightField"){
												if (screenHeight < 768){
													thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].objectText = 768.ToString();
													screenHeight = Convert.ToInt32(thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].objectText, System.Globalization.CultureInfo.InvariantCulture);
												}
											}
										}
									}
								}
								// The ratio is recomputed from the clamped size, so a 1024 by 768
								// result gives about 1.333.
								width = screenWidth;
								height = screenHeight;
								if (height > 0){
									aspectRatio = width/height;
								}
								for (int i2 = 0; i2 < thisGraphicsResPanel.interfaceObjects.Count; i2++){
									if (thisGraphicsResPanel.interfaceObjects[i2].name == "customResPanel"){
										for (int j = 0; j < thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects.Count; j++){
											if (thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].name == "widthField"){
												// Ratios below 1.33 widen the width to height ×
												// 1.333333, truncated. For example, 1024 by 1000
												// (ratio 1.024) becomes width (int)(1000 × 1.333333)
												// = 1333. Ratios above 43/20 = 2.15 shorten the
												// height instead. For example, 3440 by 1080 (about
												// 3.19) becomes height 3440 / 2.15 = 1600. Only one
												// of the two can apply for a given ratio.
												if (aspectRatio < 1.33){
													thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].objectText = ((int) (height*1.333333)).ToString();
													screenWidth = Convert.ToInt32(thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].objectText, System.Globalization.CultureInfo.InvariantCulture);
												}
											}
											if (thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].name == "heightField"){
												if (aspectRatio > 43.0/20){
													thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].objectText = ((int) (width/(43.0/20))).ToString();
													screenHeight = Convert.ToInt32(thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].objectText, System.Globalization.CultureInfo.InvariantCulture);
												}
											}
										}
									}
								}
								// Each dimension is then capped at the monitor's current display
								// mode independently. For example, a width of 2560 on a 1920-wide
								// desktop becomes 1920 while the height is left alone.
								for (int i2 = 0; i2 < thisGraphicsResPanel.interfaceObjects.Count; i2++){
									if (thisGraphicsResPanel.interfaceObjects[i2].name == "customResPanel"){
										for (int j = 0; j < thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects.Count; j++){
											if (thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].name == "widthField"){
												if (screenWidth > GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width){
													thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].objectText = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width.ToString();
													screenWidth = Convert.ToInt32(thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].objectText, System.Globalization.CultureInfo.InvariantCulture);
												}
											}
											if (thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].name == "heightField"){
												if (screenHeight > GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height){
													thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].objectText = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height.ToString();
													screenHeight = Convert.ToInt32(thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].objectText, System.Globalization.CultureInfo.InvariantCulture);
												}
											}
										}
									}
								}
								
								// The fit to the monitor's shape below uses the size after the
								// minimum, ratio and monitor clamps.
								float w = screenWidth;
								float h = screenHeight;
								float aR = 0;
								if (height > 0){
									aR = w/h;
								}
								// The monitor ratio is a float division of the current display
								// mode, so a 1920 by 1080 desktop gives about 1.7778.
								float monitorAspectRatio = ((float)GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width)/((float)GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height);
								bool zIsZero = false;
								// In fullscreen, a custom size with a different ratio is reshaped
								// to the monitor's. If it is wider, the height is recomputed from
								// the width. If it is narrower, the width is recomputed from the
								// height. For example, 1600 by 1000 (1.6) on 1920 by 1080 gives a
								// width of 1000 × 1.7778 ≈ 1777.78.
								if (fullscreen && aR != monitorAspectRatio){
									if (aR > monitorAspectRatio){
										for (int i2 = 0; i2 < thisGraphicsResPanel.interfaceObjects.Count; i2++){
											if (thisGraphicsResPanel.interfaceObjects[i2].name == "customResPanel"){
												for (int j = 0; j < thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects.Count; j++){
													if (thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].name == "heightField"){
														// The flag is set when the exact quotient has a
														// fractional part that the int cast drops, meaning
														// the truncated size would not match the monitor
														// ratio exactly.
														if ((int) ((float)w/(float)monitorAspectRatio) != ((float)w/(float)monitorAspectRatio)){
															zIsZero = true;
														}
														thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].objectText = ((int) ((float)w/(float)monitorAspectRatio)).ToString();
														screenHeight = Convert.ToInt32(thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].objectText, System.Globalization.CultureInfo.InvariantCulture);
													}
												}
											}
										}
									}else{
										for (int i2 = 0; i2 < thisGraphicsResPanel.interfaceObjects.Count; i2++){
											if (thisGraphicsResPanel.interfaceObjects[i2].name == "customResPanel"){
												for (int j = 0; j < thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects.Count; j++){
													if (thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].name == "widthField"){
														if ((int) ((float)h*(float)monitorAspectRatio) != ((float)h*(float)monitorAspectRatio)){
															zIsZero = true;
														}
														thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].objectText = ((int) ((float)h*(float)monitorAspectRatio)).ToString();
														screenWidth = Convert.ToInt32(thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].objectText, System.Globalization.CultureInfo.InvariantCulture);
													}
												}
											}
										}
									}
									// When the fitted size was not whole, both fields and locals
									// fall back to the monitor's full resolution. In the 1777.78
									// example this gives 1920 by 1080.
									if (zIsZero){
										for (int i2 = 0; i2 < thisGraphicsResPanel.interfaceObjects.Count; i2++){
											if (thisGraphicsResPanel.interfaceObjects[i2].name == "customResPanel"){
												for (int j = 0; j < thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects.Count; j++){
													if (thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].name == "widthField"){
														thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].objectText = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width.ToString();
														screenWidth = Convert.ToInt32(thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].objectText, System.Globalization.CultureInfo.InvariantCulture);
													}
													if (thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].name == "heightField"){
														thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].objectText = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height.ToString();
														screenHeight = Convert.ToInt32(thisGraphicsResPanel.interfaceObjects[i2].interfaceObjects[j].objectText, System.Globalization.CultureInfo.InvariantCulture);
													}
												}
											}
										}
									}
								}
							}else{
								// For preset choices, a size equal to 1920×1080, 1600×900,
								// 1280×720 or the current display mode is applied as is. Any other
								// size, such as an unlisted size kept from saved settings, goes
								// through the same monitor-ratio fit.
								bool fixedRes = true;
								if (screenWidth == 1920 && screenHeight == 1080){
									fixedRes = false;
								}
								if (screenWidth == 1600 && screenHeight == 900){
									fixedRes = false;
								}
								if (screenWidth == 1280 && screenHeight == 720){
									fixedRes = false;
								}
								if (screenWidth == GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width && screenHeight == GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height){
									fixedRes = false;
								}
								if (fixedRes){
									float width = screenWidth;
									float height = screenHeight;
									
									float aspectRatio = 0;
									if (height > 0){
										aspectRatio = width/height;
									}
									
									float monitorAspectRatio = ((float)GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width)/((float)GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height);
									bool zIsZero = false;
									// This path adjusts only the locals, since there are no custom
									// text fields to update. It uses the same rule as the custom
									// path: in fullscreen, a ratio other than the monitor's is
									// refitted, and a fractional result falls back to the
									// monitor's own size.
									if (fullscreen && aspectRatio != monitorAspectRatio){
										
										if (aspectRatio > monitorAspectRatio){
											if ((int) ((float)width/(float)monitorAspectRatio) != ((float)width/(float)monitorAspectRatio)){
												zIsZero = true;
											}
											screenHeight = (int) ((float)width/(float)monitorAspectRatio);
										}else{
											if ((int) ((float)height*(float)monitorAspectRatio) != ((float)height*(float)monitorAspectRatio)){
												zIsZero = true;
											}
											screenWidth = (int) ((float)height*(float)monitorAspectRatio);
										}
										if (zIsZero){
											screenWidth = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Width;
											screenHeight = GraphicsAdapter.DefaultAdapter.CurrentDisplayMode.Height;
										}
									}
								}
							}
							
							// Only here do the adjusted size and window flags reach the game
							// settings. Until Apply, the controls affect nothing outside this
							// menu.
							controller.controllerGame.gameSettings.screenWidth = screenWidth;
							controller.controllerGame.gameSettings.screenHeight = screenHeight;
							controller.controllerGame.gameSettings.fullscreen = fullscreen;
							controller.controllerGame.gameSettings.windowed = windowed;
							
							// Check boxes are stored from their buttonDown state. Dropdowns are
							// stored as their displayed objectText string, so the settings hold
							// exactly the text shown in each control.
							controller.controllerGame.gameSettings.constrainMouse = constrainMouseBox.buttonDown;
							controller.controllerGame.gameSettings.vSync = vSyncBox.buttonDown;
							
							controller.controllerGame.gameSettings.placeModules = placeModulesDropDown.objectText;
							controller.controllerGame.gameSettings.placeAbilities = placeAbilitiesDropDown.objectText;
							controller.controllerGame.gameSettings.attackMove = attackMoveMouseDropDown.objectText;
							controller.controllerGame.gameSettings.invertDrag = invertDragBox.buttonDown;
							controller.controllerGame.gameSettings.enableEdgeScroll = enableEdgeScrollBox.buttonDown;
							controller.controllerGame.gameSettings.enableMultiEdgeScroll = enableMultiEdgeScrollBox.buttonDown;
							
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
							
							// Every gameSettings field is assigned before SaveSettings and
							// resetGraphics run. The graphics reset is the last step of the apply
							// sequence.
							GC.Collect();
							controller.controllerGame.SaveSettings();
							controller.controllerGame.resetGraphics();
						}
					}else if (interfaceObjects[i].name == "BackToMain"){
						InterfaceButton backButton = (InterfaceButton)interfaceObjects[i];
						if (backButton.pressed){
							// Captured bindings were written straight into savedKeyBindings above.
							// In this method, this reload is the only path that replaces them when
							// leaving by the back button instead of Apply.
							controller.controllerGame.LoadKeyBindings();
						}
					}
				}
			}

    }
}
