/*
 * Keeps two views of the AI's own solar system: a list of its moons and a list of scrap clusters.
 * Update runs on a timer and rebuilds the moon list about every ten seconds of game time.
 * SetupResourceMarkers runs separately. It gathers every grid container that holds scrap and
 * totals each container's amount. It sorts the containers by that amount, merges the ones that
 * touch into clusters, and sets each cluster's centre. Both paths read the game and the solar
 * system through compAI, so compAI must be set before either is called.
 */
namespace EmpyreanFrontier
{
    using Microsoft.Xna.Framework;
    using System;
    using System.Collections.Generic;

    public class CompMapData
    {
        public List<ResourceLocationData> topScrapLocations = new List<ResourceLocationData>();
        public List<Moon> moonList = new List<Moon>();
        /// <summary>
        /// Starting the counter at its maximum makes the first Update enter the timer branch at
        /// once. Because justCreated is still true then, that first pass only clears the flag, so
        /// moons are first gathered about ten seconds later.
        /// </summary>
        public float resourcesUpdateCounterT = 10f;
        public float resourcesUpdateCounterTMax = 10f;
        public CompAI compAI;
        public bool justCreated = true;
        public bool setInitialResourceMarkers;

        public void Update()
        {
            if (this.resourcesUpdateCounterT >= this.resourcesUpdateCounterTMax)
            {
                if (this.justCreated)
                {
                    this.justCreated = false;
                }
                else
                {
                    this.SetupMoonList();
                }
                this.resourcesUpdateCounterT = 0f;
            }
            // Elapsed milliseconds become seconds. The add comes after the reset, so the next
            // period already includes this frame's time.
            this.resourcesUpdateCounterT += (float)(this.compAI.game.time.ElapsedGameTime.TotalMilliseconds / 1000.0);
        }

        public void SetupMoonList()
        {
            this.moonList.Clear();
            int index = this.compAI.game.FindSolarSystemWithIndex(this.compAI.systemID);
            for (int i = 0; i < this.compAI.game.level1.solarSystems[index].celestialBodies.Count; i++)
            {
                if (this.compAI.game.level1.solarSystems[index].celestialBodies[i].typeOfObject == "moon")
                {
                    // The cast relies on every body tagged "moon" actually being a Moon; any other
                    // type with that tag would throw InvalidCastException.
                    Moon item = (Moon)this.compAI.game.level1.solarSystems[index].celestialBodies[i];
                    this.moonList.Add(item);
                }
            }
        }

