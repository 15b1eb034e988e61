/*
 * Hands out fresh integer ids for game objects, markers, trigger interfaces, projectiles, solar
 * systems and campaign units, finds the list position that holds a given id, and builds display
 * info for named buff types. Object ids come from the last entry of BurnedIDs plus one and are
 * appended to both BurnedIDs and IDMap. IDMap is indexed by object id and holds a position in
 * ActiveObjects. QuickFindObjectWithIndex trusts a map entry only after the object at that
 * position carries the same id. FindObjectWithIndex falls back to a full scan and writes the found
 * position back into IDMap, while every other kind is found by a plain linear scan.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;
using Steamworks;

namespace EmpyreanFrontier
{
    public partial class Game1 : Microsoft.Xna.Framework.Game
    {
        /// <summary>
        /// Only the last entry of BurnedIDs is read, so that entry must stay the largest id handed
        /// out: with BurnedIDs [1, 2, 5] this returns 6 and BurnedIDs becomes [1, 2, 5, 6]; with an
        /// empty list it returns 1.
        /// </summary>
        public int FindNextNewIndex()
        {
            int tempInt = 0;
            if (this.BurnedIDs.Count > 0)
            {
                tempInt = this.BurnedIDs[(this.BurnedIDs.Count - 1)];
            }
            tempInt++;
            this.BurnedIDs.Add(tempInt);
            // The new id itself is appended to IDMap as the entry's value, not a position; lookups
            // verify the slot before trusting it.
            this.IDMap.Add(tempInt);
            return tempInt;
        }

        /// <summary>
        /// Rebuilds IDMap from ActiveObjects so each object's id slot points at its current
        /// position, which is needed after the list is reordered or shrunk.
        /// </summary>
        public void UpdateIDMap()
        {
            for (int i = 0; i < this.ActiveObjects.Count; i++)
            {
                if (this.IDMap.Count <= this.ActiveObjects[i].id)
                {
                    // Pads the map by appending the position i until Count equals the id: with
                    // Count 3 and an object at i = 4 with id 5, two entries of 4 are added,
                    // leaving Count at 5.
                    while (this.IDMap.Count < this.ActiveObjects[i].id)
                    {
                        this.IDMap.Add(i);
                    }
                }
                else
                {
                    this.IDMap[this.ActiveObjects[i].id] = i;
                }
            }
        }

        /// <summary>
        /// Returns -2 when asked for id -1, -1 for any miss or stale entry, and otherwise the
        /// object's position in ActiveObjects.
        /// </summary>
        public int QuickFindObjectWithIndex(int indexToFind)
        {
            if (indexToFind == -1)
            {
                return -2;
            }
            if (this.IDMap.Count > indexToFind)
            {
                // A value of -1 in the map marks an id that currently has no object.
                if (this.IDMap[indexToFind] == -1)
                {
                    return -1;
                }
                else
                {
                    // The range check, null check and id comparison guard against entries left
                    // stale when ActiveObjects changed without UpdateIDMap running, so a stale
                    // slot gives -1 rather than the wrong object.
                    if (this.ActiveObjects.Count > this.IDMap[indexToFind])
                    {
                        if (this.ActiveObjects[this.IDMap[indexToFind]] != null)
                        {
                            if (this.ActiveObjects[this.IDMap[indexToFind]].id == indexToFind)
                            {
                                return this.IDMap[indexToFind];
                            }
                            return -1;
                        }
                        else
                        {
                            return -1;
                        }
                    }
                    else
                    {
                        return -1;
                    }
                }
            }
            else
            {
                return -1;
            }
        }

        public int FindObjectWithIndex(int indexToFind)
        {
            //--can return two things: a positive number corresponding to the index in the active objects list, or -2 if index to find is -1
            //--the -2 signals that if nothing is found, the method should return -1 instead of -2.

            int quickFind = this.QuickFindObjectWithIndex(indexToFind);
            // A -2 from the quick lookup means id -1 was requested; it is reported as -1 without
            // scanning.
            if (quickFind == -2)
            {
                return -1;
            }
            if (quickFind != -1)
            {
                return quickFind;
            }

            // Slow path: scans every non-null object for the id.
            for (int i = 0; i < this.ActiveObjects.Count; i++)
            {
                if (this.ActiveObjects[i] != null)
                {
                    if (this.ActiveObjects[i].id == indexToFind)
                    {
                        // Caches the found position in IDMap; when the map is too short the
                        // position is appended at the end rather than written at the id's slot, so
                        // it lands at that slot only when Count equals the id.
                        if (this.IDMap.Count <= indexToFind)
                        {
                            this.IDMap.Add(i);
                        }
                        else
                        {
                            this.IDMap[indexToFind] = i;
                        }
                        return i;
                    }
                }
            }
            return -1;
        }
        /// <summary>
        /// Same scheme as FindNextNewIndex with its own MarkerBurnedIDs list, but markers are not
        /// entered in IDMap and are only found by linear scan.
        /// </summary>
        public int FindNextNewMarkerIndex()
        {
            int tempInt = 0;
            if (this.MarkerBurnedIDs.Count > 0)
            {
                tempInt = this.MarkerBurnedIDs[(this.MarkerBurnedIDs.Count - 1)];
            }
            tempInt++;
            this.MarkerBurnedIDs.Add(tempInt);
            return tempInt;
        }

        /// <summary>
        /// Linear scan of ActiveMarkers; returns the first position with a matching id, or -1.
        /// </summary>
        public int FindMarkerWithIndex(int indexToFind)
        {
            for (int i = 0; i < this.ActiveMarkers.Count; i++)
            {
                if (this.ActiveMarkers[i].id == indexToFind)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Uses InterfaceBurnedIDs the same way; the result is looked up again through
        /// FindInterfaceWithIndex.
        /// </summary>
        public int FindNextNewInterfaceIndex()
        {
            int tempInt = 0;
            if (this.InterfaceBurnedIDs.Count > 0)
            {
                tempInt = this.InterfaceBurnedIDs[(this.InterfaceBurnedIDs.Count - 1)];
            }
            tempInt++;
            this.InterfaceBurnedIDs.Add(tempInt);
            return tempInt;
        }

        public int FindInterfaceWithIndex(int indexToFind)
        {
            for (int i = 0; i < this.TriggerInterfaceObjects.Count; i++)
            {
                if (this.TriggerInterfaceObjects[i].id == indexToFind)
                {
                    return i;
                }
            }
            return -1;
        }
        /// <summary>
        /// Returns 0 without reading any list.
        /// </summary>
        public int FindNextNewSpriteEffectsIndex()
        {
            int tempInt = 0;
            return tempInt;
        }

        /// <summary>
        /// Linear scan of ActiveSpriteEffects; -1 when no effect has the id.
        /// </summary>
        public int FindSpriteEffectsWithIndex(int indexToFind)
        {
            for (int i = 0; i < this.ActiveSpriteEffects.Count; i++)
            {
                if (this.ActiveSpriteEffects[i].id == indexToFind)
                {
                    return i;
                }
            }
            return -1;
        }
        // finds the next new index for a projectile
        public int FindNextNewProjectileIndex()
        {
            // One past the largest id among live projectiles, so ids of removed projectiles can
            // come back: with ids 3 and 7 this gives 8, and after 7 is removed it gives 4; an
            // empty list gives 1.
            int tempInt = 0;
            for (int i = 0; i < this.ActiveProjectiles.Count; i++)
            {
                if (tempInt < this.ActiveProjectiles[i].id)
                {
                    tempInt = this.ActiveProjectiles[i].id;
                }
            }
            tempInt++;
            return tempInt;
        }
        // finds a projectile with the index you input
        public int FindProjectileWithIndex(int indexToFind)
        {
            for (int i = 0; i < this.ActiveProjectiles.Count; i++)
            {
                if (this.ActiveProjectiles[i].id == indexToFind)
                {
                    return i;
                }
            }
            return -1;
        }
        public int RandomSeed()
        {
            // pick random seed
            return (gameRand.Next(-10000, 10000));
        }

        /// <summary>
        /// Returns the position in level1.solarSystems, not the systemID, or -1.
        /// </summary>
        public int FindSolarSystemWithIndex(int indexToFind)
        {
            for (int i = 0; i < this.level1.solarSystems.Count; i++)
            {
                if (this.level1.solarSystems[i].systemID == indexToFind)
                {
                    return i;
                }
            }
            return -1;
        }

        public int FindNextNewSolarSystemIndex()
        {
            // Starting at 0 means negative systemIDs never raise the result, so the returned id is
            // always at least 1.
            int tempInt = 0;
            for (int i = 0; i < this.level1.solarSystems.Count; i++)
            {
                if (this.level1.solarSystems[i].systemID > tempInt)
                {
                    tempInt = this.level1.solarSystems[i].systemID;
                }
            }
            tempInt++;
            return tempInt;

        }

        /// <summary>
        /// Takes one past the largest id across both fleetUnits and fleetUnitsSell so a new unit
        /// cannot clash with one in either list: ids 0 and 2 in the fleet and 5 in the sell list
        /// give 6, and two empty lists give 0.
        /// </summary>
        public int NextNewCampaignUnitID()
        {
            int tempInt = 0;

            for (int i = 0; i < this.campaignData.campaignFleetData.fleetUnits.Count; i++)
            {
                // The <= comparison also bumps the result when an id equals the current candidate,
                // so id 0 alone yields 1.
                if (tempInt <= this.campaignData.campaignFleetData.fleetUnits[i].id)
                {
                    tempInt = this.campaignData.campaignFleetData.fleetUnits[i].id + 1;
                }
            }

            for (int i = 0; i < this.campaignData.campaignFleetData.fleetUnitsSell.Count; i++)
            {
                if (tempInt <= this.campaignData.campaignFleetData.fleetUnitsSell[i].id)
                {
                    tempInt = this.campaignData.campaignFleetData.fleetUnitsSell[i].id + 1;
                }
            }

            return tempInt;

        }

        /// <summary>
        /// Matches inType exactly and case-sensitively against a fixed set of buff names and fills
        /// in display name, profile image path, description and scroll text color.
        /// </summary>
        public UnitTypeInfo LookupBuffTypeInfo(string inType)
        {
            // foundType starts true and is cleared only in the final else branch, so callers can
            // test it to tell whether any name matched.
            UnitTypeInfo tempInfo = new UnitTypeInfo();
            tempInfo.foundType = true;
            tempInfo.type = inType;

            if (inType == "doubleProjectiles")
            {
                tempInfo.realName = "Double Projectiles";
                tempInfo.profileFileUp = "HexB\\hexPDoubleP";
                tempInfo.shortDescription = "2x projectiles or beam damage";
                // Weapon and shot buffs share one color, while the armor and damage entries use a
                // different one.
                tempInfo.scrollTextColor = new Color(228, 128, 255);
            }
            else if (inType == "homingMissile")
            {
                tempInfo.realName = "Homing Missile";
                tempInfo.profileFileUp = "HexB\\hexPWeapon1";
                tempInfo.shortDescription = "fires missile";
                tempInfo.scrollTextColor = new Color(228, 128, 255);
            }
            else if (inType == "XCannon")
            {
                tempInfo.realName = "X Cannon";
                tempInfo.profileFileUp = "HexB\\hexPWeapon1";
                tempInfo.shortDescription = "fires 4 laser bolts in different directions";
                tempInfo.scrollTextColor = new Color(228, 128, 255);
            }
            else if (inType == "fractureShot1")
            {
                tempInfo.realName = "Fracture Shot";
                tempInfo.profileFileUp = "HexB\\hexPSpecial1";
                tempInfo.shortDescription = "projectiles fracture into smaller shards";
                tempInfo.scrollTextColor = new Color(228, 128, 255);
            }
            else if (inType == "explosiveShot")
            {
                tempInfo.realName = "Explosive Shot";
                tempInfo.profileFileUp = "HexB\\hexPSpecial1";
                tempInfo.shortDescription = "projectiles explode on impact";
                tempInfo.scrollTextColor = new Color(228, 128, 255);
            }
            else if (inType == "phasedShot")
            {
                tempInfo.realName = "Phased Shot";
                tempInfo.profileFileUp = "HexB\\hexPSpecial1";
                tempInfo.shortDescription = "projectiles hit multiple targets";
                tempInfo.scrollTextColor = new Color(228, 128, 255);
            }
            else if (inType == "armorBuff")
            {
                tempInfo.realName = "Armor Buff";
                tempInfo.profileFileUp = "HexB\\hexGArmorUp";
                tempInfo.shortDescription = "lowers incoming damage";
                tempInfo.scrollTextColor = new Color(0, 160, 255);
            }
            else if (inType == "damageBuff")
            {
                tempInfo.realName = "Damage Buff";
                tempInfo.profileFileUp = "HexB\\hexGDamageUp";
                tempInfo.shortDescription = "boosts damage";
                tempInfo.scrollTextColor = new Color(0, 160, 255);
            }
            else if (inType == "damageDebuff")
            {
                tempInfo.realName = "Damage Defuff";
                tempInfo.profileFileUp = "HexB\\hexRDamageDown";
                tempInfo.shortDescription = "boosts damage";
                tempInfo.scrollTextColor = new Color(0, 160, 255);
            }
            else
            {
                // For an unknown name only type is set; the other fields keep whatever
                // UnitTypeInfo's constructor gives them.
                tempInfo.foundType = false;
            }

            return tempInfo;
        }
    }
}
