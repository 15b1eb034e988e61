/*
 * Models an engine as a weapon with no model that spawns exhaust trail segments instead of
 * projectiles. Update fires it every frame and ages the trails. It fades each trail by its
 * remaining time and shrinks the whole trail set when it reaches too far from the engine.
 * SpawnProjectile keeps index 0 as the segment still attached to the engine and stretches it to
 * the current world position. It closes that segment and opens a new one when the heading turns,
 * when a timer runs out, or when the head segment is half spent. Expired segments are moved to the
 * end of the list so SpawnProjectile can reuse them.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    /// <summary>
    /// One straight exhaust segment from startPosition to endPosition. alpha is derived from
    /// timeRemaining / maxTime, so it falls linearly from 1 to 0 over the segment's lifetime.
    /// </summary>
    public class ExhaustTrail
    {
        public Vector3 startPosition;
        public Vector3 endPosition;
        public Matrix worldMatrix;
        /// <summary>
        /// True while the segment's end still follows the engine; only the list head is connected,
        /// and closing it sets this false.
        /// </summary>
        public bool stillConnected = true;
        public Vector3 color = new Vector3(1.0f, 1.0f, 1.0f);
        public float alpha = 1.0f;
        /// <summary>
        /// A fresh segment gets one second of life; the real fade time is set only when
        /// SpawnProjectile closes the segment.
        /// </summary>
        public float timeRemaining = 1;
        public float maxTime = 1;
        public bool needsMatrix = true;
        /// <summary>
        /// False marks an expired segment parked at the tail of the list, waiting to be recycled by
        /// SpawnProjectile.
        /// </summary>
        public bool isActive = true;
    }

    public class Engine : Weapon
    {
        /// <summary>
        /// Sets engine and gameplay flags before base.Initialize so the base setup sees them;
        /// firesWithoutTarget and the 360 degree cone let the engine fire with no target in any
        /// direction.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            //reads in all characteristics about the weapon. Place any weapon you need in the list and set all parameters here.
            canRotate = false;
            hasModel = false;
            isEngine = true;

            //gameplay
            firesWithoutTarget = true;
            range = 201000;
            chargeTime = 0;
            reloadTime = 0;
            // Update overwrites resetTime every frame from the trail quality setting, so this
            // value lasts only until the first update.
            resetTime = 0.075f;
            firingCone = 360f;

            //sounds
            hasFiringSound = false;
            game1.soundController.AddSound(@"Sounds\SE\gatling1");
            game1.soundController.AddSound(@"Sounds\SE\gatling1");

            typeOfObject = "engine1";
            // typeOfObject is assigned first so the base initialization already sees the engine
            // type.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }
        /// <summary>
        /// Keeps the trail set bounded in length, picks the segment interval from the quality
        /// setting, handles hidden owners, then ages every segment and parks the expired ones
        /// before the base update runs.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            //recalculating the engines
            if (timeSinceWeaponUpdate > 1 && ownerObject != null)
            {
                // Runs only when timeSinceWeaponUpdate exceeds 1 and an owner exists. Finds the
                // farthest end point among active segments.
                float maxDistance = 0;
                for (int i = 0; i < this.exhaustTrails.Count; i++)
                {
                    if (exhaustTrails[i].isActive)
                    {
                        float distance = Vector3.Distance(this.position, exhaustTrails[i].endPosition);
                        if (distance > maxDistance)
                            maxDistance = distance;
                    }
                }
                // Allowed reach grows with owner speed. For example, speed 30 gives 30 * 0.9 *
                // 2500 = 67500; a zero or negative speed disables the clamp.
                float maxDistanceOut = ownerObject.speed * 0.9f * 50 * 50 ;
                if (maxDistance > maxDistanceOut && maxDistanceOut > 0)
                {
                    for (int i = 0; i < this.exhaustTrails.Count; i++)
                    {
                        // Scales every point toward the engine by the same ratio, so the trail
                        // keeps its shape. With a reach of 67500 and a farthest point at 135000, a
                        // point 100000 away moves to 50000.
                        exhaustTrails[i].startPosition = this.position + (exhaustTrails[i].startPosition - this.position) * maxDistanceOut / maxDistance;
                        exhaustTrails[i].endPosition = this.position + (exhaustTrails[i].endPosition - this.position)  * maxDistanceOut/ maxDistance;
                    }
                }
            }

            // Set each frame so the base weapon logic keeps producing segments; it is cleared
            // again below when the owner is hidden.
            isFiring = true;

            // Higher quality means shorter intervals and more segments: 0 gives 5 s, 1 gives 0.25
            // s, 2 gives 0.175 s, and anything else gives 0.125 s.
            if (game.gameSettings.engineTrailQuality == 0)
                resetTime = 5;
            else if (game.gameSettings.engineTrailQuality == 1)
                resetTime = 0.25f;
            else if (game.gameSettings.engineTrailQuality == 2)
                resetTime = 0.175f;
            else
                resetTime = 0.125f;

            // Hidden owners get sparser segments: (resetTime + 0.25) * 2, so quality 1 becomes
            // (0.25 + 0.25) * 2 = 1 s.
            if (ownerObject != null && !ownerObject.visible)
            {
                resetTime += 0.25f;
                resetTime *= 2;
            }
            
            if (this.ownerObject != null && !this.ownerObject.visible)
            {
                this.isFiring = false;

                // While hidden, the whole trail is carried along with the engine's movement this
                // frame. Closed segments shift both ends; the connected head only shifts its end.
                for (int i = this.exhaustTrails.Count - 1; i >= 0; i--)
                {
                    if (!this.exhaustTrails[i].stillConnected)
                    {
                        this.exhaustTrails[i].startPosition += this.position - this.lastPosition;
                    }
                    this.exhaustTrails[i].endPosition += this.position - this.lastPosition;
                }

                // Hidden segments are deleted outright when they expire instead of parked.
                // Together with the loop below, they lose twice the frame time per update.
                for (int i = this.exhaustTrails.Count - 1; i >= 0; i--)
                {
                    this.exhaustTrails[i].timeRemaining -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
                    if(this.exhaustTrails[i].timeRemaining != 1)
                        this.exhaustTrails[i].alpha = this.exhaustTrails[i].timeRemaining / this.exhaustTrails[i].maxTime;
                    if (this.exhaustTrails[i].timeRemaining <= 0 && this.exhaustTrails[i].isActive)
                    {
                        this.exhaustTrails[i].isActive = false;
                        this.exhaustTrails.RemoveAt(i);
                    }
                }
            }
            // Fades each segment. For example, maxTime 0.4 with 0.1 s left gives alpha 0.25.
            for (int i = this.exhaustTrails.Count - 1; i >= 0; i--)
            {
                this.exhaustTrails[i].timeRemaining -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
                if (this.exhaustTrails[i].timeRemaining != 1)
                    this.exhaustTrails[i].alpha = this.exhaustTrails[i].timeRemaining / this.exhaustTrails[i].maxTime;
                if (this.exhaustTrails[i].timeRemaining <= 0 && this.exhaustTrails[i].isActive)
                {
                    this.exhaustTrails[i].isActive = false;
                    
                    // Add appends the same object, then RemoveAt(i) drops its old slot. Because
                    // the loop walks downward, the moved item is not visited again this pass.
                    this.exhaustTrails.Add(this.exhaustTrails[i]);
                    this.exhaustTrails.RemoveAt(i);
                }
            }
            base.Update(gameTime);
        }

        /// <summary>
        /// CheckTarget, FireWeapon and Draw defer entirely to Weapon.
        /// </summary>
        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return base.CheckTarget(checkTarget, overrideCurrent);
        }

        public override void FireWeapon()
        {
            base.FireWeapon();
        }

        /// <summary>
        /// Called for each firing of the engine. Grows the head segment or starts a new one, using
        /// the list order kept by Update: live segments first, parked ones last.
        /// </summary>
        public override void SpawnProjectile()
        {
            // engine5 is true when the owner, or its selection group if it has one, is moving. It
            // selects the longer fade time below.
            bool engine5 = false;
            if (this.ownerObject != null)
            {
                if (this.ownerObject.ownerSelectionGroup != null)
                {
                    if (this.ownerObject.ownerSelectionGroup.moving)
                    {
                        engine5 = true;
                    }
                }
                else
                {
                    if (this.ownerObject.moving)
                    {
                        engine5 = true;
                    }
                }
            }
            // The first call only creates the connected head segment at the engine and returns.
            // Later calls can therefore index exhaustTrails[0].
            if (this.exhaustTrails.Count == 0)
            {
                ExhaustTrail tempTrail = new ExhaustTrail();
                tempTrail.stillConnected = true;
                tempTrail.startPosition = this.worldPosition;
                this.exhaustTrails.Add(tempTrail);
                return;
            } 

            bool spawnNewShip = false;
            // The heading is the movement since last frame. When the owner has move orders, the
            // heading points toward the first destination instead.
            Vector3 newDirection = this.position - this.lastPosition;
            if (ownerObject != null)
            {
                if (ownerObject.moveOrders.Count > 0)
                {
                    newDirection = ownerObject.moveOrders[0].destination - this.position;
                }
            }
            // A zero vector cannot be normalized, so the engine's stored direction is used in that
            // case.
            if (newDirection.Length() > 0)
                newDirection.Normalize();
            else
                newDirection = direction;

            //engine optimize
            if (eDirectionList.Count == 0)
            {
                // An empty direction history forces a new segment. It also seeds index 0 for the
                // angle test below.
                spawnNewShip = true;
                eDirectionList.Add(newDirection);
            }
            // After a sharp turn, every call for engineSkipTimerMax * 0.25 seconds forces a new
            // segment and clears the history. Setting spawnNewShip also skips the dot test, which
            // would otherwise index the emptied list.
            if (newDirectionActive)
            {
                if (newDirectionCount <= engineSkipTimerMax * 0.25f)
                {
                    newDirectionCount += (float)game.time.ElapsedGameTime.TotalMilliseconds / 1000f;
                    spawnNewShip = true;

                    this.engineSkipTimer = 0;
                    eDirectionList.Clear();
                }
                else
                {
                    newDirectionActive = false;
                    newDirectionCount = 0;
                }

            }
            // Compares the current heading with the first heading recorded since the last segment
            // began.
            if (!spawnNewShip)
            {
                float dot = Vector3.Dot(newDirection, this.eDirectionList[0]);
                // For unit vectors, a dot product below 0.966 means the heading has turned by
                // roughly more than 15 degrees.
                float minTraceAngle = 0.966f;

                // A sharp turn opens the post-turn window; an expired skip timer alone only
                // restarts the segment.
                if (dot < minTraceAngle || this.engineSkipTimer > engineSkipTimerMax)
                {
                    if (dot < minTraceAngle)
                    {
                        newDirectionActive = true;
                        newDirectionCount = 0;
                    }

                    this.engineSkipTimer = 0;
                    eDirectionList.Clear();

                    spawnNewShip = true;
                }
            }

            // A new segment also starts while there are two or fewer segments, or once the head
            // has used half its life. With maxTime 1, that is after 0.5 s.
            if (spawnNewShip ||
                this.exhaustTrails.Count <= 2 ||
                this.exhaustTrails[0].timeRemaining < this.exhaustTrails[0].maxTime * 0.5)
            {
                if (!spawnNewShip)
                {
                    this.engineSkipTimer = 0;
                    eDirectionList.Clear();
                }
                // Segments closed while the owner is hidden fade faster, lasting 30% as long.
                float weakenNewTrail = 1;
                if (this.ownerObject != null && !this.ownerObject.visible)
                {
                    weakenNewTrail = 0.3f;
                }
                // Closing the head fixes its end at the engine and starts its fade.
                this.exhaustTrails[0].stillConnected = false;
                // A moving owner gives 0.375 * 3 = 1.125 s, or 0.3375 s when hidden. Otherwise the
                // fade is 0.4 s, or 0.12 s when hidden.
                if (engine5)
                {
                    
                    this.exhaustTrails[0].timeRemaining = 0.375f * 3 * weakenNewTrail;
                    this.exhaustTrails[0].maxTime = 0.375f * 3 * weakenNewTrail;
                }
                else
                {
                    this.exhaustTrails[0].timeRemaining = 0.4f * weakenNewTrail;
                    this.exhaustTrails[0].maxTime = 0.4f * weakenNewTrail; ;
                }
                this.exhaustTrails[0].endPosition = this.worldPosition;
                    
                // Reuses a parked segment from the tail if there is one. It is reset to a full
                // one-second connected segment starting at the engine.
                if (!this.exhaustTrails[this.exhaustTrails.Count - 1].isActive)
                {
                    this.exhaustTrails[this.exhaustTrails.Count - 1].stillConnected = true;
                    this.exhaustTrails[this.exhaustTrails.Count - 1].startPosition = this.worldPosition;
                    this.exhaustTrails[this.exhaustTrails.Count - 1].isActive = true;
                    this.exhaustTrails[this.exhaustTrails.Count - 1].maxTime = 1;
                    this.exhaustTrails[this.exhaustTrails.Count - 1].timeRemaining = 1;
                    this.exhaustTrails[this.exhaustTrails.Count - 1].needsMatrix = true;

                    // Moves the recycled segment to index 0 so it becomes the new connected head.
                    this.exhaustTrails.Insert(0, this.exhaustTrails[this.exhaustTrails.Count - 1]);
                    this.exhaustTrails.RemoveAt(this.exhaustTrails.Count - 1);
                }
                else
                {
                    ExhaustTrail tempTrail = new ExhaustTrail();
                    tempTrail.stillConnected = true;
                    tempTrail.startPosition = this.worldPosition;
                    this.exhaustTrails.Insert(0, tempTrail);
                }
            }
            else
            {
                // No split needed, so the connected head simply stretches to the engine's current
                // position.
                this.exhaustTrails[0].endPosition = this.worldPosition;
            }

            // Advances the skip timer and records this heading so the next call can measure the
            // turn against the segment's first heading.
            this.engineSkipTimer += (float)game.time.ElapsedGameTime.TotalMilliseconds / 1000;
            eDirectionList.Add(newDirection);
           
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }

    }
}
