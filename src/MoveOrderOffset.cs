/*
 * Carries one serializable move order: a destination defaulting to the origin, an optional target
 * whose ID defaults to -1, and a list of IDs to skip.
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
using Steamworks;

namespace EmpyreanFrontier
{
	[Serializable()]
	public class MoveOrderOffset
	{
		public Vector3 destination = new Vector3(0, 0, 0);
		public bool hasTarget;
		public int targetID = -1;
		public List<int> ignoreIDs = new List<int>();
	}
}
