/*
 * Serializable group index paired with a list of integer unit identifiers.
 */
using System;
using System.Collections.Generic;

namespace EmpyreanFrontier
{
	[Serializable]
	public class ControlGroup
	{
		public int index;
		public List<int> units = new List<int> ();
	}
}
