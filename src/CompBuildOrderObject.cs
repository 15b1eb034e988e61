/*
 * A serializable record of one build-order entry. It holds what to build, where and at what
 * rotation, the conditions it waits on, and flags for completion, priority, continuing, building
 * at each base, and a per-update build count.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;


namespace EmpyreanFrontier
{
    [Serializable]
    public class CompBuildOrderObject
    {
        public string objectToBuild;
        public Vector3 buildPosition = new Vector3(0, 0, 0);
        public float buildingRotation;
        public bool isContinuing = true;
        public List<CompBuildOrderObjectCondition> conditions = new List<CompBuildOrderObjectCondition>();
        public bool completed;
        public int priority;
        public bool buildAtEachBase;
        public int numBuiltThisUpdate;
    }
}
