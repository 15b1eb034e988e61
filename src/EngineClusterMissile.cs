/*
 * Maintains the exhaust trail of a cluster missile engine that is flagged to fire without a
 * target. Each shot closes the current trail segment at the engine's world position and opens a
 * new one. Update ages and fades the segments in exhaustTrails, parks expired ones at the end of
 * the list for reuse, and shortens the whole trail when it outgrows the owner's speed.
 * SpawnProjectile also initializes a ClusterMissileEngineEffect for the owning object. The list is
 * kept newest first, with inactive entries at the tail.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
    public class EngineClusterMissile : Weapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            canRotate = false;
            hasModel = false;
            isEngine = true;
            firesWithoutTarget = true;
            range = 201000;
            chargeTime = 0;
            reloadTime = 0;
            resetTime = 0.15f;
            firingCone = 360;
            hasFiringSound = false;
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            game1.soundController.AddSound("Sounds\\SE\\gatling1");
            typeOfObject = "pEngine";
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }


        public override void Update(AdjustedGameTime gameTime)
        {
            //pre-check
            if (timeSinceWeaponUpdate > 1 && ownerObject != null)
            {
                //find the max distance between exhaust antries and this engine
                //see if it is longer than the ships max velocity
                //if it is, move each exhaust entry a bit towards the engine
                float currentEngineTrailLength = 0;
                for (int i = 0; i < exhaustTrails.Count; i++)
                {
                    if (exhaustTrails[i].isActive)
                    {
                        float distance = Vector3.Distance(position, exhaustTrails[i].endPosition);
                        if (distance > currentEngineTrailLength) currentEngineTrailLength = distance;
                    }
                }
                // This clamp runs only when timeSinceWeaponUpdate exceeds 1 and there is an owner.
                // The cap scales with the owner's speed: speed 10 gives 10 * 0.9 * 2500 = 22,500.
                // If the farthest active segment end is 45,000 away, every start and end point is
                // pulled toward the engine by 22,500 / 45,000, halving the trail while keeping its
                // shape. Zero speed skips the clamp.
                float maxEngineTrailLength = ownerObject.speed * 0.9f * 2500;
                if (currentEngineTrailLength > maxEngineTrailLength && maxEngineTrailLength > 0)
                {
                    for (int i = 0; i < exhaustTrails.Count; i++)
                    {
                        exhaustTrails[i].startPosition = position + (exhaustTrails[i].startPosition - position) / currentEngineTrailLength * maxEngineTrailLength;
                        exhaustTrails[i].endPosition = position + (exhaustTrails[i].endPosition - position) / currentEngineTrailLength * maxEngineTrailLength;
                    }
                }
            }


            // isFiring is set on every update, whether or not there is a target.
            isFiring = true;
            if (game.gameSettings.engineTrailQuality == 0)
            {
                resetTime = 10f;
            }
            else if (game.gameSettings.engineTrailQuality == 1)
            {
                resetTime = 0.5f;
            }
            else if (game.gameSettings.engineTrailQuality == 2)
            {
                resetTime = 0.25f;
            }
            else
            {
                resetTime = 0.1f;
            }
            resetTime = 0.1f;
            // The loop runs backward so removing index i skips no entries. Elapsed seconds are
            // subtracted from every entry, active or not, and alpha follows timeRemaining /
            // maxTime except at exactly 1. An expired active entry is marked inactive and moved to
            // the end, where SpawnProjectile can reuse it.
            for (int i = exhaustTrails.Count - 1; i >= 0; i--)
            {
                exhaustTrails[i].timeRemaining -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
                if (exhaustTrails[i].timeRemaining != 1)
                {
                    exhaustTrails[i].alpha = exhaustTrails[i].timeRemaining / exhaustTrails[i].maxTime;
                }
                if (exhaustTrails[i].timeRemaining <= 0 && exhaustTrails[i].isActive)
                {
                    exhaustTrails[i].isActive = false;
                    exhaustTrails.Add(exhaustTrails[i]);
                    exhaustTrails.RemoveAt(i);
                }
            }

            base.Update(gameTime);
        }


        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return base.CheckTarget(checkTarget, overrideCurrent);
        }


        public override void FireWeapon()
        {
            base.FireWeapon();
        }


        /// <summary>
        /// The first call only seeds an open segment at worldPosition. Later calls close the head
        /// segment at worldPosition and then open a new head. The closed segment lasts 1.125
        /// seconds while the owner moves, or 0.28125 when the owner is not visible, and 0.4 while
        /// the owner is still.
        /// </summary>
        public override void SpawnProjectile()
        {
            if (ownerObject != null)
            {
                ClusterMissileEngineEffect engineEffect = new ClusterMissileEngineEffect();
                engineEffect.Initialize(game, game.Content, game.GraphicsDevice, ownerObject);
            }

            bool moveForwardAnimation = false;
            if (ownerObject != null && ownerObject.moving == true)
            {
                moveForwardAnimation = true;
            }
            if (exhaustTrails.Count == 0)
            {
                exhaustTrails.Add(new ExhaustTrail());
                exhaustTrails[0].stillConnected = true;
                exhaustTrails[0].startPosition = worldPosition;
                return;
            }

            float viewDistancePercent = 1;
            if (ownerObject != null)
            {
                if (ownerObject.visible == false) viewDistancePercent = 0.25f;
            }
            exhaustTrails[0].stillConnected = false;
            if (moveForwardAnimation == true)
            {
                exhaustTrails[0].timeRemaining = 1.125f * viewDistancePercent; //1.25 * unit size unit size is set to 0.9 currently
                exhaustTrails[0].maxTime = 1.125f * viewDistancePercent; //should match above
            }
            else
            {
                exhaustTrails[0].timeRemaining = 0.4f;
                exhaustTrails[0].maxTime = 0.4f;
            }
            exhaustTrails[0].endPosition = worldPosition;
            // A parked inactive entry at the tail is reused when there is one: it is reset to a
            // 1-second active segment and moved to the front. Otherwise a new ExhaustTrail is
            // inserted at index 0.
            if (exhaustTrails[exhaustTrails.Count - 1].isActive == false)
            {
                exhaustTrails[exhaustTrails.Count - 1].stillConnected = true;
                exhaustTrails[exhaustTrails.Count - 1].startPosition = worldPosition;
                exhaustTrails[exhaustTrails.Count - 1].isActive = true;
                exhaustTrails[exhaustTrails.Count - 1].maxTime = 1f;
                exhaustTrails[exhaustTrails.Count - 1].timeRemaining = 1;
                exhaustTrails[exhaustTrails.Count - 1].needsMatrix = true;
                exhaustTrails.Insert(0, exhaustTrails[exhaustTrails.Count - 1]);
                exhaustTrails.RemoveAt(exhaustTrails.Count - 1);
            }
            else
            {
                exhaustTrails.Insert(0, new ExhaustTrail());
                exhaustTrails[0].stillConnected = true;
                exhaustTrails[0].startPosition = worldPosition;
            }
        }


        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
