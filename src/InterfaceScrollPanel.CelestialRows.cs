using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace EmpyreanFrontier
{
    public partial class InterfaceScrollPanel : InterfaceUnitPanel
    {
        /// <summary>
        /// Fills the bases and trade route tabs of the planet and moon panels from the body their
        /// owner last selected (selectedPlanet or selectedMoon; none leaves the list empty). The
        /// planet's "planetBases" list has a row per building node, as its "Bases: x/y" title counts
        /// them, and the moon's "moonColonies" a row per upgrade node, as its "Colonies: x/y" does;
        /// a row names the base whose centerNode is that node, or reads "Free". A "tradeRoutes" list
        /// has a row per trade route of the body: the other body's name, whether the route is
        /// active and its bonus income. scrollItemList holds the body's id and what each row shows,
        /// and the rows are built again when that changes.
        /// </summary>
        public void RefillCelestialRows()
        {
            if (name != "planetBases" && name != "moonColonies" && name != "tradeRoutes")
            {
                return;
            }

            CelestialBody body = null;
            for (InterfaceObject o = parent; o != null; o = o.parent)
            {
                if (o is UnitsPlanetPanel) { body = ((UnitsPlanetPanel)o).selectedPlanet; }
                if (o is UnitsMoonPanel) { body = ((UnitsMoonPanel)o).selectedMoon; }
            }

            List<int> state = new List<int>();
            List<string> texts = new List<string>();
            if (body != null && name != "tradeRoutes")
            {
                List<BuildingNode> nodes = body.buildingNodes;
                List<BuildingModule> modules = body.connectingModules;
                if (name == "moonColonies")
                {
                    nodes = body.upgradeNodes;
                    modules = body.upgradeConnectingModules;
                }
                for (int i = 0; i < nodes.Count; i++)
                {
                    BuildingModule module = modules.FirstOrDefault(m => m != null && m.centerNode == nodes[i]);
                    state.Add(module == null ? -1 : module.id);
                    texts.Add(module == null ? "Free" : BaseName(module.typeOfObject));
                }
            }
            if (body != null && name == "tradeRoutes")
            {
                for (int i = 0; i < body.tradeRoutes.Count; i++)
                {
                    TradeRoute route = body.tradeRoutes[i];
                    state.Add(route.otherPlanet.id);
                    state.Add(route.isActive ? 1 : 0);
                    state.Add((int)route.bonusIncome);
                    texts.Add(route.otherPlanet.objectName + "  " + (route.isActive ? "Active" : "Inactive") + "  +" + (int)route.bonusIncome);
                }
            }
            state.Insert(0, body == null ? -1 : body.id);

            if (state.SequenceEqual(scrollItemList) && storagePanel.interfaceObjects.Count == texts.Count)
            {
                return;
            }
            storagePanel.interfaceObjects.Clear();
            scrollItemList = state;
            for (int i = 0; i < texts.Count; i++)
            {
                InterfacePanel newRow = AddRowPanel(storagePanel, name + "Row", 0, 0, 1, scrollItemHeight, "MM\\MenuPanel3");
                Color color = texts[i] == "Free" ? new Color(150, 150, 150) : new Color(237, 217, 127);
                AddRowText(newRow, name + "Text", 0.05, 0, 0.9, 1, 2, 0.9f, color, texts[i]);
            }
        }

        /// <summary>
        /// A base's name as the construction panel titles it; a moon's modules are named by their
        /// unit type.
        /// </summary>
        public string BaseName(string inType)
        {
            switch (inType)
            {
                case "CBBlank": return "Base";
                case "CBFortress": return "Fortress Base";
                case "CBShipyard": return "Shipyard Base";
                case "CBTrade": return "Trade Base";
                case "CBResearch": return "Research Base";
            }
            return controller.controllerGame.LookupUnitTypeInfo(inType).realName;
        }
    }
}
