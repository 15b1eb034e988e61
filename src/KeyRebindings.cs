/*
 * Maps named input actions to lists of keyboard keys and answers whether an action's keys are
 * pressed or released right now. SetDefaultValues builds a fresh binding container and fills it
 * with the default keys. GetCurrentBinding copies one action's key list out of that container by
 * name, and GetKeyState checks the live keyboard against that copy. Several actions share keys:
 * LeftControl is bound to RotateToFace, FormationMove2, RotateMouseYawPitch and
 * RemoveFromSelectionModifier, so one press can satisfy several queries.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public class KeyRebindings
    {
        #region Variables
        private Game1 game;
        /// <summary>
        /// Public and replaced wholesale by SetDefaultValues, so any reference taken before that
        /// call still points at the old container.
        /// </summary>
        public SavedKeyBindings savedKeyBindings = new SavedKeyBindings();
        #endregion

        #region Initialization
        /// <summary>
        /// Only stores the game reference; no bindings are set here.
        /// </summary>
        public void Init(Game1 inGame)
        {
            game = inGame;
        }
        #endregion

        public void SetDefaultValues()
        {
            // Replaces the whole container instead of adding to the old lists, so keys added to
            // the previous instance are not carried over.
            savedKeyBindings = new SavedKeyBindings();
            // Left and right variants of a modifier are both bound, so either side of the keyboard
            // triggers the action.
            savedKeyBindings.RotateToFace.Add(Keys.LeftControl);
            savedKeyBindings.RotateToFace.Add(Keys.RightControl);
            savedKeyBindings.AttackMove.Add(Keys.A);
            savedKeyBindings.Stop.Add(Keys.S);
            savedKeyBindings.QueueMove.Add(Keys.LeftShift);
            savedKeyBindings.QueueMove.Add(Keys.RightShift);
            savedKeyBindings.FormationMove.Add(Keys.LeftAlt);
            savedKeyBindings.FormationMove.Add(Keys.RightAlt);
            savedKeyBindings.FormationMove2.Add(Keys.LeftControl);
            savedKeyBindings.FormationMove2.Add(Keys.RightControl);
            savedKeyBindings.SelectAllOfType.Add(Keys.X);
            savedKeyBindings.SelectAllCombatUnits.Add(Keys.C);
            savedKeyBindings.SelectAllUnits.Add(Keys.V);
            savedKeyBindings.ActivePause.Add(Keys.Space);
            savedKeyBindings.ZoomIn.Add(Keys.R);
            savedKeyBindings.ZoomOut.Add(Keys.F);
            savedKeyBindings.MoveCameraForward.Add(Keys.Up);
            savedKeyBindings.MoveCameraBack.Add(Keys.Down);
            savedKeyBindings.MoveCameraLeft.Add(Keys.Left);
            savedKeyBindings.MoveCameraRight.Add(Keys.Right);
            savedKeyBindings.PanDown.Add(Keys.T);
            savedKeyBindings.PanUp.Add(Keys.G);
            savedKeyBindings.RotateCW.Add(Keys.E);
            savedKeyBindings.RotateCCW.Add(Keys.Q);
            savedKeyBindings.RotateMouseYaw.Add(Keys.LeftShift);
            savedKeyBindings.RotateMouseYaw.Add(Keys.RightShift);
            savedKeyBindings.RotateMouseYawPitch.Add(Keys.LeftControl);
            savedKeyBindings.RotateMouseYawPitch.Add(Keys.RightControl);
            savedKeyBindings.ResetCamera.Add(Keys.H);
            savedKeyBindings.FollowUnit.Add(Keys.L);
            savedKeyBindings.ShowInterface.Add(Keys.OemTilde);
            savedKeyBindings.ShowFramerate.Add(Keys.P);
            savedKeyBindings.RemoveFromSelectionModifier.Add(Keys.LeftControl);
            savedKeyBindings.RemoveFromSelectionModifier.Add(Keys.RightControl);
        }

        #region KeyBindings
        /// <summary>
        /// With "IsKeyDown" the result is true if any bound key is down; with "IsKeyUp" it is true
        /// only if every bound key is up; any other string returns false. For QueueMove (LeftShift,
        /// RightShift) with only RightShift held, IsKeyDown gives true and IsKeyUp gives false. An
        /// action with no bound keys gives false for IsKeyDown and true for IsKeyUp, because the
        /// loop never runs.
        /// </summary>
        public bool GetKeyState(string keyType, string keyState)
        {
            List<Keys> keys = GetCurrentBinding(keyType);
            bool retValue = false;
            // Starts true for IsKeyUp so the loop only has to clear it when it finds a key still
            // held.
            if (keyState == "IsKeyUp")
                retValue = true;
            for (int i = 0; i < keys.Count; i++)
            {
                if (keyState == "IsKeyDown")
                {
                    // The keyboard is read again for each key, so within one call different keys
                    // can be tested against different snapshots.
                    KeyboardState keyState2 = Keyboard.GetState();
                    if (keyState2.IsKeyDown(keys[i]))
                    {
                        retValue = true;
                    }
                }
                if (keyState == "IsKeyUp")
                {
                    // A single held key makes the whole action count as not released, and no later
                    // key can set it back to true.
                    if (!Keyboard.GetState().IsKeyUp(keys[i]))
                    {
                        retValue = false;
                    }
                }
            }
            // This branch returns the same value as retValue.
            if (retValue == false)
            {
                return false;
            }
            else
                return true;
        }
        /// <summary>
        /// Returns a new list filled from the stored binding, so callers can change the result
        /// without altering savedKeyBindings. The name must match exactly and is case-sensitive; an
        /// unknown name, such as "rotateToFace", matches no branch and yields an empty list, which
        /// GetKeyState then treats as released and not pressed.
        /// </summary>
        public List<Keys> GetCurrentBinding(string keyType)
        {
            List<Keys> retValue = new List<Keys>();
            if (keyType == "RotateToFace")
            {
                retValue.AddRange(savedKeyBindings.RotateToFace);
            }
            else if (keyType == "AttackMove")
            {
                retValue.AddRange(savedKeyBindings.AttackMove);
            }
            else if (keyType == "Stop")
            {
                retValue.AddRange(savedKeyBindings.Stop);
            }
            else if (keyType == "QueueMove")
            {
                retValue.AddRange(savedKeyBindings.QueueMove);
            }
            else if (keyType == "FormationMove")
            {
                retValue.AddRange(savedKeyBindings.FormationMove);
            }
            else if (keyType == "FormationMove2")
            {
                retValue.AddRange(savedKeyBindings.FormationMove2);
            }
            else if (keyType == "ActivePause")
            {
                retValue.AddRange(savedKeyBindings.ActivePause);
            }
            else if (keyType == "SelectAllOfType")
            {
                retValue.AddRange(savedKeyBindings.SelectAllOfType);
            }
            else if (keyType == "SelectAllCombatUnits")
            {
                retValue.AddRange(savedKeyBindings.SelectAllCombatUnits);
            }
            else if (keyType == "SelectAllUnits")
            {
                retValue.AddRange(savedKeyBindings.SelectAllUnits);
            }
            else if (keyType == "ZoomIn")
            {
                retValue.AddRange(savedKeyBindings.ZoomIn);
            }
            else if (keyType == "ZoomOut")
            {
                retValue.AddRange(savedKeyBindings.ZoomOut);
            }
            else if (keyType == "MoveCameraForward")
            {
                retValue.AddRange(savedKeyBindings.MoveCameraForward);
            }
            else if (keyType == "MoveCameraBack")
            {
                retValue.AddRange(savedKeyBindings.MoveCameraBack);
            }
            else if (keyType == "MoveCameraLeft")
            {
                retValue.AddRange(savedKeyBindings.MoveCameraLeft);
            }
            else if (keyType == "MoveCameraRight")
            {
                retValue.AddRange(savedKeyBindings.MoveCameraRight);
            }
            else if (keyType == "PanDown")
            {
                retValue.AddRange(savedKeyBindings.PanDown);
            }
            else if (keyType == "PanUp")
            {
                retValue.AddRange(savedKeyBindings.PanUp);
            }
            else if (keyType == "RotateCW")
            {
                retValue.AddRange(savedKeyBindings.RotateCW);
            }
            else if (keyType == "RotateCCW")
            {
                retValue.AddRange(savedKeyBindings.RotateCCW);
            }
            else if (keyType == "RotateMouseYaw")
            {
                retValue.AddRange(savedKeyBindings.RotateMouseYaw);
            }
            else if (keyType == "RotateMouseYawPitch")
            {
                retValue.AddRange(savedKeyBindings.RotateMouseYawPitch);
            }
            else if (keyType == "ResetCamera")
            {
                retValue.AddRange(savedKeyBindings.ResetCamera);
            }
            else if (keyType == "FollowUnit")
            {
                retValue.AddRange(savedKeyBindings.FollowUnit);
            }
            else if (keyType == "ShowInterface")
            {
                retValue.AddRange(savedKeyBindings.ShowInterface);
            }
            else if (keyType == "ShowFramerate")
            {
                retValue.AddRange(savedKeyBindings.ShowFramerate);
            }
            else if (keyType == "RemoveFromSelectionModifier")
            {
                retValue.AddRange(savedKeyBindings.RemoveFromSelectionModifier);
            }
            // Each name matches at most one branch, so the list holds the keys of a single action.
            return retValue;
        }
        #endregion
    }
}