        // resource markers
        public void SetupResourceMarkers()
        {
            // A new list replaces the old one instead of clearing it, so code that kept the old
            // list keeps the old data.
            topScrapLocations = new List<ResourceLocationData>();
            int index = compAI.game.FindSolarSystemWithIndex(compAI.systemID);
            for (int i = 0; i < compAI.game.level1.solarSystems[index].objectGrid.objectContainers.Count; i++)
            {
                // Each location starts with exactly one container, and only containers whose
                // scrapCount is above zero are kept.
                ResourceLocationData item = new ResourceLocationData();
                if (compAI.game.level1.solarSystems[index].objectGrid.objectContainers[i].scrapCount > 0f)
                {
                    item.objectGridContainers = new List<ObjectGridContainer>();
                    item.objectGridContainers.Add(compAI.game.level1.solarSystems[index].objectGrid.objectContainers[i]);
                    topScrapLocations.Add(item);
                }
            }
            for (int j = 0; j < topScrapLocations.Count; j++)
            {
                // count
                topScrapLocations[j].count = 0f;
                topScrapLocations[j].value = 0f; ;
                for (int k = 0; k < topScrapLocations[j].objectGridContainers.Count; k++)
                {
                    // count
                    topScrapLocations[j].count += topScrapLocations[j].objectGridContainers[k].scrapCount;
                    // value
                    for (int l = 0; l < topScrapLocations[j].objectGridContainers[k].asteroidList.Count; l++)
                    {
                        if (topScrapLocations[j].objectGridContainers[k].asteroidList[l].typeOfObject == "scrap")
                        {
                            topScrapLocations[j].value += topScrapLocations[j].objectGridContainers[k].asteroidList[l].size;
                        }
                    }
                }
            }
            // ascending sort
            List<ResourceLocationData> sortedScrapLocations = new List<ResourceLocationData>();
            // Selection sort by count. Each pass moves the smallest remaining entry into the new
            // list. Because the test is <=, a tie picks the last of the equal entries. Example:
            // counts [5, 2, 2] are taken as index 2, then index 1, then 5, giving [2, 2, 5].
            while (topScrapLocations.Count > 0)
            {
                int k = 0;
                float scrapMax = -1;
                float scrapTest = -1;
                for (int i = 0; i < topScrapLocations.Count; i++)
                {
                    // -1 marks that no entry has been seen yet. Counts here are always above zero,
                    // so a real count never matches it.
                    if (scrapMax == -1)
                    {
                        scrapMax = topScrapLocations[i].count;
                        k = i;
                    }
                    scrapTest = topScrapLocations[i].count;
                    if (scrapTest <= scrapMax)
                    {
                        scrapMax = scrapTest;
                        k = i;
                    }
                }
                sortedScrapLocations.Add(topScrapLocations[k]);
                topScrapLocations.RemoveAt(k);
            }
            for (int j = 0; j < sortedScrapLocations.Count; j++)
            {
                // The sort emptied topScrapLocations, so the ordered entries are copied back into
                // it.
                topScrapLocations.Add(sortedScrapLocations[j]);
            }
            // merge neighbouring locations
            for (int i = 0; i < topScrapLocations.Count - 1; i++)
            {
                for (int j = i + 1; j < topScrapLocations.Count; j++)
                {
                    bool removeList = false;
                    for (int k = 0; k < topScrapLocations[i].objectGridContainers.Count; k++)
                    {
                        for (int l = 0; l < topScrapLocations[j].objectGridContainers.Count; l++)
                        {
                            // Only the X and Z grid indices are compared. Two containers touch
                            // when both indices differ by at most one, which includes diagonal
                            // neighbours.
                            int ok1 = topScrapLocations[i].objectGridContainers[k].X;
                            int ok2 = topScrapLocations[i].objectGridContainers[k].Z;
                            int ok11 = topScrapLocations[j].objectGridContainers[l].X;
                            int ok22 = topScrapLocations[j].objectGridContainers[l].Z;
                            if ((Math.Abs((int)(ok1 - ok11)) <= 1) && (Math.Abs((int)(ok2 - ok22)) <= 1))
                            {
                                removeList = true;
                            }
                        }
                    }
                    if (removeList)
                    {
                        for (int k = 0; k < topScrapLocations[j].objectGridContainers.Count; k++)
                        {
                            topScrapLocations[i].objectGridContainers.Add(topScrapLocations[j].objectGridContainers[k]);
                        }
                        topScrapLocations[i].count += topScrapLocations[j].count;
                        topScrapLocations[i].value += topScrapLocations[j].value;
                        topScrapLocations.RemoveAt(j);
                        // Setting both to 0 restarts the scan at the pair (0, 1) after the loop
                        // increments j. Grown clusters are checked again, so chains join up: cells
                        // at (0,0), (1,1) and (2,2) end up in one cluster. The ascending count
                        // order is not restored after merging.
                        i = 0;
                        j = 0;
                    }
                }
            }
            // set up center size
            for (int i = 0; i < topScrapLocations.Count; i++)
            {
                // The centre is the average of the container positions. For example, (0,0,0) and
                // (10,0,20) give (5,0,10).
                topScrapLocations[i].centerPos = new Vector3(0f, 0f, 0f);
                for (int j = 0; j < topScrapLocations[i].objectGridContainers.Count; j++)
                {
                    topScrapLocations[i].centerPos += topScrapLocations[i].objectGridContainers[j].position;
                }
                if (topScrapLocations[i].objectGridContainers.Count > 0)
                {
                    topScrapLocations[i].centerPos /= (float)topScrapLocations[i].objectGridContainers.Count;
                }
            }
        }
    }
}
