using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
#if !__MOBILE__
using Steamworks;
#endif

namespace EmpyreanFrontier
{
    public class InterfaceUnitPanel : InterfaceObject
    {
        public GameObject tempGObject = null;
        public GameObject tempLastGObject = null;

        public override void Init(string currentInterfaceName, string currentName, ContentManager content, GraphicsDeviceManager GraphicsDevice, int Sw, int Sh,
            double percentOffsetW, double percentOffsetH, double percentSizeW, double percentSizeH, string filename, InterfaceObject currentParent, InterfaceController currentController)
        {
            unitPortraitSprites = new List<InterfaceSprite>();
            
            base.Init(currentInterfaceName, currentName, content, GraphicsDevice, Sw, Sh, percentOffsetW, percentOffsetH, percentSizeW, percentSizeH, filename, currentParent, currentController);
            interfaceObjectType = "InterfaceUnitPanel";
        }
        
        public override void Update(double mX, double mY, bool mL, bool mR)
        {
            tempLastGObject = tempGObject;

            if(controller.researchScreenActiveE || controller.researchScreenActiveU)
            {
                if(name == "researchCoverPanel1" || name == "researchCoverPanel2" || name == "researchCoverPanel3")
                {
                    for (int i = 0; i < controller.controllerGame.level1.players.Count; i++)
                    {
                        if (controller.controllerGame.level1.players[i].factionName == "player")
                        {
                            if (controller.controllerGame.level1.players[i].techLevel == 1)
                            {
                                if (name == "researchCoverPanel1") {
                                    visible = true;
                                }
                                if (name == "researchCoverPanel2") {
                                    visible = false;
                                }
                                if (name == "researchCoverPanel3") {
                                    visible = false;
                                }
                            }
                            if (controller.controllerGame.level1.players[i].techLevel == 2)
                            {
                                if (name == "researchCoverPanel1") {
                                    visible = false;
                                }
                                if (name == "researchCoverPanel2") {
                                    visible = true;
                                }
                                if (name == "researchCoverPanel3") {
                                    visible = false;
                                }
                            }
                            if (controller.controllerGame.level1.players[i].techLevel == 3)
                            {
                                if (name == "researchCoverPanel1") {
                                    visible = false;
                                }
                                if (name == "researchCoverPanel2") {
                                    visible = false;
                                }
                                if (name == "researchCoverPanel3") {
                                    visible = true;
                                }
                            }
                            if (controller.controllerGame.level1.players[i].techLevel == 4)
                            {
                                if (name == "researchCoverPanel1") {
                                    visible = false;
                                }
                                if (name == "researchCoverPanel2") {
                                    visible = false;
                                }
                                if (name == "researchCoverPanel3") {
                                    visible = false;
                                }
                            }
                        }
                    }
                }
                if (name == "researchTier2Progress" || name == "researchTier3Progress" || name == "researchTier4Progress")
                {
                    for (int p = 0; p < controller.controllerGame.level1.players.Count; p++)
                    {
                        if (controller.controllerGame.level1.players[p].factionName == "player")
                        {
                            for (int i = 0; i < controller.controllerGame.level1.players[p].playerTechs.Count; i++)
                            {
                                bool keywordMatch = false;
                                if ((name == "researchTier2Progress" && controller.controllerGame.level1.players[p].playerTechs[i].name == "T2"))
                                {
                                    keywordMatch = true;
                                }
                                if ((name == "researchTier3Progress" && controller.controllerGame.level1.players[p].playerTechs[i].name == "T3"))
                                {
                                    keywordMatch = true;
                                }
                                if ((name == "researchTier4Progress" && controller.controllerGame.level1.players[p].playerTechs[i].name == "T4"))
                                {
                                    keywordMatch = true;
                                }

                                if (controller.controllerGame.level1.players[p].playerTechs[i].isResearching)
                                {
                                    if (keywordMatch)
                                    {
                                        dynamicScale.X = (controller.controllerGame.level1.players[p].playerTechs[i].initialCostCredits -
                                            controller.controllerGame.level1.players[p].playerTechs[i].remainingCostCredits) /
                                            controller.controllerGame.level1.players[p].playerTechs[i].initialCostCredits;

                                        for (int j = 0; j < controller.controllerGame.selectedObjects.Count; j++)
                                        {
                                            if (controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[j]) != -1)
                                            {
                                                tempGObject = controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[j])];
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    if (keywordMatch)
                                    {
                                        dynamicScale.X = 0;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            for (int i = 0; i < controller.controllerGame.selectedObjects.Count; i++)
            {
                if (controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i]) != -1)
                {
                    tempGObject = controller.controllerGame.ActiveObjects[controller.controllerGame.FindObjectWithIndex(controller.controllerGame.selectedObjects[i])];
                    if (name == "planetName") //Planet Name
                    {
                        if (tempGObject.typeOfObject == "planet" || tempGObject.typeOfObject == "moon")
                        {
                            objectText = tempGObject.objectName.ToString();
                        }
                    }
                    if (name == "planetData") //Planet Data
                    {
                        if (tempGObject.typeOfObject == "planet" || tempGObject.typeOfObject == "moon")
                        {
                            CelestialBody tempGCelestial = (CelestialBody)tempGObject;
                            fontSize = 1;
                            objectText = "Owner: \n        " + tempGObject.owner.ToString()
                                + "\nInfluence Rating: \n        " + tempGCelestial.influenceRadius + "/" + tempGCelestial.maxInfluenceRadius
                                + "\nAtmosphere: \n        " + (int)(tempGCelestial.atmosphereStrength * 1000) / 10.0f + "%";
                        }
                    }
                } 
            }

            if (name == "file")
            {
                if (controller.controllerGame.level1.solarSystems[controller.controllerGame.FindSolarSystemWithIndex(controller.controllerGame.level1.visibleSystem)].systemType == 1)
                {
                    objectText = controller.controllerGame.level1.solarSystems[controller.controllerGame.FindSolarSystemWithIndex(controller.controllerGame.level1.visibleSystem)].systemName;
                }
                if (controller.controllerGame.level1.solarSystems[controller.controllerGame.FindSolarSystemWithIndex(controller.controllerGame.level1.visibleSystem)].systemType == 2)
                {
                    objectText = "Battle";
                }
                
            }

            if (name == "fleetBarList") //Solar System Fleet List Text
            {
                if (controller.controllerGame.level1.solarSystems[controller.controllerGame.FindSolarSystemWithIndex(controller.controllerGame.level1.visibleSystem)].dockedFleets.Count > 0)
                {
                    objectText = "";
                }
                else
                {
                    objectText = "No Fleets Available";
                }
                for (int i = 0; i < controller.controllerGame.level1.solarSystems[controller.controllerGame.FindSolarSystemWithIndex(controller.controllerGame.level1.visibleSystem)].dockedFleets.Count; i++)
                {
                    objectText += controller.controllerGame.level1.solarSystems[controller.controllerGame.FindSolarSystemWithIndex(controller.controllerGame.level1.visibleSystem)].dockedFleets[i].objectName;
                    objectText += controller.controllerGame.level1.solarSystems[controller.controllerGame.FindSolarSystemWithIndex(controller.controllerGame.level1.visibleSystem)].dockedFleets[i].id;
                    objectText += "\n";
                }
            }

            if (name == "moneyMetal") //metal
            {
                for (int i = 0; i < controller.controllerGame.level1.players.Count; i++)
                {
                    if (controller.controllerGame.level1.players[i].factionName == "player")
                    {
                        objectText = " " + ((int)controller.controllerGame.level1.players[i].metal).ToString();
                    }
                }
            }

            if (name == "moneyCredits") //credits
            {
                for (int i = 0; i < controller.controllerGame.level1.players.Count; i++)
                {
                    if (controller.controllerGame.level1.players[i].factionName == "player")
                    {
                        objectText = " " + ((int)controller.controllerGame.level1.players[i].credits).ToString();
                    }
                }
            }

            if (name == "moneyIP") //influence
            {
                for (int i = 0; i < controller.controllerGame.level1.players.Count; i++)
                {
                    if (controller.controllerGame.level1.players[i].factionName == "player")
                    {
                        objectText = " " + ((int)controller.controllerGame.level1.players[i].influencePoints).ToString();
                    }
                }
            }

            int currentSystemIndex = controller.controllerGame.FindSolarSystemWithIndex(controller.controllerGame.level1.visibleSystem);
            if (currentSystemIndex != -1 && currentSystemIndex < controller.controllerGame.level1.solarSystems.Count)
            {
                if (controller.controllerGame.level1.solarSystems[currentSystemIndex].isSolarSystem)
                {
                    if (name == "moneyMetal" || name == "moneyCredits" || name == "moneyMetalGlass" || name == "moneyMetalGlass")
                    {
                        visible = false;
                    }
                    if (name == "moneyIP" || name == "moneyIPGlass" || name == "menuBottomBackgroundLeftCoverS")
                    {
                        visible = true;
                    }
                }
                else
                {
                    if (name == "moneyMetal" || name == "moneyCredits" || name == "moneyMetalGlass" || name == "moneyMetalGlass")
                    {
                        visible = true;
                    }
                    if (name == "moneyIP" || name == "moneyIPGlass" || name == "menuBottomBackgroundLeftCoverS")
                    {
                        visible = false;
                    }
                }
            }
            
            base.Update(mX, mY, mL, mR);
        }

        public override void Draw()
        {
            base.Draw();

            for (int i = 0; i < unitPortraitSprites.Count; i++)
            {
                if (unitPortraitSprites[i].visible)
                {
                    Vector3 helperSize = new Vector3(0, 0, 0);
                    helperSize.X = pixelDimensions.X / unitPortraitSprites[i].textureWidth;
                    helperSize.Y = pixelDimensions.Y / unitPortraitSprites[i].textureHeight;
                    helperSize.Z = 1;
                    Vector3 helperPosition = new Vector3(0, 0, 0);
                    helperPosition.X = pixelOffset.X;
                    helperPosition.Y = pixelOffset.Y;
                    helperPosition.Z = 1;
                    Rectangle helperRectangle = new Rectangle();
                    helperRectangle.X = (int)helperPosition.X;
                    helperRectangle.Y = (int)helperPosition.Y;
                    helperRectangle.Width = (int)(helperSize.X * baseWidth);
                    helperRectangle.Height = (int)(helperSize.Y * baseHeight);

                    unitPortraitSprites[i].sprite.Begin();
                    unitPortraitSprites[i].sprite.Draw(unitPortraitSprites[i].texture, helperRectangle, Color.White);
                    unitPortraitSprites[i].sprite.End();
                }
            }
        }
    }
}
