using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    /// <summary>
    /// This class acts similar to a trigger, however when firing it sets the current camera to the
    /// given position and orientation instead of modifying something in the manner a trigger would
    /// </summary>
    [Serializable]
    public class CameraMoveOrder
    {        
        /// <summary>
        /// endPos is only meaningful when hasPosition is true.
        /// </summary>
        public Vector3 endPos = Vector3.Zero;
        public bool hasPosition = true;
        public Vector3 endRot = new Vector3(0, 0, 0);
        /// <summary>
        /// The default zoom offset is 200000 up and 200000 back.
        /// </summary>
        public Vector3 endZoom = new Vector3(0, 200000, -200000);

        /// <summary>
        /// time is the move duration and only takes effect when useTime is set. Otherwise the speed
        /// fields drive the move.
        /// </summary>
        public float time = 1;
        public bool useTime = false;

        public float speed = 100;
        public float rotationSpeed = 0.001f;
        public float zoomSpeed = 100;
        /// <summary>
        /// clockwise is a sign multiplier of 1 or -1 on the rotation direction.
        /// </summary>
        public float clockwise = 1.0f;
        public bool absoluteRotation = false;

        public bool followUnit = false;
        public float followTime = 1;

        public bool updateSelectedIDs = false;
        /// <summary>
        /// This is applied only when updateSelectedIDs is true.
        /// </summary>
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs = new TriggerUpdateSelectedIDs();
    }
}
