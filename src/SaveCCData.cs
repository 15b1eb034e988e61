/*
 * Serializable record that holds an id, lists of building-node and building-module save data, and
 * a building-being-built id that defaults to -1.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    [Serializable]
    public class SaveCCData
    {
        public int id;
        public List<SaveBuildingNodeData> activeNodes = new List<SaveBuildingNodeData>();
        public List<SaveBuildingModule> buildingModules = new List<SaveBuildingModule>();
        public int buildingBeingBuiltID = -1;
    }
}
