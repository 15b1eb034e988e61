/*
 * Holds the serializable saved state of one building module, defaulting to a fully built level 1
 * reactor at the origin with no rotation.
 */
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    [System.Serializable]
    public class SaveBuildingModule
    {
        public int id = 0;
        public Vector3 position = new Vector3(0.0f, 0.0f, 0.0f);
        public string type = "reactor"; //default to a reactor    
        public float initialRotation = 0.0f;
        public float percentBuilt = 100.0f;
        public int celestialModuleLevel = 1;
    }
}
