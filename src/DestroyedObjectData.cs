/*
 * Carries the id, type, owner and explosion flag of one destroyed object.
 */
namespace EmpyreanFrontier
{    
    public class DestroyedObjectData
    {
        public int id;        
        public string type;
        public string owner;
        public bool causeExplosion;
    }
}
