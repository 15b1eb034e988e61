/*
 * Divides a rectangular map area into a quadtree whose leaves each hold one grid container, then
 * answers spatial and fog-of-war queries against it and draws what it holds. SetupTree creates one
 * container per cell and passes each to insert, which splits nodes until no leaf holds more than
 * one. SetupFogData must run after that, so every node that exists gets one fog record per player.
 * Object ids live in the leaf containers and are kept current by AddID, RemoveID and Update, each
 * of which finds the leaf from an object's position. Fog queries stamp per-player timers on nodes,
 * UpdateVisibleCountdown runs those timers down, and the Find methods read the resulting flags,
 * while container lookups and drawing resolve leafContainerIndex against the solar system that is
 * currently visible.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Each instance is one node. The root has no parent, and children are created only in
    /// subdivide, which makes all four at once, so a node has either no children or all four.
    /// </summary>
    public class ObjectGridQuadTree
    {
        #region Fields
        public float scrapCount = 0;
        public float totalCount = 0;
        /// <summary>
        /// Frame count written to updateTimer whenever a fog query marks this node;
        /// UpdateVisibleCountdown lowers it by one per frame while the seconds timer is still
        /// running.
        /// </summary>
        public int fogUpdateMax = 100;
        /// <summary>
        /// Base lifetime in seconds of a fog mark. Each mark adds a random fraction from
        /// NextDouble, which is below one, so a mark lasts from 2 up to just under 3 seconds of
        /// scaled game time.
        /// </summary>
        public float fogUpdateMaxT = 2;
        /// <summary>
        /// Index of this leaf's entry in the object container list of the visible solar system's
        /// grid, or of its extra grid when extraIndex is set; -1 means no entry, and
        /// SetGridInvisible and Draw check both -1 and the list length before using it.
        /// </summary>
        public int leafContainerIndex = -1;
        /// <summary>
        /// ResetOwners sets this back to "neutral" across the whole subtree.
        /// </summary>
        public String owner = "neutral";
        /// <summary>
        /// Centre of the node in world space; Init sets it, and subdivide places the children at
        /// offsets from it.
        /// </summary>
        public Vector3 position = new Vector3(0, 0, 0);
        /// <summary>
        /// Scaled from the node extents: Init divides the half-extents by 50 and SetupTree divides
        /// the cell size by 100, both in integer arithmetic, so 120 over 50 gives 2, not 2.4.
        /// </summary>
        public Vector3 size = new Vector3(1, 1, 1);
        public Vector2 screenPosition = new Vector2(0, 0);
        /// <summary>
        /// Axis-aligned extent used by every containment test: X and Z span position plus or minus
        /// the half-extents, and Y runs from 22000 below position.Y to 2000 above it.
        /// </summary>
        public BoundingBox boundary;
        /// <summary>
        /// NW and NE lie at positive Z, SW and SE at negative Z, and the W children at negative X,
        /// as placed by subdivide.
        /// </summary>
        ObjectGridQuadTree northWest;
        ObjectGridQuadTree northEast;
        ObjectGridQuadTree southWest;
        ObjectGridQuadTree southEast;
        /// <summary>
        /// Containers held by this node. With maxObjectsPerNode at 1, insert keeps at most one
        /// here, and only while the node has no children; a node that splits moves its container
        /// down.
        /// </summary>
        public List<ObjectGridContainer> GridContainers = new List<ObjectGridContainer>();
        ContentManager quadContent;
        /// <summary>
        /// One fog record per player faction, appended by SetupFogData; the fog queries match
        /// records to players by the player string.
        /// </summary>
        public List<FogPlayerUpdateData> visiblePlayerCountdowns = new List<FogPlayerUpdateData>();
        /// <summary>
        /// Capacity of a leaf before insert splits it.
        /// </summary>
        int maxObjectsPerNode = 1;
        /// <summary>
        /// Half-extents along X and Z as passed to Init; subdivide halves them, rounding up, for
        /// the children.
        /// </summary>
        int boxWidth;
        int boxHeight;
        /// <summary>
        /// Cell size from SetupTree: the map extent divided by the cell count in integer
        /// arithmetic.
        /// </summary>
        public float leafWidth = 0;
        public float leafLength = 0;
        /// <summary>
        /// Camera distance beyond which Draw sets lowDetail on a node; at 1000000, a node 1000001
        /// units from the camera is flagged.
        /// </summary>
        float lowDistance = 1000000;
        /// <summary>
        /// Null only on the root. Several queries use this to run their outer bounds check once, at
        /// the root, because a parent tests each child's box before calling it.
        /// </summary>
        ObjectGridQuadTree parent;
        public bool subdivided = false;
        public bool lowDetail = false;
        Vector3 randomRot;

        /// <summary>
        /// Cached by Update: the objects and the containers found inside the root boundary on the
        /// last call.
        /// </summary>
        public List<GameObject> allGameObjects = new List<GameObject>();
        public List<ObjectGridContainer> allContainers = new List<ObjectGridContainer>();

        /// <summary>
        /// Per-instance layout of one Matrix: four Vector4 rows at byte offsets 0, 16, 32 and 48,
        /// read by the shader as texture coordinates 0 to 3, so each instance takes 64 bytes.
        /// </summary>
        private static VertexDeclaration instanceVertexDeclaration = new VertexDeclaration
        (
                new VertexElement(0, VertexElementFormat.Vector4, VertexElementUsage.TextureCoordinate, 0),
                new VertexElement(sizeof(float) * 4, VertexElementFormat.Vector4, VertexElementUsage.TextureCoordinate, 1),
                new VertexElement(sizeof(float) * 8, VertexElementFormat.Vector4, VertexElementUsage.TextureCoordinate, 2),
                new VertexElement(sizeof(float) * 12, VertexElementFormat.Vector4, VertexElementUsage.TextureCoordinate, 3)
        );
        /// <summary>
        /// Second per-instance stream carrying one Color per instance, bound as the third vertex
        /// buffer in DrawModelHardwareInstancing.
        /// </summary>
        private static VertexDeclaration instanceVertexDeclaration2 = new VertexDeclaration
        (
                new VertexElement(0, VertexElementFormat.Color, VertexElementUsage.Color, 0)
        );

        /// <summary>
        /// Game instance used for the id counter, frame time, random numbers, object lookups and
        /// the visible solar system; Init and SetupTree set it.
        /// </summary>
        public Game1 gridGame;
        public bool hasSetFogMatrix = false;
        public Matrix fogWorldMatrix;

        // A list of my squares.
        public List<ObjectQuadPlayerData> squarePlayers = new List<ObjectQuadPlayerData>();

        // The shader effect.
        Effect effect;

        // Temporary space for my instance data.
        Matrix[] instanceTransforms;
        /// <summary>
        /// Per-instance colours, resized together with instanceTransforms for each square player in
        /// DrawInstanced.
        /// </summary>
        Color[] colorArray;

        // My vertex buffer.
        DynamicVertexBuffer instanceVertexBuffer;
        /// <summary>
        /// Grown on demand by DrawModelHardwareInstancing and reused between draws as long as it is
        /// large enough.
        /// </summary>
        DynamicVertexBuffer instanceVertexBuffer2;

        /// <summary>
        /// Taken from the game's counter in Init, which then increments the counter, so ids follow
        /// the order in which nodes were created.
        /// </summary>
        public int boxID = -1;
        /// <summary>
        /// Shifts the whole tree: SetupTree adds it to every cell centre, and Init copies it from
        /// the parent.
        /// </summary>
        public Vector3 globalOffset = new Vector3(0, 0, 0);

        /// <summary>
        /// -1 makes container lookups use the visible system's objectGrid; any other value selects
        /// extraObjectGrids at that index. Init copies it from the parent when the child is
        /// created, so it has to be set on the root before SetupTree splits anything.
        /// </summary>
        public int extraIndex = -1;

        public Vector3 diffuseLight = new Vector3(0.0f, 0.0f, 0.0f); // Means do not use unless inside a solar system.
        public Vector3 ambientLight = new Vector3(0.2f, 0.2f, 0.2f); // Means do not use unless inside a solar system.
        #endregion

        /// <summary>
        /// Prepares a node before any insert or query. mWidth and mHeight are half-extents: with
        /// mPos at the origin and mWidth 500, the boundary runs from -500 to 500 in X. The node
        /// starts unsplit, and when par is given the node takes extraIndex and globalOffset from
        /// it.
        /// </summary>
        public void Init(Game1 gameIn, ContentManager content, int mWidth, int mHeight, Vector3 mPos, ObjectGridQuadTree par)
        {
            gridGame = gameIn;
            boxID = gridGame.OGQTCounter;
            gridGame.OGQTCounter += 1;
            parent = par;
            quadContent = content;
            boxWidth = mWidth;
            boxHeight = mHeight;
            position = mPos;
            subdivided = false;

            boundary.Max = position + new Vector3(mWidth, 0, mHeight);
            boundary.Min = position - new Vector3(mWidth, 0, mHeight);
            // The Y bounds are set as fixed numbers and then shifted by mPos.Y, which gives every
            // node a box 24000 units tall whatever its width.
            boundary.Max.Y = 2000;
            boundary.Min.Y = -22000;

            boundary.Max.Y += mPos.Y;
            boundary.Min.Y += mPos.Y;

            size.X = mWidth / 50;
            size.Y = 100;
            size.Z = mHeight / 50;

            Random rand2 = new Random();
            // Next(1, 100) yields values from 1 to 99, so after the division by 100 each component
            // lies between 0.01 and 0.99.
            randomRot = new Vector3(rand2.Next(1, 100), rand2.Next(1, 100), rand2.Next(1, 100));
            randomRot /= 100;

            // Children take these values when they are created; a root keeps its defaults unless
            // the caller sets them.
            if (parent != null)
            {
                extraIndex = parent.extraIndex;
                globalOffset = parent.globalOffset;
            }
        }

        /// <summary>
        /// Sets owner back to neutral on this node and on every descendant.
        /// </summary>
        public void ResetOwners()
        {
            owner = "neutral";

            if (subdivided)
            {
                northEast.ResetOwners();
                northWest.ResetOwners();
                southEast.ResetOwners();
                southWest.ResetOwners();
            }
        }

        /// <summary>
        /// Appends one fog record per player to this node and to every descendant that exists at
        /// the time of the call. Nodes created later get no records, and a second call appends a
        /// second set, which the per-player loops in the fog queries would then each process.
        /// </summary>
        public void SetupFogData(Game1 game)
        {
            for (int p = 0; p < game.level1.players.Count; p++)
            {
                FogPlayerUpdateData fogData = new FogPlayerUpdateData();
                fogData.player = game.level1.players[p].factionName;

                visiblePlayerCountdowns.Add(fogData);
            }

            if (subdivided)
            {
                northEast.SetupFogData(game);
                northWest.SetupFogData(game);
                southEast.SetupFogData(game);
                southWest.SetupFogData(game);
            }
        }

        /// <summary>
        /// Builds the grid on a root that has already been through Init: wX and wZ are the map
        /// extents, and sX and sZ are the cell counts along each axis. Every cell becomes a
        /// container passed to insert, and the fog records are added once all cells are in.
        /// </summary>
        public void SetupTree(Game1 game, int sX, int sZ, int wX, int wZ)
        {
            gridGame = game;
            // Integer division: wX 1000 with sX 3 gives cells of 333, so the three cells cover 999
            // units and the last unit is left out.
            int boundX = wX / sX;
            int boundZ = wZ / sZ;

            leafWidth = boundX;
            leafLength = boundZ;

            Vector3 bound1 = new Vector3(-wX, -100000, -wZ);
            Vector3 bound2 = new Vector3(wX, 100000, wZ);
            bound1 += globalOffset;
            bound2 += globalOffset;

            BoundingBox boundary = new BoundingBox(bound1, bound2);

            // Integer division again: a cell of 1000 gives 10, and a cell of 150 gives 1.
            size.X = boundX / 100;
            size.Z = boundZ / 100;

            int bl = 0;

            for (int i = 0; i < sX; i++)
            {
                for (int j = 0; j < sZ; j++)
                {
                    Vector3 placePosition = new Vector3(0, 0, 0);
                    // Cells start at the map edge, as in ObjectGrid.Initialize. With sX=3 and
                    // wX=3000, the centres are -1000, 0 and 1000.
                    placePosition = new Vector3((i * boundX - (wX * 0.5f) + (boundX/2)), 0, (j * boundZ - (wZ * 0.5f) + (boundZ / 2)));
                    // The offset moves every cell along with the tree, matching the offset that
                    // the children copy in Init.
                    placePosition += globalOffset;

                    ObjectGridContainer temp = new ObjectGridContainer();

                    temp.Initialize(i, j, boundX, boundZ, placePosition);

                    // A cell whose centre falls outside the root boundary is refused by insert and
                    // is left out of the tree.
                    if (insert(temp))
                    {
                        bl += 1;
                    }
                }
            }
            
            // Do this JUST before we add in any workers!
            SetupFogData(game);
        }

        #region ID List stuff

        /// <summary>
        /// Queries the tree with the container's box and looks for the object's id among the
        /// results, so the answer depends on which containers have their centre inside that box,
        /// not on where the object itself stands.
        /// </summary>
        public bool isInBox(GameObject tempObject, ObjectGridContainer tempContainer)
        {
            List<GameObject> tempObjects = FindObjectsInRange(tempContainer.containerBox);

            for (int i = 0; i < tempObjects.Count; i++)
            {
                if (tempObject.id == tempObjects[i].id)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds the id to the leaf whose boundary holds the object's position. Returns false when
        /// the position lies outside the root, or when the node found is empty or split. No
        /// duplicate check is made, so two calls store the id twice.
        /// </summary>
        public bool AddID(GameObject tempObject)
        {
            ObjectGridQuadTree tempBox = findBox(tempObject);
            if (tempBox != null)
            {
                // The leaf test is exactly one container and no children; findBox can return a
                // node with no container when a split left one of its quadrants empty.
                if (tempBox.GridContainers.Count == 1 && tempBox.northWest == null)
                {
                    tempBox.GridContainers[0].gameObjectIDs.Add(tempObject.id);
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Linear scan of the container's id list; returns true on the first match.
        /// </summary>
        public bool hasID(ObjectGridContainer tempContainer, int id)
        {
            for (int i = 0; i < tempContainer.gameObjectIDs.Count; i++)
            {
                if (tempContainer.gameObjectIDs[i] == id)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Finds the leaf from the object's current position and removes the first matching id
        /// there. If the object has crossed into another leaf since its id was added, the id is not
        /// found there and the call returns false; Update handles that case by clearing the id from
        /// the whole subtree.
        /// </summary>
        public bool RemoveID(GameObject tempObject)
        {
            ObjectGridQuadTree tempBox = findBox(tempObject);
            if (tempBox != null)
            {
                if (tempBox.GridContainers.Count == 1 && tempBox.northWest == null)
                {
                    for (int i = 0; i < tempBox.GridContainers[0].gameObjectIDs.Count; i++)
                    {
                        if (tempBox.GridContainers[0].gameObjectIDs[i] == tempObject.id)
                        {
                            tempBox.GridContainers[0].gameObjectIDs.RemoveAt(i);
                            return true;
                        }
                    }
                }
            }
            return false;
        }
        #endregion

        #region Main Grid Stuff
        /// <summary>
        /// Every object in the root boundary is removed and re-added, so the ids follow objects
        /// that have moved between leaves. The remove clears the id from every cell in this
        /// subtree, and the add stores it in the leaf for the object's current position.
        /// </summary>
        public void Update()
        {
            // Look at current boundary.  All objects within, remove and add to check for new containers.
            allContainers = FindContainersInRange(boundary);
            // Objects come from the ids stored in containers whose centre lies in the boundary, so
            // this list reflects where ids were filed, not where the objects now stand.
            allGameObjects = FindObjectsInRange(boundary);

            for (int i = 0; i < allGameObjects.Count; i++)
            {
                // Clearing first keeps each id in a single leaf; AddID alone would leave a copy
                // behind in the leaf the object has left.
                RemoveIDFromSubtree(allGameObjects[i]);
                AddID(allGameObjects[i]);
            }
        }

        /// <summary>
        /// List.Remove drops only the first copy in each container, so an id stored twice in one
        /// container leaves one copy behind after this call.
        /// </summary>
        private void RemoveIDFromSubtree(GameObject tempObject)
        {
            for (int i = 0; i < GridContainers.Count; i++)
            {
                GridContainers[i].gameObjectIDs.Remove(tempObject.id);
            }

            if (subdivided)
            {
                northEast.RemoveIDFromSubtree(tempObject);
                northWest.RemoveIDFromSubtree(tempObject);
                southEast.RemoveIDFromSubtree(tempObject);
                southWest.RemoveIDFromSubtree(tempObject);
            }
        }

        /// <summary>
        /// Both steps find the leaf from objectToMove's current position, so the remove and the add
        /// work on the same leaf.
        /// </summary>
        public void MoveObject(int sourceContainerIndex, ObjectGridQuadTree destinationGrid, GameObject objectToMove)
        {
            bool rId = RemoveID(objectToMove);
            bool addId = AddID(objectToMove);
        }
        #endregion

        #region Helper Functions

        /// <summary>
        /// Places p in the deepest node that contains its centre, splitting nodes so that no leaf
        /// holds more than maxObjectsPerNode. With two containers, the first lands in the empty
        /// root. The second finds the root full, so the root splits, sends the first container down
        /// to its quadrant, and then tries its children in NW, NE, SW, SE order. If both share a
        /// quadrant, that child splits in turn. Returns true once some node stores p.
        /// </summary>
        public bool insert(ObjectGridContainer p)
        {
            // Any result other than Contains refuses p and leaves the node unchanged.
            if (boundary.Contains(p.position) != ContainmentType.Contains)
            {
                return false;
            }
            // A node has room only while it is still a leaf; once children exist, every container
            // goes below them.
            if (GridContainers.Count < maxObjectsPerNode && northWest == null)
            {
                GridContainers.Add(p);
                return true;
            }

            if (!subdivided)
            {
                subdivided = true;
                subdivide();
            }
            // Moves the held containers into the new children. Walking backwards keeps RemoveAt
            // from shifting entries not yet visited, and each re-insert passes through this node,
            // which now has children and routes the container down.
            if (subdivided && GridContainers.Count >= maxObjectsPerNode)
            {
                ObjectGridContainer temp = new ObjectGridContainer();
                for (int i = GridContainers.Count - 1; i >= 0; i--)
                {
                    temp = GridContainers[i];
                    GridContainers.RemoveAt(i);
                    insert(temp);
                }
            }

            // The first child that accepts p wins. Children can overlap through rounding, so this
            // order decides where a centre on a shared strip ends up.
            if (northWest.insert(p)) return true;
            if (northEast.insert(p)) return true;
            if (southWest.insert(p)) return true;
            if (southEast.insert(p)) return true;

            // If no child took p, the parent is asked to place it, but this call still returns
            // false.
            if (parent != null)
            {
                parent.insert(p);
            }

            return false;
        }

        /// <summary>
        /// Creates the four children with half this node's extents, rounded up. boxWidth 1000 gives
        /// children of 500 with centres 500 to either side. boxWidth 5 gives 3 with centres 2.5 to
        /// either side, so the children overlap by 1 unit and reach 0.5 past this node's edge. Each
        /// child is initialised with this node as parent, so it copies extraIndex and globalOffset.
        /// </summary>
        public void subdivide()
        {
            northWest = new ObjectGridQuadTree();
            northEast = new ObjectGridQuadTree();
            southWest = new ObjectGridQuadTree();
            southEast = new ObjectGridQuadTree();

            northWest.Init(gridGame, quadContent, (boxWidth + 1) / 2, (boxHeight + 1) / 2, position + new Vector3(-(boxWidth / 2f), 0, (boxHeight / 2f)), this);
            northWest.gridGame = gridGame;
            northEast.Init(gridGame, quadContent, (boxWidth + 1) / 2, (boxHeight + 1) / 2, position + new Vector3((boxWidth / 2f), 0, (boxHeight / 2f)), this);
            northEast.gridGame = gridGame;
            southWest.Init(gridGame, quadContent, (boxWidth + 1) / 2, (boxHeight + 1) / 2, position + new Vector3(-(boxWidth / 2f), 0, -(boxHeight / 2f)), this);
            southWest.gridGame = gridGame;
            southEast.Init(gridGame, quadContent, (boxWidth + 1) / 2, (boxHeight + 1) / 2, position + new Vector3((boxWidth / 2f), 0, -(boxHeight / 2f)), this);
            southEast.gridGame = gridGame;
        }

        /// <summary>
        /// Descends to the deepest node whose boundary contains or touches the object's position.
        /// Children are tried in NW, NE, SW, SE order, so a position on a shared edge goes to the
        /// first of them. Returns null only when the position misses this node entirely.
        /// </summary>
        public ObjectGridQuadTree findBox(GameObject p)
        {
            if (boundary.Contains(p.position) != ContainmentType.Disjoint)
            {
                if (subdivided)
                {
                    if (northWest.findBox(p) != null) { return northWest.findBox(p); }
                    if (northEast.findBox(p) != null) { return northEast.findBox(p); }
                    if (southWest.findBox(p) != null) { return southWest.findBox(p); }
                    if (southEast.findBox(p) != null) { return southEast.findBox(p); }
                }
                return this;
            }
            return null;
        }

        /// <summary>
        /// Same descent as findBox, for a bare position.
        /// </summary>
        public ObjectGridQuadTree findBoxWithPos(Vector3 p)
        {
            if (boundary.Contains(p) != ContainmentType.Disjoint)
            {
                if (subdivided)
                {
                    if (northWest.findBoxWithPos(p) != null) { return northWest.findBoxWithPos(p); }
                    if (northEast.findBoxWithPos(p) != null) { return northEast.findBoxWithPos(p); }
                    if (southWest.findBoxWithPos(p) != null) { return southWest.findBoxWithPos(p); }
                    if (southEast.findBoxWithPos(p) != null) { return southEast.findBoxWithPos(p); }
                }

                return this;
            }

            return null;
        }

        /// <summary>
        /// Writes inTime as the seconds timer of every fog record in the subtree and leaves the
        /// frame counter alone. A value of zero or less expires all records at once, clearing their
        /// flags so that the fog queries treat the nodes as unchecked.
        /// </summary>
        public void SetVisibleCountdown(int inTime)
        {
            for (int i = 0; i < visiblePlayerCountdowns.Count; i++)
            {
                visiblePlayerCountdowns[i].updateTimerT = inTime;

                if (visiblePlayerCountdowns[i].updateTimerT <= 0)
                {
                    visiblePlayerCountdowns[i].checkedFog = false;
                    visiblePlayerCountdowns[i].containerFullyInvisible = false;
                    visiblePlayerCountdowns[i].containerFullyVisible = false;
                }
            }

            if (subdivided)
            {
                northEast.SetVisibleCountdown(inTime);
                northWest.SetVisibleCountdown(inTime);
                southEast.SetVisibleCountdown(inTime);
                southWest.SetVisibleCountdown(inTime);
            }
        }

        /// <summary>
        /// Per-frame tick over the subtree. A running timer loses the frame's elapsed seconds times
        /// inMultiplier, so at 60 frames a second and a multiplier of 1, a 2.5-second mark lasts
        /// about 150 frames. Once a timer is at or below zero its flags are cleared, and this
        /// repeats every frame until a query marks the node again.
        /// </summary>
        public void UpdateVisibleCountdown(float inMultiplier)
        {
            for (int i = 0; i < visiblePlayerCountdowns.Count; i++)
            {
                if (visiblePlayerCountdowns[i].updateTimerT > 0)
                {
                    visiblePlayerCountdowns[i].updateTimer--;
                    visiblePlayerCountdowns[i].updateTimerT -= (float)(gridGame.time.ElapsedGameTime.TotalMilliseconds / 1000.0 * inMultiplier);
                }

                if (visiblePlayerCountdowns[i].updateTimerT <= 0)
                {
                    visiblePlayerCountdowns[i].checkedFog = false;
                    visiblePlayerCountdowns[i].containerFullyInvisible = false;
                    visiblePlayerCountdowns[i].containerFullyVisible = false;
                }
            }

            if (subdivided)
            {
                northEast.UpdateVisibleCountdown(inMultiplier);
                northWest.UpdateVisibleCountdown(inMultiplier);
                southEast.UpdateVisibleCountdown(inMultiplier);
                southWest.UpdateVisibleCountdown(inMultiplier);
            }
        }

        /// <summary>
        /// Marks this node and every descendant as checked and fully visible for each listed
        /// player, with a fresh timer. Each record draws its own random fraction, so neighbouring
        /// nodes expire at different times.
        /// </summary>
        public void SetFogChildrenVisible(List<String> inPlayers)
        {
            for (int i = 0; i < visiblePlayerCountdowns.Count; i++)
            {
                bool capture = false;
                for (int j = 0; j < inPlayers.Count; j++)
                {
                    if (visiblePlayerCountdowns[i].player == inPlayers[j])
                    {
                        capture = true;
                    }
                }

                if (capture)
                {
                    visiblePlayerCountdowns[i].updateTimerT = fogUpdateMaxT + (float)gridGame.gameRand.NextDouble();
                    visiblePlayerCountdowns[i].updateTimer = fogUpdateMax;
                    visiblePlayerCountdowns[i].checkedFog = true;
                    visiblePlayerCountdowns[i].containerFullyVisible = true;
                    visiblePlayerCountdowns[i].containerFullyInvisible = false;
                }
            }

            if (subdivided)
            {
                northEast.SetFogChildrenVisible(inPlayers);
                northWest.SetFogChildrenVisible(inPlayers);
                southEast.SetFogChildrenVisible(inPlayers);
                southWest.SetFogChildrenVisible(inPlayers);
            }
        }

        /// <summary>
        /// Entry point for a vision sweep. Only the first name in inPlayers is matched against fog
        /// records, while the whole list is passed on as the set of players whose records are
        /// marked visible under fully covered nodes. Only nodes whose box lies wholly in the sphere
        /// are returned; partly covered leaves are marked but not returned. An empty list returns
        /// an empty result and changes nothing.
        /// </summary>
        public List<ObjectGridQuadTree> FindContainersInRangeCircle(BoundingSphere range, List<String> inPlayers)
        {
            List<ObjectGridQuadTree> results = new List<ObjectGridQuadTree>();
            List<String> inAllies = new List<String>();
            if (inPlayers.Count > 0)
            {
                inAllies.Add(inPlayers[0]);

                // Argument order matters here: the single-name list goes in as the recursive
                // method's inPlayers, and the full list goes in as its inAllies.
                FindContainersInRangeCircleR(range, inAllies, inPlayers, results);
            }

            return results;
        }

        /// <summary>
        /// Recursive part of the sweep. For each record whose player is in inPlayers, it stamps a
        /// fresh timer, sets checkedFog, and then classifies the node against the sphere. A node
        /// wholly inside is marked visible along with its subtree and added to results. A node
        /// partly inside recurses into the children it touches, or, as a leaf, is marked visible. A
        /// node outside is marked fully invisible without descending. Returns 0 only when the root
        /// misses the sphere, otherwise 1.
        /// </summary>
        public int FindContainersInRangeCircleR(BoundingSphere range, List<String> inPlayers, List<String> inAllies, List<ObjectGridQuadTree> results)
        {

            for (int i = 0; i < visiblePlayerCountdowns.Count; i++)
            {

                bool capture = false;

                for (int j = 0; j < inPlayers.Count; j++)
                {
                    if (visiblePlayerCountdowns[i].player == inPlayers[j])
                    {
                        capture = true;
                    }
                }

                if (capture)
                {
                    // The root bail-out sits inside the record loop, so it applies only when a
                    // matching record exists, and in that case nothing is stamped.
                    if (parent == null && !boundary.Intersects(range))
                    {
                        return 0;
                    }
                    visiblePlayerCountdowns[i].checkedFog = true;
                    visiblePlayerCountdowns[i].updateTimer = fogUpdateMax;
                    visiblePlayerCountdowns[i].updateTimerT = fogUpdateMaxT + (float)gridGame.gameRand.NextDouble();

                    // Each box is 24000 units tall, so Contains needs a sphere that covers that
                    // height as well as the cell; smaller spheres are handled by the Intersects
                    // branch, which works down to the leaves.
                    var containmentType = range.Contains(boundary);

                    if (containmentType == ContainmentType.Contains)
                    {
                        // We are within this box or box children.
                        // Set all children to be visible.
                        visiblePlayerCountdowns[i].containerFullyVisible = true;
                        visiblePlayerCountdowns[i].updateTimer = fogUpdateMax;
                        visiblePlayerCountdowns[i].updateTimerT = fogUpdateMaxT + (float)gridGame.gameRand.NextDouble();

                        if (subdivided)
                        {
                            // Descendants are marked for every name in the allies list, not only
                            // for the matched player.
                            northEast.SetFogChildrenVisible(inAllies);
                            northWest.SetFogChildrenVisible(inAllies);
                            southEast.SetFogChildrenVisible(inAllies);
                            southWest.SetFogChildrenVisible(inAllies);
                        }

                        results.Add(this);
                    }
                    else if (containmentType == ContainmentType.Intersects)
                    {
                        // A partly covered node is neither wholly visible nor wholly hidden, which
                        // makes the fogged-container queries descend into it.
                        visiblePlayerCountdowns[i].containerFullyVisible = false;
                        visiblePlayerCountdowns[i].containerFullyInvisible = false;

                        if (subdivided)
                        {
                            // We intersect.  Go to every child.
                            if (northEast.boundary.Intersects(range))
                            {
                                northEast.FindContainersInRangeCircleR(range, inPlayers, inAllies, results);
                            }
                            if (northWest.boundary.Intersects(range))
                            {
                                northWest.FindContainersInRangeCircleR(range, inPlayers, inAllies, results);
                            }
                            if (southEast.boundary.Intersects(range))
                            {
                                southEast.FindContainersInRangeCircleR(range, inPlayers, inAllies, results);
                            }
                            if (southWest.boundary.Intersects(range))
                            {
                                southWest.FindContainersInRangeCircleR(range, inPlayers, inAllies, results);
                            }
                        }
                        else
                        {
                            // A leaf touched by the sphere counts as fully visible even when only
                            // a corner of it lies inside.
                            visiblePlayerCountdowns[i].updateTimer = fogUpdateMax;
                            visiblePlayerCountdowns[i].updateTimerT = fogUpdateMaxT + (float)gridGame.gameRand.NextDouble();

                            visiblePlayerCountdowns[i].containerFullyVisible = true;
                        }
                    }
                    else
                    {
                        // We know nothing. Don't waste time going to next leaves.
                        visiblePlayerCountdowns[i].containerFullyVisible = false;
                        // checkedFog was already set above, so a node marked invisible here is not
                        // returned as unchecked by FindFoggedContainers.
                        visiblePlayerCountdowns[i].containerFullyInvisible = true;
                    }
                }
            }
            return 1;
        }

        /// <summary>
        /// Collects the leaves claimed by a sphere. A leaf wholly inside is always included; a
        /// partly covered leaf is included only when the distance from the sphere centre to the box
        /// centre is below the radius. Split nodes recurse into the children whose box touches the
        /// sphere, and fog records are not touched.
        /// </summary>
        public List<ObjectGridQuadTree> FindContainersInRangeCircleTerritory(BoundingSphere range)
        {
            List<ObjectGridQuadTree> results = new List<ObjectGridQuadTree>();

            if (parent == null && !boundary.Intersects(range))
            {
                return results;
            }

            var containmentType = range.Contains(boundary);

            if (containmentType == ContainmentType.Contains)
            {
                // We are within this box or box children.
                if (!subdivided)
                {
                    results.Add(this);
                }
                else
                {
                    // Go to every child.
                    if (northEast.boundary.Intersects(range))
                    {
                        results.AddRange(northEast.FindContainersInRangeCircleTerritory(range));
                    }
                    if (northWest.boundary.Intersects(range))
                    {
                        results.AddRange(northWest.FindContainersInRangeCircleTerritory(range));
                    }
                    if (southEast.boundary.Intersects(range))
                    {
                        results.AddRange(southEast.FindContainersInRangeCircleTerritory(range));
                    }
                    if (southWest.boundary.Intersects(range))
                    {
                        results.AddRange(southWest.FindContainersInRangeCircleTerritory(range));
                    }
                }
            }
            else if (containmentType == ContainmentType.Intersects)
            {
                // The box centre sits 10000 below position.Y, because the Y bounds run from 22000
                // below to 2000 above it. With the sphere centre at (0,0,0) and a leaf centred at
                // the origin, the distance is 10000, so a radius of 10000 or less leaves that leaf
                // out.
                if (!subdivided && Vector3.Distance(range.Center, ((boundary.Min + boundary.Max) * 0.5f)) < range.Radius)
                {
                    results.Add(this);
                }

                if (subdivided)
                {
                    // We intersect.  Go to every child.
                    if (northEast.boundary.Intersects(range))
                    {
                        results.AddRange(northEast.FindContainersInRangeCircleTerritory(range));
                    }
                    if (northWest.boundary.Intersects(range))
                    {
                        results.AddRange(northWest.FindContainersInRangeCircleTerritory(range));
                    }
                    if (southEast.boundary.Intersects(range))
                    {
                        results.AddRange(southEast.FindContainersInRangeCircleTerritory(range));
                    }
                    if (southWest.boundary.Intersects(range))
                    {
                        results.AddRange(southWest.FindContainersInRangeCircleTerritory(range));
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Returns every leaf whose box lies in or is touched by the sphere, with no centre test,
        /// so for the same sphere it returns at least the leaves that the territory query does. Fog
        /// records are left untouched.
        /// </summary>
        public List<ObjectGridQuadTree> FindUnitsInRangeCircle(BoundingSphere range)
        {
            List<ObjectGridQuadTree> results = new List<ObjectGridQuadTree>();

            if (parent == null && !boundary.Intersects(range))
            {
                return results;
            }

            var containmentType = range.Contains(boundary);

            if (containmentType == ContainmentType.Contains)
            {
                // We are within this box or box children.

                if (subdivided)
                {
                    // Go to every child.
                    if (northEast.boundary.Intersects(range))
                    {
                        results.AddRange(northEast.FindUnitsInRangeCircle(range));
                    }
                    if (northWest.boundary.Intersects(range))
                    {
                        results.AddRange(northWest.FindUnitsInRangeCircle(range));
                    }
                    if (southEast.boundary.Intersects(range))
                    {
                        results.AddRange(southEast.FindUnitsInRangeCircle(range));
                    }
                    if (southWest.boundary.Intersects(range))
                    {
                        results.AddRange(southWest.FindUnitsInRangeCircle(range));
                    }
                }
                else
                {
                    results.Add(this);
                }
            }
            else if (containmentType == ContainmentType.Intersects)
            {
                if (subdivided)
                {
                    // We intersect.  Go to every child.
                    if (northEast.boundary.Intersects(range))
                    {
                        results.AddRange(northEast.FindUnitsInRangeCircle(range));
                    }
                    if (northWest.boundary.Intersects(range))
                    {
                        results.AddRange(northWest.FindUnitsInRangeCircle(range));
                    }
                    if (southEast.boundary.Intersects(range))
                    {
                        results.AddRange(southEast.FindUnitsInRangeCircle(range));
                    }
                    if (southWest.boundary.Intersects(range))
                    {
                        results.AddRange(southWest.FindUnitsInRangeCircle(range));
                    }
                }
                else
                {
                    results.Add(this);
                }
            }
            return results;
        }

        /// <summary>
        /// Returns the leafContainerIndex of every leaf on which any listed player holds a record
        /// with checkedFog set, skipping leaves whose index is -1. The walk visits every node, with
        /// no spatial filter.
        /// </summary>
        public List<int> FindVisibleContainers(List<String> inPlayers)
        {
            List<int> results = new List<int>();
            FindVisibleContainersR(inPlayers, results);
            return results;
        }

        /// <summary>
        /// Returns 1 in every case; the results list carries the output.
        /// </summary>
        public int FindVisibleContainersR(List<String> inPlayers, List<int> results)
        {
            if (!subdivided)
            {
                bool capture = false;

                for (int i = 0; i < visiblePlayerCountdowns.Count; i++)
                {
                    // checkedFog stays true until the record's timer runs out, so a leaf stays in
                    // the list for 2 to 3 seconds after the last sweep or mark that reached it.
                    if (visiblePlayerCountdowns[i].checkedFog == true)
                    {
                        for (int j = 0; j < inPlayers.Count; j++)
                        {
                            if (visiblePlayerCountdowns[i].player == inPlayers[j])
                            {
                                capture = true;
                            }
                        }
                    }
                }

                if (capture)
                {
                    if (leafContainerIndex != -1)
                    {
                        results.Add(leafContainerIndex);
                    }
                }
            }
            else
            {
                northEast.FindVisibleContainersR(inPlayers, results);
                northWest.FindVisibleContainersR(inPlayers, results);
                southEast.FindVisibleContainersR(inPlayers, results);
                southWest.FindVisibleContainersR(inPlayers, results);
            }
            return 1;
        }

        /// <summary>
        /// Lists the nodes that need a fresh fog check for one player. A split node whose record is
        /// neither fully visible nor fully hidden is searched through its children; any other node
        /// is returned when its record has checkedFog false. After expiry all three flags are
        /// false, so expired split nodes are descended and expired leaves are returned. A player
        /// with no record on a node gets nothing from that node.
        /// </summary>
        public List<ObjectGridQuadTree> FindFoggedContainers(string inPlayer)
        {
            List<ObjectGridQuadTree> results = new List<ObjectGridQuadTree>();

            for (int i = 0; i < visiblePlayerCountdowns.Count; i++)
            {
                if (visiblePlayerCountdowns[i].player == inPlayer)
                {
                    bool capture = true;

                    if (visiblePlayerCountdowns[i].containerFullyVisible == true)
                    {
                        capture = false;
                    }

                    if (visiblePlayerCountdowns[i].containerFullyInvisible == true)
                    {
                        capture = false;
                    }

                    if (capture && subdivided)
                    {
                        results.AddRange(northEast.FindFoggedContainers(inPlayer));
                        results.AddRange(northWest.FindFoggedContainers(inPlayer));
                        results.AddRange(southEast.FindFoggedContainers(inPlayer));
                        results.AddRange(southWest.FindFoggedContainers(inPlayer));
                    }
                    else
                    {
                        if (visiblePlayerCountdowns[i].checkedFog == false)
                        {
                            results.Add(this);
                        }
                    }
                }
            }
            return results;
        }

        /// <summary>
        /// Multi-player form of FindFoggedContainers, in which sight is shared among the listed
        /// players. A node is descended when any listed player's record there is partial; otherwise
        /// it is returned only if no listed player has checkedFog set. With players A and B, a leaf
        /// checked by A but not by B is left out, and a node with no record for any listed name is
        /// always returned.
        /// </summary>
        public List<ObjectGridQuadTree> FindFoggedContainersPlayers(List<String> inPlayers)
        {
            List<ObjectGridQuadTree> results = new List<ObjectGridQuadTree>();

            bool isFrist = false;

            for (int i = 0; i < visiblePlayerCountdowns.Count; i++)
            {
                for (int j = 0; j < inPlayers.Count; j++)
                {
                    bool capture = true;
                    if (visiblePlayerCountdowns[i].player == inPlayers[j])
                    {
                        if (visiblePlayerCountdowns[i].containerFullyVisible == true)
                        {
                            capture = false;
                        }

                        if (visiblePlayerCountdowns[i].containerFullyInvisible == true)
                        {
                            capture = false;
                        }

                        if (capture)
                        {
                            isFrist = true;
                        }
                    }
                }
            }

            // Children are searched only on a split node; a leaf with a partial record falls
            // through to the check below.
            if (isFrist && subdivided)
            {
                results.AddRange(northEast.FindFoggedContainersPlayers(inPlayers));
                results.AddRange(northWest.FindFoggedContainersPlayers(inPlayers));
                results.AddRange(southEast.FindFoggedContainersPlayers(inPlayers));
                results.AddRange(southWest.FindFoggedContainersPlayers(inPlayers));
            }
            else
            {
                bool cap = false;
                for (int i = 0; i < visiblePlayerCountdowns.Count; i++)
                {
                    for (int j = 0; j < inPlayers.Count; j++)
                    {
                        bool capture = true;
                        if (visiblePlayerCountdowns[i].player == inPlayers[j])
                        {
                            if (visiblePlayerCountdowns[i].checkedFog == false)
                            {
                                capture = false;
                            }

                            if (capture)
                            {
                                cap = true;
                            }
                        }
                    }
                }

                if (!cap)
                {
                    results.Add(this);
                }
            }
            return results;
        }

        /// <summary>
        /// Gathers the containers whose centre lies inside range, plus, for a zero-size range where
        /// Min equals Max, the container whose box holds that point. The value added is the visible
        /// solar system's entry at this node's leafContainerIndex, taken from objectGrid or, when
        /// extraIndex is set, from extraObjectGrids, not the GridContainers item itself. Children
        /// are searched only where their box touches range.
        /// </summary>
        public List<ObjectGridContainer> FindContainersInRange(BoundingBox range)
        {
            List<ObjectGridContainer> results = new List<ObjectGridContainer>();
            // Only the root tests its own box here; below it, the parent has already checked for
            // intersection before making the call.
            if (parent == null && !boundary.Intersects(range))
            {
                return results;
            }

            for (int i = 0; i < GridContainers.Count; i++)
            {
                if (extraIndex == -1)
                {
                    if (range.Contains(GridContainers[i].position) == ContainmentType.Contains)
                    {
                        results.Add(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].objectGrid.objectContainers[leafContainerIndex]);
                    }
                    if (range.Min == range.Max && GridContainers[i].containerBox.Contains(range) == ContainmentType.Contains)
                    {
                        results.Add(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].objectGrid.objectContainers[leafContainerIndex]);
                    }
                }
                else
                {
                    if (range.Contains(GridContainers[i].position) == ContainmentType.Contains)
                    {
                        results.Add(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].extraObjectGrids[extraIndex].objectContainers[leafContainerIndex]);
                    }
                    if (range.Min == range.Max && GridContainers[i].containerBox.Contains(range) == ContainmentType.Contains)
                    {
                        results.Add(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].extraObjectGrids[extraIndex].objectContainers[leafContainerIndex]);
                    }
                }
            }

            if (!subdivided) { return results; }

            if (northEast.boundary.Intersects(range))
            {
                results.AddRange(northEast.FindContainersInRange(range));
            }
            if (northWest.boundary.Intersects(range))
            {
                results.AddRange(northWest.FindContainersInRange(range));
            }
            if (southEast.boundary.Intersects(range))
            {
                results.AddRange(southEast.FindContainersInRange(range));
            }
            if (southWest.boundary.Intersects(range))
            {
                results.AddRange(southWest.FindContainersInRange(range));
            }
            return results;
        }

        /// <summary>
        /// Works like FindContainersInRange, but a container counts when range touches or covers
        /// its box, rather than its centre. When leafContainerIndex is past the end of the visible
        /// system's list, the node returns an empty result and its children are not searched
        /// either.
        /// </summary>
        public List<ObjectGridContainer> FindContainersPartiallyInRange(BoundingBox range)
        {
            List<ObjectGridContainer> results = new List<ObjectGridContainer>();
            if (parent == null && !boundary.Intersects(range))
            {
                return results;
            }

            if (extraIndex == -1)
            {
                // A value of -1 passes this check; on a split node GridContainers is empty, so the
                // loop adds nothing whatever the index.
                if (leafContainerIndex >= gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].objectGrid.objectContainers.Count)
                {
                    return results;
                }

                for (int i = 0; i < GridContainers.Count; i++)
                {
                    if (range.Contains(GridContainers[i].containerBox) != ContainmentType.Disjoint)
                    {
                        results.Add(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].objectGrid.objectContainers[leafContainerIndex]);
                    }
                    if (range.Min == range.Max && GridContainers[i].containerBox.Contains(range) == ContainmentType.Contains)
                    {
                        results.Add(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].objectGrid.objectContainers[leafContainerIndex]);
                    }
                }
            }
            else
            {
                if (leafContainerIndex >= gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].extraObjectGrids[extraIndex].objectContainers.Count)
                {
                    return results;
                }

                for (int i = 0; i < GridContainers.Count; i++)
                {
                    if (range.Contains(GridContainers[i].containerBox) != ContainmentType.Disjoint)
                    {
                        results.Add(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].extraObjectGrids[extraIndex].objectContainers[leafContainerIndex]);
                    }
                    if (range.Min == range.Max && GridContainers[i].containerBox.Contains(range) == ContainmentType.Contains)
                    {
                        results.Add(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].extraObjectGrids[extraIndex].objectContainers[leafContainerIndex]);
                    }
                }
            }

            if (!subdivided) { return results; }

            if (northEast.boundary.Intersects(range))
            {
                results.AddRange(northEast.FindContainersPartiallyInRange(range));
            }
            if (northWest.boundary.Intersects(range))
            {
                results.AddRange(northWest.FindContainersPartiallyInRange(range));
            }
            if (southEast.boundary.Intersects(range))
            {
                results.AddRange(southEast.FindContainersPartiallyInRange(range));
            }
            if (southWest.boundary.Intersects(range))
            {
                results.AddRange(southWest.FindContainersPartiallyInRange(range));
            }
            return results;
        }

        /// <summary>
        /// Turns the object ids stored in containers whose centre lies inside range into
        /// GameObjects from the game's ActiveObjects list. An object that is inside range but filed
        /// in a container centred outside it is not returned, and an id stored twice yields its
        /// object twice.
        /// </summary>
        public List<GameObject> FindObjectsInRange(BoundingBox range)
        {
            List<ObjectGridContainer> results = new List<ObjectGridContainer>();
            List<GameObject> results2 = new List<GameObject>();
            if (parent == null && !boundary.Intersects(range))
            {
                return results2;
            }

            for (int i = 0; i < GridContainers.Count; i++)
            {
                if (range.Contains(GridContainers[i].position) == ContainmentType.Contains)
                {
                    results.Add(GridContainers[i]);
                    for (int j = 0; j < GridContainers[i].gameObjectIDs.Count; j++)
                    {
                        // FindObjectWithIndex maps the stored id to a position in ActiveObjects.
                        results2.Add(gridGame.ActiveObjects[gridGame.FindObjectWithIndex(GridContainers[i].gameObjectIDs[j])]);
                    }
                }
            }

            if (!subdivided)
            {
                return results2;
            }

            if (northEast.boundary.Intersects(range))
            {
                results2.AddRange(northEast.FindObjectsInRange(range));
            }
            if (northWest.boundary.Intersects(range))
            {
                results2.AddRange(northWest.FindObjectsInRange(range));
            }
            if (southEast.boundary.Intersects(range))
            {
                results2.AddRange(southEast.FindObjectsInRange(range));
            }
            if (southWest.boundary.Intersects(range))
            {
                results2.AddRange(southWest.FindObjectsInRange(range));
            }
            return results2;
        }

        // Copy any element from the specified range of
        // the instances array into the instanceVertexBuffer.
        public void DrawModelHardwareInstancing(Model model, Matrix[] modelBones, Matrix[] instances, Color[] colorInstances, Matrix view, Matrix projection, float instanceAlpha, Texture2D texture, bool reColor, Vector3 playerColor)
        {
            // Draws instances.Length copies of every mesh part in one call per effect pass. The
            // geometry stream advances per vertex, while the matrix stream and the colour stream
            // each advance once per instance, so colorInstances must hold at least as many entries
            // as instances.
            int count = instances.Length;
            int colorCount = colorInstances.Length;

            // Ambient light is overwritten with 0.75 on each channel on every call, replacing the
            // field's starting value of 0.2.
            ambientLight = new Vector3(0.25f + 0.25f + 0.25f, 0.25f + 0.25f + 0.25f, 0.25f + 0.25f + 0.25f);

            // With no instances, nothing is uploaded or drawn; this is what happens for a square
            // player that has no squares.
            if (instances.Length == 0)
                return;

            // The buffer only grows: after 10 instances and then 6, the 10-slot buffer is kept and
            // 6 matrices are written into it. Discard lets the write replace the contents without
            // waiting for earlier draws that use the buffer.
            if (instanceVertexBuffer == null || instances.Length > instanceVertexBuffer.VertexCount)
            {
                if (instanceVertexBuffer != null)
                    instanceVertexBuffer.Dispose();

                instanceVertexBuffer = new DynamicVertexBuffer(
                                                gridGame.GraphicsDevice, instanceVertexDeclaration,
                                                instances.Length, BufferUsage.WriteOnly);
            }

            instanceVertexBuffer.SetData<Matrix>(
                                            instances, 0, instances.Length, SetDataOptions.Discard);


            // The colour buffer follows the same grow-only rule, sized by colorInstances.Length.
            if (instanceVertexBuffer2 == null || colorInstances.Length > instanceVertexBuffer2.VertexCount)
            {
                if (instanceVertexBuffer2 != null)
                    instanceVertexBuffer2.Dispose();

                instanceVertexBuffer2 = new DynamicVertexBuffer(
                                                gridGame.GraphicsDevice, instanceVertexDeclaration2,
                                                colorInstances.Length, BufferUsage.WriteOnly);
            }

            instanceVertexBuffer2.SetData<Color>(
                                            colorInstances, 0, colorInstances.Length, SetDataOptions.Discard);

            // Each mesh part is drawn with its own vertex and index buffers, and with its mesh's
            // bone transform as World.
            foreach (ModelMesh mesh in model.Meshes)
            {
                foreach (ModelMeshPart part in mesh.MeshParts)
                {
                    // Tell the GPU to read from both the model vertex buffer plus our instanceVertexBuffer.
                    gridGame.GraphicsDevice.SetVertexBuffers(
                        new VertexBufferBinding(part.VertexBuffer, part.VertexOffset, 0),
                        new VertexBufferBinding(instanceVertexBuffer, 0, 1),
                        new VertexBufferBinding(instanceVertexBuffer2, 0, 1)
                    );

                    gridGame.GraphicsDevice.Indices = part.IndexBuffer;

                    // Set up the instance rendering effect.
                    if (effect == null)
                    {
                        // Loaded once through the game's content manager and kept for later calls.
                        effect = gridGame.Content.Load<Effect>("Effects\\InstancedModel2");
                    }
                    effect.CurrentTechnique = effect.Techniques["HardwareInstancing"];

                    // Set up the instance rendering effect.
                    effect.Parameters["World"].SetValue(modelBones[mesh.ParentBone.Index]);
                    effect.Parameters["View"].SetValue(view);
                    effect.Parameters["Projection"].SetValue(projection);
                    effect.Parameters["Texture"].SetValue(texture);
                    effect.Parameters["reColor"].SetValue(reColor);
                    effect.Parameters["playerColor"].SetValue(playerColor);
                    effect.Parameters["Transparency"].SetValue(instanceAlpha);

                    effect.Parameters["DiffuseLight"].SetValue(diffuseLight);
                    effect.Parameters["AmbientLight"].SetValue(ambientLight);
                    // SunPosition is set only when the visible system is found; otherwise the
                    // effect keeps whatever value it held before.
                    if (gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem) != -1)
                    {
                        effect.Parameters["SunPosition"].SetValue(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem)].Sun.position);
                    }

                    foreach (EffectPass pass in effect.CurrentTechnique.Passes)
                    {
                        pass.Apply();

                        // Draws part.PrimitiveCount triangles for each instance, once per effect
                        // pass.
                        gridGame.GraphicsDevice.DrawInstancedPrimitives(
                                                    PrimitiveType.TriangleList, 0, 0,
                                                    part.NumVertices, part.StartIndex,
                                                    part.PrimitiveCount, instances.Length);
                    }
                }
            }
        }

        /// <summary>
        /// Draws one instanced batch of box models per square player. Each square is scaled by its
        /// size and moved to its position, and the player's colour is applied through the shader.
        /// Drawing uses alpha blending inside a solar system and additive blending elsewhere, with
        /// depth tested but not written.
        /// </summary>
        public void DrawInstanced(Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            BlendState blend = new BlendState();

            // The kind of the visible system decides which blend mode is used.
            if (game.level1.solarSystems[game.FindSolarSystemWithIndex(game.level1.visibleSystem)].isSolarSystem)
            {
                graphicsDevice.BlendState = BlendState.AlphaBlend;
            }
            else
            {
                // With a destination weight of One, overlapping squares brighten each other rather
                // than covering what lies behind them.
                blend.ColorSourceBlend = Blend.SourceAlpha;
                blend.ColorDestinationBlend = Blend.One;

                blend.AlphaSourceBlend = Blend.SourceAlpha;
                blend.AlphaDestinationBlend = Blend.One;

                // Add them up, so that the colors can mix.
                blend.ColorBlendFunction = BlendFunction.Add;
                graphicsDevice.BlendState = blend;
            }

            DepthStencilState depthStencil = new DepthStencilState();

            // DepthRead tests against the depth buffer without writing to it, so translucent
            // squares do not hide one another.
            depthStencil = DepthStencilState.DepthRead;

            graphicsDevice.DepthStencilState = depthStencil;

            // The bone transforms are computed once and shared by every square player's batch.
            Matrix[] transforms = new Matrix[gridGame.level1.boxModel.Bones.Count];
            gridGame.level1.boxModel.CopyAbsoluteBoneTransformsTo(transforms);

            for (int j = 0; j < squarePlayers.Count; j++)
            {
                Vector3 playerColor = squarePlayers[j].squareColor;

                // Array.Resize creates the arrays on first use and fits them to this player's
                // square count, so entries left over from a larger earlier player are not drawn.
                Array.Resize(ref instanceTransforms, squarePlayers[j].squareData.Count);
                Array.Resize(ref colorArray, squarePlayers[j].squareData.Count);

                for (int i = 0; i < squarePlayers[j].squareData.Count; i++)
                {
                    instanceTransforms[i] = Matrix.CreateScale(squarePlayers[j].squareData[i].size) * Matrix.CreateTranslation(new Vector3(squarePlayers[j].squareData[i].position.X, squarePlayers[j].squareData[i].position.Y, squarePlayers[j].squareData[i].position.Z));
                    // The colour channels are fixed at a 0.25 grey and only alpha varies per
                    // square; the player colour is passed to the shader separately.
                    colorArray[i] = new Color(0.25f, 0.25f, 0.25f, squarePlayers[j].squareData[i].alpha);
                }
                
                if (instanceTransforms != null && colorArray != null)
                {
                    DrawModelHardwareInstancing(gridGame.level1.boxModel, transforms, instanceTransforms, colorArray, View, Projection, 1.0f, gridGame.level1.boxTexture, true, playerColor);
                }
            }
        }

        /// <summary>
        /// Follows the parent links up to the node that has no parent.
        /// </summary>
        public ObjectGridQuadTree getRootParent()
        {
            if (parent != null)
            {
                return parent.getRootParent();
            }
            return this;
        }

        /// <summary>
        /// Clears the visible flag on the object container at this node's leafContainerIndex, when
        /// that index is set and within the list, and then does the same for each existing child.
        /// Draw calls this from the root first, so only the containers it reaches in that frame end
        /// up visible.
        /// </summary>
        public void SetGridInvisible()
        {
            int c = gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem);

            if (extraIndex == -1)
            {
                if (leafContainerIndex != -1 && leafContainerIndex < gridGame.level1.solarSystems[c].objectGrid.objectContainers.Count)
                {
                    if (gridGame.level1.solarSystems[c].objectGrid.objectContainers[leafContainerIndex] != null)
                    {
                        gridGame.level1.solarSystems[c].objectGrid.objectContainers[leafContainerIndex].visible = false;
                    }
                }
            }
            else
            {
                if (leafContainerIndex != -1 && leafContainerIndex < gridGame.level1.solarSystems[c].extraObjectGrids[extraIndex].objectContainers.Count)
                {
                    if (gridGame.level1.solarSystems[c].extraObjectGrids[extraIndex].objectContainers[leafContainerIndex] != null)
                    {
                        gridGame.level1.solarSystems[c].extraObjectGrids[extraIndex].objectContainers[leafContainerIndex].visible = false;
                    }
                }
            }

            if (northEast != null)
            {
                northEast.SetGridInvisible();
            }
            if (northWest != null)
            {
                northWest.SetGridInvisible();
            }
            if (southEast != null)
            {
                southEast.SetGridInvisible();
            }
            if (southWest != null)
            {
                southWest.SetGridInvisible();
            }
        }

        /// <summary>
        /// Walks the tree against the camera frustum and marks reached leaf containers visible.
        /// With needToCheckSubs, a node outside the frustum stops the walk. A node wholly inside
        /// passes false to its children, which then skip testing and draw their containers, while a
        /// node partly inside keeps testing in every child. lowDetail is recomputed on each call.
        /// </summary>
        public void Draw(Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection, bool needToCheckSubs)
        {
            lowDetail = false;

            if (parent == null)
            {
                // The root clears every flag first, so flags left from the previous frame do not
                // linger.
                SetGridInvisible();
            }

            ObjectGridQuadTree pq = getRootParent();

            if (needToCheckSubs)
            {

                BoundingFrustum bf = new BoundingFrustum(View * Projection);

                var containmentType = bf.Contains(boundary);
                // If nothing in this grid is visible, don't bother recursing into it!

                if (containmentType != ContainmentType.Disjoint)
                {
                    // If our camera is high up in the air, we will mark parts of our grid as low detailed.
                    if (Vector3.Distance(position, game.cameraPosition) > lowDistance)
                    {
                        lowDetail = true;
                    }

                    // This value is what the children receive as needToCheckSubs: it is false when
                    // the frustum holds the whole box, so the children skip their own tests.
                    bool isParentInside = true;

                    if (containmentType == ContainmentType.Contains)
                    {
                        isParentInside = false;
                    }

                    if (northWest != null)
                    {
                        northWest.Draw(game, gameTime, graphicsDevice, View, Projection, isParentInside);
                    }
                    if (northEast != null)
                    {
                        northEast.Draw(game, gameTime, graphicsDevice, View, Projection, isParentInside);
                    }
                    if (southWest != null)
                    {
                        southWest.Draw(game, gameTime, graphicsDevice, View, Projection, isParentInside);
                    }
                    if (southEast != null)
                    {
                        southEast.Draw(game, gameTime, graphicsDevice, View, Projection, isParentInside);
                    }
                }
            }
            else
            {
                // A node reached without a frustum test is already known to lie wholly in view.
                if (Vector3.Distance(position, game.cameraPosition) > lowDistance)
                {
                    lowDetail = true;
                }

                // Only this branch draws the node's own containers; a node reached with
                // needToCheckSubs true draws none of its own.
                for (int i = 0; i < GridContainers.Count; i++)
                {
                    GridContainers[i].Draw(gameTime, graphicsDevice, View, Projection);
                }

                if (northWest != null)
                {
                    northWest.Draw(game, gameTime, graphicsDevice, View, Projection, false);
                }
                if (northEast != null)
                {
                    northEast.Draw(game, gameTime, graphicsDevice, View, Projection, false);
                }
                if (southWest != null)
                {
                    southWest.Draw(game, gameTime, graphicsDevice, View, Projection, false);
                }
                if (southEast != null)
                {
                    southEast.Draw(game, gameTime, graphicsDevice, View, Projection, false);
                }
            }

            // A leaf marks its object container visible, using the same index and bounds checks as
            // SetGridInvisible. This runs whenever the call reaches a leaf, which depends on its
            // parent not being disjoint from the frustum.
            if (northEast == null && northWest == null && southEast == null && southWest == null)
            {
                int c = gridGame.FindSolarSystemWithIndex(gridGame.level1.visibleSystem);

                if (extraIndex == -1)
                {
                    if (leafContainerIndex != -1 && leafContainerIndex < gridGame.level1.solarSystems[c].objectGrid.objectContainers.Count)
                    {
                        if (gridGame.level1.solarSystems[c].objectGrid.objectContainers[leafContainerIndex] != null)
                        {
                            gridGame.level1.solarSystems[c].objectGrid.objectContainers[leafContainerIndex].visible = true;
                        }
                    }
                }
                else
                {
                    if (leafContainerIndex != -1 && leafContainerIndex < gridGame.level1.solarSystems[c].extraObjectGrids[extraIndex].objectContainers.Count)
                    {
                        if (gridGame.level1.solarSystems[c].extraObjectGrids[extraIndex].objectContainers[leafContainerIndex] != null)
                        {
                            gridGame.level1.solarSystems[c].extraObjectGrids[extraIndex].objectContainers[leafContainerIndex].visible = true;
                        }
                    }
                }
            }
        }
        #endregion
    }
}
