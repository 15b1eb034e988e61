/*
 * Builds a nebula from many Nebula objects scattered inside a rotated ellipsoid whose half-axes
 * are the given size, tinted by the color ID. Initialize picks sample bounds, then
 * rejection-samples points with PointInEllipsoid, adding one cloud per point to nebulaList1 and,
 * for the first quarter of clouds, one extra to each billboard list. One Random seeded from the
 * game drives every choice.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
	public class NebulaCluster
	{
		//Main State Data
		public Vector3 position;
		public Vector3 size;
		public int numClouds;
		public BoundingBox boundingBox = new BoundingBox();
		public int colorID = 0;
		public Vector3 nebulaColor = new Vector3(0, 0, 0);
		
		//Objects
		public List<Nebula> nebulaList1 = new List<Nebula>();
		public List<Nebula> nebulaList2 = new List<Nebula>();
		public List<Nebula> nebulaList3 = new List<Nebula>();
		public List<Nebula> nebulaList4 = new List<Nebula>();
		
		public List<Nebula> billboardList1 = new List<Nebula>();
		public List<Nebula> billboardList2 = new List<Nebula>();
		
		public void Initialize(Game1 game1, Microsoft.Xna.Framework.Content.ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, Vector3 initSize, Vector2 sizeRange, int initNumClouds, float inAlpha, int objectID)
		{
			//NebulaCluster
			size = initSize;
			position = initPosition;
			colorID = objectID;
			numClouds = initNumClouds;

			// Color IDs other than 0, 1 and 2 keep the black default; for ID 1 the second
			// assignment is the one kept, giving (1, 0.5, 0.5).
			if (colorID == 0)
			{
				nebulaColor = new Vector3(0.66f, 0.66f, 1f) * 0.75f;
			}
			if (colorID == 1)
			{
				nebulaColor = new Vector3(1f, 0.66f, 0.66f) * 0.75f;
				nebulaColor = new Vector3(1f, 0.5f, 0.5f);
			}
			else if (colorID == 2)
			{
				nebulaColor = new Vector3(1f, 1f, 0.66f) * 0.75f;
			}
			boundingBox.Min = position - (size * 2);
			boundingBox.Max = position + (size * 2);

			Random rand = new Random(game1.RandomSeed());
			// Bounds shrink the size by the largest cloud size and are clamped so min stays at or
			// below 0 and max at or above it: size X 100000 with sizeRange.Y 20000 gives -80000 to
			// 80000, while a size under 20000 collapses to 0..0 and every sample sits at the
			// center.
			Vector3 sizeMin = -initSize + new Vector3(sizeRange.Y, sizeRange.Y, sizeRange.Y);
			if (sizeMin.X > 0)
			{
				sizeMin.X = 0;
			}
			if (sizeMin.Y > 0)
			{
				sizeMin.Y = 0;
			}
			if (sizeMin.Z > 0)
			{
				sizeMin.Z = 0;
			}
			Vector3 sizeMax = initSize - new Vector3(sizeRange.Y, sizeRange.Y, sizeRange.Y);
			if (sizeMax.X < 0)
			{
				sizeMax.X = 0;
			}
			if (sizeMax.Y < 0)
			{
				sizeMax.Y = 0;
			}
			if (sizeMax.Z < 0)
			{
				sizeMax.Z = 0;
			}

			Matrix rotationM = Matrix.CreateFromYawPitchRoll(initRotation.Y, initRotation.X, initRotation.Z);
			Nebula tempNebula;

			Vector3 randomPoint = new Vector3(0, 0, 0);
			for (int i = 0; i < numClouds; i++)
			{
				// rand.Next excludes its upper bound, so cloud sizes run from sizeRange.X up to
				// one less than sizeRange.Y.
				float tempSize = rand.Next((int)sizeRange.X, (int)sizeRange.Y);
				bool searchingForPointInside = true;
				// Keeps drawing until the point lies inside the ellipsoid, rejecting points in the
				// corners of the sampling box.
				while (searchingForPointInside)
				{
					randomPoint = new Vector3(rand.Next((int)sizeMin.X, (int)sizeMax.X), rand.Next((int)sizeMin.Y, (int)sizeMax.Y), rand.Next((int)sizeMin.Z, (int)sizeMax.Z));
					searchingForPointInside = !PointInEllipsoid(randomPoint, size);
				}

				Vector3 tempRotation = new Vector3(rand.Next(0, 3600), rand.Next(0, 3600), rand.Next(0, 3600));
				tempNebula = new Nebula();
				// Main clouds are pushed out to 1.5 times the sampled offset, then rotated and
				// moved to the cluster position.
				tempNebula.Initialize(game1, content, graphicsDevice, position + Vector3.Transform(randomPoint * 1.5f, rotationM), tempRotation, colorID);
				tempNebula.size = tempSize;
				tempNebula.objectAlpla = inAlpha;
				nebulaList1.Add(tempNebula);

				// Only the first quarter of indices add billboards: with 10 clouds, i of 0, 1 and
				// 2 pass the 2.5 limit, giving three entries in each billboard list.
				if (i < numClouds * 0.25f)
				{
					searchingForPointInside = true;
					while (searchingForPointInside)
					{
						randomPoint = new Vector3(rand.Next((int)sizeMin.X, (int)sizeMax.X), rand.Next((int)sizeMin.Y, (int)sizeMax.Y), rand.Next((int)sizeMin.Z, (int)sizeMax.Z));
						searchingForPointInside = !PointInEllipsoid(randomPoint, size);
					}
					tempNebula = new Nebula();
					tempNebula.Initialize(game1, content, graphicsDevice, position + Vector3.Transform(randomPoint * 1, rotationM), tempRotation, colorID);
					tempNebula.size = tempSize;
					tempNebula.objectAlpla = inAlpha;
					billboardList1.Add(tempNebula);

					searchingForPointInside = true;
					while (searchingForPointInside)
					{
						randomPoint = new Vector3(rand.Next((int)sizeMin.X, (int)sizeMax.X), rand.Next((int)sizeMin.Y, (int)sizeMax.Y), rand.Next((int)sizeMin.Z, (int)sizeMax.Z));
						searchingForPointInside = !PointInEllipsoid(randomPoint, size);
					}
					tempNebula = new Nebula();
					tempNebula.Initialize(game1, content, graphicsDevice, position + Vector3.Transform(randomPoint * 1, rotationM), tempRotation, colorID);
					tempNebula.size = tempSize;
					tempNebula.objectAlpla = inAlpha;
					billboardList2.Add(tempNebula);
				}
			}
		}

		public bool PointInEllipsoid(Vector3 point, Vector3 eD)
		{
			// Sums the squared ratio of each coordinate to its half-axis; a total of at most 1
			// means inside or on the surface, so (50000, 0, 0) against (100000, 50000, 50000)
			// gives 0.25 and passes.
			if (((point.X / eD.X) * (point.X / eD.X)) + ((point.Y / eD.Y) * (point.Y / eD.Y)) + ((point.Z / eD.Z) * (point.Z / eD.Z)) <= 1)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
	}
}
