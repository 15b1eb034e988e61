/*
 * Plain data holder for one skirmish map: name, description, player count and preview path.
 */
namespace EmpyreanFrontier
{
    public class MapDataSkirmish
    {
        public string mapName;
        public string mapDescription;
        public int numPlayers;
        public string previewFilePath;
    }
}
