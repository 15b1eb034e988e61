/*
 * Serializable campaign map state for saving: lists of nodes and lines, a node count, and integers
 * recording visited nodes.
 */
using System;
using System.Collections.Generic;

namespace EmpyreanFrontier
{
    // Campaign map data for save file

    [Serializable]
    public class CampaignSaveMapData
    {
        public int totalNodes;
        /// <summary>
        /// Starts at 15 unless something assigns another value.
        /// </summary>
        public int idealTurns = 15;
        public List<CampaignSaveNodeData> mapNodes = new List<CampaignSaveNodeData>();
        public List<CampaignLineData> mapLines = new List<CampaignLineData>();
        public List<int> visitedNodes = new List<int>();
    }
}
