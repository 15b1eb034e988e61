using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public partial class InterfaceScrollPanel : InterfaceUnitPanel
    {
        /// <summary>
        /// Fills the battle menu's "Player Forces" (leftPlayerFleetList) and "Enemy Forces"
        /// (rightPlayerFleetList) lists while the menu is shown, from the battle it hands them as
        /// tempGObject (the planet fought over, or the battle marker). They get one row per element
        /// the menu's strength bars count, found as the menu finds them: each of the planet's
        /// connectingModules (a marker has none), then each fleet docked in the system of the
        /// battle's subSystem; an element goes on the left when its owner is "allies" with
        /// "player", else on the right. A row reads "Base" or "Fleet" and the owner's name, in the
        /// owner's colour averaged with grey. The elements' ids are kept in scrollItemList and the
        /// rows built again when they change; while the menu is hidden the rows are dropped.
        /// </summary>
        public void RefillBattleRows()
        {
            if (name != "leftPlayerFleetList" && name != "rightPlayerFleetList")
            {
                return;
            }

            if (tempGObject == null || !IsShown())
            {
                DropRows();
                return;
            }

            Level1 level = controller.controllerGame.level1;
            List<GameObject> elements = new List<GameObject>();
            int systemIndex = controller.controllerGame.FindSolarSystemWithIndex(tempGObject.subSystem);
            if (systemIndex != -1)
            {
                if (tempGObject is CelestialBody) { elements.AddRange(((CelestialBody)tempGObject).connectingModules); }
                elements.AddRange(level.solarSystems[systemIndex].dockedFleets);
            }
            elements = elements.Where(e => (level.getPlayersRelationship("player", e.owner) == "allies") == (name == "leftPlayerFleetList")).ToList();

            List<int> ids = elements.Select(e => e.id).ToList();
            if (storagePanel.interfaceObjects.Count == elements.Count && ids.SequenceEqual(scrollItemList))
            {
                return;
            }
            storagePanel.interfaceObjects.Clear();
            scrollItemList = ids;

            for (int i = 0; i < elements.Count; i++)
            {
                PlayerData owner = level.getPlayerData(elements[i].owner);
                // Averaged with grey 200, as the countdown does for the side titles above the
                // lists: the menu's cover darkens the lists, and a pure colour is hard to read.
                Color color = new Color((owner.color.R + 200) / 2, (owner.color.G + 200) / 2, (owner.color.B + 200) / 2);
                InterfacePanel newRow = AddRowPanel(storagePanel, "battleForceRow", 0, 0, 1, scrollItemHeight, "MM\\MenuPanel3");
                AddRowText(newRow, "battleForceName", 0.05, 0, 0.45, 1, 2, 0.9f, color, elements[i] is BuildingModule ? "Base" : "Fleet");
                AddRowText(newRow, "battleForceOwner", 0.5, 0, 0.45, 1, 2, 0.9f, color, owner.factionName);
            }
        }
    }
}
