/*
 * Represents one cell of a spatial grid: it stores the IDs of objects inside a box, hands the
 * cell's visibility list down to those objects, and answers box queries against them. Object IDs
 * are resolved through the parent grid's game on every call, so IDs that no longer resolve are
 * skipped rather than removed. Initialize must run first to set the cell's box and fog
 * translation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
	public class ObjectGridContainer
	{
		public int leafID = -1;
		public List<string> visibleToPlayers = new List<string>();
		public string territoryOwner = "";
		public Matrix fogTranslationM;
		public List<GridPlayerUpdateData> visiblePlayerCountdowns = new List<GridPlayerUpdateData>();
		public bool hasTerritoryOwner;
		public BoundingBox containerBox = new BoundingBox();
		public List<GameObject> gameObjects = new List<GameObject>();
		public List<GameObject> gameProjectiles = new List<GameObject>();
		
		//Asteroid generation
		public List<GameObject> asteroidList;
		public int asteroidUpdateTimer = 0;
		public int asteroidUpdateTimerMax;

		public int asteroidUpdateTimerT = 0;
		public int asteroidUpdateTimerMaxT;

		public float totalCount = 0;
		public float scrapCount = 0;
		public float visibleCountdown = 0;
		public float visibleCountdownTimer;
		public int visibleUpdateCount;
		
		
		public List<int> gameObjectIDs = new List<int>();
		public List<int> gameProjectileIDs = new List<int>();
		public bool visibleToPlayer = false;
		public ObjectGrid parentGrid = new ObjectGrid();
		public ObjectGridQuadTree parentQGrid = new ObjectGridQuadTree();
		
		public int X;
		public int Z;
		public int width;
		public int length;
		public Vector3 position;
		public bool visible;
		public int typeOfBox;

		public void Initialize(int sX, int sZ, int wX, int wZ, Vector3 tempPos)
		{
			position = tempPos;
			X = sX;
			Z = sZ;
			width = wX;
			length = wZ;
			// Half-extents use integer division, so an odd width of 50001 gives 25000 each side;
			// the vertical span of 1000000 up and down makes the box a tall column over the cell.
			containerBox.Max = new Vector3(tempPos.X + (width / 2), tempPos.Y + 1000000, tempPos.Z + (length / 2));
			containerBox.Min = new Vector3(tempPos.X - (width / 2), tempPos.Y - 1000000, tempPos.Z - (length / 2));
			fogTranslationM = Matrix.CreateTranslation(position * 1f);
		}

		public void Update()
		{
		}

		public void UpdateVisibility()
		{
			//World Sim data
			bool isVisibleTo = false;
			// An observer faction sees every cell; otherwise the cell counts as seen only when
			// "player" is in visibleToPlayers.
			if (parentGrid.gridGame.level1.getPlayerData("player").factionType == "observer")
			{
				isVisibleTo = true;
			}
			else
			{
				for (int i = 0; i < visibleToPlayers.Count; i++)
				{
					if (visibleToPlayers[i] == "player")
					{
						isVisibleTo = true;
					}
				}
			}
			// This only ever clears the flag; nothing in this method sets it to true, so objects
			// below are marked visible only if it was already true.
			if (!isVisibleTo)
			{
				visibleToPlayer = false;
			}
			for (int i = 0; i < gameObjectIDs.Count; i++)
			{
				int itemIndex = parentGrid.gridGame.FindObjectWithIndex(gameObjectIDs[i]);
				if (itemIndex != -1)
				{
					// Planets and moons keep their own visibility lists; every other object's list
					// is replaced by a copy of this cell's, and it is marked visible when this
					// cell's flag is true but never cleared here.
					if (parentGrid.gridGame.ActiveObjects[itemIndex].typeOfObject != "planet" && parentGrid.gridGame.ActiveObjects[itemIndex].typeOfObject != "moon")
					{
						parentGrid.gridGame.ActiveObjects[itemIndex].visibleToPlayers.Clear();

						for (int p = 0; p < visibleToPlayers.Count; p++)
						{
							parentGrid.gridGame.ActiveObjects[itemIndex].visibleToPlayers.Add(visibleToPlayers[p]);
						}

						if (visibleToPlayer)
						{
							parentGrid.gridGame.ActiveObjects[itemIndex].visibleToPlayer = true;
						}
					}
				}
			}
		}

		public List<GameObject> FindObjectsInRange(BoundingBox range)
		{
			List<GameObject> objectsInRange = new List<GameObject>();
			for (int i = 0; i < gameObjectIDs.Count; i++)
			{
				int itemIndex = parentGrid.gridGame.FindObjectWithIndex(gameObjectIDs[i]);
				if (itemIndex != -1)
				{
					// Each object's bounding sphere is rebuilt from its current position and
					// modelRadius as a side effect of the query.
					parentGrid.gridGame.ActiveObjects[itemIndex].boundingSphere = new BoundingSphere(parentGrid.gridGame.ActiveObjects[itemIndex].position, parentGrid.gridGame.ActiveObjects[itemIndex].modelRadius);

					// Anything not disjoint counts, so spheres that only touch or partly overlap
					// the range are returned along with those fully inside.
					if (range.Contains(parentGrid.gridGame.ActiveObjects[itemIndex].boundingSphere) != ContainmentType.Disjoint)
					{
						objectsInRange.Add(parentGrid.gridGame.ActiveObjects[itemIndex]);
					}
				}
			}

			return objectsInRange;
		}


		public bool RemoveID(GameObject tempObject)
		{
			// Removes only the first matching ID and returns false when none is present; the
			// gameObjects list is left as it is.
			for (int i = 0; i < gameObjectIDs.Count; i++)
			{
				if (gameObjectIDs[i] == tempObject.id)
				{
					gameObjectIDs.RemoveAt(i);
					return true;
				}
			}
			return false;
		}

		public void DrawWeapons(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
		{

		}

		public void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
		{
		}
	}
}
