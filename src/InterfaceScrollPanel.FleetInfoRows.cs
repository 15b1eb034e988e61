using System.Collections.Generic;
using System.Linq;

namespace EmpyreanFrontier
{
    public partial class InterfaceScrollPanel : InterfaceUnitPanel
    {
        /// <summary>
        /// Fills the fleet portrait's fleetInfoPanel: one line per ship the selected fleet holds
        /// (its containedObjectIDs that still exist), with the ship's type name and its health as
        /// "current/max", in the colour of the type's list entry. The fleet is tempGObject, the
        /// last selected object (set by InterfaceUnitPanel.Update); with no fleet there the list is
        /// empty. scrollItemList keeps the ship ids and scrollTypeList the lines shown: the rows
        /// are built again when either no longer matches.
        /// </summary>
        public void RefillFleetInfoRows()
        {
            if (name != "fleetInfoPanel")
            {
                return;
            }

            Game1 game = controller.controllerGame;
            List<GameObject> ships = new List<GameObject>();
            if (tempGObject != null && tempGObject.typeOfObject == "fleet")
            {
                for (int i = 0; i < tempGObject.containedObjectIDs.Count; i++)
                {
                    int index = game.FindObjectWithIndex(tempGObject.containedObjectIDs[i]);
                    if (index != -1) { ships.Add(game.ActiveObjects[index]); }
                }
            }

            List<int> ids = ships.Select(s => s.id).ToList();
            List<string> lines = ships.Select(s => TranslateType(s.typeOfObject) + " " + (int)s.currentHealth + "/" + (int)s.maxHealth).ToList();
            if (storagePanel.interfaceObjects.Count == ships.Count && ids.SequenceEqual(scrollItemList) && lines.SequenceEqual(scrollTypeList))
            {
                return;
            }
            storagePanel.interfaceObjects.Clear();
            scrollItemList = ids;
            scrollTypeList = lines;

            for (int i = 0; i < ships.Count; i++)
            {
                AddRowText(storagePanel, "fleetInfoRow", 0.025, 0, 0.975, scrollItemHeight, 2, 0.55f, game.LookupUnitTypeInfo(ships[i].typeOfObject).scrollTextColor, lines[i]);
            }
        }
    }
}
