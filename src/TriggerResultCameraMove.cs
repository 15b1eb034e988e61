/*
 * Runs camera move orders as a timed sequence across many updates. At the start of each order the
 * current camera values are captured and the targets and duration worked out. Then, on every
 * update, the camera is moved between start and target by the share of that duration used so far.
 * An order may follow its units for a while after arriving. The result is satisfied and finished
 * once the index passes the last order.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Flies the camera through moveOrders one after the other: each moves the look-at point to
    /// endPos (or onto its selected units), the zoom offset to endZoom and the rotation by endRot
    /// times clockwise (or to endRot with absoluteRotation), over time seconds with useTime or
    /// at its speeds otherwise, then with followUnit keeps following its units for followTime.
    /// </summary>
    [Serializable]
    public class TriggerResultCameraMove : TriggerResult
    {
        public List<CameraMoveOrder> moveOrders = new List<CameraMoveOrder>();
        /// <summary>
        /// Index of the running order; it equals moveOrders.Count once all orders are done.
        /// </summary>
        public int currentOrder;
        /// <summary>
        /// Seconds spent in the current order, including any follow time.
        /// </summary>
        public float orderTime;
        /// <summary>
        /// False means the next update must capture start values and targets for currentOrder.
        /// </summary>
        private bool orderStarted;
        private float orderDuration;
        private Vector3 startPos;
        private Vector3 startZoom;
        private Vector3 startRot;
        private Vector3 endPos;
        private Vector3 endRot;

        public override void Init(Game1 game)
        {
            base.Init(game);
        }
        /// <summary>
        /// Returns to the first order. The start and end values are recaptured because orderStarted
        /// is false.
        /// </summary>
        public override void ResetResult(Game1 game)
        {
            currentOrder = 0;
            orderTime = 0;
            orderStarted = false;
        }
        public override void Update(Game1 game)
        {
            if (state != "satisfied")
            {
                if (currentOrder < moveOrders.Count)
                {
                    CameraMoveOrder order = moveOrders[currentOrder];
                    if (!orderStarted)
                    {
                        // Start values are taken from the camera as it is now, so each order
                        // begins where the previous one ended, or wherever the camera was moved
                        // meanwhile.
                        startPos = game.lookAtPoint;
                        startZoom = game.cameraZoom;
                        startRot = game.cameraRotation;
                        endPos = startPos;
                        if (order.hasPosition)
                        {
                            endPos = order.endPos;
                        }
                        if (order.updateSelectedIDs)
                        {
                            order.triggerUpdateSelectedIDs.selectedIDs.Clear();
                            order.triggerUpdateSelectedIDs.UpdateSelectedIDs(game);
                            // endPos is passed as the fallback, so if none of the picked units is
                            // found the position target stays as set above.
                            endPos = UnitsCentre(game, order, endPos);
                        }
                        // clockwise scales the relative turn: a start of (0, 0, 0) with endRot (0,
                        // 1.5, 0) and clockwise -1 gives (0, -1.5, 0).
                        endRot = startRot + order.endRot * order.clockwise;
                        if (order.absoluteRotation)
                        {
                            endRot = order.endRot;
                        }
                        orderDuration = order.time;
                        if (!order.useTime)
                        {
                            // The slowest of the three movements sets the duration. For example,
                            // 3000 units at speed 1 takes 3 s, a zoom change of 500 at zoomSpeed 1
                            // takes 0.5 s, and a rotation distance of 1 at rotationSpeed 0.5 takes
                            // 2 s, giving 3 s.
                            orderDuration = Math.Max(Vector3.Distance(startPos, endPos) / (order.speed * 1000),
                                Math.Max(Vector3.Distance(startZoom, order.endZoom) / (order.zoomSpeed * 1000),
                                Vector3.Distance(startRot, endRot) / order.rotationSpeed));
                        }
                        orderTime = 0;
                        orderStarted = true;
                    }
                    // Elapsed milliseconds are turned into seconds.
                    orderTime += (float)game.time.ElapsedGameTime.TotalMilliseconds / 1000;
                    float amount = 1;
                    // A duration of 0 makes amount 1, so the camera jumps to the targets on this
                    // update.
                    if (orderDuration > 0)
                    {
                        amount = Math.Min(1, orderTime / orderDuration);
                    }
                    // All three values use the same amount, so position, zoom and rotation arrive
                    // together in a straight line.
                    game.lookAtPoint = Vector3.Lerp(startPos, endPos, amount);
                    game.cameraZoom = Vector3.Lerp(startZoom, order.endZoom, amount);
                    game.cameraRotation = Vector3.Lerp(startRot, endRot, amount);
                    if (amount >= 1)
                    {
                        // Following keeps the camera on the units for followTime more seconds.
                        if (order.followUnit && orderTime < orderDuration + order.followTime)
                        {
                            // During following, the look-at point is set straight onto the units'
                            // centre on every update, with no smoothing.
                            game.lookAtPoint = UnitsCentre(game, order, game.lookAtPoint);
                        }
                        else
                        {
                            // The next order starts on the following update, because orderStarted
                            // is now false.
                            currentOrder++;
                            orderStarted = false;
                        }
                    }
                }
                // This check sits outside the order branch, so an empty moveOrders list completes
                // on the first update.
                if (currentOrder >= moveOrders.Count)
                {
                    state = "satisfied";
                    finished = true;
                }
            }
            base.Update(game);
        }

        /// <summary>
        /// The mean position of the order's living units, or fallback when none is left.
        /// </summary>
        private Vector3 UnitsCentre(Game1 game, CameraMoveOrder order, Vector3 fallback)
        {
            // Sums the positions of the IDs the order's picker found. For units at (0, 0, 0) and
            // (100, 0, 200) the result is (50, 0, 100). IDs that are no longer in ActiveObjects
            // are left out of both the sum and the count.
            Vector3 total = Vector3.Zero;
            int count = 0;
            for (int i = 0; i < order.triggerUpdateSelectedIDs.selectedIDs.Count; i++)
            {
                int index = game.FindObjectWithIndex(order.triggerUpdateSelectedIDs.selectedIDs[i]);
                if (index != -1)
                {
                    total += game.ActiveObjects[index].position;
                    count++;
                }
            }
            if (count == 0)
            {
                return fallback;
            }
            return total / count;
        }
    }
}
