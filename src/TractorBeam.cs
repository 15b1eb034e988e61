using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Tractor beam of the disruptor frigates and the shredder module: a weak yellow beam that,
    /// while it holds a target, slows it and weakens its fire (tractorBeamEffect) and pulls it in
    /// (polarity 1, attract) or pushes it away (polarity -1, repel) with a pushEffect.
    /// </summary>
    public class TractorBeam : BeamWeapon
    {
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // The beam is drawn from the mount; the hull carries no separate turret model.
            hasModel = false;

            beamModel = content.Load<Model>("M\\P\\laserBeam2");
            beamHitModel = content.Load<Model>("M\\P\\beamHit1");

            typeOfObject = "tractorBeam";
            beamColor = new Vector3(255f, 255f, 0f);
            baseDamage = 25f;
            beamWidth = 40000;
            range = 175000;
            chargeTime = 0f;
            reloadTime = 0f;
            resetTime = 0.3f;
            beamFrequency = 25f;

            baseWeaponVolume = 0.3f;
            game1.soundController.AddSound("Sounds\\SE\\laserHum1");
            firingSoundType = "Sounds\\SE\\laserHum1";
            soundPriority = 0;

            firingCone = 360f;

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
        }

        public override void Update(AdjustedGameTime gameTime)
        {
            base.Update(gameTime);

            if (isFiring && !isDisabled && weaponTarget != null && weaponTarget.currentHealth > 0)
            {
                // Both buffs are refreshed every frame the beam holds the target, so they fade out
                // half a second after the beam lets go.
                Buff tractorBuff = null;
                Buff pushBuff = null;
                for (int i = 0; i < weaponTarget.buffs.Count; i++)
                {
                    if (weaponTarget.buffs[i].type == "tractorBeamEffect" && weaponTarget.buffs[i].sourceObjectID == id)
                    {
                        tractorBuff = weaponTarget.buffs[i];
                    }
                    if (weaponTarget.buffs[i].type == "pushEffect" && weaponTarget.buffs[i].sourceObjectID == id)
                    {
                        pushBuff = weaponTarget.buffs[i];
                    }
                }
                if (tractorBuff == null)
                {
                    tractorBuff = new Buff();
                    tractorBuff.type = "tractorBeamEffect";
                    tractorBuff.infiniteTime = false;
                    tractorBuff.sourceObjectID = id;
                    weaponTarget.buffs.Add(tractorBuff);
                }
                tractorBuff.maxTime = 0.5f;
                tractorBuff.time = 0.5f;

                // Buildings and flagships are never moved, as with ramming knock-back.
                if (weaponTarget.movable && !weaponTarget.isBuilding && weaponTarget.typeOfObject != "flagship")
                {
                    if (pushBuff == null)
                    {
                        pushBuff = new Buff();
                        pushBuff.type = "pushEffect";
                        pushBuff.infiniteTime = false;
                        pushBuff.sourceObjectID = id;
                        weaponTarget.buffs.Add(pushBuff);
                    }
                    pushBuff.maxTime = 0.5f;
                    pushBuff.time = 0.5f;
                    // pushEffect moves by direction * strength per millisecond: 2.5 is 2500 units
                    // a second. Attract points at the beam, repel away from it; Y stays level.
                    Vector3 pull = (worldPosition - weaponTarget.position) * polarity;
                    pull.Y = 0.0f;
                    if (pull != Vector3.Zero)
                    {
                        pull.Normalize();
                    }
                    pushBuff.direction = pull;
                    pushBuff.strength = 2.5f;
                }
            }
        }

        public override bool CheckTarget(Unit checkTarget, bool overrideCurrent)
        {
            return base.CheckTarget(checkTarget, overrideCurrent);
        }

        public override void FireWeapon()
        {
            base.FireWeapon();
        }

        public override void SpawnProjectile()
        {
            base.SpawnProjectile();
        }

        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }
    }
}
