/*
 * Holds one building placed in a subsystem, with its type, offset, rotation, health and a list of
 * module offsets. It is marked Serializable for .NET serialization, and CopyObject produces a copy
 * with its own offset list.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    [Serializable]
    public class SubSystemBuilding
    {
        public bool isUnit = false;
        public string type;
        public Vector3 offset;
        public float rotation;
        public bool isFullHealth = true;
        public float health = 0;
        public List<Vector3> fModuleOffsets = new List<Vector3>();
        public SubSystemBuilding CopyObject()
        {
            SubSystemBuilding newOne = new SubSystemBuilding();
            newOne.type = this.type;
            newOne.offset = this.offset;
            newOne.rotation = this.rotation;
            newOne.isFullHealth = this.isFullHealth;
            newOne.health = this.health;
            // A fresh list is built so the copy and the original never share fModuleOffsets; each
            // Vector3 is a struct and is copied by value.
            newOne.fModuleOffsets = new List<Vector3>();
            for (int i = 0; i < this.fModuleOffsets.Count; i++)
            {
                Vector3 v = new Vector3(this.fModuleOffsets[i].X, this.fModuleOffsets[i].Y, this.fModuleOffsets[i].Z);
                newOne.fModuleOffsets.Add(v);
            }

            return newOne;
        }
    }
}
