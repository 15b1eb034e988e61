/*
 * Holds game objects in a tree of cells over the X–Z plane. A cell splits into four children when
 * a sixth object arrives, and the tree answers box queries and builds per-frame visibility lists.
 * Init must run before insert because it sets the cell bounds. subdivide creates the children, and
 * insert then moves the parent's objects down into them. Draw and the three FindVisible methods
 * walk the same tree with a cached, throttled frustum test per node and a camera-distance band
 * taken from game settings. They share the lowDistance, highDistance and frustum fields, so each
 * call changes what the next one sees.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;



namespace EmpyreanFrontier
{
	public class ObjectQuadTree
	{
		public Vector3 position = Vector3.Zero;
		public Vector3 size = Vector3.One;
		public Vector2 screenPosition = new Vector2(0f, 0f);
		public List<GameObject> QuadTreeGameObjects = new List<GameObject>();

		// Defines the boundaries of a node
		private BoundingBox boundary;
		// Children of this tree
		private ObjectQuadTree northWest, northEast, southWest, southEast;
		// Stores our Content manager object to Draw things.
		ContentManager quadContent;
		/// <summary>
		/// A node keeps objects itself only while it is a leaf with fewer than this many. Nodes
		/// deeper than 7 ignore the limit and never split.
		/// </summary>
		int maxObjectsPerNode = 5;
		public int boxWidth, boxHeight;
		private ObjectQuadTree parent;
		public bool subdivided = false;
		private bool inDetailRange = false;
		/// <summary>
		/// These are distances from this node's centre to the camera. Each FindVisible method
		/// overwrites them on entry, and Draw reads lowDistance as the last such call left it
		/// (10,000,000 until one runs).
		/// </summary>
		float lowDistance = 10000000f;
		float highDistance = 10000000f;
		Vector3 randomRot;
		/// <summary>
		/// The root is depth 0, and subdivide gives each child its parent's depth plus one.
		/// </summary>
		int depth;

		/// <summary>
		/// frustumCT caches this node's last frustum result and is reused until frustumCheckCounter
		/// passes frustumCheckMax. Draw and all FindVisible methods bump the same counter, so every
		/// call counts toward the next refresh.
		/// </summary>
		BoundingFrustum frustum;
		ContainmentType frustumCT;
		public int frustumCheckCounter = 0;
		public int frustumCheckMax = 0;

		/// <summary>
		/// This is the fraction of the asteroid view distance that splits high from low detail;
		/// both detail methods cap the product at 750,000.
		/// </summary>
		public float asteroidHighPercent = 0.25f;

		/// <summary>
		/// mWidth and mHeight are half-extents, so the bounds run from mPos minus them to mPos plus
		/// them in X and Z.
		/// </summary>
		public void Init(ContentManager content, int mWidth, int mHeight, Vector3 mPos, ObjectQuadTree par)
		{
			quadContent = content;
			boxWidth = mWidth;
			boxHeight = mHeight;
			position = mPos;
			subdivided = false;

			boundary.Max = position + new Vector3(mWidth, 0, mHeight);
			boundary.Min = position - new Vector3(mWidth, 0, mHeight);
			// The vertical range, -22,000,000 to 20,000,000, is so tall that containment in
			// practice depends only on X and Z.
			boundary.Max.Y = 20000000f;
			boundary.Min.Y = -22000000f;
			
			// This is integer division: a half-width of 1000 gives size.X of 20.
			size.X = mWidth / 50;
			size.Y = 100;
			size.Z = mHeight / 50;

			// Make random rotation!
			Random newSeed = new Random();
			randomRot = new Vector3(newSeed.Next(1, 360), newSeed.Next(1, 360), newSeed.Next(1, 360));
		}

		/// <summary>
		/// Returns true once the object lands in this node or a descendant. A point outside this
		/// node's bounds returns false, so the caller moves on to the next sibling.
		/// </summary>
		public bool insert(GameObject p)
		{
			// Ignore objects that do not belong in this quad tree
			if (boundary.Contains(p.position) != ContainmentType.Contains)
				return false; // object cannot be added

			// If there is space in this quad tree, add the object here
			if (QuadTreeGameObjects.Count < maxObjectsPerNode || depth > 7)
			{
				// Objects are stored here only at a leaf; once children exist, every new object is
				// pushed down to them.
				if (northWest == null)
				{
					QuadTreeGameObjects.Add(p);

					return true;
				}
			}
			
			if (subdivided == false)
			{
				// If there is not enough room for the object, subdivide
				subdivided = true;
				subdivide();
			}

			// For example, with five objects here a sixth arrives: the node splits, and each of
			// the five is removed and reinserted through this method. Because the count has then
			// dropped below the limit and children exist, each one falls through to a child.
			// Walking backwards keeps RemoveAt from skipping entries, and the sixth object follows
			// afterwards.
			if (subdivided && QuadTreeGameObjects.Count >= maxObjectsPerNode)
			{
				for (int counter2 = QuadTreeGameObjects.Count - 1; counter2 >= 0; counter2--)
				{
					GameObject tempMove = QuadTreeGameObjects[counter2];
					QuadTreeGameObjects.RemoveAt(counter2);
					insert(tempMove);
				}
			}

			// Children are tried in the order NW, NE, SW, SE, so a point that more than one child
			// accepts goes to the first of them.
			if (northWest.insert(p))
				return true;
			if (northEast.insert(p))
				return true;
			if (southWest.insert(p))
				return true;
			if (southEast.insert(p))
				return true;

			// Otherwise, the point cannot be inserted for some unknown reason
			// I included this since some values may be on the edge of the boundary
			if (parent != null)
				parent.insert(p);
			return false;
		}

		/// <summary>
		/// Each child has half this node's half-extent, rounded up, and sits a quarter of the full width off
		/// centre. For example, a half-width of 1000 gives children with half-width 500 centred at
		/// ±500.
		/// </summary>
		public void subdivide()
		{
			// Create four children that fully divide this quad into four quads of equal area
			northWest = new ObjectQuadTree();
			northEast = new ObjectQuadTree();
			southWest = new ObjectQuadTree();
			southEast = new ObjectQuadTree();

			// depth is assigned apart from Init, and insert relies on it to stop splitting past
			// depth 7.
			northWest.Init(quadContent, (boxWidth+1)/2, (boxHeight+1)/2, position + new Vector3(-boxWidth/2f, 0, boxHeight/2f), this);
            northWest.depth = depth + 1;
			
            northEast.Init(quadContent, (boxWidth+1)/2, (boxHeight+1)/2, position + new Vector3(boxWidth/2f, 0, boxHeight/2f), this);
            northEast.depth = depth + 1;
			
            southWest.Init(quadContent, (boxWidth+1)/2, (boxHeight+1)/2, position + new Vector3(-boxWidth/2f, 0, -boxHeight/2f), this);
            southWest.depth = depth + 1;
			
            southEast.Init(quadContent, (boxWidth+1)/2, (boxHeight+1)/2, position + new Vector3(boxWidth/2f, 0, -boxHeight/2f), this);
            southEast.depth = depth + 1;
		}

		// Find an object or point in the quadtree
		public ObjectQuadTree findBox(GameObject p)
		{
			// Automatically abort if the point is not within the boundary
			if (boundary.Contains(p.position) == ContainmentType.Disjoint)
				return null;

			// Returns the deepest node on the first child path whose bounds are not disjoint from
			// the point. A subdivided node returns itself only when no child matches. Each
			// matching child is searched twice, once to test and once to return.
			if (subdivided)
			{
				if (northWest.findBox(p) != null)
					return northWest.findBox(p);
				if (northEast.findBox(p) != null)
					return northEast.findBox(p);
				if (southWest.findBox(p) != null)
					return southWest.findBox(p);
				if (southEast.findBox(p) != null)
					return southEast.findBox(p);
			}

			return this;
		}

		/// <summary>
		/// Collects every object whose position lies fully inside range, from this node and all
		/// descendants whose bounds overlap it. The result lists this node's objects first, then
		/// the NE, NW, SE and SW subtrees, and it is empty when nothing overlaps.
		/// </summary>
		public List<GameObject> QueryRange(BoundingBox range)
		{
			// Prepare an array of results
			List<GameObject> listOfObjects = new List<GameObject>();

			// Automatically abort if the range does not intersect this quad
			if (boundary.Intersects(range) == false)
				return listOfObjects; // empty list

			// Otherwise, add the points at this quad level that are within the range
			for (int p = 0; p < QuadTreeGameObjects.Count; p++)
			{
				if (range.Contains(QuadTreeGameObjects[p].position) == ContainmentType.Contains)
					listOfObjects.Add(QuadTreeGameObjects[p]);
			}

			// Terminate here, if there are no children
			if (subdivided == false)
				return listOfObjects;

			// Otherwise, add the points from the children
			listOfObjects.AddRange(northEast.QueryRange(range));
			listOfObjects.AddRange(northWest.QueryRange(range));
			listOfObjects.AddRange(southEast.QueryRange(range));
			listOfObjects.AddRange(southWest.QueryRange(range));

			return listOfObjects;
		}

		/// <summary>
		/// This walk matches QueryRange but keeps only objects whose typeOfObject is exactly
		/// "scrap".
		/// </summary>
		public List<GameObject> QueryRangeScrap(BoundingBox range)
		{
			// Prepare an array of results
			List<GameObject> listOfObjects = new List<GameObject>();

			// Automatically abort if the range does not intersect this quad
			if (boundary.Intersects(range) == false)
				return listOfObjects; // empty list

			// Otherwise, add the points at this quad level that are within the range
			for (int p = 0; p < QuadTreeGameObjects.Count; p++)
			{
				if (range.Contains(QuadTreeGameObjects[p].position) == ContainmentType.Contains && QuadTreeGameObjects[p].typeOfObject == "scrap")
					listOfObjects.Add(QuadTreeGameObjects[p]);
			}

			// Terminate here, if there are no children
			if (subdivided == false)
				return listOfObjects;

			// Otherwise, add the points from the children
			listOfObjects.AddRange(northEast.QueryRangeScrap(range));
			listOfObjects.AddRange(northWest.QueryRangeScrap(range));
			listOfObjects.AddRange(southEast.QueryRangeScrap(range));
			listOfObjects.AddRange(southWest.QueryRangeScrap(range));

			return listOfObjects;
		}
		
		/// <summary>
		/// Draws this node's objects and recurses. When needToCheckSubs is false, an ancestor lay
		/// fully inside the frustum, so this node and everything below it skip the test.
		/// </summary>
		public void Draw(Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection, bool needToCheckSubs)
		{
			inDetailRange = false;
			frustumCheckCounter++;

			if (needToCheckSubs == true)
			{
				// The frustum test reruns only when the counter passes frustumCheckMax, which is
				// set to 3 or 4 because Next's upper bound is exclusive. After a test that sets
				// max to 3, the next three calls reuse frustumCT and the fourth retests. The first
				// call always tests, since max starts at 0.
				if (frustumCheckCounter > frustumCheckMax)
				{
                    frustum = new BoundingFrustum(View * Projection);
					// The box is flattened to Y ±10, so the test reflects the node's ground
					// footprint rather than its vertical extent.
					BoundingBox tempBox = boundary;
					tempBox.Max.Y = 10f;
					tempBox.Min.Y = -10f;
                    frustumCT = frustum.Contains(tempBox);
					frustumCheckCounter = 0;
					frustumCheckMax = game.gameRand.Next(3, 5);
				}

				if (frustumCT != ContainmentType.Disjoint)
				{
					// Objects here are drawn only while the node centre is within lowDistance of
					// the camera. This if governs just the assignment, and the draw check below
					// runs either way.
					if (Vector3.Distance(position, game.cameraPosition) > lowDistance)
						inDetailRange = true;
						if (inDetailRange == false)
						{
							// Walking backwards stops RemoveAt from skipping an object. An object
							// with health at or below zero is still drawn this pass before it
							// leaves the node.
							for (int gameObjectC = QuadTreeGameObjects.Count - 1; gameObjectC >= 0; gameObjectC--)
							{
								QuadTreeGameObjects[gameObjectC].Draw(gameTime, graphicsDevice, View, Projection);

								if (QuadTreeGameObjects[gameObjectC].currentHealth <= 0f)
									QuadTreeGameObjects.RemoveAt(gameObjectC);
							}
						}

						// A node wholly inside the frustum passes false, so its whole subtree
						// skips frustum tests; a partly visible node makes each child test its own
						// box.
						bool continueCheck = true;
						if (frustumCT == ContainmentType.Contains)
						{
							continueCheck = false;
						}
						if (northWest != null)
							northWest.Draw(game, gameTime, graphicsDevice, View, Projection, continueCheck);
						if (northEast != null)
							northEast.Draw(game, gameTime, graphicsDevice, View, Projection, continueCheck);
						if (southWest != null)
							southWest.Draw(game, gameTime, graphicsDevice, View, Projection, continueCheck);
						if (southEast != null)
							southEast.Draw(game, gameTime, graphicsDevice, View, Projection, continueCheck);
				}
			}
			else
			{
				// This branch applies the same distance rule with no frustum check and passes
				// false all the way down.
				if (Vector3.Distance(position, game.cameraPosition) > lowDistance)
					inDetailRange = true;
					if (inDetailRange == false)
					{
						for (int gameObjectC = QuadTreeGameObjects.Count - 1; gameObjectC >= 0; gameObjectC--)
						{
							QuadTreeGameObjects[gameObjectC].Draw(gameTime, graphicsDevice, View, Projection);

							if (QuadTreeGameObjects[gameObjectC].currentHealth <= 0f)
								QuadTreeGameObjects.RemoveAt(gameObjectC);
						}
					}
					if (northWest != null)
						northWest.Draw(game, gameTime, graphicsDevice, View, Projection, false);
					if (northEast != null)
						northEast.Draw(game, gameTime, graphicsDevice, View, Projection, false);
					if (southWest != null)
						southWest.Draw(game, gameTime, graphicsDevice, View, Projection, false);
					if (southEast != null)
						southEast.Draw(game, gameTime, graphicsDevice, View, Projection, false);
			}
		}

		/// <summary>
		/// Returns the objects of every node in view whose centre is within asteroidsViewSlider of
		/// the camera. With a slider of 4,000,000 or more, the distance limit is dropped. Destroyed
		/// objects are listed once more, then removed.
		/// </summary>
		public List<GameObject> FindVisible(Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection, bool needToCheckSubs)
		{
			List<GameObject> visibleList = new List<GameObject>();
			inDetailRange = false;

			lowDistance = game.gameSettings.asteroidsViewSlider;

				frustumCheckCounter++;

				if (needToCheckSubs == true)
				{
					if (frustumCheckCounter > frustumCheckMax)
					{
                        frustum = new BoundingFrustum(View * Projection);
                        BoundingBox tempBox = boundary;
						tempBox.Max.Y = 10f;
						tempBox.Min.Y = -10f;
                        frustumCT = frustum.Contains(tempBox);
						frustumCheckCounter = 0;
						frustumCheckMax = game.gameRand.Next(3, 5);
					}

					if (frustumCT != ContainmentType.Disjoint)
					{
						// With a slider of 1,000,000, a node centred 1,200,000 away adds none of
						// its own objects, but its children are still visited and judged by their
						// own centres.
						if (lowDistance < 4000000f)
						{
							if (Vector3.Distance(position, game.cameraPosition) > lowDistance)
								inDetailRange = true;
						}

						if (inDetailRange == false)
						{
							for (int gameObjectC = QuadTreeGameObjects.Count - 1; gameObjectC >= 0; gameObjectC--)
							{
								visibleList.Add(QuadTreeGameObjects[gameObjectC]);

								if (QuadTreeGameObjects[gameObjectC].currentHealth <= 0f)
									QuadTreeGameObjects.RemoveAt(gameObjectC);
							}
						}

						bool continueCheck = true;
						if (frustumCT == ContainmentType.Contains)
							continueCheck = false;
						if (northWest != null)
							visibleList.AddRange(northWest.FindVisible(game, gameTime, graphicsDevice, View, Projection, continueCheck));
						if (northEast != null)
							visibleList.AddRange(northEast.FindVisible(game, gameTime, graphicsDevice, View, Projection, continueCheck ));
						if (southWest != null)
							visibleList.AddRange(southWest.FindVisible(game, gameTime, graphicsDevice, View, Projection, continueCheck));
						if (southEast != null)
							visibleList.AddRange(southEast.FindVisible(game, gameTime, graphicsDevice, View, Projection, continueCheck));
					}
					else
						return visibleList;
				}
				else
				{
					if (lowDistance < 4000000f)
					{
						if (Vector3.Distance(position, game.cameraPosition) > lowDistance)
							inDetailRange = true;
					}
					if (inDetailRange == false)
					{
						for (int gameObjectC = QuadTreeGameObjects.Count - 1; gameObjectC >= 0; gameObjectC--)
						{
							visibleList.Add(QuadTreeGameObjects[gameObjectC]);

							if (QuadTreeGameObjects[gameObjectC].currentHealth <= 0f)
								QuadTreeGameObjects.RemoveAt(gameObjectC);
						}
					}

					if (northWest != null)
						visibleList.AddRange(northWest.FindVisible(game, gameTime, graphicsDevice, View, Projection, false));
					if (northEast != null)
						visibleList.AddRange(northEast.FindVisible(game, gameTime, graphicsDevice, View, Projection, false));
					if (southWest != null)
						visibleList.AddRange(southWest.FindVisible(game, gameTime, graphicsDevice, View, Projection, false));
					if (southEast != null)
						visibleList.AddRange(southEast.FindVisible(game, gameTime, graphicsDevice, View, Projection, false));
				}
			return visibleList;
		}
		
		/// <summary>
		/// Selects nodes whose centre is at least lowDistance but below highDistance. The low bound
		/// is the slider times asteroidHighPercent, capped at 750,000, and the high bound is the
		/// slider itself. A slider of 2,000,000 gives 500,000 to 2,000,000. A slider of 4,000,000
		/// caps the low bound at 750,000, and because highDistance reaches 4,000,000 there is no
		/// far limit.
		/// </summary>
		public List<GameObject> FindVisibleLowDetail(Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection, bool needToCheckSubs)
		{
			List<GameObject> visibleList = new List<GameObject>();
			inDetailRange = false;

			lowDistance = game.gameSettings.asteroidsViewSlider * asteroidHighPercent;
			if (lowDistance > 750000f)
				lowDistance = 750000f;

			highDistance = game.gameSettings.asteroidsViewSlider;

				frustumCheckCounter++;

				if (needToCheckSubs == true)
				{
					if (frustumCheckCounter > frustumCheckMax)
					{
                        frustum = new BoundingFrustum(View * Projection);
                        BoundingBox tempBox = boundary;
						tempBox.Max.Y = 10f;
						tempBox.Min.Y = -10f;
                        frustumCT = frustum.Contains(tempBox);
						frustumCheckCounter = 0;
						frustumCheckMax = game.gameRand.Next(3, 5);
					}

					if (frustumCT != ContainmentType.Disjoint)
					{
						float tempDistance = Vector3.Distance(position, game.cameraPosition);
						if (tempDistance >= lowDistance)
						{
							if (tempDistance < highDistance || highDistance >= 4000000f)
								inDetailRange = true;
						}

						if (inDetailRange == true)
						{
							for (int gameObjectC = QuadTreeGameObjects.Count - 1; gameObjectC >= 0; gameObjectC--)
							{
								visibleList.Add(QuadTreeGameObjects[gameObjectC]);

								if (QuadTreeGameObjects[gameObjectC].currentHealth <= 0f)
									QuadTreeGameObjects.RemoveAt(gameObjectC);
							}
						}

						bool continueCheck = true;
						if (frustumCT == ContainmentType.Contains)
							continueCheck = false;
						if (northWest != null)
							visibleList.AddRange(northWest.FindVisibleLowDetail(game, gameTime, graphicsDevice, View, Projection, continueCheck));
						if (northEast != null)
							visibleList.AddRange(northEast.FindVisibleLowDetail(game, gameTime, graphicsDevice, View, Projection, continueCheck));
						if (southWest != null)
							visibleList.AddRange(southWest.FindVisibleLowDetail(game, gameTime, graphicsDevice, View, Projection, continueCheck));
						if (southEast != null)
							visibleList.AddRange(southEast.FindVisibleLowDetail(game, gameTime, graphicsDevice, View, Projection, continueCheck));
					}
					else
						return visibleList;
				}
				else
				{
					float tempDistance = Vector3.Distance(position, game.cameraPosition);
					if (tempDistance >= lowDistance)
					{
						if (tempDistance < highDistance || highDistance >= 4000000f)
							inDetailRange = true;
					}
					if (inDetailRange == true)
					{
						for (int gameObjectC = QuadTreeGameObjects.Count - 1; gameObjectC >= 0; gameObjectC--)
						{
							visibleList.Add(QuadTreeGameObjects[gameObjectC]);

							if (QuadTreeGameObjects[gameObjectC].currentHealth <= 0f)
								QuadTreeGameObjects.RemoveAt(gameObjectC);
						}
					}

					if (northWest != null)
						visibleList.AddRange(northWest.FindVisibleLowDetail(game, gameTime, graphicsDevice, View, Projection, false));
					if (northEast != null)
						visibleList.AddRange(northEast.FindVisibleLowDetail(game, gameTime, graphicsDevice, View, Projection, false));
					if (southWest != null)
						visibleList.AddRange(southWest.FindVisibleLowDetail(game, gameTime, graphicsDevice, View, Projection, false));
					if (southEast != null)
						visibleList.AddRange(southEast.FindVisibleLowDetail(game, gameTime, graphicsDevice, View, Projection, false));
				}
			return visibleList;
		}



		/// <summary>
		/// Takes nodes whose centre is closer than the same capped threshold that
		/// FindVisibleLowDetail uses as its lower bound, so a node in view falls into at most one
		/// of the two lists. For a slider of 2,000,000, high detail means closer than 500,000.
		/// Zeroing lowDistance here also changes the limit Draw uses next.
		/// </summary>
		public List<GameObject> FindVisibleHighDetail(Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection, bool needToCheckSubs)
		{
			List<GameObject> visibleList = new List<GameObject>();
			inDetailRange = false;

			lowDistance = 0f;

			highDistance = game.gameSettings.asteroidsViewSlider * asteroidHighPercent;
			if (highDistance > 750000f)
				highDistance = 750000f;

			frustumCheckCounter++;

			if (needToCheckSubs == true)
			{
				if (frustumCheckCounter > frustumCheckMax)
				{
                    frustum = new BoundingFrustum(View * Projection);
                    BoundingBox tempBox = boundary;
					tempBox.Max.Y = 10f;
					tempBox.Min.Y = -10f;
                    frustumCT = frustum.Contains(tempBox);
					frustumCheckCounter = 0;
					frustumCheckMax = game.gameRand.Next(3, 5);
				}

				if (frustumCT != ContainmentType.Disjoint)
				{
					float tempDistance = Vector3.Distance(position, game.cameraPosition);
					if (tempDistance < highDistance)
						inDetailRange = true;

					if (inDetailRange == true)
					{
						for (int gameObjectC = QuadTreeGameObjects.Count - 1; gameObjectC >= 0; gameObjectC--)
						{
							visibleList.Add(QuadTreeGameObjects[gameObjectC]);

							if (QuadTreeGameObjects[gameObjectC].currentHealth <= 0f)
								QuadTreeGameObjects.RemoveAt(gameObjectC);
						}
					}

					bool continueCheck = true;
					if (frustumCT == ContainmentType.Contains)
						continueCheck = false;
					if (northWest != null)
						visibleList.AddRange(northWest.FindVisibleHighDetail(game, gameTime, graphicsDevice, View, Projection, continueCheck));
					if (northEast != null)
						visibleList.AddRange(northEast.FindVisibleHighDetail(game, gameTime, graphicsDevice, View, Projection, continueCheck));
					if (southWest != null)
						visibleList.AddRange(southWest.FindVisibleHighDetail(game, gameTime, graphicsDevice, View, Projection, continueCheck));
					if (southEast != null)
						visibleList.AddRange(southEast.FindVisibleHighDetail(game, gameTime, graphicsDevice, View, Projection, continueCheck));
				}
				else
					return visibleList;
			}
			else
			{
				float tempDistance = Vector3.Distance(position, game.cameraPosition);
				if (tempDistance < highDistance)
					inDetailRange = true;
				
				if (inDetailRange == true)
				{
					for (int gameObjectC = QuadTreeGameObjects.Count - 1; gameObjectC >= 0; gameObjectC--)
					{
						visibleList.Add(QuadTreeGameObjects[gameObjectC]);

						if (QuadTreeGameObjects[gameObjectC].currentHealth <= 0f)
							QuadTreeGameObjects.RemoveAt(gameObjectC);
					}
				}

				if (northWest != null)
					visibleList.AddRange(northWest.FindVisibleHighDetail(game, gameTime, graphicsDevice, View, Projection, false));
				if (northEast != null)
					visibleList.AddRange(northEast.FindVisibleHighDetail(game, gameTime, graphicsDevice, View, Projection, false));
				if (southWest != null)
					visibleList.AddRange(southWest.FindVisibleHighDetail(game, gameTime, graphicsDevice, View, Projection, false));
				if (southEast != null)
					visibleList.AddRange(southEast.FindVisibleHighDetail(game, gameTime, graphicsDevice, View, Projection, false));
			}
			return visibleList;
		}
	}
}
