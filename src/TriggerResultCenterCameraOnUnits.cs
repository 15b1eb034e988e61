/*
 * Glides the camera from where it is to the average position of the selected units, blending both
 * the look-at point and the zoom over cameraTime seconds. The first Update after ResetResult
 * records the start values and works out the target. Each later Update advances the clock by the
 * frame time and interpolates, until the fraction reaches 1 and the result is marked satisfied and
 * finished. ResetResult clears the timer and the started flag, so the next run works out the
 * target again.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Swings the camera over cameraTime seconds onto the middle of the units in selectedIDs,
    /// with the zoom offset cameraZoom.
    /// </summary>
    [Serializable]
    public class TriggerResultCenterCameraOnUnits : TriggerResult
    {
        /// <summary>
        /// Target zoom offset reached at the end of the swing; the starting zoom is whatever
        /// game.cameraZoom held when the swing began.
        /// </summary>
        public Vector3 cameraZoom = new Vector3(0, 200000, -200000);
        public float cameraTime = 1;
        public float time;
        public bool updateSelectedIDs;
        public TriggerUpdateSelectedIDs triggerUpdateSelectedIDs = new TriggerUpdateSelectedIDs();
        /// <summary>
        /// Set once the start and end points are fixed, so units that move during the swing no
        /// longer shift the target.
        /// </summary>
        private bool started;
        private Vector3 startPos;
        private Vector3 startZoom;
        private Vector3 endPos;

        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        public override void ResetResult(Game1 game)
        {
            time = 0;
            started = false;
        }
        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                if (!started)
                {
                    if (updateSelectedIDs)
                    {
                        triggerUpdateSelectedIDs.selectedIDs.Clear();
                        triggerUpdateSelectedIDs.UpdateSelectedIDs(game);
                        selectedIDs = new List<int>(triggerUpdateSelectedIDs.selectedIDs);
                    }
                    startPos = game.lookAtPoint;
                    startZoom = game.cameraZoom;
                    // If none of the IDs is found on the map, endPos stays at the start and only
                    // the zoom changes.
                    endPos = startPos;
                    Vector3 total = Vector3.Zero;
                    int count = 0;
                    for (int i = 0; i < selectedIDs.Count; i++)
                    {
                        int index = game.FindObjectWithIndex(selectedIDs[i]);
                        if (index != -1)
                        {
                            total += game.ActiveObjects[index].position;
                            count++;
                        }
                    }
                    if (count > 0)
                    {
                        // Example: units at X 0 and X 300 give a centre X of 150. IDs not found on
                        // the map are left out of both the total and the count.
                        endPos = total / count;
                    }
                    time = 0;
                    started = true;
                }
                time += (float)game.time.ElapsedGameTime.TotalMilliseconds / 1000;
                float amount = 1;
                // A cameraTime of zero or less jumps straight to the end on the first frame,
                // without dividing by zero.
                if (cameraTime > 0)
                {
                    amount = Math.Min(1, time / cameraTime);
                }
                game.lookAtPoint = Vector3.Lerp(startPos, endPos, amount);
                game.cameraZoom = Vector3.Lerp(startZoom, cameraZoom, amount);
                if (amount >= 1)
                {
                    state = "satisfied";
                    finished = true;
                }
            }
            base.Update(game);
        }
    }
}
