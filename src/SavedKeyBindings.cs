/*
 * Holds one list of XNA Keys per player action, each created empty by its field initializer, so a
 * new instance has no bindings and no null lists. It has no logic of its own; it only carries
 * these public lists for whatever fills, reads or writes them.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// The key bindings written to keyBindings.ini. Each action holds a list of keys, and any key
    /// in the list counts for that action. A new instance has every list empty;
    /// KeyRebindings.SetDefaultValues fills in the defaults.
    /// </summary>
    [Serializable]
    public class SavedKeyBindings
    {
        /// <summary>
        /// Unit orders and selection actions run from here to ActivePause. An empty list means no
        /// key triggers that action.
        /// </summary>
        public List<Keys> RotateToFace = new List<Keys>();
        public List<Keys> AttackMove = new List<Keys>();
        public List<Keys> Stop = new List<Keys>();
        public List<Keys> QueueMove = new List<Keys>();
        public List<Keys> FormationMove = new List<Keys>();
        public List<Keys> FormationMove2 = new List<Keys>();
        public List<Keys> SelectAllOfType = new List<Keys>();
        public List<Keys> SelectAllCombatUnits = new List<Keys>();
        public List<Keys> SelectAllUnits = new List<Keys>();
        public List<Keys> ActivePause = new List<Keys>();
        /// <summary>
        /// Camera movement, rotation and display toggles follow, down to ShowFramerate.
        /// </summary>
        public List<Keys> ZoomIn = new List<Keys>();
        public List<Keys> ZoomOut = new List<Keys>();
        public List<Keys> MoveCameraForward = new List<Keys>();
        public List<Keys> MoveCameraBack = new List<Keys>();
        public List<Keys> MoveCameraLeft = new List<Keys>();
        public List<Keys> MoveCameraRight = new List<Keys>();
        public List<Keys> PanDown = new List<Keys>();
        public List<Keys> PanUp = new List<Keys>();
        public List<Keys> RotateCW = new List<Keys>();
        public List<Keys> RotateCCW = new List<Keys>();
        public List<Keys> RotateMouseYaw = new List<Keys>();
        public List<Keys> RotateMouseYawPitch = new List<Keys>();
        public List<Keys> ResetCamera = new List<Keys>();
        public List<Keys> FollowUnit = new List<Keys>();
        public List<Keys> ShowInterface = new List<Keys>();
        public List<Keys> ShowFramerate = new List<Keys>();
        public List<Keys> RemoveFromSelectionModifier = new List<Keys>();

        /// <summary>
        /// Adds nothing to the field initializers, so defaults must be filled in after
        /// construction.
        /// </summary>
        public SavedKeyBindings()
        {

        }
    }
}
