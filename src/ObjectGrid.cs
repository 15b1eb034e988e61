/*
 * Divides a solar system's map into an sX by sZ grid of ObjectGridContainer cells on the XZ plane,
 * and each cell keeps the game objects whose positions fall inside it. Initialize builds the
 * cells, loads the rendering assets and links each cell to the quadtree leaf that holds its
 * centre. Range queries ask that quadtree for nearby leaves or containers and gather their
 * objects. AddID and RemoveID try the cell computed from the position first and widen the search
 * when that fails. Initialize must run first, because it sets gridGame, gridQuadTree and the cell
 * sizes that the other methods read.
 */
namespace EmpyreanFrontier
{
    using EmpyreanFrontier;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Graphics;
    using Microsoft.Xna.Framework.Input;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public partial class ObjectGrid
    {
        public Model triggerShieldModel;
        public float lostUnitsCheckTimer;
        public bool isCampaignMap;
        /// <summary>
        /// The transform and colour arrays below are per-instance data for the HardwareInstancing
        /// technique; this file declares them but does not fill them.
        /// </summary>
        private Matrix[] fighterTransforms;
        private Matrix[] fogTransforms;
        private Matrix[] beamTransforms1;
        private Matrix[] beamTransforms2;
        private Matrix fogWorld;
        private Matrix fogWorldRot;
        private Matrix fogWorldScale;
        private Texture2D fogTexture;
        private Texture2D fogTextureQT;
        public int fighterTrailCountdown;
        public int exhaustCounter;
        public Model engineTrailModel1;
        private Texture2D texture;
        public Model beamModel;
        public Model beamHitModel;
        public Texture2D beamHitTexture;
        public Model superlaserTargetModel;
        public Model superlaserTargetModelEnd;
        public Model moveOrderModel;
        public Model moveOrderIntermediateModel;
        public Model formationNodeModel;
        public int OGSystemID;
        /// <summary>
        /// Cell counts along X and Z; cells are stored with Z varying fastest, so cell (i, j) sits
        /// at index j + i * squaresZ.
        /// </summary>
        public int squaresX;
        public int squaresZ;
        public int mapW;
        public int mapL;
        /// <summary>
        /// Cell size in world units, produced by integer division in Initialize, so for example a
        /// width of 10000 split into 3 cells gives 3333.
        /// </summary>
        public int squareWidth;
        public int squareLength;
        public Model boxModel;
        public Model boxModel1;
        public Model boxModel2;
        public Model boxModel3;
        public Model gridBoxModel;
        public Texture2D gridBoxTexture;
        public Texture2D gridBoxAsteroidTexture;
        public Game1 gridGame;
        /// <summary>
        /// Spans the whole map in X and Z around offsetPosition, and spans ±100000 in Y so that
        /// height barely limits it.
        /// </summary>
        public BoundingBox boundingBox;
        private Effect effect;
        /// <summary>
        /// Taken from the last solar system in level1, so the grid is assumed to belong to the
        /// system most recently added.
        /// </summary>
        private ObjectGridQuadTree gridQuadTree;
        private int extraFrameCounter;
        private int extraFrameCounter2;
        private float extraContainerTimer;
        private List<ObjectGridContainer> tempAddOGCList = new List<ObjectGridContainer>();
        /// <summary>
        /// Reused by AddID and AddID2 to hold the result of each quadtree query.
        /// </summary>
        private List<ObjectGridContainer> addIDContainersInRange = new List<ObjectGridContainer>();
        private float gridUpdateTimer;
        private int cvcount;
        private BoundingFrustum frustum;
        private Matrix[] instanceTransformsB1;
        private Color[] colorArrayB1;
        private Matrix[] instanceTransformsB2;
        private Color[] colorArrayB2;
        private Matrix[] instanceTransforms;
        private Color[] colorArray;
        private Matrix[] instanceTransformsFighter;
        private DynamicVertexBuffer instanceVertexBuffer;
        private DynamicVertexBuffer instanceVertexBuffer2;

        /// <summary>
        /// Builds the grid for a map of wX by wZ units split into sX by sZ cells. It requires
        /// game.level1.solarSystems to be non-empty and its last entry to already hold the quadtree
        /// this grid indexes into.
        /// </summary>
        public void Initialize(Game1 game, int sX, int sZ, int wX, int wZ)
        {
            // An extraIndex of -1 marks the system's main grid; any other value selects one of the
            // system's extra quadtrees.
            if (extraIndex == -1)
            {
                gridQuadTree = game.level1.solarSystems.Last().objectGridQuadTree;
            }
            else
            {
                gridQuadTree = game.level1.solarSystems.Last().extraObjectGridQuadTrees[extraIndex];
            }

            this.effect = game.Content.Load<Effect>("Effects\\ProjectileEffect");
            this.effect.CurrentTechnique = this.effect.Techniques["HardwareInstancing"];

            // Turns off texture wrap-around and sets the texture scroll offset to zero, so
            // instanced draws sample the texture without wrapping or scrolling.
            this.effect.Parameters["wrapAround"].SetValue(false);

            Vector2 scrollTexture = Vector2.Zero;
            this.effect.Parameters["moveTextureCoords"].SetValue(scrollTexture);
            randOG = new Random(game.RandomSeed());
            gridGame = game;

            superlaserTargetModel = game.Content.Load<Model>("M\\P\\superLaserTargetLine");
            superlaserTargetModelEnd = game.Content.Load<Model>("M\\P\\superLaserTargetLineEnd");
            moveOrderModel = game.Content.Load<Model>("M\\P\\moveLine");
            moveOrderIntermediateModel = game.Content.Load<Model>("M\\P\\line1");
            formationNodeModel = game.Content.Load<Model>("M\\battleMarker");
            engineTrailModel1 = game.Content.Load<Model>("M\\P\\exhaustLine");
            this.texture = game.Content.Load<Texture2D>("M\\P\\exhaustTexture");
            beamModel = game.Content.Load<Model>("M\\P\\exhaustLine");
            beamHitModel = game.Content.Load<Model>("M\\P\\beamHit1");
            beamHitTexture = game.Content.Load<Texture2D>("M\\P\\beamHit1Texture");
            fogTexture = game.Content.Load<Texture2D>("M\\wireFog");
            fogTextureQT = game.Content.Load<Texture2D>("M\\wireFog");

            this.squaresX = sX;
            this.squaresZ = sZ;
            this.mapW = wX;
            this.mapL = wZ;
            this.squareWidth = wX / sX;
            this.squareLength = wZ / sZ;

            // Integer halves of the map size are used here, while the cell centres below use float
            // halves, so the two can differ by half a unit when wX or wZ is odd.
            Vector3 minBB = new Vector3((float)(-wX / 2), -100000, (float)(-wZ / 2)) + offsetPosition;
            Vector3 maxBB = new Vector3((float)(wX / 2), 100000, (float)(wZ / 2)) + offsetPosition;
            boundingBox = new BoundingBox(minBB, maxBB);
            // Integer division by 100 drops fractions, so a 3333-unit cell gives a size of 33.
            this.size.X = squareWidth / 100;
            this.size.Z = squareLength / 100;
            // Rotations by zero radians, so fogWorldRot stays the identity matrix.
            fogWorldRot = Matrix.CreateRotationX(0);
            fogWorldRot *= Matrix.CreateRotationY(0);
            fogWorldRot *= Matrix.CreateRotationZ(0);
            // Multiplying by (1, 0, 1) zeroes the Y scale, which flattens the fog onto the XZ
            // plane.
            fogWorldScale = Matrix.CreateScale(this.size * new Vector3(1, 0, 1));
            // The outer loop runs over X and the inner over Z, which produces the index layout
            // that AddID and RemoveID compute as tempL + tempW * squaresZ.
            for (int i = 0; i < sX; i++)
            {
                for (int j = 0; j < sZ; j++)
                {
                    Vector3 p = new Vector3(0, 0, 0);
                    // Cell centre: for example with wX = 10000 and squareWidth = 1000, i = 0 gives
                    // 0 - 5000 + 500 = -4500 plus offsetPosition.X.
                    p = offsetPosition + new Vector3((float)((((i * squareWidth) - (wX * 0.5f)) + (squareWidth / 2))), 0f, (float)((((j * squareLength) - (wZ * 0.5f)) + (squareLength / 2))));
                    ObjectGridContainer item = new ObjectGridContainer();
                    item.Initialize(i, j, squareWidth, squareLength, p);
                    item.parentGrid = this;
                    // A fresh Random is seeded for every cell, and Next(0, 3) returns 0, 1 or 2,
                    // so each of the three box styles has an equal chance.
                    Random rand = new Random(game.RandomSeed());
                    int x = rand.Next(0, 3);
                    if (x == 0)
                    {
                        item.typeOfBox = 0;
                    }
                    else if (x == 1)
                    {
                        item.typeOfBox = 1;
                    }
                    else
                    {
                        item.typeOfBox = 2;
                    }
                    // leafID records the cell's own index in objectContainers.
                    item.leafID = this.objectContainers.Count;
                    this.objectContainers.Add(item);
                    gridQuadTree.findBoxWithPos(p);
                    // Stores this cell's index on the quadtree leaf that contains its centre;
                    // FindObjectsInRangeQT reads it back to map leaves to cells.
                    gridQuadTree.findBoxWithPos(p).leafContainerIndex = (this.objectContainers.Count - 1);
                }
            }

            boxModel = game.Content.Load<Model>("M\\wireBoxFog");
            boxModel1 = game.Content.Load<Model>("M\\wireBoxFog");
            boxModel2 = game.Content.Load<Model>("M\\wireBoxFog2");
            boxModel3 = game.Content.Load<Model>("M\\wireBoxFog3");
            gridBoxModel = game.Content.Load<Model>("M\\gridBox");
            gridBoxAsteroidTexture = game.Content.Load<Texture2D>("M\\wireAsteroidFog");
            gridBoxTexture = game.Content.Load<Texture2D>("M\\gridBoxTexture");

            triggerShieldModel = game.Content.Load<Model>("M\\P\\constructionEffect1");
        }

        /// <summary>
        /// Linear scan that returns the first cell whose box touches p, counting a point on a
        /// shared edge as inside; it returns null when no cell does.
        /// </summary>
        public ObjectGridContainer findContainerWithPos(Vector3 p)
        {
            ObjectGridContainer output = null;
            for (int i = 0; i < objectContainers.Count; i++)
            {
                if (objectContainers[i].containerBox.Contains(p) != ContainmentType.Disjoint)
                {
                    return objectContainers[i];
                }
            }
            return output;
        }

        /// <summary>
        /// Returns an empty list before Initialize has set gridGame. Otherwise it resolves every
        /// stored ID in each quadtree leaf the sphere reaches to an active object, and skips IDs
        /// that FindObjectWithIndex reports as -1.
        /// </summary>
        public List<GameObject> FindObjectsInRangeQT(BoundingSphere tempBoundingSphere)
        {
            List<GameObject> output = new List<GameObject>();
            if (gridGame == null)
            {
                return output;
            }
            List<ObjectGridQuadTree> unitsInRange = new List<ObjectGridQuadTree>();
            unitsInRange = this.gridQuadTree.FindUnitsInRangeCircle(tempBoundingSphere);
            for (int i = 0; i < unitsInRange.Count; i++)
            {
                // leafContainerIndex ties each quadtree leaf to the cell that Initialize linked to
                // it.
                for (int j = 0; j < this.objectContainers[unitsInRange[i].leafContainerIndex].gameObjectIDs.Count; j++)
                {
                    int index = gridGame.FindObjectWithIndex(this.objectContainers[unitsInRange[i].leafContainerIndex].gameObjectIDs[j]);
                    if (index != -1)
                    {
                        output.Add(gridGame.ActiveObjects[index]);
                    }
                }
            }

            return output;
        }
        /// <summary>
        /// Get all objects within a bounding box
        /// </summary>
        public List<GameObject> FindObjectsInRange(BoundingBox range)
        {
            if (gridQuadTree == null)
            {
                return new List<GameObject>();
            }
            List<GameObject> output = new List<GameObject>();

            BoundingBox fixedBB = range;
            // Only the X and Z extent matters when choosing cells, so the Y range is flattened to
            // zero before the quadtree query.
            fixedBB.Min.Y = 0;
            fixedBB.Max.Y = 0;

            // The length is zero only when both X and Z are degenerate; a box that is a line along
            // one axis still passes.
            if ((fixedBB.Max - fixedBB.Min).Length() == 0)
            {
                return output;
            }

            List<ObjectGridContainer> unitsInRange = gridQuadTree.FindContainersPartiallyInRange(fixedBB);
            for (int i = 0; i < unitsInRange.Count; i++)
            {
                // The cells are chosen with the flattened box, but each cell filters its own
                // objects against the original range, Y included.
                output.AddRange(unitsInRange[i].FindObjectsInRange(range));
            }

            if (gridGame == null)
            {
                return output;
            }

            //also include celestial bodies whose radius reaches into the range even though their centre lies outside it
            for (int js = 0; js < gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(OGSystemID)].celestialBodies.Count; js++)
            {
                // Tests each body against a sphere around the range: the centre is the box
                // midpoint and the radius is half the full 3D diagonal. For Min (0,0,0) and Max
                // (300,0,400) the centre is (150,0,200) and tempRange is 250, so a body of
                // modelRadius 100 at distance 300 is included, since 300 < 120 + 250.
                Vector3 tempB = (range.Max + range.Min) / 2;
                float tempRange = (float)Vector3.Distance(range.Max, range.Min) / 2;
                if (Vector3.Distance(tempB, gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(OGSystemID)].celestialBodies[js].position) < gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(OGSystemID)].celestialBodies[js].modelRadius * 1.2f + tempRange)
                {
                    // Checks ids against what the cells already returned, so a body that is both
                    // in a cell and within the sphere appears only once.
                    bool checkForMatch = false;
                    for (int j = 0; j < output.Count; j++)
                    {
                        if (output[j].id == gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(OGSystemID)].celestialBodies[js].id)
                        {
                            checkForMatch = true;
                        }
                    }
                    if (!checkForMatch)
                    {
                        output.Add(gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(OGSystemID)].celestialBodies[js]);
                    }
                }
            }
            return output;
        }

        /// <summary>
        /// Stores the object reference, not its ID, in the first cell whose box touches its
        /// position; it returns false when the position lies outside every cell.
        /// </summary>
        public bool Add(GameObject tempObject)
        {
            for (int i = 0; i < objectContainers.Count; i++)
            {
                if (objectContainers[i].containerBox.Contains(tempObject.position) != ContainmentType.Disjoint)
                {
                    objectContainers[i].gameObjects.Add(tempObject);
                    return true;
                }
            }
            return false;
        }

        public bool isInBox(GameObject tempObject, ObjectGridContainer tempContainer)
        {
            if (tempContainer.containerBox.Contains(tempObject.position) != ContainmentType.Disjoint)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Records the object's id in one cell and returns whether one accepted it. The main grid
        /// of a system with OGSystemID above 0 first passes the object to every extra grid of that
        /// system and ignores their results.
        /// </summary>
        public bool AddID(GameObject tempObject)
        {
            if (extraIndex == -1 && OGSystemID > 0)
            {
                for (int i = 0; i < gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(OGSystemID)].extraObjectGrids.Count; i++)
                {
                    bool toAdd = gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(OGSystemID)].extraObjectGrids[i].AddID(tempObject);
                }
            }
            // Converts the position to a cell index without searching. For example with mapW
            // 10000, squareWidth 1000 and squaresZ 10, x = 2500 and z = -4200 give pointX 7.5 → 7
            // and pointZ 0.8 → 0, so indice = 0 + 7 * 10 = 70.
            float pointX = tempObject.position.X + mapW * 0.5f;
            float pointZ = tempObject.position.Z + mapL * 0.5f;

            pointX = pointX / (float)squareWidth;
            pointZ = pointZ / (float)squareLength;

            int tempW = ((int)Math.Floor(pointX));
            int tempL = (int)Math.Floor(pointZ);
            int indice = tempL + tempW * squaresZ;

            // The computed cell is used only if it exists, actually contains the position and does
            // not already hold the id; otherwise the fallbacks below run.
            if ((indice >= 0) && (indice < objectContainers.Count) && objectContainers[indice].containerBox.Contains(tempObject.position) != ContainmentType.Disjoint && !hasID(objectContainers[indice], tempObject.id))
            {
                objectContainers[indice].gameObjectIDs.Add(tempObject.id);
                return true;
            }

            else
            {
                // First fallback: queries the quadtree for cells within 10000 units of the
                // position.
                addIDBB.Min = tempObject.position - new Vector3(10000, 10000, 10000);
                addIDBB.Max = tempObject.position + new Vector3(10000, 10000, 10000);
                addIDContainersInRange = this.gridQuadTree.FindContainersPartiallyInRange(addIDBB);
                for (int i = 0; i < addIDContainersInRange.Count; i++)
                {
                    if (addIDContainersInRange[i].containerBox.Contains(tempObject.position) != ContainmentType.Disjoint && !hasID(addIDContainersInRange[i], tempObject.id))
                    {
                        addIDContainersInRange[i].gameObjectIDs.Add(tempObject.id);
                        return true;
                    }
                }
                // Second fallback: linear scan of every cell. Because Contains counts edges, an id
                // already in one cell can land in a neighbour that shares the edge.
                for (int i = 0; i < objectContainers.Count; i++)
                {
                    if (objectContainers[i].containerBox.Contains(tempObject.position) != ContainmentType.Disjoint && !hasID(objectContainers[i], tempObject.id))
                    {
                        objectContainers[i].gameObjectIDs.Add(tempObject.id);
                        return true;
                    }
                }
                // The last four scans retry with the position nudged 0.1 in X and 0.2 in Z in each
                // diagonal direction, so a point just outside every box can still land in an
                // adjacent cell.
                for (int i = 0; i < objectContainers.Count; i++)
                {
                    if (objectContainers[i].containerBox.Contains(tempObject.position + new Vector3(0.1f, 0, 0.2f)) != ContainmentType.Disjoint && !hasID(objectContainers[i], tempObject.id))
                    {
                        objectContainers[i].gameObjectIDs.Add(tempObject.id);
                        return true;
                    }
                }
                for (int i = 0; i < objectContainers.Count; i++)
                {
                    if (objectContainers[i].containerBox.Contains(tempObject.position + new Vector3(-0.1f, 0, -0.2f)) != ContainmentType.Disjoint && !hasID(objectContainers[i], tempObject.id))
                    {
                        objectContainers[i].gameObjectIDs.Add(tempObject.id);
                        return true;
                    }
                }
                for (int i = 0; i < objectContainers.Count; i++)
                {
                    if (objectContainers[i].containerBox.Contains(tempObject.position + new Vector3(0.1f, 0, -0.2f)) != ContainmentType.Disjoint && !hasID(objectContainers[i], tempObject.id))
                    {
                        objectContainers[i].gameObjectIDs.Add(tempObject.id);
                        return true;
                    }
                }
                for (int i = 0; i < objectContainers.Count; i++)
                {
                    if (objectContainers[i].containerBox.Contains(tempObject.position + new Vector3(-0.1f, 0, 0.2f)) != ContainmentType.Disjoint && !hasID(objectContainers[i], tempObject.id))
                    {
                        objectContainers[i].gameObjectIDs.Add(tempObject.id);
                        return true;
                    }
                }
                return false;
            }
        }

        /// <summary>
        /// Like AddID, but with no direct index and no full scan: it only searches cells found
        /// within one quadtree leaf in X and Z (and ±100000 in Y) of the position, and returns
        /// false if none of them takes the id. The forwarding to extra grids calls AddID, not
        /// AddID2.
        /// </summary>
        public bool AddID2(GameObject tempObject)
        {
            gridGame.FindSolarSystemWithIndex(this.OGSystemID);
            if (extraIndex == -1 && OGSystemID > 0)
            {
                for (int i = 0; i < gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(OGSystemID)].extraObjectGrids.Count; i++)
                {
                    bool toAdd = gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(OGSystemID)].extraObjectGrids[i].AddID(tempObject);
                }
            }

            addIDBB.Min = tempObject.position - new Vector3(10000, 10000, 10000);
            addIDBB.Max = tempObject.position + new Vector3(10000, 10000, 10000);
            // These two assignments replace the ±10000 box set just above.
            addIDBB.Min = tempObject.position - new Vector3(this.gridQuadTree.leafWidth, 100000, this.gridQuadTree.leafLength);
            addIDBB.Max = tempObject.position + new Vector3(this.gridQuadTree.leafWidth, 100000, this.gridQuadTree.leafLength);
            addIDContainersInRange = this.gridQuadTree.FindContainersPartiallyInRange(addIDBB);
            int counter = 0;
            for (int i = 0; i < addIDContainersInRange.Count; i++)
            {
                if (addIDContainersInRange[i].containerBox.Contains(tempObject.position) != ContainmentType.Disjoint && !hasID(addIDContainersInRange[i], tempObject.id))
                {
                    addIDContainersInRange[i].gameObjectIDs.Add(tempObject.id);
                    ++counter;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Linear search of the cell's ID list, used to keep any one cell from holding the same id
        /// twice.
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
        /// Empties the visible-object lists and every cell's object, ID and projectile lists; the
        /// cells and the quadtree links from Initialize stay in place.
        /// </summary>
        public void RemoveAllGameObjects()
        {
            this.allVisibleObjects.Clear();
            this.allVisibleObjectsB.Clear();
            this.allVisibleTypes.Clear();

            for (int i = 0; i < objectContainers.Count; i++)
            {
                objectContainers[i].gameObjects.Clear();
                objectContainers[i].gameObjectIDs.Clear();
                objectContainers[i].gameProjectiles.Clear();
                objectContainers[i].gameProjectileIDs.Clear();
            }
        }

        /// <summary>
        /// Removes the object's id from the first cell that reports success and returns true. A
        /// main grid forwards the removal to every extra grid of its solar system, and unlike AddID
        /// it does this even when OGSystemID is 0.
        /// </summary>
        public bool RemoveID(GameObject tempObject)
        {
            if (extraIndex == -1)
            {
                for (int i = 0; i < gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(OGSystemID)].extraObjectGrids.Count; i++)
                {
                    gridGame.level1.solarSystems[gridGame.FindSolarSystemWithIndex(OGSystemID)].extraObjectGrids[i].RemoveID(tempObject);
                }
            }

            float pointX = tempObject.position.X + mapW * 0.5f;
            float pointZ = tempObject.position.Z + mapL * 0.5f;

            pointX = pointX / (float)squareWidth;
            pointZ = pointZ / (float)squareLength;

            int tempW = ((int)Math.Floor(pointX));
            int tempL = (int)Math.Floor(pointZ);
            int indice = tempL + tempW * squaresZ;


            // Tries the cell computed from the current position, using the same formula as AddID.
            if ((indice >= 0) && (indice < objectContainers.Count) && objectContainers[indice].containerBox.Contains(tempObject.position) != ContainmentType.Disjoint)
            {
                if (objectContainers[indice].RemoveID(tempObject))
                {
                    return true;
                }
            }

            // Then tries every cell that touches the position, which covers positions on edges
            // between cells.
            for (int i = 0; i < objectContainers.Count; i++)
            {
                if (objectContainers[i].containerBox.Contains(tempObject.position) != ContainmentType.Disjoint)
                {
                    if (objectContainers[i].RemoveID(tempObject))
                    {
                        return true;
                    }
                }
            }

            // Last resort checks every cell regardless of position, which finds the id when the
            // object has moved since it was added and now sits outside the cell that holds it.
            for (int i = 0; i < objectContainers.Count; i++)
            {
                if (objectContainers[i].RemoveID(tempObject))
                {
                    return true;
                }
            }
            return false;
        }
    }
}
