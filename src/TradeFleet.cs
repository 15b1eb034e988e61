/*
 * Runs a trade fleet that travels between the trade stations of its current system and can hold
 * spawned trade ships. Initialize sets the fleet's stats and builds a nearest-neighbour route with
 * FindTradeRoute. followRoute walks that route and pays credits to each station's owning faction,
 * while CreateTradeFleetShips turns the names in tradeFleetUnits into TradeShip objects whose ids
 * go into containedObjectIDs. Each Update recomputes docking, uses health as a storage gauge fed
 * by either the pending unit names or the contained ships, and heads for targetStation, setting
 * health to 0 and crediting influence once close to it.
 */
namespace EmpyreanFrontier
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Microsoft.Xna.Framework;
    using Microsoft.Xna.Framework.Audio;
    using Microsoft.Xna.Framework.Content;
    using Microsoft.Xna.Framework.Graphics;

    public class TradeFleet : Unit
    {
        public bool hasSpawnedTradeShips;
        /// <summary>
        /// Unit type names waiting to be spawned. Only entries equal to "tradeShip" produce ships,
        /// CreateTradeFleetShips empties the list, and until then each entry counts 5000 toward
        /// health in Update.
        /// </summary>
        public List<string> tradeFleetUnits = new List<string>();
        private float maxLoad = 10000;                
        public bool fullLoad = false;
        /// <summary>
        /// Added to the owning faction's influencePoints when the fleet comes within 15000 units of
        /// targetStation.
        /// </summary>
        public float currentLoad = 0;
        private float searchRange = 1000;
        private float miningRate = 0.5f;
        private float miningDistance = 1000;           
        private float wormholeRotation;
                
        /// <summary>
        /// Index into tradeRoute of the station being approached; followRoute wraps it to 0 once it
        /// passes the end.
        /// </summary>
        public int currentNode = 0;
        /// <summary>
        /// Stations in the order FindTradeRoute gives: nearest to the fleet first, then nearest to
        /// each previous stop.
        /// </summary>
        public List<GameObject> tradeRoute = new List<GameObject>();
        /// <summary>
        /// Distinct stations reached in the current cycle. Its count and last entry set the credit
        /// payout, and a full set triggers a route rebuild.
        /// </summary>
        public List<GameObject> visitedStations = new List<GameObject>();
        /// <summary>
        /// When no move orders exist, Update heads for this object's position and id.
        /// </summary>
        public GameObject targetStation = new GameObject();
        /// <summary>
        /// When true, health sums the contained ships' health. Otherwise maxHealth is
        /// maxStorageCredits and health sums the ships' credit values.
        /// </summary>
        public bool unlimitedStorage = false;
        public int maxStorageCredits = 100000;
        public int maxStorageOre = 100000;
        public int currentStorageCredits = 100000;
        public int currentStorageOre = 100000;

        /// <summary>
        /// Filled with ten zeros in Initialize.
        /// </summary>
        public List<float> rotationOffsets = new List<float>();

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            this.drawTransparent = true;
            this.hasShields = false;
            this.ramDamage = 0;

            this.typeOfObject = "tradeFleet";

            if (this.owner == "player")
            {
                this.objectModel = content.Load<Model>(@"M\tradeFleetSymbol");
            }
            else
            {
                this.objectModel = content.Load<Model>(@"M\tradeFleetSymbol");
            }

            this.size = 7.5f;

            this.displayScale = 2;

            this.maxHealth = 10000;
            this.currentHealth = 10000;

            this.speed = 30f;
            this.turningSpeed = 0.005f;
            this.isSelectable = true;

            this.modelRadius = 17677.67f;
            this.selectionSize = 0.17f;

            this.healthBarSize = 1.0f;

            this.visible = true;

            this.isSelectable = true;

            this.maxRange = 0;


            this.movable = true;
            this.causeExplosion = false;

            for (int i = 0; i < 10; i++)
            {
                this.rotationOffsets.Add(0);
            }

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            // Assigned after base.Initialize, so these are the final values whatever the base
            // method sets.
            this.creditsGranted = 10000;

            this.maxRange = 0;

            // currentSystem must be set by this point because the route search reads its object
            // grid; the fleet's position is the route's starting point.
            this.FindTradeRoute();
        }

        public override void Update(AdjustedGameTime gameTime)
        {            
            // Docking is recomputed every frame by scanning every system's dockedFleets for this
            // id. If several match, the last system scanned supplies dockedSystemID.
            this.isDocked = false;

            for (int i = 0; i < this.game.level1.solarSystems.Count; i++)
            {
                for (int j = 0; j < this.game.level1.solarSystems[i].dockedFleets.Count; j++)
                {
                    if (this.game.level1.solarSystems[i].dockedFleets[j].id == this.id)
                    {
                        this.isDocked = true;
                        this.dockedSystemID = this.game.level1.solarSystems[i].systemID;
                    }
                }
            }

            // Docked fleets shrink to size 6 and stop moving and colliding. Undocked fleets use
            // size 9, which also sets the cylinder scale in Draw (10 × 9 × 0.17 = 15.3).
            if (this.isDocked == true)
            {
                this.movable = false;
                this.size = 6f;
                this.collidable = false;
            }
            else
            {
                this.movable = true;
                this.size = 9f;
                this.collidable = true;
            }

            // Flattens the first move order, its first offset order and its first intermediate
            // order onto Y = 0, keeping the fleet on that plane.
            if (this.moveOrders.Count > 0)
            {
                if (this.moveOrders[0].offsetMoveOrders.Count > 0)
                {
                    this.moveOrders[0].offsetMoveOrders[0].destination.Y = 0;
                }

                if (this.moveOrders[0].intermediateMoveOrders.Count > 0)
                {
                    this.moveOrders[0].intermediateMoveOrders[0].destination.Y = 0;
                }

                this.moveOrders[0].destination.Y = 0; 
            }

            // After spawning, with no contained ships left, health drops to 0 and the targets and
            // rally path are cleared. Otherwise both health values restart at 0 and are summed
            // from the ships still found in ActiveObjects.
            if (this.hasSpawnedTradeShips == true)
            {
                if (this.containedObjectIDs.Count == 0)
                {
                    this.currentHealth = 0;
                    this.targetObjects.Clear(); 
                    this.rallyLines.path.Clear();               
                }
                else
                {
                    this.currentHealth = 0;
                    this.maxHealth = 0;
                }

                for (int i = 0; i < this.containedObjectIDs.Count; i++)
                {
                    int index = this.game.FindObjectWithIndex(this.containedObjectIDs[i]);

                    if (index != -1)
                    {
                        // Example without unlimited storage: two ships worth 20000 credits each
                        // and one with no credit value give 20000 + 20000 + 5000 = 45000 out of
                        // maxStorageCredits.
                        if (this.unlimitedStorage == true)
                        {
                            this.maxHealth += this.game.ActiveObjects[index].maxHealth;
                            this.currentHealth += this.game.ActiveObjects[index].currentHealth;
                        }
                        else
                        {
                            this.maxHealth = this.maxStorageCredits;

                            if (this.game.ActiveObjects[index].valueCredits > 0)
                            {
                                this.currentHealth += this.game.ActiveObjects[index].valueCredits;
                            }
                            else
                            {
                                this.currentHealth += 5000;
                            }
                        }
                    }
                }
            }
            else
            {
                // Before spawning, health counts 5000 per pending unit name against
                // maxStorageCredits, so three names give 15000 of 100000 with the default storage.
                this.maxHealth = this.maxStorageCredits;
                this.currentHealth = 0;

                for (int i = 0; i < this.tradeFleetUnits.Count; i++)
                {
                    this.currentHealth += 5000;                    
                }
            }

            base.Update(gameTime);            

            this.searchRange = 1000;

            // Set after base.Update each frame, so the fleet ends every update marked as not
            // visible to the player.
            this.visibleToPlayer = false;

            // With no orders queued, a targeted move order toward targetStation is added, so the
            // fleet keeps heading there.
            if (this.moveOrders.Count == 0)
            {
                MoveOrder newMoveOrder = new MoveOrder();
                newMoveOrder.destination = this.targetStation.position;
                newMoveOrder.hasTarget = true;
                newMoveOrder.targetID = targetStation.id;
                this.moveOrders.Add(newMoveOrder);
            }

            // Within 15000 units of targetStation, health is set to 0 with no explosion, and
            // currentLoad is credited as influence to the faction whose name matches owner.
            if (Vector3.Distance(this.position, this.targetStation.position) < 15000)
            {
                this.currentHealth = 0;
                this.causeExplosion = false;

                for (int i = 0; i < this.game.level1.players.Count; i++)
                {
                    if (this.game.level1.players[i].factionName == this.owner)
                    {
                        this.game.level1.players[i].influencePoints += this.currentLoad;
                    }
                }
            }
        }

        /// <summary>
        /// Spawns one TradeShip per "tradeShip" entry and records its id in containedObjectIDs,
        /// which switches Update to the contained-ship health mode. Clearing the list afterwards
        /// means a second call spawns nothing.
        /// </summary>
        public void CreateTradeFleetShips()
        {
            // Seeded from the game's RandomSeed, so the placements follow that seed.
            Random random = new Random(this.game.RandomSeed());

            for (int i = 0; i < this.tradeFleetUnits.Count; i++)
            {
                if (this.tradeFleetUnits[i] == "tradeShip")
                {   
                    // Random X and Z in [-30000, 30000) with Y = 0, used as absolute coordinates
                    // rather than offsets from the fleet.
                    Vector3 position = new Vector3(random.Next(-30000, 30000), 0, random.Next(-30000, 30000));

                    TradeShip tradeShip = new TradeShip();
                    tradeShip.owner = this.owner;
                    tradeShip.Initialize(this.game, this.game.Content, this.game.GraphicsDevice, position, new Vector3(0, 1.57075f, 0), this.game.FindNextNewIndex());
                    tradeShip.parentFleet = this;                                
                    this.game.ActiveObjects.Add(tradeShip);
                    // Every ship goes into the system found by FindSolarSystemWithIndex(0), both
                    // as its currentSystem and in that system's object grid.
                    tradeShip.currentSystem = this.game.level1.solarSystems[this.game.FindSolarSystemWithIndex(0)];
                    this.game.level1.solarSystems[this.game.FindSolarSystemWithIndex(0)].objectGrid.AddID(tradeShip);

                    this.containedObjectIDs.Add(tradeShip.id);
                }
            }

            this.hasSpawnedTradeShips = true;
            this.tradeFleetUnits.Clear();
        }        

        /// <summary>
        /// Takes the fleet along tradeRoute. It prunes dead entries, rebuilds an empty route and
        /// aims targetObjects[0] at the current station. On arrival within 1000 units it pays the
        /// station's owning faction and advances currentNode.
        /// </summary>
        public void followRoute()
        {
            for (int i = 0; i < this.tradeRoute.Count; i++)
            {
                if (this.tradeRoute[i] == null)
                {
                    this.tradeRoute.RemoveAt(i);                    
                }

                // Only negative health removes an entry; a station at exactly 0 stays on the
                // route.
                if (this.tradeRoute[i].currentHealth < 0)
                {
                    this.tradeRoute.RemoveAt(i);                   
                }
            }

            if (this.tradeRoute.Count == 0)
            {
                this.FindTradeRoute();
            }

            // Wraps after the last station, and also when pruning has shortened the list below
            // currentNode.
            if (this.currentNode >= this.tradeRoute.Count)
            {
                this.currentNode = 0;
            }

            if (this.tradeRoute.Count > 0)
            {
                if (this.targetObjects.Count == 0)
                {
                    this.targetObjects.Add(this.tradeRoute[this.currentNode].id);
                }
                else
                {
                    this.targetObjects[0] = this.tradeRoute[this.currentNode].id;
                }

                if (Vector3.Distance(this.tradeRoute[this.currentNode].position, this.position) < 1000)
                {
                    // Once as many distinct stations have been visited as the route holds, the
                    // cycle restarts. Both lists are cleared and the route is rebuilt from the
                    // fleet's current position, and the call ends if no trade station remains.
                    if (this.visitedStations.Count >= this.tradeRoute.Count)
                    {
                        this.visitedStations.Clear();
                        this.tradeRoute.Clear();
                        this.FindTradeRoute();
                        this.currentNode = 0;

                        if (this.tradeRoute.Count == 0)
                        {
                            return;
                        }
                    }

                    for (int i = 0; i < this.game.level1.players.Count; i++)
                    {
                        if (this.game.level1.players[i].factionName == this.tradeRoute[this.currentNode].owner)
                        {
                            // Payout is the distance from the last visited station divided by 100,
                            // plus 10 per station visited so far. A station 50000 away after two
                            // visits pays 500 + 20 = 520, and the first stop of a cycle pays 0.
                            float baseIncome = 0;

                            if (this.visitedStations.Count > 0)
                            {
                                baseIncome = Vector3.Distance(this.tradeRoute[this.currentNode].position, this.visitedStations.Last().position) / 100f;
                            }

                            this.game.level1.players[i].credits += baseIncome + (this.visitedStations.Count * 10);
                        }
                    }

                    // A station already in visitedStations is still paid but not added again, so
                    // the list holds distinct stations only.
                    bool alreadyExists = false;

                    for (int i = 0; i < this.visitedStations.Count; i++)
                    {
                        if (this.visitedStations[i].id == this.tradeRoute[this.currentNode].id)
                        {
                            alreadyExists = true;
                        }
                    }

                    if (alreadyExists == false)
                    {
                        this.visitedStations.Add(this.tradeRoute[this.currentNode]);
                    }

                    this.currentNode++;
                }
            }
        }

        public void FindTradeRoute()
        {
            this.tradeRoute.Clear();

            List<GameObject> nodesInRange = new List<GameObject>();
            // The box spans ±mapW in X, ±mapL in Z and ±1,000,000 in Y, so the search covers the
            // map extent in X and Z.
            BoundingBox searchBox = new BoundingBox(new Vector3(-currentSystem.objectGrid.mapW, -1000000, -currentSystem.objectGrid.mapL), new Vector3(currentSystem.objectGrid.mapW, 1000000, currentSystem.objectGrid.mapL));
            List<GameObject> objectsInBox = currentSystem.objectGrid.FindObjectsInRange(searchBox);

            for (int i = 0; i < objectsInBox.Count; i++)
            {
                // Only objects whose typeOfObject is "CBTrade" become route stops; if none are
                // found, the route stays empty.
                if (objectsInBox[i].typeOfObject == "CBTrade" || objectsInBox[i].typeOfObject == "CBTrade")
                {
                    nodesInRange.Add(objectsInBox[i]);
                }
            }
            
            // Greedy nearest-neighbour ordering: each pass takes the remaining node closest to the
            // previous stop, starting from the fleet. A fleet at X = 0 with nodes at X = 10, 30
            // and 20 gets the route 10, 20, 30.
            Vector3 lastPosition = this.position;
            while (nodesInRange.Count > 0)
            {
                GameObject closestNode = null;
                // -1 means no candidate has been seen yet; with the strict < test, equal distances
                // keep the earlier node.
                float closestDistance = -1;
                int removeIndex = 0;

                for (int i = 0; i < nodesInRange.Count; i++)
                {
                    float testDistance = Vector3.Distance(lastPosition, nodesInRange[i].position);
                    
                    {
                        if (testDistance < closestDistance || closestDistance == -1)
                        {
                            closestNode = nodesInRange[i];
                            closestDistance = testDistance;
                            removeIndex = i;
                        }
                    }
                }

                lastPosition = nodesInRange[removeIndex].position;                
                tradeRoute.Add(closestNode);
                nodesInRange.RemoveAt(removeIndex);                
            }
        }

        /// <summary>
        /// Draws in up to three passes. First the symbol is drawn with depth read but no depth
        /// write. When selected, an additive selection model follows. Last come two additive
        /// cylinders with no depth test, whose heights depend on the fleet's Y against the layer
        /// spacing above and below.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {            
            DepthStencilState newDepthStencil = new DepthStencilState();
            BlendState newBlendState = new BlendState();

            graphicsDevice.BlendState = BlendState.AlphaBlend;

            newDepthStencil = new DepthStencilState();
            newDepthStencil = DepthStencilState.DepthRead;
            graphicsDevice.DepthStencilState = newDepthStencil;

            Matrix[] transformsRoy = new Matrix[this.objectModel.Bones.Count];
            this.objectModel.CopyAbsoluteBoneTransformsTo(transformsRoy);

            foreach (ModelMesh mesh in this.objectModel.Meshes)
            {
                foreach (BasicEffect currentEffect in mesh.Effects)
                {
                    PlayerData currentPlayerData = new PlayerData();
                    currentPlayerData = this.game.level1.getPlayerData(this.owner);

                    // Owner colour bytes are divided by 255 to reach the 0–1 range BasicEffect
                    // uses.
                    currentEffect.DiffuseColor = new Vector3((float)currentPlayerData.color.R / (float)255, (float)currentPlayerData.color.G / (float)255, (float)currentPlayerData.color.B / (float)255);

                    // Scaled to 1.5 × size and yawed a quarter turn (PiOver2) past
                    // directionRadians.Y.
                    currentEffect.World = transformsRoy[mesh.ParentBone.Index] * Matrix.CreateScale(this.size * 1.5f) *
                        Matrix.CreateFromYawPitchRoll(this.directionRadians.Y + MathHelper.PiOver2, this.directionRadians.X, this.directionRadians.Z) *
                        Matrix.CreateTranslation(this.position);

                    currentEffect.View = View;
                    currentEffect.Projection = Projection;

                    Vector3 tempVector = graphicsDevice.Viewport.Project(this.position, Projection, View, currentEffect.World);

                    // Projecting the model origin through World gives the fleet's screen point;
                    // visible is true only when that point lies strictly inside the viewport.
                    tempVector = graphicsDevice.Viewport.Project(Vector3.Zero, Projection, View, currentEffect.World);

                    this.screenPosition.X = tempVector.X;
                    this.screenPosition.Y = tempVector.Y;

                    if (this.screenPosition.X > 0 && this.screenPosition.X < graphicsDevice.Viewport.Width &&
                        this.screenPosition.Y > 0 && this.screenPosition.Y < graphicsDevice.Viewport.Height)
                    {
                        this.visible = true;
                    }
                    else
                    {
                        this.visible = false;
                    }
                }

                mesh.Draw();
            }

            if (this.isSelected == true && this.isSelectable == true)
            {
                newBlendState = new BlendState();
                newBlendState.ColorSourceBlend = Blend.SourceAlpha;
                newBlendState.ColorDestinationBlend = Blend.One;
                newBlendState.AlphaSourceBlend = Blend.SourceAlpha;
                newBlendState.AlphaDestinationBlend = Blend.One;
                newBlendState.ColorBlendFunction = BlendFunction.Add;

                graphicsDevice.BlendState = newBlendState;

                newDepthStencil = new DepthStencilState();
                newDepthStencil = DepthStencilState.DepthRead;
                graphicsDevice.DepthStencilState = newDepthStencil;

                foreach (ModelMesh mesh in this.game.selectionModel.Meshes)
                {
                    foreach (BasicEffect currentEffect in mesh.Effects)
                    {
                        PlayerData currentPlayerData = new PlayerData();
                        currentPlayerData = this.game.level1.getPlayerData(this.owner);

                        currentEffect.DiffuseColor = new Vector3((float)currentPlayerData.color.R / (float)255, (float)currentPlayerData.color.G / (float)255, (float)currentPlayerData.color.B / (float)255);

                        // The selection model is scaled 20 × size × selectionSize, for example 20
                        // × 9 × 0.17 = 30.6 when undocked. It uses directionRadians.Y without the
                        // extra quarter turn.
                        currentEffect.World = transformsRoy[mesh.ParentBone.Index] * Matrix.CreateScale(20 * this.size * this.selectionSize) *
                            Matrix.CreateFromYawPitchRoll(this.directionRadians.Y, this.directionRadians.X, this.directionRadians.Z) *
                            Matrix.CreateTranslation(this.position);

                        currentEffect.View = View;
                        currentEffect.Projection = Projection;
                    }

                    mesh.Draw();
                }
            }

            float distance = 0;

            if (this.game != null)
            {
                distance = Vector3.Distance(this.position, this.game.cameraPosition);
            }

            // Additive blending (SourceAlpha, One) with the depth test off, so the cylinders are
            // drawn over whatever lies in front of them.
            newBlendState = new BlendState();
            newBlendState.ColorSourceBlend = Blend.SourceAlpha;
            newBlendState.ColorDestinationBlend = Blend.One;
            newBlendState.AlphaSourceBlend = Blend.SourceAlpha;
            newBlendState.AlphaDestinationBlend = Blend.One;
            newBlendState.ColorBlendFunction = BlendFunction.Add;

            graphicsDevice.BlendState = newBlendState;

            newDepthStencil = new DepthStencilState();
            newDepthStencil = DepthStencilState.None;
            graphicsDevice.DepthStencilState = newDepthStencil;

            foreach (ModelMesh mesh in this.game.selectionCylinderUp.Meshes)
            {
                foreach (BasicEffect currentEffect in mesh.Effects)
                {
                    PlayerData currentPlayerData = new PlayerData();
                    currentPlayerData = this.game.level1.getPlayerData(this.owner);

                    currentEffect.DiffuseColor = new Vector3((float)currentPlayerData.color.R, (float)currentPlayerData.color.G, (float)currentPlayerData.color.B);

                    currentEffect.Alpha = 1;

                    // Unselected, alpha grows with camera distance as (distance − 250000) /
                    // 1000000 × 0.25. At 1,250,000 that gives 0.25, and at 2,000,000 it gives
                    // 0.4375, which the cap below cuts to 0.35; selected cylinders start at 1 and
                    // are capped too.
                    if (this.isSelected == false)
                    {
                        currentEffect.Alpha = (distance - 250000) / 1000000;
                        currentEffect.Alpha *= 0.25f;
                    }

                    if (currentEffect.Alpha > 0.35)
                    {
                        currentEffect.Alpha = 0.35f;
                    }

                    // These channels are raw 0–255 values scaled by alpha / 128, so red 255 at
                    // alpha 0.35 gives about 0.70.
                    currentEffect.DiffuseColor *= currentEffect.Alpha / 128;

                    float scaleAddition = 10 * this.size * this.selectionSize;
                    Vector3 scaleYValue = new Vector3(scaleAddition, scaleAddition, scaleAddition);
                    // The upward height factor is 5 × (layerSpacing − Y) / layerSpacing: 5 at Y =
                    // 0, falling to 0 at Y = layerSpacing.
                    scaleYValue.Y *= 5 * ((this.currentSystem.layerSpacing - this.position.Y) / this.currentSystem.layerSpacing);

                    currentEffect.World = transformsRoy[mesh.ParentBone.Index] * Matrix.CreateScale(scaleYValue) *
                        Matrix.CreateFromYawPitchRoll(this.directionRadians.Y, 0, 0) *
                        Matrix.CreateTranslation(this.position);

                    currentEffect.View = View;
                    currentEffect.Projection = Projection;
                }

                mesh.Draw();
            }

            foreach (ModelMesh mesh in this.game.selectionCylinderDown.Meshes)
            {
                foreach (BasicEffect currentEffect in mesh.Effects)
                {
                    PlayerData currentPlayerData = new PlayerData();
                    currentPlayerData = this.game.level1.getPlayerData(this.owner);

                    currentEffect.DiffuseColor = new Vector3((float)currentPlayerData.color.R, (float)currentPlayerData.color.G, (float)currentPlayerData.color.B);

                    currentEffect.Alpha = 1;

                    if (this.isSelected == false)
                    {
                        currentEffect.Alpha = (distance - 250000) / 1000000;
                        currentEffect.Alpha *= 0.25f;
                    }

                    if (currentEffect.Alpha > 0.35)
                    {
                        currentEffect.Alpha = 0.35f;
                    }

                    currentEffect.DiffuseColor *= currentEffect.Alpha / 128;

                    float scaleAddition = 10 * this.size * this.selectionSize;
                    Vector3 scaleYValue = new Vector3(scaleAddition, scaleAddition, scaleAddition);
                    // The downward height factor is 5 × (Y + layerSpacing) / layerSpacing: 5 at Y
                    // = 0, falling to 0 at Y = −layerSpacing.
                    scaleYValue.Y *= 5 * ((this.position.Y - -this.currentSystem.layerSpacing) / this.currentSystem.layerSpacing);

                    currentEffect.World = transformsRoy[mesh.ParentBone.Index] * Matrix.CreateScale(scaleYValue) *
                        Matrix.CreateFromYawPitchRoll(this.directionRadians.Y, 0, 0) *
                        Matrix.CreateTranslation(this.position);

                    currentEffect.View = View;
                    currentEffect.Projection = Projection;
                }

                mesh.Draw();
            }

            // Rally lines are drawn only while selected and once their model is loaded.
            if (this.rallyLines.objectModel != null && this.isSelected == true)
            {
                this.rallyLines.Draw(gameTime, graphicsDevice, View, Projection);
            }
        }        
    }
}
