/*
 * Replaces the module in one of a ship's upgrade slots with a new weapon or support system, or
 * clears the slot, and then recomputes the ship's attack and scan ranges. UpgradeWeaponNode finds
 * the entry in Weapons whose relativePosition equals that of activeUpgradeNode.targetObject. It
 * builds the replacement chosen by typeOfObject, upgradeWith and the node's nodeType, and copies
 * the old slot's position, direction and owner onto it. A built module queues a 1000-credit entry
 * on the node's production node and marks the node occupied. When game.shipUpgradeType is 4 or
 * more, the slot becomes an EmptyWeapon, the node is freed and credits go back to the owning
 * player; either way, the node's targetObject is pointed at the new list entry so a later call can
 * find the slot again.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace EmpyreanFrontier
{
    public partial class GameObject
    {
        /// <summary>
        /// Reads its inputs from fields rather than parameters: upgradeWith picks the module,
        /// activeUpgradeNode is the slot being changed, and game.shipUpgradeType of 4 or more turns
        /// the call into a slot-clearing call. It writes back into Weapons, the node's state, its
        /// production queue, player credits, maxRange and maxScanRange.
        /// </summary>
        public void UpgradeWeaponNode()
        {
            // An upgradeWith of 0 means no module is chosen, so the whole method does nothing, and
            // maxRange and maxScanRange keep their old values.
            if (upgradeWith != 0)
            {
                // Running maximum of range over every entry in Weapons. It is read after the loop
                // to size maxRange and maxScanRange. With an empty Weapons list it stays 0.
                float tWeaponRange = 0;

                // The loop does not stop after the matching slot is handled. Every entry, replaced
                // or not, must still reach the range check at the bottom of the body.
                for (int i = 0; i < Weapons.Count;i++ )
                {
                    // hasMoney is forced to true on every pass before the check below reads it.
                    hasMoney = true;
                    // This test sits inside the loop, so it only runs when Weapons has at least
                    // one entry. Returning here leaves the method before the range recalculation,
                    // so maxRange and maxScanRange stay unchanged when there is no active node.
                    if (activeUpgradeNode == null)
                    {
                        return;
                    }
                    // The slot is found by exact Vector3 equality of relative positions, not by
                    // object identity. Any entry whose relativePosition equals the target's is
                    // treated as the slot being upgraded.
                    if (activeUpgradeNode.targetObject.relativePosition == Weapons[i].relativePosition)
                    {
                        // Because hasMoney was just set to true, this passes when the node is not
                        // occupied, or when game.shipUpgradeType is 4 or more. So a clearing call
                        // goes ahead even on an occupied node, while a build call on an occupied
                        // node changes nothing.
                        if (!(activeUpgradeNode.occupied == true || hasMoney == false) || game.shipUpgradeType >= 4)
                        {
                            // These four values are saved first because Weapons[i] is overwritten
                            // with a fresh object below, and the new module must sit where the old
                            // one sat, face the same way and keep the same owner.
                            Vector3 tPosition = Weapons[i].position;
                            Vector3 tRelativePosition = Weapons[i].relativePosition; 
                            Vector3 tWeaponDirection = Weapons[i].weaponDirection;
                            string tOwner = Weapons[i].owner;

                            // activateOnce records that a module was built and must be queued and
                            // paid for. activateOnce2 records that the slot was cleared and costs
                            // must be refunded. Both are only read after all the per-ship branches
                            // have run.
                            bool activateOnce = false;
                            bool activateOnce2 = false;



                            


                            // Exact, case-sensitive string match on the hull type. A typeOfObject
                            // that matches none of the branches below leaves the slot untouched,
                            // but the ship's ranges are still recomputed.
                            if (typeOfObject=="cruiser1")
                            {
                                // On this hull, upgradeWith 1 to 3 need nodeType 0, 4 to 6 need
                                // nodeType 1, and 7 to 9 need nodeType 2. If upgradeWith and
                                // nodeType do not pair up, no module is built, nothing is queued
                                // and activateOnce stays false.
                                if (upgradeWith == 1 && activeUpgradeNode.nodeType==0)
                                {
                                    Weapons[i]=new GatlingLaser2();
                                    Weapons[i].currentSystem = currentSystem;
                                    // Initialize receives the old slot's world position and the
                                    // hull's id. Its own results for position, direction and owner
                                    // are then overwritten with the saved values on the following
                                    // lines.
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice,tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = tRelativePosition;
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    // The firing cone comes from the node, not from the weapon
                                    // type, so the same module can have a different arc depending
                                    // on the slot it is placed in.
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;

                                    // Turret-style modules are a base plus a child weapon kept in
                                    // the base's own Weapons list. The child's relativePosition is
                                    // measured from the base, not from the hull.
                                    Weapon tWeapon = new GatlingLaser2Gun();
                                    tWeapon.currentSystem = currentSystem;
                                    tWeapon.Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    tWeapon.position = tPosition;
                                    // The gun sits 450 units above its base, scaled by the new
                                    // base's size, which is read after Initialize. For example, a
                                    // size of 0.2 gives a child offset of (0, 90, 0).
                                    tWeapon.relativePosition = new Vector3(0,450,0)*Weapons[i].size;
                                    tWeapon.weaponDirection = new Vector3(1, 0, 0);
                                    // The child takes the hull's owner field, while the base above
                                    // takes the owner saved from the old slot.
                                    tWeapon.owner = owner;
                                    tWeapon.size = Weapons[i].size;
                                    Weapons[i].Weapons.Add(tWeapon);

                                }
                                // The PlasmaCannon3 base itself is moved 500 size-scaled units up
                                // from the old slot. Its gun child is added with a zero offset, so
                                // the gun sits on the shifted base.
                                if (upgradeWith == 2 && activeUpgradeNode.nodeType == 0)
                                {
                                    Weapons[i] = new PlasmaCannon3();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    // Adding the offset to the saved slot position moves this
                                    // module within the hull. Since the node's targetObject is
                                    // later set to this entry, the next match on this slot
                                    // compares against the shifted position.
                                    Weapons[i].relativePosition = tRelativePosition+ new Vector3(0, 500, 0) * Weapons[i].size;
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;

                                    Weapon tWeapon = new PlasmaCannon3Gun();
                                    tWeapon.currentSystem = currentSystem;
                                    tWeapon.Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    tWeapon.position = tPosition;
                                    tWeapon.relativePosition = new Vector3(0, 0, 0) * Weapons[i].size;
                                    tWeapon.weaponDirection = new Vector3(1, 0, 0);
                                    tWeapon.owner = owner;
                                    tWeapon.size = Weapons[i].size;
                                    Weapons[i].Weapons.Add(tWeapon);
                                }
                                // The hangar has no child weapon.
                                if (upgradeWith == 3 && activeUpgradeNode.nodeType == 0)
                                {
                                    Weapons[i] = new HangarBay1();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = tRelativePosition;
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    // The hangar's cone is a fixed 370 instead of the node's
                                    // nodeFiringCone, so this slot's arc does not come from the
                                    // node.
                                    Weapons[i].firingCone = 370;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;
                                }

                                // nodeType 1 slots on this hull take the heavy gatling laser, the
                                // shield generator or the artillery cannon.
                                if (upgradeWith == 4 && activeUpgradeNode.nodeType == 1)
                                {
                                    Weapons[i] = new HeavyGatlingLaser1();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = tRelativePosition;
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;

                                    Weapon tWeapon = new HeavyGatlingLaser1Gun();
                                    tWeapon.currentSystem = currentSystem;
                                    tWeapon.Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    tWeapon.position = tPosition;
                                    tWeapon.relativePosition = new Vector3(0, 450, 0) * Weapons[i].size;
                                    tWeapon.weaponDirection = new Vector3(1, 0, 0);
                                    tWeapon.owner = owner;
                                    tWeapon.size = Weapons[i].size;
                                    Weapons[i].Weapons.Add(tWeapon);
                                }
                                // The shield generator gets no offset and no child, and takes the
                                // node's firing cone like the other turret modules.
                                if (upgradeWith == 5 && activeUpgradeNode.nodeType == 1)
                                {
                                    Weapons[i] = new ShieldGenerator1();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = tRelativePosition;
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].ownerObject = this;
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;
                                }
                                // No firingCone is assigned in this branch, so the cannon keeps
                                // whatever value it holds after Initialize.
                                if (upgradeWith == 6 && activeUpgradeNode.nodeType == 1)
                                {
                                    Weapons[i] = new CruiserArtilleryCannon();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    // The cannon is moved by (-1066.3, -470.6, 0) times its own
                                    // size. For example, a size of 0.5 gives a shift of about
                                    // (-533.15, -235.3, 0) from the old slot.
                                    Weapons[i].relativePosition = tRelativePosition + new Vector3(-1066.3f, -470.6f, 0) * Weapons[i].size;
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;
                                }

                                // nodeType 2 slots on this hull take the booster, the repair
                                // hangar or the radar base.
                                if (upgradeWith == 7 && activeUpgradeNode.nodeType == 2)
                                {
                                    Weapons[i] = new Cruiser1Booster();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = tRelativePosition;
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;
                                }
                                // Like the hangar, the repair hangar uses the fixed cone of 370
                                // rather than the node's value.
                                if (upgradeWith == 8 && activeUpgradeNode.nodeType == 2)
                                {
                                    Weapons[i] = new Cruiser1RepairHangar();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = tRelativePosition;
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].firingCone = 370;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;
                                }

                                if (upgradeWith == 9 && activeUpgradeNode.nodeType == 2)
                                {
                                    Weapons[i] = new Cruiser1RadarBase();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = tRelativePosition;
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;

                                    // The radar dish is added as a child of the radar base with a
                                    // zero offset, so it is drawn at the base's own location.
                                    Weapon tWeapon = new Cruiser1RadarDish();
                                    tWeapon.currentSystem = currentSystem;
                                    tWeapon.Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    tWeapon.position = tPosition;
                                    tWeapon.relativePosition = new Vector3(0, 0, 0) * Weapons[i].size;
                                    tWeapon.weaponDirection = new Vector3(1, 0, 0);
                                    tWeapon.owner = owner;
                                    tWeapon.size = Weapons[i].size;
                                    Weapons[i].Weapons.Add(tWeapon);
                                }

                                // This block runs after the build branches of the same hull. If a
                                // module was just built in the same call, it is immediately
                                // replaced by an EmptyWeapon, and both flags end up true.
                                if (game.shipUpgradeType >= 4)
                                {
                                    Vector3 tRelPos = Weapons[i].relativePosition;
                                    Vector3 tWpDir = Weapons[i].weaponDirection;
                                    float tWpRange = Weapons[i].firingCone;
                                    // An EmptyWeapon stands in the slot. It has its own range,
                                    // which still feeds the range maximum below.
                                    Weapons[i] = new EmptyWeapon();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    // The cleared slot goes back to the node's offsetPosition
                                    // rather than the saved tRelativePosition. Any offset that a
                                    // module added to the slot position does not carry over.
                                    Weapons[i].relativePosition = activeUpgradeNode.offsetPosition;
                                    // Every build branch copies tWeaponDirection onto the new
                                    // module, so reading the direction back here gives the slot's
                                    // direction whether or not a module was just built.
                                    Weapons[i].weaponDirection = tWpDir;
                                    Weapons[i].owner = tOwner;
                                    // The cleared slot takes the node's cone even where the module
                                    // it replaced used a fixed cone such as 370.
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    // Only this flag is set here. The refund and the release of
                                    // the node happen after all the hull branches, in the
                                    // activateOnce2 block.
                                    activateOnce2 = true;
                                }


                            }


                            // The same upgradeWith and nodeType pairings as the first hull (1 to 3
                            // on type 0, 4 to 6 on type 1, 7 to 9 on type 2), filled with a
                            // different set of modules.
                            if (typeOfObject == "uCruiser1")
                            {
                                // The ShotgunLaser2 is lifted 425 size-scaled units along Y and
                                // has no child weapon.
                                if (upgradeWith == 1 && activeUpgradeNode.nodeType == 0)
                                {
                                    Weapons[i] = new ShotgunLaser2();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = tRelativePosition + new Vector3(0, 425, 0) * Weapons[i].size;
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;
                                }
                                if (upgradeWith == 2 && activeUpgradeNode.nodeType == 0)
                                {
                                    Weapons[i] = new PlasmaCannon3U();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = tRelativePosition + new Vector3(0, 500, 0) * Weapons[i].size;
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;

                                    Weapon tWeapon = new PlasmaCannon3UGun();
                                    tWeapon.currentSystem = currentSystem;
                                    tWeapon.Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    tWeapon.position = tPosition;
                                    tWeapon.relativePosition = new Vector3(0, 0, 0) * Weapons[i].size;
                                    tWeapon.weaponDirection = new Vector3(1, 0, 0);
                                    tWeapon.owner = owner;
                                    tWeapon.size = Weapons[i].size;
                                    Weapons[i].Weapons.Add(tWeapon);
                                }
                                // This launcher is lifted 500 size-scaled units and uses the fixed
                                // cone of 370.
                                if (upgradeWith == 3 && activeUpgradeNode.nodeType == 0)
                                {
                                    Weapons[i] = new RocketLauncher2();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = tRelativePosition + new Vector3(0, 500, 0) * Weapons[i].size;
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].firingCone = 370;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;
                                }

                                // No firingCone is set for this launcher, so it keeps the cone it
                                // has after Initialize.
                                if (upgradeWith == 4 && activeUpgradeNode.nodeType == 1)
                                {
                                    Weapons[i] = new RocketLauncher3();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = tRelativePosition + new Vector3(0, 500, 0) * Weapons[i].size;
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;
                                }
                                if (upgradeWith == 5 && activeUpgradeNode.nodeType == 1)
                                {
                                    Weapons[i] = new ShieldGenerator1();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = tRelativePosition;
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].ownerObject = this;
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;
                                }
                                // The artillery launcher is lifted 300 size-scaled units and, like
                                // the other artillery modules, keeps its cone from Initialize.
                                if (upgradeWith == 6 && activeUpgradeNode.nodeType == 1)
                                {
                                    Weapons[i] = new ArtilleryRocketLauncher2();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = tRelativePosition + new Vector3(0, 300, 0) * Weapons[i].size;
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;
                                }

                                // The booster and repair hangar on this hull keep the slot
                                // position without any offset.
                                if (upgradeWith == 7 && activeUpgradeNode.nodeType == 2)
                                {
                                    Weapons[i] = new CruiserUBooster();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = tRelativePosition;
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;
                                }
                                if (upgradeWith == 8 && activeUpgradeNode.nodeType == 2)
                                {
                                    Weapons[i] = new CruiserURepairHangar();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = tRelativePosition;
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].firingCone = 370;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;
                                }

                                // The radar base stays at the slot position, while its dish child
                                // is placed 150 units along X from it.
                                if (upgradeWith == 9 && activeUpgradeNode.nodeType == 2)
                                {
                                    Weapons[i] = new CruiserURadarBase();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = tRelativePosition;
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;

                                    Weapon tWeapon = new CruiserURadarDish();
                                    tWeapon.currentSystem = currentSystem;
                                    // Initialize and the dish's world position scale the 150-unit
                                    // X shift by the hull's own size, while its relative offset
                                    // below is scaled by the base's size.
                                    tWeapon.Initialize(game, game.Content, game.GraphicsDevice, tPosition + new Vector3(150 * size, 0, 0), Vector3.Zero, id);
                                    tWeapon.position = tPosition + new Vector3(150 * size, 0, 0);
                                    // For example, a base size of 0.4 gives the dish a relative
                                    // offset of (60, 0, 0) from its base.
                                    tWeapon.relativePosition = new Vector3(150, 0, 0) * Weapons[i].size;
                                    tWeapon.weaponDirection = new Vector3(1, 0, 0);
                                    tWeapon.owner = owner;
                                    tWeapon.size = Weapons[i].size;
                                    Weapons[i].Weapons.Add(tWeapon);
                                }

                                // Clearing on this hull works the same way as on the first: the
                                // slot becomes an EmptyWeapon at the node's offsetPosition with
                                // the node's cone.
                                if (game.shipUpgradeType >= 4)
                                {
                                    Vector3 tRelPos = Weapons[i].relativePosition;
                                    Vector3 tWpDir = Weapons[i].weaponDirection;
                                    float tWpRange = Weapons[i].firingCone;
                                    Weapons[i] = new EmptyWeapon();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = activeUpgradeNode.offsetPosition;
                                    Weapons[i].weaponDirection = tWpDir;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    activateOnce2 = true;
                                }


                            }


                            // On this hull only upgradeWith 1 and 2 build anything. Any nodeType
                            // below 4 accepts either of them, so the slot type does not restrict
                            // the choice.
                            if (typeOfObject == "uArtilleryCruiser")
                            {
                                // In this branch the base is shifted 50 units up. Its world
                                // position and relative position scale the shift by the base's
                                // size, while Initialize scales it by the hull's size.
                                if (upgradeWith == 1 && activeUpgradeNode.nodeType <4) //radar
                                {
                                    Weapons[i] = new CruiserU2RadarBase();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition + new Vector3(0,50 * size,0), Vector3.Zero, id);
                                    Weapons[i].position = tPosition + new Vector3(0, 50 * Weapons[i].size, 0);
                                    Weapons[i].relativePosition = tRelativePosition + new Vector3(0, 50 * Weapons[i].size, 0);
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;

                                    Weapon tWeapon = new CruiserURadarDish();
                                    tWeapon.currentSystem = currentSystem;
                                    // The dish sits (50, -200) from the base, scaled by the base's
                                    // size. For example, a size of 0.5 places it at (25, -100)
                                    // relative to the base.
                                    tWeapon.Initialize(game, game.Content, game.GraphicsDevice, tPosition + new Vector3(50 * Weapons[i].size, -200 * Weapons[i].size, 0), Vector3.Zero, id);
                                    tWeapon.position = tPosition + new Vector3(50 * Weapons[i].size, -200 * Weapons[i].size, 0);
                                    tWeapon.relativePosition = new Vector3(50, -200, 0) * Weapons[i].size;
                                    tWeapon.weaponDirection = new Vector3(1, 0, 0);
                                    tWeapon.owner = owner;
                                    tWeapon.size = Weapons[i].size;
                                    Weapons[i].Weapons.Add(tWeapon);
                                }
                                // The ShotgunLaser3 is lifted 150 units, scaled by the hull's size
                                // rather than the module's, on Initialize, position and
                                // relativePosition alike.
                                if (upgradeWith == 2 && activeUpgradeNode.nodeType < 4) //antiAir
                                {
                                    Weapons[i] = new ShotgunLaser3();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition + new Vector3(0, 150 * size,0), Vector3.Zero, id);
                                    Weapons[i].position = tPosition + new Vector3(0, 150 * size, 0);
                                    Weapons[i].relativePosition = tRelativePosition + new Vector3(0, 150 * size, 0);
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;
                                }
                                // Clearing on this hull also resets the slot to the node's
                                // offsetPosition and nodeFiringCone.
                                if (game.shipUpgradeType >= 4)
                                {
                                    Vector3 tRelPos = Weapons[i].relativePosition;
                                    Vector3 tWpDir = Weapons[i].weaponDirection;
                                    float tWpRange = Weapons[i].firingCone;
                                    Weapons[i] = new EmptyWeapon();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = activeUpgradeNode.offsetPosition;
                                    Weapons[i].weaponDirection = tWpDir;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    activateOnce2 = true;
                                }
                            }



                            // Like the artillery hull, this hull builds only for upgradeWith 1 or
                            // 2, on any nodeType below 4.
                            if (typeOfObject == "uAssaultCruiser")
                            {
                                // The booster is lifted 50 units, scaled the same mixed way as the
                                // radar base on the artillery hull.
                                if (upgradeWith == 1 && activeUpgradeNode.nodeType < 4) 
                                {
                                    Weapons[i] = new CruiserU2Booster();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition + new Vector3(0, 50 * size, 0), Vector3.Zero, id);
                                    Weapons[i].position = tPosition + new Vector3(0, 50 * Weapons[i].size, 0);
                                    Weapons[i].relativePosition = tRelativePosition + new Vector3(0, 50 * Weapons[i].size, 0);
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;
                                }
                                // This hull uses the same PlasmaCannon3U and gun pair as
                                // uCruiser1, but lifts the base 450 size-scaled units instead of
                                // 500.
                                if (upgradeWith == 2 && activeUpgradeNode.nodeType < 4) 
                                {
                                    Weapons[i] = new PlasmaCannon3U();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = tRelativePosition + new Vector3(0, 450, 0) * Weapons[i].size;
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;

                                    Weapon tWeapon = new PlasmaCannon3UGun();
                                    tWeapon.currentSystem = currentSystem;
                                    tWeapon.Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    tWeapon.position = tPosition;
                                    tWeapon.relativePosition = new Vector3(0, 0, 0) * Weapons[i].size;
                                    tWeapon.weaponDirection = new Vector3(1, 0, 0);
                                    tWeapon.owner = owner;
                                    tWeapon.size = Weapons[i].size;
                                    Weapons[i].Weapons.Add(tWeapon);
                                }
                                // The slot-clearing step follows the same pattern as on the other
                                // hulls.
                                if (game.shipUpgradeType >= 4)
                                {
                                    Vector3 tRelPos = Weapons[i].relativePosition;
                                    Vector3 tWpDir = Weapons[i].weaponDirection;
                                    float tWpRange = Weapons[i].firingCone;
                                    Weapons[i] = new EmptyWeapon();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = activeUpgradeNode.offsetPosition;
                                    Weapons[i].weaponDirection = tWpDir;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    activateOnce2 = true;
                                }
                            }


                            // The platform uses nodeType 0 for both of its modules, so a slot of
                            // any other type cannot be upgraded on it.
                            if (typeOfObject == "defensePlatform1")
                            {
                                // The ShotgunLaser4 is lifted 425 size-scaled units along Y, like
                                // the laser on uCruiser1.
                                if (upgradeWith == 1 && activeUpgradeNode.nodeType == 0)
                                {
                                    Weapons[i] = new ShotgunLaser4();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = tRelativePosition + new Vector3(0, 425, 0) * Weapons[i].size;
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;
                                }
                                if (upgradeWith == 2 && activeUpgradeNode.nodeType == 0)
                                {
                                    // The PlasmaCannon1U base is lifted 500 size-scaled units, and
                                    // its gun is added as a child with a zero offset.
                                    Weapons[i] = new PlasmaCannon1U();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = tRelativePosition + new Vector3(0, 500, 0) * Weapons[i].size;
                                    Weapons[i].weaponDirection = tWeaponDirection;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    activateOnce = true;

                                    Weapon tWeapon = new PlasmaCannon1UGun();
                                    tWeapon.currentSystem = currentSystem;
                                    tWeapon.Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    tWeapon.position = tPosition;
                                    tWeapon.relativePosition = new Vector3(0, 0, 0) * Weapons[i].size;
                                    tWeapon.weaponDirection = new Vector3(1, 0, 0);
                                    tWeapon.owner = owner;
                                    tWeapon.size = Weapons[i].size;
                                    Weapons[i].Weapons.Add(tWeapon);
                                }
                                // The platform clears its slots the same way as the ships do.
                                if (game.shipUpgradeType >= 4)
                                {
                                    Vector3 tRelPos = Weapons[i].relativePosition;
                                    Vector3 tWpDir = Weapons[i].weaponDirection;
                                    float tWpRange = Weapons[i].firingCone;
                                    Weapons[i] = new EmptyWeapon();
                                    Weapons[i].currentSystem = currentSystem;
                                    Weapons[i].Initialize(game, game.Content, game.GraphicsDevice, tPosition, Vector3.Zero, id);
                                    Weapons[i].position = tPosition;
                                    Weapons[i].relativePosition = activeUpgradeNode.offsetPosition;
                                    Weapons[i].weaponDirection = tWpDir;
                                    Weapons[i].owner = tOwner;
                                    Weapons[i].firingCone = activeUpgradeNode.nodeFiringCone;
                                    Weapons[i].ownerObject = this;
                                    activateOnce2 = true;
                                }
                            }


                            // This runs once per matched slot, after whichever hull branch built
                            // the module. When both flags are set, the entry queued here is
                            // removed again by the activateOnce2 block that follows.
                            if (activateOnce)
                            {
                                // Records on the node which upgradeWith option was built into it.
                                activeUpgradeNode.upgradeType = upgradeWith;
                                // The upgrade is tracked as a normal build-queue entry with
                                // objectType "weaponUpgrade" and a new Unit attached. This method
                                // itself deducts no credits; it only records the cost on the
                                // entry.
                                UnitQueueObject tQueueObjectupgrade = new UnitQueueObject();
                                tQueueObjectupgrade.gameObject = new Unit();
                                tQueueObjectupgrade.objectType = "weaponUpgrade";
                                // The build takes 10 units of time, or 0 when
                                // buildsUpgradesInstantly is set.
                                tQueueObjectupgrade.buildTime = 10.0f;
                                if (buildsUpgradesInstantly)
                                {
                                    tQueueObjectupgrade.buildTime = 0.0f;
                                }
                                // Each upgrade costs a flat 1000 credits and no ore, whichever
                                // module was chosen. The remaining amounts start equal to the full
                                // cost.
                                tQueueObjectupgrade.initialCostCredits = 1000;
                                tQueueObjectupgrade.remainingCostCredits = tQueueObjectupgrade.initialCostCredits;
                                // The Int fields hold whole-number copies of the remaining costs.
                                // Convert.ToInt32 rounds a fractional value to the nearest
                                // integer.
                                tQueueObjectupgrade.remainingCostCreditsInt = Convert.ToInt32(tQueueObjectupgrade.initialCostCredits);
                                tQueueObjectupgrade.initialCostOre = 0;
                                tQueueObjectupgrade.remainingCostOre = tQueueObjectupgrade.initialCostOre;
                                tQueueObjectupgrade.remainingCostOreInt = Convert.ToInt32(tQueueObjectupgrade.initialCostOre);
                                // The entry goes on the production node that owns this upgrade
                                // node, appended after anything already queued there.
                                activeUpgradeNode.productionNode.buildingQueue.Add(tQueueObjectupgrade);
                                // Pointing targetObject at the new list entry keeps the match on
                                // the earlier slot-matching test working on the next call, even
                                // when the module moved the slot's relative position.
                                activeUpgradeNode.targetObject = Weapons[i];
                                // Setting occupied blocks further build calls on this node until a
                                // clearing call frees it.
                                activeUpgradeNode.occupied = true;
                            }
                            // Refund path for a cleared slot. The node again points at the list
                            // entry, now the EmptyWeapon, and is marked free.
                            if (activateOnce2)
                            {
                                activeUpgradeNode.targetObject = Weapons[i];
                                // The earlier occupied state is captured before being reset,
                                // because the flat refund below depends on it.
                                bool tWasOccupied = activeUpgradeNode.occupied;
                                activeUpgradeNode.occupied = false;
                                // The refund goes to each player whose factionName equals this
                                // object's owner.
                                for (int p = 0; p < game.level1.players.Count; p++)
                                {
                                    if (game.level1.players[p].factionName == owner)
                                    {
                                        // If the production queue holds entries, the first entry's
                                        // paid share is returned and the whole queue is emptied.
                                        // For example, an initial cost of 1000 with 400 still
                                        // remaining returns 600 credits.
                                        if (activeUpgradeNode.productionNode.buildingQueue.Count > 0)
                                        {
                                            game.level1.players[p].credits += activeUpgradeNode.productionNode.buildingQueue[0].initialCostCredits - activeUpgradeNode.productionNode.buildingQueue[0].remainingCostCredits;
                                            activeUpgradeNode.productionNode.buildingQueue.Clear();
                                        }
                                        else if (tWasOccupied)
                                        {
                                            // With an empty queue but a node that had been
                                            // occupied, a fixed 500 credits is returned. A node
                                            // that was already free and has an empty queue returns
                                            // nothing.
                                            game.level1.players[p].credits += 500;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Every entry contributes its range here, whether or not it was just replaced.
                    // Child weapons held inside an entry's own Weapons list are not counted.
                    if (Weapons[i].range > tWeaponRange)
                    {
                        tWeaponRange = Weapons[i].range;
                    }


                }

                // A flagship keeps its maxRange and maxScanRange as they are; only other object
                // types have them derived from their weapons.
                if (typeOfObject != "flagship")
                {
                    // The offset is subtracted from the longest weapon range. If that leaves zero
                    // or less, both ranges are set to 0 instead of going negative.
                    if (tWeaponRange - unitRangeOffset > 0)
                    {
                        // For example, a best range of 2000 with unitRangeOffset 200 gives
                        // maxScanRange 1800, and maxRange 1800 before scaling.
                        maxRange = tWeaponRange - unitRangeOffset;
                        maxScanRange = tWeaponRange - unitRangeOffset;
                        // Only maxRange is cut to 95%, so in the example above maxRange becomes
                        // 1710 while maxScanRange stays 1800.
                        maxRange *= 0.95f;
                    }
                    else
                    {
                        // Reached when the offset is at least the longest range, including an
                        // empty Weapons list with a non-negative offset.
                        maxRange = 0.0f;
                        maxScanRange = 0.0f;
                    }
                }
            }
        }

        
    }
}
