using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;
using System.Timers;

namespace EmpyreanFrontier
{
    /// <summary>
    /// Base that both hosts structures itself and, through chosenNodeID, hands placements over to a
    /// CommandOutpost of the same owner. The build state it works on (objectToBuild,
    /// buildingCooldown, buildingQueue, connectingModules, buildingModules, buildingNodes) is
    /// inherited, and the methods below change it in a fixed order during placement.
    /// </summary>
    public class CommandCenter : MainBuildingModule
    {
        /// <summary>
        /// When true, FindGhostPosition runs an extra pass: if the snapped ghost lands more than 10
        /// units from cursorPos, every node still in the candidate list is tested again and the
        /// fitting layout whose placed centre is closest to the requested point is taken instead.
        /// </summary>
        public bool isBuildingFromSavedData;

        /// <summary>
        /// Rebuilds the placement preview for objectToBuild: it sets buildingGhost's model and size
        /// and refills connectingGhosts with one ghost per connecting node the structure will need.
        /// Only gModuleAngle, gModuleDistance and a starting ghostOffset are set here; Update
        /// converts angle and distance into ghostOffset every frame. The resulting ghost count also
        /// decides whether FindGhostPosition snaps straight to the nearest node (one ghost) or
        /// searches with CheckGhostLayout. An unrecognized name, including "null", leaves the list
        /// empty and the main ghost model unchanged.
        /// </summary>
        public void ChooseStructureGhost()
        {            
            // Cleared first so switching structure type never leaves ghosts from the previous
            // type. The tests below compare against distinct names, so at most one block adds
            // ghosts.
            connectingGhosts.Clear();
            if (objectToBuild == "reactor")
            {
                // ContentManager caches each asset by name, so the repeated Load calls throughout
                // this method return the model already loaded instead of reading the asset again.
                Model oModel = game.Content.Load<Model>("M\\B\\E\\EReactor");
                buildingGhost.setObjectModel(oModel);
                buildingGhost.size = 10;

                ConnectingGhostModel newGhost = new ConnectingGhostModel();
                // Every ghost starts at the main ghost's position with id 0; its real position is
                // later set to buildingGhost.position minus ghostOffset in Update and Draw.
                newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                oModel = game.Content.Load<Model>("M\\B\\E\\EReactor");
                newGhost.setObjectModel(oModel);
                newGhost.size = 10;
                // A zero offset puts this single connecting ghost under the structure's centre.
                // gModuleAngle and gModuleDistance are not set in this block, so Update's polar
                // recompute works from whatever values the new ghost starts with.
                newGhost.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newGhost);
            }
            if (objectToBuild == "fighterShipyard")
            {
                Model oModel = game.Content.Load<Model>("M\\B\\E\\EFighterShipyard");
                buildingGhost.setObjectModel(oModel);
                buildingGhost.size = 10;

                // Walks this base's node ring, six nodes after Initialize, and only the indices
                // listed in the first case group create ghosts, so a six-node ring yields three
                // ghosts and a shorter ring yields fewer.
                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    switch (i)
                    {
                        case 0:
                        case 2:
                        case 4:                        
                            ConnectingGhostModel newGhost = new ConnectingGhostModel();
                            newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                            oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                            newGhost.setObjectModel(oModel);
                            newGhost.size = 10;
                            newGhost.ghostOffset = buildingNodes[i].offsetPosition;
                            // Node i gets 60 degrees times i, turned back by ghostRotation, plus
                            // 30 degrees. With ghostRotation 0: i=0 gives 0.524 rad, i=2 gives
                            // 2.618 rad, i=4 gives 4.712 rad, three points spaced 120 degrees
                            // apart.
                            newGhost.gModuleAngle = (float)(2 * Math.PI / 6 * i) - ghostRotation + (float)(2 * Math.PI / 12);
                            // Update multiplies cosine and sine by this distance and the ghost is
                            // drawn at buildingGhost.position minus that offset; with a negative
                            // distance the two sign flips cancel, so each ghost sits 17321 units
                            // out along its own angle rather than on the opposite side.
                            newGhost.gModuleDistance = -17321;
                            connectingGhosts.Add(newGhost);
                            break;
                        case 1:
                        case 3:
                        case 5:
                            break;
                    }
                }
            }
            if (objectToBuild == "refinery")
            {
                Model oModel = game.Content.Load<Model>("M\\B\\E\\ERefinery");
                buildingGhost.setObjectModel(oModel);
                buildingGhost.size = 10;

                // Only nodes 0 and 3 create ghosts, at 0 and 180 degrees before ghostRotation, so
                // the refinery needs two connecting nodes on opposite sides of its centre.
                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    switch (i)
                    {
                        case 0:
                        case 3:
                            ConnectingGhostModel newGhost = new ConnectingGhostModel();
                            newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                            oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                            newGhost.setObjectModel(oModel);
                            newGhost.size = 10;
                            newGhost.ghostOffset = buildingNodes[i].offsetPosition;
                            newGhost.gModuleAngle = (float)(2 * Math.PI / 6 * i) - ghostRotation;
                            // A positive distance, once subtracted from buildingGhost.position,
                            // places the ghost on the side opposite its angle, half a
                            // buildingRadius from the centre; because nodes 0 and 3 are opposite
                            // each other, the pair still straddles the centre symmetrically.
                            newGhost.gModuleDistance = buildingRadius/2;
                            connectingGhosts.Add(newGhost);
                            break;
                        case 1:
                        case 2:
                        case 4:
                        case 5:
                            break;
                    }
                }
            }
            if (objectToBuild == "gatlingTurret")
            {
                // Turret layout: the main ghost and its single central connecting ghost both use
                // the EWeaponNode asset.
                Model oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                buildingGhost.setObjectModel(oModel);
                buildingGhost.size = 10;

                ConnectingGhostModel newGhost = new ConnectingGhostModel();
                newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newGhost.setObjectModel(oModel);
                newGhost.size = 10;
                newGhost.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newGhost);
            }
            // Frigate shipyard layout: one central ghost plus one ghost per ring node at 60-degree
            // steps and buildingRadius out, which makes seven ghosts with the six-node ring.
            if (objectToBuild == "frigateShipyard")
            {
                Model oModel = game.Content.Load<Model>("M\\B\\E\\EFrigateShipyard");
                buildingGhost.setObjectModel(oModel);
                buildingGhost.size = 10;

                ConnectingGhostModel newGhost = new ConnectingGhostModel();
                newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newGhost.setObjectModel(oModel);
                newGhost.size = 10;
                newGhost.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newGhost);
                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    newGhost = new ConnectingGhostModel();
                    newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                    oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                    newGhost.setObjectModel(oModel);
                    newGhost.size = 10;
                    newGhost.ghostOffset = buildingNodes[i].offsetPosition;
                    newGhost.gModuleAngle = (float)(2 * Math.PI / 6 * i) - ghostRotation;
                    // Ring ghosts use buildingRadius, the same radius Update uses when it lays out
                    // node rings, so these outer ghosts follow the node spacing of the network.
                    newGhost.gModuleDistance = buildingRadius;
                    connectingGhosts.Add(newGhost);
                }
            }
            // Same three-ghost pattern and numbers as the fighter shipyard; only the main ghost's
            // model differs.
            if (objectToBuild == "MCSModule")
            {
                Model oModel = game.Content.Load<Model>("M\\Ships\\empireMCS1");
                buildingGhost.setObjectModel(oModel);
                buildingGhost.size = 10;

                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    switch (i)
                    {
                        case 0:
                        case 2:
                        case 4:
                            ConnectingGhostModel newGhost = new ConnectingGhostModel();
                            newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                            oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                            newGhost.setObjectModel(oModel);
                            newGhost.size = 10;
                            newGhost.ghostOffset = buildingNodes[i].offsetPosition;
                            newGhost.gModuleAngle = (float)(2 * Math.PI / 6 * i) - ghostRotation + (float)(2 * Math.PI / 12);
                            newGhost.gModuleDistance = -17321;
                            connectingGhosts.Add(newGhost);
                            break;
                        case 1:
                        case 3:
                        case 5:
                            break;
                    }
                }
            }
            // Single central connecting ghost under the outpost model, the same shape as the
            // turret layouts.
            if (objectToBuild == "moduleCommandOutpost")
            {
                Model oModel = game.Content.Load<Model>("M\\B\\E\\ECommandOutpost1");
                buildingGhost.setObjectModel(oModel);
                buildingGhost.size = 10;

                ConnectingGhostModel newGhost = new ConnectingGhostModel();
                newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newGhost.setObjectModel(oModel);
                newGhost.size = 10;
                newGhost.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newGhost);
            }
            // Same three-ghost pattern as the fighter shipyard, with the repair bay model as the
            // main ghost.
            if (objectToBuild == "repairBay")
            {
                Model oModel = game.Content.Load<Model>("M\\B\\E\\ERepairBay");
                buildingGhost.setObjectModel(oModel);
                buildingGhost.size = 10;

                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    switch (i)
                    {
                        case 0:
                        case 2:
                        case 4:
                            ConnectingGhostModel newGhost = new ConnectingGhostModel();
                            newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                            oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                            newGhost.setObjectModel(oModel);
                            newGhost.size = 10;
                            newGhost.ghostOffset = buildingNodes[i].offsetPosition;
                            newGhost.gModuleAngle = (float)(2 * Math.PI / 6 * i) - ghostRotation + (float)(2 * Math.PI / 12);
                            newGhost.gModuleDistance = -17321;
                            connectingGhosts.Add(newGhost);
                            break;
                        case 1:
                        case 3:
                        case 5:
                            break;
                    }
                }
            }
            // Main ghost drawn at 7.5 instead of the usual 10, with one central connecting ghost
            // at the normal size.
            if (objectToBuild == "plasmaTurret")
            {
                Model oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                buildingGhost.setObjectModel(oModel);
                buildingGhost.size = 7.5f;

                ConnectingGhostModel newGhost = new ConnectingGhostModel();
                newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newGhost.setObjectModel(oModel);
                newGhost.size = 10;
                newGhost.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newGhost);
            }
            // Largest layout: a central ghost, one per ring node, two at twice buildingRadius at 0
            // and 180 degrees, and four more on a wider fixed circle, which makes thirteen ghosts
            // with the six-node ring.
            if (objectToBuild == "cruiserShipyard")
            {
                Model oModel = game.Content.Load<Model>("M\\B\\E\\ECruiserShipyard");
                buildingGhost.setObjectModel(oModel);
                buildingGhost.size = 10;

                ConnectingGhostModel newGhost = new ConnectingGhostModel();
                newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newGhost.setObjectModel(oModel);
                newGhost.size = 10;
                newGhost.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newGhost);
                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    newGhost = new ConnectingGhostModel();
                    newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                    oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                    newGhost.setObjectModel(oModel);
                    newGhost.size = 10;
                    newGhost.ghostOffset = buildingNodes[i].offsetPosition;
                    newGhost.gModuleAngle = (float)(2 * Math.PI / 6 * i) - ghostRotation;
                    newGhost.gModuleDistance = buildingRadius;
                    connectingGhosts.Add(newGhost);
                }
                newGhost = new ConnectingGhostModel();
                newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newGhost.setObjectModel(oModel);
                newGhost.size = 10;
                // This starting offset is replaced by Update's polar recompute from gModuleAngle
                // and gModuleDistance as soon as the base is selected by the player or building
                // under buildAI.
                newGhost.ghostOffset = new Vector3(buildingRadius*2, 0, 0);
                newGhost.gModuleAngle = (float)(2 * Math.PI / 6 * 0) - ghostRotation;
                newGhost.gModuleDistance = buildingRadius*2;
                connectingGhosts.Add(newGhost);

                newGhost = new ConnectingGhostModel();
                newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newGhost.setObjectModel(oModel);
                newGhost.size = 10;
                newGhost.ghostOffset = new Vector3(buildingRadius*2, 0, 0);
                newGhost.gModuleAngle = (float)(2 * Math.PI / 6 * 3) - ghostRotation;
                newGhost.gModuleDistance = buildingRadius*2;
                connectingGhosts.Add(newGhost);

                // The four outer ghosts sit at about plus and minus 0.524 rad (Atan(5.1962 / 9))
                // around 0 and around PI, each turned back by ghostRotation, at
                // Math.Sqrt(2700.012361) * 1000, which evaluates to roughly 51962 units from the
                // centre.
                for (int i = 0; i < 4; i++)
                {
                    newGhost = new ConnectingGhostModel();
                    newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                    oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                    newGhost.setObjectModel(oModel);
                    newGhost.size = 10;
                    newGhost.ghostOffset = new Vector3(0, 0, 0);
                    if (i == 0)
                        newGhost.gModuleAngle = (float)Math.Atan(5.1962 / 9) - ghostRotation;
                    if (i == 1)
                        newGhost.gModuleAngle = (float)Math.Atan(-5.1962 / 9) - ghostRotation;
                    if (i == 2)
                        newGhost.gModuleAngle = (float)Math.Atan(5.1962 / 9) + (float)Math.PI - ghostRotation;
                    if (i == 3)
                        newGhost.gModuleAngle = (float)Math.Atan(-5.1962 / 9) + (float)Math.PI - ghostRotation;
                    newGhost.gModuleDistance = (float)Math.Sqrt(2700.012361) * 1000;
                    
                    connectingGhosts.Add(newGhost);
                }
            }
            // Single central connecting ghost under the transmitter model.
            if (objectToBuild == "microwaveTransmitter")
            {
                Model oModel = game.Content.Load<Model>("M\\B\\E\\EMicrowaveTransmitter1");
                buildingGhost.setObjectModel(oModel);
                buildingGhost.size = 10;

                ConnectingGhostModel newGhost = new ConnectingGhostModel();
                newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newGhost.setObjectModel(oModel);
                newGhost.size = 10;
                newGhost.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newGhost);
            }
            // Here the two assets swap roles: the main ghost uses EWeaponNode and the single
            // connecting ghost uses EReactor.
            if (objectToBuild == "microwaveReceiver")
            {
                Model oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                buildingGhost.setObjectModel(oModel);
                buildingGhost.size = 10;

                ConnectingGhostModel newGhost = new ConnectingGhostModel();
                newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                oModel = game.Content.Load<Model>("M\\B\\E\\EReactor");
                newGhost.setObjectModel(oModel);
                newGhost.size = 10;
                newGhost.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newGhost);
            }
            // Same asset arrangement as the receiver, with the main ghost drawn at size 9.
            if (objectToBuild == "shieldGenerator")
            {
                Model oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                buildingGhost.setObjectModel(oModel);
                buildingGhost.size = 9;

                ConnectingGhostModel newGhost = new ConnectingGhostModel();
                newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                oModel = game.Content.Load<Model>("M\\B\\E\\EReactor");
                newGhost.setObjectModel(oModel);
                newGhost.size = 10;
                newGhost.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newGhost);
            }
            // Same three-ghost pattern and numbers as the fighter shipyard, with the wormhole
            // generator model as the main ghost.
            if (objectToBuild == "wormholeGenerator")
            {
                Model oModel = game.Content.Load<Model>("M\\B\\E\\EWormholeGenerator");
                buildingGhost.setObjectModel(oModel);
                buildingGhost.size = 10;

                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    switch (i)
                    {
                        case 0:
                        case 2:
                        case 4:
                            ConnectingGhostModel newGhost = new ConnectingGhostModel();
                            newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                            oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                            newGhost.setObjectModel(oModel);
                            newGhost.size = 10;
                            newGhost.ghostOffset = buildingNodes[i].offsetPosition;
                            newGhost.gModuleAngle = (float)(2 * Math.PI / 6 * i) - ghostRotation + (float)(2 * Math.PI / 12);
                            newGhost.gModuleDistance = -17321;
                            connectingGhosts.Add(newGhost);
                            break;
                        case 1:
                        case 3:
                        case 5:
                            break;
                    }
                }
            }
            // Like the cruiser shipyard layout but with only the 0-degree ghost at twice
            // buildingRadius, so twelve ghosts with the six-node ring.
            if (objectToBuild == "superLaser")
            {
                Model oModel = game.Content.Load<Model>("M\\B\\E\\ESuperLaser");
                buildingGhost.setObjectModel(oModel);
                buildingGhost.size = 10;

                ConnectingGhostModel newGhost = new ConnectingGhostModel();
                newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newGhost.setObjectModel(oModel);
                newGhost.size = 10;
                newGhost.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newGhost);
                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    newGhost = new ConnectingGhostModel();
                    newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                    oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                    newGhost.setObjectModel(oModel);
                    newGhost.size = 10;
                    newGhost.ghostOffset = buildingNodes[i].offsetPosition;
                    newGhost.gModuleAngle = (float)(2 * Math.PI / 6 * i) - ghostRotation;
                    newGhost.gModuleDistance = buildingRadius;
                    connectingGhosts.Add(newGhost);
                }
                newGhost = new ConnectingGhostModel();
                newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newGhost.setObjectModel(oModel);
                newGhost.size = 10;
                newGhost.ghostOffset = new Vector3(buildingRadius * 2, 0, 0);
                newGhost.gModuleAngle = (float)(2 * Math.PI / 6 * 0) - ghostRotation;
                newGhost.gModuleDistance = buildingRadius * 2;
                connectingGhosts.Add(newGhost);

                for (int i = 0; i < 4; i++)
                {
                    newGhost = new ConnectingGhostModel();
                    newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                    oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                    newGhost.setObjectModel(oModel);
                    newGhost.size = 10;
                    newGhost.ghostOffset = new Vector3(0, 0, 0);
                    if (i == 0)
                        newGhost.gModuleAngle = (float)Math.Atan(5.1962 / 9) - ghostRotation;
                    if (i == 1)
                        newGhost.gModuleAngle = (float)Math.Atan(-5.1962 / 9) - ghostRotation;
                    if (i == 2)
                        newGhost.gModuleAngle = (float)Math.Atan(5.1962 / 9) + (float)Math.PI - ghostRotation;
                    if (i == 3)
                        newGhost.gModuleAngle = (float)Math.Atan(-5.1962 / 9) + (float)Math.PI - ghostRotation;
                    newGhost.gModuleDistance = (float)Math.Sqrt(2700.012361) * 1000;

                    connectingGhosts.Add(newGhost);
                }
            }
            // Same arrangement as the plasma turret: a 7.5-size main ghost and one central
            // connecting ghost.
            if (objectToBuild == "waveTurret")
            {
                Model oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                buildingGhost.setObjectModel(oModel);
                buildingGhost.size = 7.5f;

                ConnectingGhostModel newGhost = new ConnectingGhostModel();
                newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newGhost.setObjectModel(oModel);
                newGhost.size = 10;
                newGhost.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newGhost);
            }
            // A central ghost plus ghosts at ring nodes 0 and 3 at the full buildingRadius, three
            // ghosts in all.
            if (objectToBuild == "colonyStation")
            {
                Model oModel = game.Content.Load<Model>("M\\B\\E\\EColonyStation");
                buildingGhost.setObjectModel(oModel);
                buildingGhost.size = 10;

                ConnectingGhostModel newGhost = new ConnectingGhostModel();
                newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                newGhost.setObjectModel(oModel);
                newGhost.size = 10;
                newGhost.ghostOffset = new Vector3(0, 0, 0);
                connectingGhosts.Add(newGhost);

                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    switch (i)
                    {
                        case 0:
                        case 3:
                            newGhost = new ConnectingGhostModel();
                            newGhost.Initialize(game, game.Content, game.GraphicsDevice, buildingGhost.position, new Vector3(0, 0, 0), 0);

                            oModel = game.Content.Load<Model>("M\\B\\E\\EWeaponNode");
                            newGhost.setObjectModel(oModel);
                            newGhost.size = 10;
                            newGhost.ghostOffset = buildingNodes[i].offsetPosition;
                            newGhost.gModuleAngle = (float)(2 * Math.PI / 6 * i) - ghostRotation;
                            newGhost.gModuleDistance = buildingRadius;
                            connectingGhosts.Add(newGhost);
                            break;
                        case 1:
                        case 2:
                        case 4:
                        case 5:
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Maps objectToBuild to requiredTechLevel, then sets hasMoney to whether any entry in
        /// level1.players with this owner's factionName has reached that level; hasMoney reflects
        /// only this tech test. "connectingNode" needs level 0, so any matching player passes, and
        /// a name matching no branch keeps requiredTechLevel from the previous call.
        /// </summary>
        public void CheckBuildingRequirements()
        {
            // Reset first so the result stays false when no player entry matches the owner.
            hasMoney = false;
            // Standalone test ahead of the else-if chain; "connectingNode" matches none of the
            // later names, so the chain leaves its 0 in place.
            if (objectToBuild == "connectingNode")
            {
                requiredTechLevel = 0;
            }
            if (objectToBuild == "reactor")
            {
                requiredTechLevel = 1;
            }
            else if (objectToBuild == "fighterShipyard")
            {
                requiredTechLevel = 1;
            }
            else if (objectToBuild == "refinery")
            {
                requiredTechLevel = 1;
            }
            else if (objectToBuild == "MCSModule")
            {
                requiredTechLevel = 2;
            }
            else if (objectToBuild == "moduleCommandOutpost")
            {
                requiredTechLevel = 2;
            }
            else if (objectToBuild == "gatlingTurret")
            {
                requiredTechLevel = 1;
            }
            else if (objectToBuild == "frigateShipyard")
            {
                requiredTechLevel = 2;
            }
            else if (objectToBuild == "repairBay")
            {
                requiredTechLevel = 3;
            }
            else if (objectToBuild == "plasmaTurret")
            {
                requiredTechLevel = 2;
            }
            else if (objectToBuild == "cruiserShipyard")
            {
                requiredTechLevel = 3;
            }
            else if (objectToBuild == "microwaveTransmitter")
            {
                requiredTechLevel = 3;
            }
            else if (objectToBuild == "microwaveReceiver")
            {
                requiredTechLevel = 3;
            }
            else if (objectToBuild == "shieldGenerator")
            {
                requiredTechLevel = 4;
            }
            else if (objectToBuild == "wormholeGenerator")
            {
                requiredTechLevel = 4;
            }
            else if (objectToBuild == "superLaser")
            {
                requiredTechLevel = 4;
            }
            else if (objectToBuild == "waveTurret")
            {
                requiredTechLevel = 3;
            }
            else if (objectToBuild == "colonyStation")
            {
                requiredTechLevel = 2;
            }
            // One matching entry is enough. Example: an owner at tech 2 passes for refinery (1)
            // and frigateShipyard (2) but fails for repairBay (3).
            for (int i = 0; i < game.level1.players.Count; i++)
            {
                if (game.level1.players[i].factionName == owner && game.level1.players[i].techLevel >= requiredTechLevel)
                {
                    hasMoney = true;
                }
            }
        }
        /// <summary>
        /// Places the structure named by objectToBuild at this object's position and yaw: queues a
        /// UnitQueueObject with the build time and the credit and ore costs from
        /// LookupUnitTypeInfo, creates and registers the module, links it to this base, and returns
        /// the module's id. BuildModules is called next with that id so connecting nodes are
        /// created beneath the module; Update later positions each module at the mean of its
        /// supportingModules. An inID other than -1 is kept and the module is marked as placed from
        /// a save.
        /// </summary>
        public int BuildMainModule(int inID)
        {
            // Costs come from the shared type table by name; each branch below copies them into
            // the queue entry unchanged.
            UnitTypeInfo newModuleInfo = game.LookupUnitTypeInfo(objectToBuild);
            MainBuildingModule newModule = new MainBuildingModule();
            // Fallback: if objectToBuild matches no branch below, this ModuleReactor is still
            // created and placed with a cooldown of 10, but no queue entry is added.
            newModule = new ModuleReactor();
            buildingCooldown = 10;
            buildingMaxCooldown = buildingCooldown;
            if (objectToBuild == "reactor")
            {
                newModule = new ModuleReactor();
                buildingCooldown = 10;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject newObject = new UnitQueueObject();
                // This placeholder instance in the queue entry is swapped for the module actually
                // placed once it has been created further down.
                newObject.gameObject = new ModuleReactor();
                newObject.objectType = "reactor";
                newObject.buildTime = 10;
                newObject.initialCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCredits = newModuleInfo.baseCostCredits;
                // Each cost is stored both as a float and as a truncated int; a base cost of
                // 1250.7 would be kept as 1250.7 and 1250.
                newObject.remainingCostCreditsInt = (int)newModuleInfo.baseCostCredits;
                newObject.initialCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOreInt = (int)newModuleInfo.baseCostOre;
                buildingQueue.Add(newObject);
            }
            else if (objectToBuild == "refinery")
            {
                newModule = new ModuleRefinery();
                buildingCooldown = 15;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject newObject = new UnitQueueObject();
                newObject.gameObject = new ModuleRefinery();
                newObject.objectType = "refinery";
                newObject.buildTime = 15;
                newObject.initialCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCreditsInt = (int)newModuleInfo.baseCostCredits;
                newObject.initialCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOreInt = (int)newModuleInfo.baseCostOre;
                buildingQueue.Add(newObject);
            }
            else if (objectToBuild == "fighterShipyard")
            {
                newModule = new ModuleFighterShipyard();
                buildingCooldown = 10;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject newObject = new UnitQueueObject();
                newObject.gameObject = new ModuleFighterShipyard();
                newObject.objectType = "fighterShipyard";
                newObject.buildTime = 10;
                newObject.initialCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCreditsInt = (int)newModuleInfo.baseCostCredits;
                newObject.initialCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOreInt = (int)newModuleInfo.baseCostOre;
                buildingQueue.Add(newObject);
            }
            else if (objectToBuild == "frigateShipyard")
            {
                newModule = new ModuleFrigateShipyard();
                buildingCooldown = 20;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject newObject = new UnitQueueObject();
                newObject.gameObject = new ModuleFrigateShipyard();
                newObject.objectType = "frigateShipyard";
                newObject.buildTime = 20;
                newObject.initialCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCreditsInt = (int)newModuleInfo.baseCostCredits;
                newObject.initialCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOreInt = (int)newModuleInfo.baseCostOre;
                buildingQueue.Add(newObject);
            }
            else if (objectToBuild == "gatlingTurret")
            {
                newModule = new ModuleGatlingTurret();
                buildingCooldown = 10;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject newObject = new UnitQueueObject();
                newObject.gameObject = new ModuleGatlingTurret();
                newObject.objectType = "gatlingTurret";
                newObject.buildTime = 10;
                newObject.initialCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCreditsInt = (int)newModuleInfo.baseCostCredits;
                newObject.initialCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOreInt = (int)newModuleInfo.baseCostOre;
                buildingQueue.Add(newObject);
            }
            else if (objectToBuild == "repairBay")
            {
                newModule = new ModuleRepairBay();
                buildingCooldown = 15;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject newObject = new UnitQueueObject();
                newObject.gameObject = new ModuleRepairBay();
                newObject.objectType = "repairBay";
                newObject.buildTime = 15;
                newObject.initialCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCreditsInt = (int)newModuleInfo.baseCostCredits;
                newObject.initialCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOreInt = (int)newModuleInfo.baseCostOre;
                buildingQueue.Add(newObject);
            }
            else if (objectToBuild == "colonyStation")
            {
                newModule = new ModuleColonyStation();
                buildingCooldown = 20;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject newObject = new UnitQueueObject();
                newObject.gameObject = new ModuleColonyStation();
                newObject.objectType = "colonyStation";
                newObject.buildTime = 20;
                newObject.initialCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCreditsInt = (int)newModuleInfo.baseCostCredits;
                newObject.initialCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOreInt = (int)newModuleInfo.baseCostOre;
                buildingQueue.Add(newObject);
            }
            else if (objectToBuild == "MCSModule")
            {
                newModule = new ModuleMCS();
                buildingCooldown = 20;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject newObject = new UnitQueueObject();
                newObject.gameObject = new ModuleMCS();
                newObject.objectType = "MCSModule";
                newObject.buildTime = 20;
                newObject.initialCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCreditsInt = (int)newModuleInfo.baseCostCredits;
                newObject.initialCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOreInt = (int)newModuleInfo.baseCostOre;
                buildingQueue.Add(newObject);
            }
            else if (objectToBuild == "moduleCommandOutpost")
            {
                newModule = new ModuleCommandOutpost();
                buildingCooldown = 15;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject newObject = new UnitQueueObject();
                newObject.gameObject = new ModuleCommandOutpost();
                newObject.objectType = "moduleCommandOutpost";
                newObject.buildTime = 15;
                newObject.initialCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCreditsInt = (int)newModuleInfo.baseCostCredits;
                newObject.initialCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOreInt = (int)newModuleInfo.baseCostOre;
                buildingQueue.Add(newObject);
            }
            else if (objectToBuild == "plasmaTurret")
            {
                newModule = new ModulePlasmaTurret();
                buildingCooldown = 15;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject newObject = new UnitQueueObject();
                newObject.gameObject = new ModulePlasmaTurret();
                newObject.objectType = "plasmaTurret";
                newObject.buildTime = 15;
                newObject.initialCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCreditsInt = (int)newModuleInfo.baseCostCredits;
                newObject.initialCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOreInt = (int)newModuleInfo.baseCostOre;
                buildingQueue.Add(newObject);
            }
            else if (objectToBuild == "cruiserShipyard")
            {
                newModule = new ModuleCruiserShipyard();
                buildingCooldown = 30;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject newObject = new UnitQueueObject();
                newObject.gameObject = new ModuleCruiserShipyard();
                newObject.objectType = "cruiserShipyard";
                newObject.buildTime = 30;
                newObject.initialCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCreditsInt = (int)newModuleInfo.baseCostCredits;
                newObject.initialCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOreInt = (int)newModuleInfo.baseCostOre;
                buildingQueue.Add(newObject);
            }
            else if (objectToBuild == "waveTurret")
            {
                newModule = new ModuleWaveTurret();
                buildingCooldown = 15;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject newObject = new UnitQueueObject();
                newObject.gameObject = new ModuleWaveTurret();
                newObject.objectType = "waveTurret";
                newObject.buildTime = 15;
                newObject.initialCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCreditsInt = (int)newModuleInfo.baseCostCredits;
                newObject.initialCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOreInt = (int)newModuleInfo.baseCostOre;
                buildingQueue.Add(newObject);
            }
            else if (objectToBuild == "microwaveTransmitter")
            {
                newModule = new ModuleMicrowaveTransmitter();
                buildingCooldown = 15;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject newObject = new UnitQueueObject();
                newObject.gameObject = new ModuleMicrowaveTransmitter();
                newObject.objectType = "microwaveTransmitter";
                newObject.buildTime = 15;
                newObject.initialCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCreditsInt = (int)newModuleInfo.baseCostCredits;
                newObject.initialCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOreInt = (int)newModuleInfo.baseCostOre;
                buildingQueue.Add(newObject);
            }
            else if (objectToBuild == "wormholeGenerator")
            {
                newModule = new ModuleWormholeGenerator();
                buildingCooldown = 10;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject newObject = new UnitQueueObject();
                newObject.gameObject = new ModuleWormholeGenerator();
                newObject.objectType = "wormholeGenerator";
                newObject.buildTime = 10;
                newObject.initialCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCreditsInt = (int)newModuleInfo.baseCostCredits;
                newObject.initialCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOreInt = (int)newModuleInfo.baseCostOre;
                buildingQueue.Add(newObject);
            }
            else if (objectToBuild == "superLaser")
            {
                newModule = new ModuleSuperLaser();
                buildingCooldown = 30;
                buildingMaxCooldown = buildingCooldown;
                UnitQueueObject newObject = new UnitQueueObject();
                newObject.gameObject = new ModuleSuperLaser();
                newObject.objectType = "superLaser";
                newObject.buildTime = 30;
                newObject.initialCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCredits = newModuleInfo.baseCostCredits;
                newObject.remainingCostCreditsInt = (int)newModuleInfo.baseCostCredits;
                newObject.initialCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOre = newModuleInfo.baseCostOre;
                newObject.remainingCostOreInt = (int)newModuleInfo.baseCostOre;
                buildingQueue.Add(newObject);
            }
            // Instant building, switched on by BuildPresetStation, zeroes the head queue entry's
            // build time; Update's weapon lift animation skips entries whose buildTime is 0.
            if (buildingQueue.Count > 0 && buildsInstantly)
            {
                buildingQueue[0].buildTime = 0;
            }

            // Low power divides by 0.5, so a 10-second cooldown becomes 20 and the
            // buildingBuildSpeed computed from it drops accordingly.
            float modifier = 1;
            if (lowPower == true)
            {
                modifier = 0.5f;
            }
            buildingCooldown /= modifier;
            buildingMaxCooldown /= modifier;

            newModule.owner = owner;
            newModule.directionRadians = directionRadians;
            // A caller-supplied id (anything but -1) is kept and the module is flagged as coming
            // from a save; -1 asks the game for the next free index.
            if (inID != -1)
            {
                newModule.isPlacedFromSaveGame = true;
                newModule.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, inID);
            }
            else
            {
                newModule.Initialize(game, game.Content, game.GraphicsDevice, position, directionRadians, game.FindNextNewIndex());
            }
            if (buildingQueue.Count > 0)
            {
                // Points the newest queue entry at the real module in place of the placeholder
                // created in the branch above.
                buildingQueue.Last().gameObject= newModule;
            }
            // Build speed is 10 divided by the cooldown: a reactor at full power gets 10 / 10 = 1,
            // and longer cooldowns give lower speeds.
            newModule.buildingBuildSpeed = 10 / buildingCooldown;
            newModule.currentSystem = currentSystem;
            newModule.initialRotation = ghostRotation;
            // The new module names this base as both its connected and its building base, and each
            // of its nodes reports this base as its command object, which FindGhostPosition reads
            // when it sets chosenNodeID.
            newModule.connectedCC = this;
            newModule.builtByCC = this;
            for (int i = 0; i < newModule.buildingNodes.Count; i++)
            {
                newModule.buildingNodes[i].nodeCommandConnected = this;
            }
            // The module joins the game's object list, this system's object grid and this base's
            // buildingModules, and becomes buildingBeingBuilt, which BuildConnectingNode uses to
            // attach the connecting nodes BuildModules places next.
            game.ActiveObjects.Add(newModule);
            currentSystem.objectGrid.AddID(newModule);
            buildingModules.Add(newModule);
            buildingBeingBuilt = newModule;
            buildingInProgress = newModule;
            // buildingBuildSpeed has already captured the cooldown; zeroing it now lets the
            // following BuildModules call place connecting nodes, since BuildModuleAtClosestNode
            // returns at once while the cooldown is above zero. SetBuildingCooldown sets the
            // visible cooldown afterwards.
            buildingCooldown = 0;
            buildingMaxCooldown = buildingCooldown;
            
            return newModule.id;
        }
        /// <summary>
        /// Creates one connecting node for each ghost in connectingGhosts, nearest to the existing
        /// network first: each round builds at the free node closest to the next ghost's spot, then
        /// recomputes every ghost's distance to the now larger network and drops offsets already
        /// built, so the layout grows outward from what already exists. tempMID becomes each new
        /// node's supportingModuleID, tying the nodes to the main module in Update's pruning pass.
        /// </summary>
        public void BuildModules(int tempMID)
        {
            // Zero forces Update to recompute farthestDistance, and with it turningSpeed, on the
            // next frame, since the network is about to grow.
            farthestDistanceUpdate = 0;

            List<ConnectingGhostModel> tempGhosts = new List<ConnectingGhostModel>();
            List<ConnectingGhostModel> sortedGhosts = new List<ConnectingGhostModel>();

            for (int i = 0; i < connectingGhosts.Count; i++)
            {
                // sortingDistance is the distance from the ghost to the nearest connecting module
                // of this base, or -1 when the base has none.
                float length = -1;
                for (int j = connectingModules.Count - 1; j >= 0; j--)
                {
                    if (Vector3.Distance(connectingGhosts[i].position, connectingModules[j].position) < length || length == -1)
                    {
                        length = Vector3.Distance(connectingGhosts[i].position, connectingModules[j].position);
                    }
                }
                connectingGhosts[i].sortingDistance = length;
            }

            for (int i = 0; i < connectingGhosts.Count; i++)
            {
                tempGhosts.Add(connectingGhosts[i]);
            }
            // Selection sort: each pass moves the ghost with the smallest sortingDistance from
            // tempGhosts into sortedGhosts.
            while (tempGhosts.Count > 0)
            {
                float shortestLength = -1;
                int shortIndex = -1;
                for (int j = 0; j < tempGhosts.Count; j++)
                {
                    if (tempGhosts[j].sortingDistance < shortestLength || shortestLength == -1)
                    {
                        shortestLength = tempGhosts[j].sortingDistance;
                        shortIndex = j;
                    }
                }
                sortedGhosts.Add(tempGhosts[shortIndex]);
                tempGhosts.RemoveAt(shortIndex);
            }

            List<Vector3> tempVectors = new List<Vector3>();
            // num is fixed from the first sort; each round drops at least the offset just built
            // from the candidates, so num rounds give each distinct ghost offset one node.
            int num = sortedGhosts.Count;
            // BuildModuleAtClosestNode switches objectToBuild to "connectingNode" while it works;
            // keeping a copy here guarantees the caller's value is back after the loop.
            string tempString = objectToBuild;
            for (int i = 0; i < num; i++)
            {
                // BuildModuleAtClosestNode refuses to build while buildingCooldown is above zero,
                // so it is cleared before every round.
                buildingCooldown = 0;
                
                // The target point is where this ghost will be drawn, buildingGhost.position minus
                // its offset, the same formula Update uses for ghost positions.
                BuildModuleAtClosestNode("connectingNode", buildingGhost.position - sortedGhosts[0].ghostOffset, tempMID);
                tempVectors.Add(sortedGhosts[0].ghostOffset);
                // Asks Update to refresh node occupancy and links on the next three frames now
                // that a node was added.
                needsModuleCheck = 3;

                tempGhosts.Clear();
                sortedGhosts.Clear();

                // Distances are recomputed because the node just built joined connectingModules,
                // which changes the nearest-module distance of the remaining ghosts.
                for (int j = 0; j < connectingGhosts.Count; j++)
                {
                    float length = -1;
                    for (int k = connectingModules.Count - 1; k >= 0; k--)
                    {
                        if (Vector3.Distance(connectingGhosts[j].position, connectingModules[k].position) < length || length == -1)
                        {
                            length = Vector3.Distance(connectingGhosts[j].position, connectingModules[k].position);
                        }
                    }
                    connectingGhosts[j].sortingDistance = length;
                }

                for (int j = 0; j < connectingGhosts.Count; j++)
                {
                    tempGhosts.Add(connectingGhosts[j]);
                }
                while (tempGhosts.Count > 0)
                {
                    float shortestLength = -1;
                    int shortIndex = -1;
                    for (int j = 0; j < tempGhosts.Count; j++)
                    {
                        if (tempGhosts[j].sortingDistance < shortestLength || shortestLength == -1)
                        {
                            shortestLength = tempGhosts[j].sortingDistance;
                            shortIndex = j;
                        }
                    }
                    bool exists = false;
                    for (int j = 0; j < tempVectors.Count; j++)
                    {
                        // An offset within 10 units of one already built counts as done and is
                        // left out of this round's candidates.
                        if (Vector3.Distance(tempVectors[j], tempGhosts[shortIndex].ghostOffset) < 10)
                        {
                            exists = true;
                        }
                    }
                    if (exists == false)
                    {
                        sortedGhosts.Add(tempGhosts[shortIndex]);
                    }
                    tempGhosts.RemoveAt(shortIndex);
                }
            }
            objectToBuild = tempString;
        }
        /// <summary>
        /// Sets the cooldown shown after a placement: 10 for every structure (the reactor test
        /// assigns that same value), or 0 while buildsInstantly is set.
        /// </summary>
        public void SetBuildingCooldown()
        {
            buildingCooldown = 10;
            buildingMaxCooldown = buildingCooldown;
            if (objectToBuild == "reactor")
            {
                buildingCooldown = 10;
                buildingMaxCooldown = buildingCooldown;
            }
            if (buildsInstantly)
            {
                buildingCooldown = 0;
                buildingMaxCooldown = buildingCooldown;
            }
        }
        /// <summary>
        /// Moves buildingGhost onto the best node for the current layout and records in
        /// chosenNodeID which base owns that node. Candidates are this base's activeNodes plus the
        /// activeNodes of each CommandOutpost with the same owner, sorted by distance to gPosition;
        /// a layout with at most one connecting ghost snaps to the nearest node, a larger one takes
        /// the nearest node where CheckGhostLayout finds a fit. If no node qualifies, the ghost
        /// keeps its previous position and chosenNodeID its previous value.
        /// </summary>
        public virtual void FindGhostPosition(Vector3 gPosition)
        {
            List<BuildingNode> tempNodesC = new List<BuildingNode>();
            List<BuildingNode> sortedNodesC = new List<BuildingNode>();

            for (int j = 0; j < activeNodes.Count; j++)
            {
                // Each collected node is stamped with the base it belongs to, so the chosenNodeID
                // assignments below take their first branch for every node gathered here.
                activeNodes[j].nodeCommandConnected = this;
                tempNodesC.Add(activeNodes[j]);
            }

            for (int i = 0; i < game.ActiveObjects.Count; i++)
            {
                if (game.ActiveObjects[i].owner == owner)
                {
                    if (game.ActiveObjects[i].typeOfObject == "CommandOutpost")
                    {
                        CommandOutpost tempCO = (CommandOutpost)game.ActiveObjects[i];
                        for (int j = 0; j < tempCO.activeNodes.Count; j++)
                        {
                            tempCO.activeNodes[j].nodeCommandConnected = tempCO;
                            int freef = tempCO.activeNodes[j].nodeOwner.id;
                            tempNodesC.Add(tempCO.activeNodes[j]);
                        }
                    }
                }
            }
            while (tempNodesC.Count > 0)
            {
                float shortestLength = -1;
                int shortIndex = 0;
                for (int j = 0; j < tempNodesC.Count; j++)
                {
                    // Using <= makes the later of two equally distant nodes win a pass.
                    if (Vector3.Distance(tempNodesC[j].position, gPosition) <= shortestLength || shortestLength == -1)
                    {
                        shortestLength = Vector3.Distance(tempNodesC[j].position, gPosition);
                        shortIndex = j;
                    }
                }
                sortedNodesC.Add(tempNodesC[shortIndex]);
                tempNodesC.RemoveAt(shortIndex);
            }

            for (int i = 0; i < sortedNodesC.Count; i++)
            {
                // With at most one connecting ghost no fit test is needed: the nearest node wins
                // and the loop ends by pushing i past the end.
                if (connectingGhosts.Count <= 1)
                {
                    if (sortedNodesC[i].nodeCommandConnected != null)
                    {
                        chosenNodeID = sortedNodesC[i].nodeCommandConnected.id;
                    }
                    else if (sortedNodesC[i].nodeOwner != null && sortedNodesC[i].nodeOwner.connectedCC != null)
                    {
                        chosenNodeID = sortedNodesC[i].nodeOwner.connectedCC.id;
                    }
                    buildingGhost.position = sortedNodesC[i].position;
                    i = sortedNodesC.Count;
                }
                else
                {
                    // CheckGhostLayout returns the negated offset of the ghost that should sit on
                    // this node, or the zero vector when nothing fits; subtracting it puts
                    // buildingGhost.position at the node position plus that ghost's offset.
                    Vector3 tempChange = CheckGhostLayout(sortedNodesC[i]);
                    if (tempChange != new Vector3(0, 0, 0))
                    {
                        if (sortedNodesC[i].nodeCommandConnected != null)
                        {
                            chosenNodeID = sortedNodesC[i].nodeCommandConnected.id;
                        }
                        else if (sortedNodesC[i].nodeOwner != null && sortedNodesC[i].nodeOwner.connectedCC != null)
                        {
                            chosenNodeID = sortedNodesC[i].nodeOwner.connectedCC.id;
                        }
                        buildingGhost.position = sortedNodesC[i].position - tempChange;
                        i = sortedNodesC.Count;
                    }
                    else
                    {
                        // Nodes with no fit are removed and i is stepped back so the following
                        // node is not skipped; the saved-data pass below therefore sees only nodes
                        // not rejected here.
                        sortedNodesC.RemoveAt(i);
                        i -= 1;
                    }
                }
            }
            // Saved-data placement: if the ghost ended more than 10 units from cursorPos, each
            // remaining node is tested again and the fitting layout whose centre (node position
            // minus the returned change) is closest to gPosition is used. If none fits, the ghost
            // stays where the first search put it.
            if (isBuildingFromSavedData)
            {
                float currentDistance = Vector3.Distance(buildingGhost.position, cursorPos);
                if (currentDistance > 10)
                {
                    Vector3 tempChange = new Vector3(0, 0, 0);
                    float shortestLength = -1;
                    int shortIndex = 0;
                    for (int i = 0; i < sortedNodesC.Count; i++)
                    {
                        tempChange = CheckGhostLayout(sortedNodesC[i]);
                        if (tempChange != new Vector3(0, 0, 0))
                        {
                            if (Vector3.Distance(sortedNodesC[i].position - tempChange, gPosition) <= shortestLength || shortestLength == -1)
                            {
                                shortestLength = Vector3.Distance(sortedNodesC[i].position - tempChange, gPosition);
                                shortIndex = i;
                            }
                        }
                    }
                    if (shortestLength != -1)
                    {
                        buildingGhost.position = sortedNodesC[shortIndex].position - CheckGhostLayout(sortedNodesC[shortIndex]);
                    }
                }
            }
        }
        /// <summary>
        /// Tests each connecting ghost as the one that sits exactly on currentNode: anchoring ghost
        /// i there puts the structure centre at node position plus offset i and every ghost j at
        /// that centre minus offset j. An anchor fits only if no ghost j would land within 10 units
        /// of this base's connecting modules, of any same-owner CommandOutpost's connecting
        /// modules, or of such an outpost's own position. Among fitting anchors the one scoring
        /// closest to cursorPos wins and its negated offset is returned.
        /// </summary>
        public virtual Vector3 CheckGhostLayout(BuildingNode currentNode)
        {            
            List<ConnectingGhostModel> tempGhosts = new List<ConnectingGhostModel>();
            List<ConnectingGhostModel> sortedGhosts = new List<ConnectingGhostModel>();
            for (int i = 0; i < connectingGhosts.Count; i++)
            {
                tempGhosts.Add(connectingGhosts[i]);
            }
            // Orders the ghosts by distance to the node, which only sets the order anchors are
            // tried in; the closest-to-cursor rule below decides the result.
            while (tempGhosts.Count > 0)
            {
                float shortestLength = -1;
                int shortIndex = 0;
                for (int j = 0; j < tempGhosts.Count; j++)
                {
                    if (Vector3.Distance(tempGhosts[j].position, currentNode.position) <= shortestLength || shortestLength == -1)
                    {
                        shortestLength = Vector3.Distance(tempGhosts[j].position, currentNode.position);
                        shortIndex = j;
                    }
                }
                sortedGhosts.Add(tempGhosts[shortIndex]);
                tempGhosts.RemoveAt(shortIndex);
            }
            Vector3 totalOffset = new Vector3(0, 0, 0);
            // tempGhosts is empty after the sort, so this refills it with every ghost for the
            // overlap test and sums all offsets for the cursor score.
            for (int i = 0; i < connectingGhosts.Count; i++)
            {
                tempGhosts.Add(connectingGhosts[i]);
                totalOffset += connectingGhosts[i].ghostOffset;
            }

            float outShortLength = -1;
            bool found = false;
            Vector3 foundChange = new Vector3(0, 0, 0);
            for (int i = 0; i < sortedGhosts.Count; i++)
            {
                Vector3 newNodePosition = currentNode.position + sortedGhosts[i].ghostOffset;
                found = true;

                for (int j = 0; j < tempGhosts.Count; j++)
                {
                    bool canAddNode = true;
                    for (int k = 0; k < connectingModules.Count; k++)
                    {
                        // Spot where ghost j would land with ghost i anchored on the node; closer
                        // than 10 units to an existing connecting module means that spot is taken.
                        float distanceToModule = Vector3.Distance(connectingModules[k].position, -tempGhosts[j].ghostOffset+newNodePosition);
                        if (distanceToModule < 10)
                        {
                            canAddNode = false;
                        }
                    }
                    for (int k = 0; k < game.ActiveObjects.Count; k++)
                    {
                        if (game.ActiveObjects[k].owner == owner)
                        {
                            if (game.ActiveObjects[k].typeOfObject == "CommandOutpost")
                            {
                                CommandOutpost tempCO = (CommandOutpost)game.ActiveObjects[k];
                                for (int m = 0; m < tempCO.connectingModules.Count; m++)
                                {
                                    float distanceToModule = Vector3.Distance(tempCO.connectingModules[m].position, -tempGhosts[j].ghostOffset + newNodePosition);
                                    if (distanceToModule < 10)
                                    {
                                        canAddNode = false;
                                    }
                                }
                                float distanceToThisCC = Vector3.Distance(tempCO.position, -tempGhosts[j].ghostOffset + newNodePosition);
                                if (distanceToThisCC < 10)
                                {
                                    canAddNode = false;
                                }
                            }
                        }
                    }
                    if (canAddNode == false)
                    {
                        found = false;
                    }
                }
                if (found == true)
                {
                    // Score is the distance from node position + total offset + anchor offset to
                    // cursorPos; the first fitting anchor is taken outright, later ones only if
                    // strictly closer.
                    if (outShortLength == -1 || Vector3.Distance(currentNode.position + totalOffset + sortedGhosts[i].ghostOffset, cursorPos) < outShortLength)
                    {
                        foundChange = -sortedGhosts[i].ghostOffset;
                        outShortLength = Vector3.Distance(currentNode.position + totalOffset + sortedGhosts[i].ghostOffset, cursorPos);
                    }
                }
            }
            // Both paths return foundChange, which stays the zero vector when no anchor fitted;
            // callers test for exactly that value.
            if (found == true)
            {
                return foundChange;
            }
            return foundChange;
        }
        /// <summary>
        /// Builds one object of type objToBuild on the unoccupied active node nearest to
        /// buildTargetPos, passing supportingID on to the new node. It does nothing while
        /// buildingCooldown is above zero, when every node is occupied, or when
        /// CheckBuildingRequirements fails, and "connectingNode" is the only type it acts on.
        /// objectToBuild is swapped to objToBuild for the requirement check and put back before
        /// returning.
        /// </summary>
        public virtual void BuildModuleAtClosestNode(string objToBuild, Vector3 buildTargetPos, int supportingID)
        {
            string tempString = objectToBuild;
            if (buildingCooldown > 0)
            {
                return;
            }
            // activeNodes is rebuilt here rather than reused from the last Update, because
            // BuildModules calls this several times within one frame and each call adds a node.
            UpdateNodes();
            objectToBuild = objToBuild;
            int freeCounter = -1;
            float outShortLength = -1;
            List<int> activeNodeStartIDs = new List<int>();
            activeNodes = GetNodes(activeNodeStartIDs);
            for (int i = 0; i < activeNodes.Count; i++)
            {
                if (activeNodes[i].occupied == false)
                {
                    if (outShortLength == -1 || Vector3.Distance(activeNodes[i].position, buildTargetPos) < outShortLength)
                    {
                        freeCounter = i;
                        outShortLength = Vector3.Distance(activeNodes[i].position, buildTargetPos);
                    }
                }
            }
            // With objectToBuild set to "connectingNode", the required tech level is 0, so only
            // the owner's presence in the player list matters.
            CheckBuildingRequirements();
            if (freeCounter != -1 && buildingCooldown == 0 && hasMoney == true)
            {
                BuildingNode currentNode = activeNodes[freeCounter];
                if (objToBuild == "connectingNode")
                {
                    BuildConnectingNode(currentNode, supportingID);
                }
            }
            objectToBuild = tempString;
        }
        /// <summary>
        /// Creates a ModuleConnectingNode on currentNode, marks that node occupied, and links the
        /// new module to the module that owns the node. The new node joins connectingModules and,
        /// while a building is being built, that building's supportingModules, which Update
        /// averages to position the building and DrawWeapons uses for effects.
        /// </summary>
        public void BuildConnectingNode(BuildingNode currentNode, int supportingID)
        {
            ModuleConnectingNode newModule = new ModuleConnectingNode();
            if (objectToBuild == "connectingNode")
            {
                newModule = new ModuleConnectingNode();
                buildingCooldown = 0; //the regular connecting node has instant building!
                buildingMaxCooldown = buildingCooldown;
            }
            newModule.owner = owner;
            newModule.directionRadians = directionRadians;
            // Placed exactly on the node's position; supportingModuleID ties it to the module it
            // was built for, so Update removes it once no object with that id exists.
            newModule.Initialize(game, game.Content, game.GraphicsDevice, currentNode.position, directionRadians, game.FindNextNewIndex());
            newModule.supportingModuleID = supportingID;
            newModule.buildingBuildSpeed = 10 / buildingCooldown;
            newModule.currentSystem = currentSystem;
            currentNode.occupied = true;
            newModule.centerNode = currentNode;
            for (int i = 0; i < newModule.buildingNodes.Count; i++)
            {
                // Any of the new module's own nodes within 100 units of the owner of currentNode
                // is the one facing back toward it; that node is marked occupied, the owner is
                // linked in, and the owner's connectedCC is set to this base.
                if (Vector3.Distance(newModule.buildingNodes[i].position, currentNode.nodeOwner.position) < 100)
                {
                    newModule.buildingNodes[i].occupied = true;
                    currentNode.nodeOwner.connectedCC = this;
                    newModule.connectingModules.Add(currentNode.nodeOwner);
                }
            }
            connectingModules.Add(newModule);
            if (buildingBeingBuilt != null)
            {
                buildingBeingBuilt.supportingModules.Add(newModule);
            }
        }
        /// <summary>
        /// Spawns a predefined station around this base by replaying the normal placement path:
        /// unit entries become ships at position plus their offset, and structure entries are
        /// placed by driving Update with buildAI. buildsInstantly stays true throughout so every
        /// structure's queue time and cooldown are zero, and a structure entry at index 0 is
        /// skipped.
        /// </summary>
        public void BuildPresetStation(List<SubSystemBuilding> inSubBuildings)
        {
            buildsInstantly = true;
            for (int i = 0; i < inSubBuildings.Count; i++)
            {
                // Units and structures share one list; isUnit decides which path an entry takes.
                if (inSubBuildings[i].isUnit)
                {
                    // A type name not listed below keeps this plain GameObject, which is still
                    // initialized and registered like the others.
                    GameObject newUnit = new GameObject();
                    if (inSubBuildings[i].type == "fighterGroup")
                    {
                        newUnit = new FighterGroup();
                    }
                    else if (inSubBuildings[i].type == "heavyFighterGroup")
                    {
                        newUnit = new HeavyFighterGroup();
                    }
                    else if (inSubBuildings[i].type == "advancedFighterGroup1")
                    {
                        newUnit = new AdvancedFighterGroup1();
                    }
                    else if (inSubBuildings[i].type == "frigate1Group")
                    {
                        newUnit = new Frigate1Group();
                    }
                    else if (inSubBuildings[i].type == "frigate2Group")
                    {
                        newUnit = new Frigate2Group();
                    }
                    else if (inSubBuildings[i].type == "frigate3Group")
                    {
                        newUnit = new Frigate3Group();
                    }
                    else if (inSubBuildings[i].type == "frigate4Group")
                    {
                        newUnit = new Frigate4Group();
                    }
                    else if (inSubBuildings[i].type == "harvester")
                    {
                        newUnit = new Harvester();
                    }
                    else if (inSubBuildings[i].type == "colonyShip1")
                    {
                        newUnit = new ColonyShip();
                    }
                    else if (inSubBuildings[i].type == "colonyShip2")
                    {
                        newUnit = new ColonyShip2();
                    }
                    else if (inSubBuildings[i].type == "colonyShip3")
                    {
                        newUnit = new ColonyShip3();
                    }
                    else if (inSubBuildings[i].type == "colonyShip4")
                    {
                        newUnit = new ColonyShip4();
                    }
                    newUnit.owner = owner;
                    // Units get a fixed yaw of 1.57075 radians, a fresh index from the game, and
                    // are added to the object list and this system's grid.
                    newUnit.Initialize(game, game.Content, game.GraphicsDevice, position + inSubBuildings[i].offset, new Vector3(0,1.57075f,0), game.FindNextNewIndex());
                    game.ActiveObjects.Add(newUnit);
                    newUnit.currentSystem = currentSystem;
                    currentSystem.objectGrid.AddID(newUnit);
                }
                else
                {
                    if (i > 0)
                    {                        

                        // Tech is raised to 4 on both the player data and techLevelCC so every
                        // structure passes its requirement; keeping the two equal stops Update
                        // from starting the tech-upgrade animation. Both are restored after the
                        // six Updates.
                        int tempLevel = objectPlayerData.techLevel;
                        techLevelCC = 4;
                        objectPlayerData.techLevel = 4;
                        objectToBuild = inSubBuildings[i].type;
                        objectToBuildChanged = true;
                        // cursorPos replaces the mouse: with buildAI set, Update leaves it alone
                        // and FindGhostPosition picks the node nearest this point.
                        cursorPos = position+inSubBuildings[i].offset;
                        buildAI = true;
                        ghostRotation = inSubBuildings[i].rotation;
                        // Three Updates complete the buildAI handshake: the first builds the ghost
                        // and raises buildAI2, the second raises buildAI3, and the third sees
                        // buildAI and buildAI3 together, places the structure and clears all three
                        // flags.
                        Update(game.time); 
                        Update(game.time);
                        Update(game.time);
                        // The next three Updates run without buildAI, letting needsModuleCheck
                        // count down from 3 so node occupancy and links are rebuilt before the
                        // next entry is placed.
                        needsModuleCheck = 3;
                        Update(game.time);
                        Update(game.time);
                        Update(game.time);
                        techLevelCC = tempLevel;
                        objectPlayerData.techLevel = tempLevel;
                    }
                }
            }
            targetObjects.Clear();
            buildsInstantly = false;
        }

        /// <summary>
        /// Selection-ring model drawn around the base in Draw, scaled by 15 * size * selectionSize.
        /// </summary>
        public Model directionCircleCC;
        /// <summary>
        /// Id passed to BuildMainModule on placement; -1 asks for a new index, any other value is
        /// kept and marks the module as coming from a save.
        /// </summary>
        public int idToBuild = -1;
        /// <summary>
        /// Id of the base whose node the ghost currently sits on, set by FindGhostPosition. This
        /// base's own id or -1 means ghosts are laid out in this base's frame and placement builds
        /// here; any other id hands the build to that CommandOutpost.
        /// </summary>
        public int chosenNodeID = -1;
        /// <summary>
        /// Target point for ghost placement: the 3D cursor each frame for a player, or the value
        /// written by BuildPresetStation when building under buildAI.
        /// </summary>
        public Vector3 cursorPos;
        public List<BuildingNode> activeNodes = new List<BuildingNode>(); //includes both occupied and unoccupied nodes
        public int ghostNode = -1;
        public int lastGhostNode = -1;
        /// <summary>
        /// buildAI, buildAI2 and buildAI3 form a three-frame handshake: buildAI lets Update run
        /// placement without selection or mouse, and placement fires once buildAI3 has been raised
        /// two frames later.
        /// </summary>
        public bool buildAI;
        public bool buildAI2;
        public bool buildAI3;
        /// <summary>
        /// Most recently placed main module; BuildConnectingNode adds new connecting nodes to its
        /// supportingModules and DrawWeapons draws effects at them.
        /// </summary>
        public MainBuildingModule buildingBeingBuilt; 
        /// <summary>
        /// True only while BuildPresetStation runs; it zeroes the queued build time in
        /// BuildMainModule and the cooldown in SetBuildingCooldown.
        /// </summary>
        public bool buildsInstantly;
        /// <summary>
        /// Tech level the current model was chosen for; when the player's level differs, Update
        /// starts the five-second upgrade and copies the new level here.
        /// </summary>
        public int techLevelCC = 1;
        /// <summary>
        /// Model of the new tech level, grown in transparently by Draw while isUpgradingCC is true.
        /// </summary>
        public ConnectingGhostModel upgradeModel = new ConnectingGhostModel();
        /// <summary>
        /// Extra yaw applied to the placement ghost and subtracted from every ghost angle; when it
        /// differs from lastGhostRotation, Update rebuilds the ghosts.
        /// </summary>
        public float ghostRotation;
        public float lastGhostRotation;
        public bool isUpgradingCC;
        /// <summary>
        /// Counts down from 5 seconds in Update; at zero the main and glass models switch to the
        /// new level and isUpgradingCC clears.
        /// </summary>
        public float upgradingCCTimer;
        /// <summary>
        /// True after a placement handed to a CommandOutpost, false after one built on this base.
        /// </summary>
        public bool isBuildingOnOutpost;

        /// <summary>
        /// Frame countdown: a value of 1 or more makes Update re-lay node positions and rebuild
        /// occupancy and links, then it drops by one, so setting it to 3 covers the next three
        /// frames.
        /// </summary>
        public int needsModuleCheck;
        /// <summary>
        /// Largest distance from the base to a connecting module, never below 100000, refreshed
        /// once a second; Update sets turningSpeed to 20 / farthestDistance.
        /// </summary>
        private float farthestDistance = 100000;
        /// <summary>
        /// Seconds until the next farthestDistance refresh; setting it to 0 forces one on the next
        /// Update.
        /// </summary>
        private float farthestDistanceUpdate;
        /// <summary>
        /// Preview ghosts for the connecting nodes the chosen structure needs; each is drawn at
        /// buildingGhost.position minus its ghostOffset.
        /// </summary>
        public List<ConnectingGhostModel> connectingGhosts = new List<ConnectingGhostModel>();
        /// <summary>
        /// Translucent preview of the structure, drawn at 0.25 alpha; its position is the structure
        /// centre picked by FindGhostPosition.
        /// </summary>
        public ConnectingGhostModel buildingGhost = new ConnectingGhostModel();        
        public List<ConnectingGhostModel> buildingLayout = new List<ConnectingGhostModel>();

        /// <summary>
        /// Scratch reference used while creating the ten portal rings in Initialize.
        /// </summary>
        public Projectile buildingPortal = new Projectile();
        /// <summary>
        /// Ten rings reused for the construction and upgrade effects; ring i is narrowed and
        /// stretched by its index each time it is drawn.
        /// </summary>
        public List<Projectile> buildingPortals = new List<Projectile>();
        /// <summary>
        /// Seconds since the last burst of ring-explosion sprites; a burst fires once it passes
        /// 0.333.
        /// </summary>
        private float portalCCTimer;

        /// <summary>
        /// Sets the base's fixed stats, picks models by the owner's tech level, prepares the
        /// placement ghost, upgrade model, ten portal rings and the base weapon, then calls
        /// base.Initialize. Afterwards it lays out six building nodes on a circle of buildingRadius
        /// and puts a connecting node on each, supported by this base's own id so Update's pruning
        /// keeps them as long as the base exists.
        /// </summary>
        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            isProductionBuilding = true;
            valueCredits = 25000;
            valueMetal = 50000;
            // objectPlayerData is set before the model choice below and is read again by Update to
            // detect tech changes.
            objectPlayerData = game1.level1.getPlayerData(owner);
            needsModuleCheck = 3;
            powerGenerated = 0;
            powerNeeded = 0;
            currentPowerGenerated = 0;
            currentPowerNeeded = 0;

            isBuilding = true; //sets the model to default position during intro animation
            isSelectable = true;
            hasRangeCircle = false;
            canBuild = true;
            // Tech levels 1 to 4 each have their own model and glass model; any other level falls
            // back to the level-1 assets.
            if (objectPlayerData.techLevel == 1)
            {
                objectModel = content.Load<Model>("M\\B\\E\\ECommandCenter");
                glassModel = content.Load<Model>("M\\B\\E\\ECommandCenterGlass");
            }
            else if (objectPlayerData.techLevel == 2)
            {
                objectModel = content.Load<Model>("M\\B\\E\\ECommandCenter2");
                glassModel = content.Load<Model>("M\\B\\E\\ECommandCenter2Glass");
            }
            else if (objectPlayerData.techLevel == 3)
            {
                objectModel = content.Load<Model>("M\\B\\E\\ECommandCenter3");
                glassModel = content.Load<Model>("M\\B\\E\\ECommandCenter3Glass");
            }
            else if (objectPlayerData.techLevel == 4)
            {
                objectModel = content.Load<Model>("M\\B\\E\\ECommandCenter4");
                glassModel = content.Load<Model>("M\\B\\E\\ECommandCenter4Glass");
            }
            else
            {
                objectModel = content.Load<Model>("M\\B\\E\\ECommandCenter");
                glassModel = content.Load<Model>("M\\B\\E\\ECommandCenterGlass");
            }
            directionCircleCC = content.Load<Model>("M\\selectionCircleDirection");

            maxHealth = 150000;
            currentHealth = 150000;
            speed = 12.5f;
            size = 6;
            // size ends at 10; it also sizes the placement ghost and, through 15 * size *
            // selectionSize, the selection ring.
            size = 10;
            modelRadius = 8000;
            selectionSize = .5f;
            healthBarSize = 1.5f;
            // Default rally point is 50000 units along -Z from the spawn position, and destination
            // starts there too.
            rallyPoint = initPosition + new Vector3(0, 0, -50000);
            typeOfObject = "CommandCenter";
            
            upgradeModel.Initialize(game1, content, graphicsDevice, initPosition, initRotation, 0);
            buildingGhost.Initialize(game1, content, graphicsDevice, initPosition, initRotation, 0);
            buildingGhost.drawTransparent = true;
            // The ghost starts with the level-1 base model; ChooseStructureGhost replaces it once
            // a structure is picked.
            Model oModel = content.Load<Model>("M\\B\\E\\ECommandCenter");
            buildingGhost.setObjectModel(oModel);
            buildingGhost.size = size;
            buildingGhost.objectAlpla = .25f;

            for (int i = 0; i < 10; i++)
            {
                buildingPortal = new Projectile();                
                buildingPortal.Initialize(game1, content, graphicsDevice, initPosition, initRotation, 0);                
                oModel = content.Load<Model>("M\\P\\constructionEffect1");
                buildingPortal.setObjectModel(oModel);                
                buildingPortal.displaySize = 12;
                // Rings start invisible and flat (alpha 0, Y shape 0.25); DrawWeapons fades them
                // in and out and resets them to these values when idle.
                buildingPortal.objectAlpla = 0;
                buildingPortal.displayShape.Y = .25f;
                buildingPortal.directionRadians.Y = 0;
                buildingPortals.Add(buildingPortal);
            }

            destination = rallyPoint;

            // Single weapon at the base centre; Update lifts it through relativePosition.Y while
            // the head queue entry builds.
            CommandCenterWeapon wTemp = new CommandCenterWeapon();
            wTemp.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
            wTemp.position = initPosition;
            wTemp.relativePosition = new Vector3(0, 0, 0) * size;
            wTemp.weaponDirection = new Vector3(1, 0, 0);
            wTemp.owner = owner;
            wTemp.ownerObject = this;
            Weapons.Add(wTemp);

            // base.Initialize runs before the node ring is laid out, so the ring uses the position
            // and buildingRadius held after that call.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);                                                   
            canMove = true;
            movable = true;
            // Starting value only; Update replaces it with 20 / farthestDistance on its first
            // frame, since farthestDistanceUpdate starts at 0.
            turningSpeed = 0.001f;
            connectedCC = this;
            float tempLE = 0;
            int sides = 6;
            for (int i = 0; i < sides; i++)
            {
                BuildingNode newNode = new BuildingNode();
                // Node i sits at 60 degrees times i: node 0 at (buildingRadius, 0, 0) from the
                // centre, node 1 at (0.5, 0, 0.866) times buildingRadius, and so on round the
                // hexagon.
                tempLE = (float)((2 * Math.PI / sides) * i);

                Vector3 newPosition = new Vector3(0, 0, 0);
                float currentLength = buildingRadius;

                Random random = new Random(game.RandomSeed());

                newPosition.X = (float)(currentLength * Math.Cos(tempLE));
                newPosition.Y = 0;
                newPosition.Z = (float)(currentLength * Math.Sin(tempLE));
                newPosition += position;
                newNode.Initialize(game, content, graphicsDevice, newPosition, new Vector3(0, tempLE, 0));
                newNode.nodeOwner = this;
                newNode.nodeCommandConnected = this;
                buildingNodes.Add(newNode);
            }
            for (int i = 0; i < buildingNodes.Count; i++)
            {
                ModuleConnectingNode connectingTemp = new ModuleConnectingNode();
                connectingTemp.Initialize(game1, content, graphicsDevice, buildingNodes[i].position, new Vector3(0, 0, 0), game1.FindNextNewIndex());
                connectingTemp.centerNode = buildingNodes[i];
                // supportingModuleID is this base's id, so Update's pruning of links to absent ids
                // keeps these six nodes while the base exists.
                connectingTemp.supportingModuleID = id;
                connectingTemp.connectedCC = this;
                connectingModules.Add(connectingTemp);
            }
        }
        /// <summary>
        /// Per-frame driver: runs the tech-upgrade timer, prunes and rebuilds connecting modules,
        /// recomputes ghost offsets before and after base.Update, re-lays nodes after movement,
        /// handles placement for the selected player or buildAI, positions hosted buildings,
        /// balances power, and while needsModuleCheck is positive rebuilds occupancy and links.
        /// </summary>
        public override void Update(AdjustedGameTime gameTime)
        {
            // The base cannot be moved while it is still under construction.
            if (percentBuilt < 100)
            {
                movable = false;
            }
            else
            {
                movable = true;
            }

            // Fixed radius set every frame, overriding the 8000 from Initialize.
            modelRadius = 48057.36f;

            modelUpToDate = true;
            // A change in the owner's tech level starts a five-second upgrade: the new level's
            // model goes into upgradeModel now and replaces the main model when upgradingCCTimer
            // reaches zero.
            if (objectPlayerData.techLevel != techLevelCC)
            {
                isUpgradingCC = true;
                upgradingCCTimer = 5;
                techLevelCC = objectPlayerData.techLevel;
                if (objectPlayerData.techLevel == 1)
                {
                    upgradeModel.objectModel= game.Content.Load<Model>("M\\B\\E\\ECommandCenter");
                    upgradeModel.glassModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenterGlass");
                }
                else if (objectPlayerData.techLevel == 2)
                {
                    upgradeModel.objectModel= game.Content.Load<Model>("M\\B\\E\\ECommandCenter2");
                    upgradeModel.glassModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenter2Glass");
                }
                else if (objectPlayerData.techLevel == 3)
                {
                    upgradeModel.objectModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenter3");
                    upgradeModel.glassModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenter3Glass");
                }
                else if (objectPlayerData.techLevel == 4)
                {
                    upgradeModel.objectModel= game.Content.Load<Model>("M\\B\\E\\ECommandCenter4");
                    upgradeModel.glassModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenter4Glass");
                }
                else
                {
                    upgradeModel.objectModel= game.Content.Load<Model>("M\\B\\E\\ECommandCenter");
                    upgradeModel.glassModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenterGlass");
                }
            }
            if (isUpgradingCC == true)
            {
                // The timer runs in seconds: a 16 ms frame takes 0.016 off the 5-second start.
                upgradingCCTimer -= (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;
            }
            if (isUpgradingCC == true)
            {
                if (upgradingCCTimer <= 0)
                {
                    if (objectPlayerData.techLevel == 1)
                    {
                        objectModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenter");
                        glassModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenterGlass");
                    }
                    else if (objectPlayerData.techLevel == 2)
                    {
                        objectModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenter2");
                        glassModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenter2Glass");
                    }
                    else if (objectPlayerData.techLevel == 3)
                    {
                        objectModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenter3");
                        glassModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenter3Glass");
                    }
                    else if (objectPlayerData.techLevel == 4)
                    {
                        objectModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenter4");
                        glassModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenter4Glass");
                    }
                    else
                    {
                        objectModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenter");
                        glassModel = game.Content.Load<Model>("M\\B\\E\\ECommandCenterGlass");
                    }
                    isUpgradingCC = false;
                }
            }

            // Iterates backwards so RemoveAt does not skip entries. A link is dropped when no
            // object with its supportingModuleID exists any more, and so is a connecting module
            // itself; each removal asks for three frames of module checks.
            for (int i = connectingModules.Count - 1; i >= 0; i--)
            {
                for (int j = connectingModules[i].connectingModules.Count - 1; j >= 0; j--)
                {
                    if (game.FindObjectWithIndex(connectingModules[i].connectingModules[j].supportingModuleID) == -1)
                    {
                        connectingModules[i].connectingModules.RemoveAt(j);
                        needsModuleCheck = 3;
                    }
                }
                if (game.FindObjectWithIndex(connectingModules[i].supportingModuleID) == -1)
                {
                    connectingModules.RemoveAt(i);
                    needsModuleCheck = 3;
                }
            }
            
            // Ghost yaw follows the base plus the player's extra ghostRotation.
            buildingGhost.directionRadians = directionRadians + new Vector3(0, ghostRotation, 0);
            if ((isSelected == true && owner == "player") || buildAI == true)
            {
                // Turns each ghost's polar layout into an offset in the frame of the base owning
                // the chosen node: offset = gModuleDistance * (cos(angle - yaw), 0, sin(angle -
                // yaw)). Example: distance 1000, angle 0, yaw 0 gives (1000, 0, 0), and the ghost
                // is drawn at buildingGhost.position minus that.
                for (int i = 0; i < connectingGhosts.Count; i++)
                {
                    Vector3 tempOffset = new Vector3(0, 0, 0);
                    if (chosenNodeID == id || chosenNodeID == -1)
                    {
                        tempOffset.X = (float)(connectingGhosts[i].gModuleDistance * Math.Cos(-directionRadians.Y + connectingGhosts[i].gModuleAngle));
                        tempOffset.Y = 0;
                        tempOffset.Z = (float)(connectingGhosts[i].gModuleDistance * Math.Sin(-directionRadians.Y + connectingGhosts[i].gModuleAngle));
                    }
                    else
                    {
                        // For a node on a CommandOutpost the outpost's yaw is used and the main
                        // ghost turns with it; if that id no longer resolves, the offset stays
                        // zero this frame.
                        int chosenNodeI = game.FindObjectWithIndex(chosenNodeID);
                        if (chosenNodeI != -1)
                        {
                            buildingGhost.directionRadians = game.ActiveObjects[chosenNodeI].directionRadians + new Vector3(0, ghostRotation, 0);
                            tempOffset.X = (float)(connectingGhosts[i].gModuleDistance * Math.Cos(-game.ActiveObjects[chosenNodeI].directionRadians.Y + connectingGhosts[i].gModuleAngle));
                            tempOffset.Y = 0;
                            tempOffset.Z = (float)(connectingGhosts[i].gModuleDistance * Math.Sin(-game.ActiveObjects[chosenNodeI].directionRadians.Y + connectingGhosts[i].gModuleAngle));
                        }
                    }
                    connectingGhosts[i].ghostOffset = tempOffset;
                }
            }
            // Raises the base weapon while the head queue entry builds. With buildTime 10 it
            // climbs to 10000 over the first second (5000 at 0.5), holds from 1 to 9, and drops
            // back to 0 over the last second (5000 at 9.5).
            for (int i = 0; i < Weapons.Count; i++)
            {
                if (Weapons[i].typeOfObject == "commandCenterWeapon")
                {
                    Weapons[i].directionRadians = directionRadians;
                    // Entries with buildTime 0, as queued during instant building, are skipped,
                    // which also keeps the ratio below from dividing by zero.
                    if (buildingQueue.Count > 0 && buildingQueue[0].buildTime != 0)
                    {
                        if (buildingQueue[0].currentBuildTime/buildingQueue[0].buildTime < .1)
                        {
                            Weapons[i].relativePosition.Y = (buildingQueue[0].currentBuildTime / (buildingQueue[0].buildTime * 0.1f)) * 10000;
                        }
                        else if (buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime < .9)
                        {
                            Weapons[i].relativePosition.Y = 10000;
                        }
                        else
                        {
                            Weapons[i].relativePosition.Y = (1 - (buildingQueue[0].currentBuildTime - (buildingQueue[0].buildTime * .9f))/(buildingQueue[0].buildTime * .1f))*10000;
                        }
                    }
                }
            }
            //disconnecting CC check
            int deadModule = -1;
            // One dead module is handled per frame: if several have health at or below 0, the last
            // one found is processed now and the others on later frames while they are still
            // listed.
            for (int i = 0; i < connectingModules.Count; i++)
            {
                if (connectingModules[i].currentHealth <= 0)
                {
                    deadModule = connectingModules[i].id;
                }
            }
            for (int i = 0; i < buildingModules.Count; i++)
            {
                if (buildingModules[i].currentHealth <= 0)
                {
                    deadModule = buildingModules[i].id;
                }
            }

            // Removing a module invalidates occupancy, so all of it is rebuilt: links and the list
            // entry go, every node is freed and refreshed, centre nodes are cleared and reassigned
            // through ReAssignCenterNodes, the dead building leaves after updating its tubes, and
            // any connecting module left without a centre node is dropped with the buildings it
            // supported.
            if (deadModule != -1)
            {
                needsModuleCheck = 3;
                for (int i = connectingModules.Count - 1; i >= 0; i--)
                {
                    for (int j = connectingModules[i].connectingModules.Count - 1; j >= 0; j--)
                    {
                        if (connectingModules[i].connectingModules[j].id == deadModule)
                        {
                            connectingModules[i].connectingModules.RemoveAt(j);
                        }
                    }
                }
                for (int i = connectingModules.Count - 1; i >= 0; i--)
                {
                    if (connectingModules[i].id == deadModule)
                    {
                        connectingModules.RemoveAt(i);
                    }
                }
                for (int i = connectingModules.Count - 1; i >= 0; i--)
                {                    
                    for (int j = 0; j < connectingModules[i].buildingNodes.Count; j++)
                    {
                        connectingModules[i].buildingNodes[j].occupied = false;
                    }
                }
                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    buildingNodes[i].occupied = false;
                }
                UpdateNodes();               
                for (int i = connectingModules.Count - 1; i >= 0; i--)
                {
                    connectingModules[i].UpdateNodes();
                }
                //disconnecting nodes that are not connecting anymore
                for (int i = connectingModules.Count - 1; i >= 0; i--)
                {
                    connectingModules[i].centerNode = null;
                }
                ReAssignCenterNodes(connectingModules);
                for (int i = buildingModules.Count - 1; i >= 0; i--)
                {
                    if (buildingModules[i].id == deadModule)
                    {
                        // UpdateTubes is called while the building is still in buildingModules,
                        // then it is removed.
                        buildingModules[i].UpdateTubes();
                        buildingModules.RemoveAt(i);
                    }
                }
                
                // A module with no centre node is removed together with each building whose id
                // matches its supportingModuleID; the node re-layout below reads centerNode for
                // every module still listed.
                for (int i = connectingModules.Count - 1; i >= 0; i--)
                {
                    if (connectingModules[i].centerNode == null)
                    {
                        for (int j = buildingModules.Count - 1; j >= 0; j--)
                        {
                            if (connectingModules[i].supportingModuleID == buildingModules[j].id)
                            {
                                buildingModules[j].UpdateTubes();
                                buildingModules.RemoveAt(j);
                            }
                        }
                        connectingModules.RemoveAt(i);
                    }
                }
                // Forces a farthestDistance refresh on the next check, since the network just
                // shrank.
                farthestDistanceUpdate = 0;
            }

            // Once a second the farthest connecting module sets the turning speed, with 100000 as
            // the smallest distance used: a compact base turns at 20 / 100000 = 0.0002, one whose
            // farthest module is 200000 away at 0.0001.
            farthestDistanceUpdate -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
            if (farthestDistanceUpdate <= 0)
            {
                farthestDistance = 100000;
                for (int i =0;i<connectingModules.Count;i++)
                {
                    if (Vector3.Distance(connectingModules[i].position,position)>farthestDistance)
                    {
                        farthestDistance = Vector3.Distance(connectingModules[i].position, position);
                    }
                }
                farthestDistanceUpdate = 1f;
            }
            if (farthestDistance!= 0)
            {
                turningSpeed = 20/farthestDistance;
            }
            // placingBuilding mirrors whether a structure is chosen; "null" is the string that
            // means none.
            if (objectToBuild == "null")
            {
                placingBuilding = false;
            }
            else
            {
                placingBuilding = true;
            }
            // Deselecting the base cancels the choice, unless the AI is building through buildAI.
            if (isSelected == false && buildAI == false)
            {
                objectToBuild = "null";
            }
            // Ghosts are rebuilt only when the choice changes (or, further down, when
            // ghostRotation changes), not every frame.
            if (objectToBuildChanged == true)
            {
                ChooseStructureGhost();
                objectToBuildChanged = false;
            }
            // Power counts the base plus only fully built modules. Example: the base generates 100
            // and needs 0, a finished module needs 150; 100 < 150 sets lowPower, which halves the
            // build rate in BuildMainModule and tints the ambient colour red.
            totalPowerGenerated = currentPowerGenerated;
            totalPowerNeeded = currentPowerNeeded;
            for (int i = 0; i < buildingModules.Count; i++)
            {
                if (buildingModules[i].percentBuilt >= 100)
                {
                    totalPowerGenerated += buildingModules[i].currentPowerGenerated;
                    totalPowerNeeded += buildingModules[i].currentPowerNeeded;
                }
            }
            if (totalPowerGenerated >= totalPowerNeeded)
            {
                lowPower = false;
                ambientColor = new Vector3(0.1f, 0.1f, 0.1f);
                for (int i = 0; i < buildingModules.Count; i++)
                {
                    for (int j = 0; j < buildingModules[i].Weapons.Count; j++)
                    {
                        buildingModules[i].Weapons[j].lowPower = false;
                    }
                    buildingModules[i].lowPower = false;
                    ambientColor = new Vector3(0.1f, 0.1f, 0.1f);
                }
            }
            else
            {
                // Under low power only modules that consume power, and their weapons, are flagged;
                // modules with zero need keep whatever flag they had.
                lowPower = true;
                ambientColor = new Vector3(0.1f, 0, 0);
                for (int i = 0; i < buildingModules.Count; i++)
                {
                    if (buildingModules[i].currentPowerNeeded != 0)
                    {
                        for (int j = 0; j < buildingModules[i].Weapons.Count; j++)
                        {
                            buildingModules[i].Weapons[j].lowPower = true;
                        }
                        buildingModules[i].lowPower = true;
                        ambientColor = new Vector3(0.1f, 0, 0);
                    }
                }
            }
            // offsetPosition is the vector from a node back to the base centre;
            // ChooseStructureGhost copies these into ghostOffset for ring-based layouts.
            for (int i=0;i<buildingNodes.Count;i++)
            {
                buildingNodes[i].offsetPosition = position-buildingNodes[i].position;
            }
            for (int i = 0; i < connectingModules.Count; i++)
            {
                connectingModules[i].offsetPosition = position - connectingModules[i].position;
                for (int j = 0; j < connectingModules[i].buildingNodes.Count; j++)
                {
                    connectingModules[i].buildingNodes[j].offsetPosition = position - connectingModules[i].buildingNodes[j].position;
                }
            }
            // base.Update may change the whole rotation; only its yaw change is kept, X and Z are
            // restored, and yChange records the yaw turn for the node re-layout below.
            Vector3 yTempUpdate = directionRadians;
            base.Update(gameTime);
            directionRadians.X = yTempUpdate.X;
            directionRadians.Z = yTempUpdate.Z;
            float yChange = directionRadians.Y - yTempUpdate.Y;
            buildingGhost.directionRadians = directionRadians + new Vector3(0, ghostRotation, 0);
            // Ghost offsets are recomputed with the post-update yaw so the preview matches the
            // base after it turned this frame.
            if ((isSelected == true && owner == "player") || buildAI == true)
            {
                for (int i = 0; i < connectingGhosts.Count; i++)
                {
                    Vector3 tempOffset = new Vector3(0, 0, 0);
                    if (chosenNodeID == id || chosenNodeID == -1)
                    {
                        tempOffset.X = (float)(connectingGhosts[i].gModuleDistance * Math.Cos(-directionRadians.Y + connectingGhosts[i].gModuleAngle));
                        tempOffset.Y = 0;
                        tempOffset.Z = (float)(connectingGhosts[i].gModuleDistance * Math.Sin(-directionRadians.Y + connectingGhosts[i].gModuleAngle));
                    }
                    else
                    {
                        int chosenNodeI = game.FindObjectWithIndex(chosenNodeID);
                        if (chosenNodeI != -1)
                        {
                            buildingGhost.directionRadians = game.ActiveObjects[chosenNodeI].directionRadians + new Vector3(0, ghostRotation, 0);
                            tempOffset.X = (float)(connectingGhosts[i].gModuleDistance * Math.Cos(-game.ActiveObjects[chosenNodeI].directionRadians.Y + connectingGhosts[i].gModuleAngle));
                            tempOffset.Y = 0;
                            tempOffset.Z = (float)(connectingGhosts[i].gModuleDistance * Math.Sin(-game.ActiveObjects[chosenNodeI].directionRadians.Y + connectingGhosts[i].gModuleAngle));
                        }
                    }
                    connectingGhosts[i].ghostOffset = tempOffset;
                }
            }
            // Node positions are re-laid only when the base turned, moved, or a module check is
            // pending; otherwise they keep last frame's values.
            if (yChange != 0 || position != lastPosition || needsModuleCheck>=1)
            {
                for (int i = 0; i < buildingNodes.Count; i++)
                {
                    // Same hexagon as Initialize but turned by -yaw: with yaw 0 node 1 sits at
                    // 1.047 rad, with yaw 0.1 it moves to 0.947 rad.
                    float returnedAngle = (float)((2 * Math.PI / buildingNodes.Count) * i) - directionRadians.Y;
                    float currentLength = buildingRadius;
                    buildingNodes[i].position.X = (float)(currentLength * Math.Cos(returnedAngle));
                    buildingNodes[i].position.Y = 0;
                    buildingNodes[i].position.Z = (float)(currentLength * Math.Sin(returnedAngle));
                    buildingNodes[i].position += position;
                }
                // The whole pass repeats once per connecting module, so a module whose centerNode
                // belongs to a module later in the list picks up that module's new node positions
                // on a later repeat. Every listed module needs a centerNode here; the dead-module
                // cleanup above removes those left without one.
                for (int j = 0; j < connectingModules.Count; j++)
                {
                    for (int i = 0; i < connectingModules.Count; i++)
                    {
                        connectingModules[i].position = connectingModules[i].centerNode.position;
                        connectingModules[i].directionRadians = directionRadians;
                        for (int k = 0; k < connectingModules[i].buildingNodes.Count; k++)
                        {
                            float returnedAngle = (float)((2 * Math.PI / connectingModules[i].buildingNodes.Count) * k) - directionRadians.Y;
                            float currentLength = buildingRadius;
                            connectingModules[i].buildingNodes[k].position.X = (float)(currentLength * Math.Cos(returnedAngle));
                            connectingModules[i].buildingNodes[k].position.Y = 0;
                            connectingModules[i].buildingNodes[k].position.Z = (float)(currentLength * Math.Sin(returnedAngle));
                            connectingModules[i].buildingNodes[k].position += connectingModules[i].position;
                        }
                    }
                }
            }
            if (buildingCooldown == 0)
            {
                buildingMaxCooldown = 0;
            }
            if ((isSelected == true && owner == "player") || buildAI == true)
            {
                
                if (objectToBuild != "null")
                {
                    if (buildAI == false)
                    {
                        // Players aim with the 3D cursor; under buildAI the preset cursorPos is
                        // left untouched.
                        cursorPos = game.cursor3D.position;
                    }

                    FindGhostPosition(cursorPos);
                    
                    // A rotated ghost changes every gModuleAngle, so the ghost set is rebuilt.
                    if (ghostRotation != lastGhostRotation)
                    {
                        ChooseStructureGhost();
                        lastGhostRotation = ghostRotation;
                    }

                    // The mouse must be strictly inside the back buffer and not over the
                    // interface; otherwise presses and releases place nothing.
                    bool isInGameWindow = false;
                    if (Mouse.GetState().X > 0)
                    {
                        if (Mouse.GetState().X < game.graphics.PreferredBackBufferWidth)
                        {
                            if (Mouse.GetState().Y > 0)
                            {
                                if (Mouse.GetState().Y < game.graphics.PreferredBackBufferHeight)
                                {
                                    isInGameWindow = true;
                                }
                            }
                        }
                    }
                    if (game.mouseOverInterface)
                    {
                        isInGameWindow = false;
                    }

                    bool leftHasBeenPressed = false;
                    // The placeModules setting picks which mouse button places; the other button
                    // is ignored here.
                    if (game.gameSettings.placeModules == "Right Click")
                    {
                        if (Mouse.GetState().RightButton == ButtonState.Pressed)
                        {
                            leftHasBeenPressed = true;
                        }
                    }
                    else
                    {
                        if (Mouse.GetState().LeftButton == ButtonState.Pressed)
                        {
                            leftHasBeenPressed = true;
                        }
                    }
                    // A press inside the window only arms mousePressed; placement happens on a
                    // frame where the button reads released, so one click places once.
                    if (leftHasBeenPressed == true)
                    {
                        if (isInGameWindow == true)
                        {
                            mousePressed = true;
                        }
                    }
                    bool leftHasBeenReleased = false;
                    if (game.gameSettings.placeModules == "Right Click")
                    {
                        if (Mouse.GetState().RightButton == ButtonState.Released)
                        {
                            leftHasBeenReleased = true;
                        }
                    }
                    else
                    {
                        if (Mouse.GetState().LeftButton == ButtonState.Released)
                        {
                            leftHasBeenReleased = true;
                        }
                    }
                    // Placement fires on a completed click inside the window, or on the third
                    // frame of the buildAI handshake; all flags are cleared first so it fires only
                    // once.
                    if ((mousePressed == true && leftHasBeenReleased != false && isInGameWindow != false) || (buildAI == true && buildAI3 == true))
                    {
                        mousePressed = false;
                        buildAI = false;
                        buildAI2 = false;
                        buildAI3 = false;
                        CheckBuildingRequirements();
                        // Requires a chosen structure, no cooldown, the tech requirement met, and
                        // this base itself fully built.
                        if (objectToBuild != "null" && buildingCooldown == 0 && hasMoney == true && objectPlayerData.techLevel >= requiredTechLevel && percentBuilt >= 100)
                        {
                            isBuildingOnOutpost = false;
                            // Node on this base: build here. Holding the QueueMove key keeps
                            // objectToBuild selected for another placement.
                            if (chosenNodeID == id)
                            {
                                int toBuildID = BuildMainModule(idToBuild); //at this time, the random default ID will be converted to a real ID
                                BuildModules(toBuildID);
                                SetBuildingCooldown();
                                if (game.keyBindings.GetKeyState("QueueMove", "IsKeyDown") == false)
                                {
                                    objectToBuild = "null";
                                }
                            }
                            else
                            {
                                // Node on an outpost: the build is handed over, but only once the
                                // outpost has no pending module check, so its node state is
                                // settled.
                                int tempObjID = game.FindObjectWithIndex(chosenNodeID);
                                if (tempObjID != -1)
                                {
                                    CommandOutpost chosenCO = (CommandOutpost)game.ActiveObjects[tempObjID];
                                    if (chosenCO.needsModuleCheck == 0)
                                    {
                                        UpdateNodes();
                                        chosenCO.UpdateNodes();
                                        FindGhostPosition(cursorPos);

                                        // The outpost receives this base's choice, cursor, ghost
                                        // position and rotation, rebuilds its own ghosts, and has
                                        // each ghost's offset, position and yaw overwritten with
                                        // this base's, read at the same index i, so both ghost
                                        // lists are expected to line up.
                                        chosenCO.objectToBuild = objectToBuild;
                                        chosenCO.builtByCC = this;
                                        chosenCO.cursorPos = cursorPos;
                                        chosenCO.buildingGhost.position = buildingGhost.position;
                                        chosenCO.buildingGhost.ghostOffset = buildingGhost.ghostOffset;
                                        chosenCO.buildingGhost.gModuleAngle = buildingGhost.gModuleAngle;
                                        chosenCO.ghostRotation = this.ghostRotation;
                                        chosenCO.ChooseStructureGhost();
                                        chosenCO.lastGhostRotation = ghostRotation;
                                        if (chosenCO.objectToBuild != "null")
                                        {
                                            for (int i = 0; i < chosenCO.connectingGhosts.Count; i++)
                                            {
                                                chosenCO.connectingGhosts[i].ghostOffset = connectingGhosts[i].ghostOffset;
                                                chosenCO.connectingGhosts[i].position = connectingGhosts[i].position;
                                                chosenCO.connectingGhosts[i].directionRadians = connectingGhosts[i].directionRadians;
                                                chosenCO.connectingGhosts[i].percentBuilt = 100;
                                            }
                                        }

                                        // Same order as on this base: requirements,
                                        // BuildMainModule, BuildModules with the returned id, then
                                        // SetBuildingCooldown, with node refreshes before and
                                        // after.
                                        chosenCO.UpdateNodes();
                                        chosenCO.CheckBuildingRequirements();
                                        int toBuildID = chosenCO.BuildMainModule(idToBuild); //at this time, the random default ID will be converted to a real ID
                                        chosenCO.BuildModules(toBuildID);
                                        chosenCO.SetBuildingCooldown();
                                        chosenCO.UpdateNodes();
                                        if (game.keyBindings.GetKeyState("QueueMove", "IsKeyDown") == false)
                                        {
                                            objectToBuild = "null";
                                        }
                                        chosenCO.objectToBuild = "null";
                                        chosenCO.needsModuleCheck = 3;
                                        // This base mirrors the outpost's building and cooldown so
                                        // its own effects track the handed-over build, and adds a
                                        // copy of the outpost's newest queue entry whose buildTime
                                        // is that cooldown.
                                        buildingBeingBuilt = chosenCO.buildingBeingBuilt;
                                        buildingInProgress = chosenCO.buildingInProgress;
                                        buildingCooldown = chosenCO.buildingCooldown;
                                        isBuildingOnOutpost = true;
                                        UnitQueueObject tempQueueObject = new UnitQueueObject();
                                        tempQueueObject.gameObject = chosenCO.buildingQueue.Last().gameObject;
                                        tempQueueObject.objectType = chosenCO.buildingQueue.Last().objectType;
                                        tempQueueObject.buildTime = buildingCooldown;
                                        tempQueueObject.initialCostCredits = chosenCO.buildingQueue.Last().initialCostCredits;
                                        tempQueueObject.remainingCostCredits = chosenCO.buildingQueue.Last().remainingCostCredits;
                                        tempQueueObject.remainingCostCreditsInt = chosenCO.buildingQueue.Last().remainingCostCreditsInt;
                                        tempQueueObject.initialCostOre = chosenCO.buildingQueue.Last().initialCostOre;
                                        tempQueueObject.remainingCostOre = chosenCO.buildingQueue.Last().remainingCostOre;
                                        tempQueueObject.remainingCostOreInt = chosenCO.buildingQueue.Last().remainingCostOreInt;
                                        buildingQueue.Add(tempQueueObject);
                                    }
                                }
                            }                            
                        }
                    }
                    // Handshake steps, ordered so each flag rises one frame after the previous: a
                    // raised buildAI2 raises buildAI3, and buildAI raises buildAI2.
                    if (buildAI2 == true)
                    {
                        buildAI3 = true;
                    }
                    if (buildAI == true)
                    {
                        buildAI2 = true;
                    }
                }
            }
            if ((isSelected == true && owner == "player") || buildAI == true)
            {
                if (objectToBuild != "null")
                {
                    // Ghost world positions are refreshed here so CheckGhostLayout's distance sort
                    // on the next FindGhostPosition call works from this frame's layout.
                    for (int i = 0; i < connectingGhosts.Count; i++)
                    {
                        connectingGhosts[i].position = buildingGhost.position - connectingGhosts[i].ghostOffset;
                        connectingGhosts[i].percentBuilt = 100;
                    }
                }
            }
            // Hosted buildings take the base yaw plus their placement rotation and sit at the mean
            // of their supporting connecting nodes: nodes at (0,0,0) and (1000,0,0) put the
            // building at (500,0,0). Each building relies on having at least one supporting module
            // for this average.
            for (int i = 0; i < buildingModules.Count; i++)
            {
                buildingModules[i].directionRadians = directionRadians + new Vector3(0, buildingModules[i].initialRotation, 0);
                buildingModules[i].position = new Vector3(0,0,0);
                for (int j = 0; j < buildingModules[i].supportingModules.Count; j++)
                {
                    buildingModules[i].position += buildingModules[i].supportingModules[j].position;
                }
                buildingModules[i].position /= buildingModules[i].supportingModules.Count;
            }
            // Module check: refresh nodes and tubes, rebuild activeNodes, free every node, then
            // mark as occupied each node within 1000 units of a connecting module or of the base
            // centre. The base-centre test sits inside the loop over connecting modules, so it
            // runs only when at least one exists.
            if (needsModuleCheck >= 1)
            {
                
                UpdateNodes();
                for (int i = 0; i < buildingModules.Count; i++)
                {                    
                    buildingModules[i].UpdateTubes();
                }
                List<int> nodeStartIDs = new List<int>();
                activeNodes = GetNodes(nodeStartIDs);
                List<BuildingNode> tempNodesD = new List<BuildingNode>();
                List<int> allstartID = new List<int>();
                tempNodesD = GetAllNodes(allstartID);
                for (int i = 0; i < tempNodesD.Count; i++)
                {
                    tempNodesD[i].occupied = false;
                }
                tempNodesD = new List<BuildingNode>();
                allstartID = new List<int>();
                tempNodesD = GetAllNodes(allstartID);
                for (int i = 0; i < tempNodesD.Count; i++)
                {
                    for (int j = 0; j < connectingModules.Count; j++)
                    {
                        if (Vector3.Distance(tempNodesD[i].position, connectingModules[j].position) < 1000)
                        {
                            tempNodesD[i].occupied = true;
                        }
                        if (Vector3.Distance(tempNodesD[i].position, this.position) < 1000)
                        {
                            tempNodesD[i].occupied = true;
                        }
                    }                    
                }

                // Every connecting module is linked to every other one, itself included; the lists
                // are rebuilt from scratch so removed modules drop out.
                for (int i = 0; i < connectingModules.Count; i++)
                {
                    connectingModules[i].connectingModules.Clear();
                    for (int j = 0; j < connectingModules.Count; j++)
                    {
                        connectingModules[i].connectingModules.Add(connectingModules[j]);
                    }
                }
            }
            // Counts down by one per frame, so a value of 3 keeps the checks above running for
            // three frames.
            if (needsModuleCheck > 0)
            {
                needsModuleCheck -= 1;
            }
        }

        /// <summary>
        /// Draws the portal-ring and ring-explosion effects for one of three states, in priority
        /// order: a structure being built, a tech upgrade, or the base itself under construction;
        /// with none of these the rings are reset to idle values. Ring shapes are scaled for each
        /// draw and restored right after, so only the fade steps carry displayShape.Y and
        /// objectAlpla across frames.
        /// </summary>
        public override void DrawWeapons(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (buildingInProgress != null && buildingBeingBuilt != null)
            {
                for (int i = 0; i < buildingPortals.Count; i++)
                {
                    buildingPortals[i].directionRadians = directionRadians;
                    buildingPortals[i].position = position;
                    Vector3 origDS = buildingPortals[i].displayShape;
                    // Ring i narrows by i/20 and stretches vertically by (i-10)^2/75: ring 0 is
                    // drawn at X,Z x1 and Y x2.33, ring 9 at X,Z x0.55 and Y x1.013, before the
                    // overall 1.25 scale.
                    buildingPortals[i].displayShape.X *= (float)(1 - (((float)i) / 20));
                    buildingPortals[i].displayShape.Z *= (float)(1 - (((float)i) / 20));
                    buildingPortals[i].displayShape.Y *= (float)(1 + ((i - 10) * (i - 10) / 75f));
                    buildingPortals[i].displayShape *= 1.25f;
                    buildingPortals[i].Draw(gameTime, graphicsDevice, View, Projection);
                    buildingPortals[i].displayShape = origDS;

                    // A smaller copy 11000 units above the base, drawn three times over.
                    buildingPortals[i].position = position + new Vector3(0, 11000, 0);
                    origDS = buildingPortals[i].displayShape;
                    buildingPortals[i].displayShape.X *= (float)(1 - (((float)i) / 20));
                    buildingPortals[i].displayShape.Z *= (float)(1 - (((float)i) / 20));
                    buildingPortals[i].displayShape.Y *= (float)((2 + ((i - 10) * (i - 10) / 75f))/2);
                    buildingPortals[i].displayShape *= 0.25f;
                    buildingPortals[i].Draw(gameTime, graphicsDevice, View, Projection);
                    buildingPortals[i].Draw(gameTime, graphicsDevice, View, Projection);
                    buildingPortals[i].Draw(gameTime, graphicsDevice, View, Projection);
                    buildingPortals[i].displayShape = origDS;

                    // While the base itself is still under construction, rings also rise from each
                    // connecting module.
                    if (percentBuilt < 100)
                    {
                        for (int j = 0; j < connectingModules.Count; j++)
                        {
                            buildingPortals[i].position = connectingModules[j].position;
                            origDS = buildingPortals[i].displayShape;
                            buildingPortals[i].displayShape.X *= (float)(1 - (((float)i) / 20));
                            buildingPortals[i].displayShape.Z *= (float)(1 - (((float)i) / 20));
                            buildingPortals[i].displayShape.Y *= (float)(1 + ((i - 10) * (i - 10) / 75f));
                            buildingPortals[i].Draw(gameTime, graphicsDevice, View, Projection);
                            buildingPortals[i].displayShape = origDS;
                        }
                    }
                    for (int j = 0; j < buildingBeingBuilt.supportingModules.Count; j++)
                    {
                        buildingPortals[i].position = buildingBeingBuilt.supportingModules[j].position;
                        origDS = buildingPortals[i].displayShape;
                        buildingPortals[i].displayShape.X *= (float)(1 - (((float)i) / 20));
                        buildingPortals[i].displayShape.Z *= (float)(1 - (((float)i) / 20));
                        buildingPortals[i].displayShape.Y *= (float)(1 + ((i - 10) * (i - 10) / 75f));
                        buildingPortals[i].Draw(gameTime, graphicsDevice, View, Projection);
                        buildingPortals[i].displayShape = origDS;
                    }
                    // Rings fade in while the cooldown is at least two thirds of
                    // buildingMaxCooldown and fade out once it is at most one sixth. At 0.15 alpha
                    // per second the 0.33 cap is reached after 2.2 seconds; the fade-in step runs
                    // twice per frame while the base is unfinished.
                    if (buildingCooldown >= buildingMaxCooldown * 2 / 3)
                    {
                        if (percentBuilt < 100)
                        {
                            buildingPortals[i].objectAlpla += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * .15f;
                            buildingPortals[i].displayShape.Y += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 1.05f;
                        }
                        buildingPortals[i].objectAlpla += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * .15f;
                        buildingPortals[i].displayShape.Y += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 1.05f;
                    }
                    if (buildingPortals[i].objectAlpla > .33f)
                    {
                        buildingPortals[i].objectAlpla = .33f;
                    }
                    if (buildingPortals[i].displayShape.Y > 2f)
                    {
                        buildingPortals[i].displayShape.Y = 2f;
                    }
                    if (buildingCooldown <= buildingMaxCooldown * 1 / 6)
                    {
                        buildingPortals[i].objectAlpla -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * .15f;
                        buildingPortals[i].displayShape.Y -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 1.05f;
                    }
                    // Once the head queue entry has started, its progress overrides the fades with
                    // a triangle peaking at mid-build: progress 0.05 gives alpha 0.15 and Y 0.5,
                    // progress 0.5 gives 1.5 and 5, clamped to 0.33 and 2.
                    if (buildingQueue.Count > 0 && buildingQueue[0].currentBuildTime > 0)
                    {
                        float timeRatio = buildingQueue[0].currentBuildTime / buildingQueue[0].buildTime;
                        if (timeRatio < .5)
                        {
                            buildingPortals[i].objectAlpla = timeRatio;
                            buildingPortals[i].displayShape.Y = timeRatio;
                        }
                        else
                        {
                            buildingPortals[i].objectAlpla = 1 - timeRatio;
                            buildingPortals[i].displayShape.Y = 1-timeRatio;
                        }
                        buildingPortals[i].objectAlpla *= 3;
                        buildingPortals[i].displayShape.Y *= 10;
                        if (buildingPortals[i].objectAlpla > .33f)
                        {
                            buildingPortals[i].objectAlpla = .33f;
                        }
                        if (buildingPortals[i].displayShape.Y > 2f)
                        {
                            buildingPortals[i].displayShape.Y = 2f;
                        }
                    }
                }
                // When the cooldown has run out, buildingInProgress clears and the next frame no
                // longer enters this branch.
                if (buildingCooldown <= 0)
                {
                    buildingInProgress = null;
                }
                
                // Sprite bursts are added only when the player can see the base and the camera is
                // within effectsViewSlider.
                if (visibleToPlayer == true)
                {
                    float distance = Vector3.Distance(position, game.cameraPosition);
                    if (distance < game.gameSettings.effectsViewSlider)
                    {
                        Random random = new Random(game.RandomSeed());
                        Vector3 newPosition = new Vector3(0, 0, 0);                        
                        Vector3 positionOff = new Vector3(0, 0, 0);
                        portalCCTimer += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
                        // Every 0.333 seconds, six slow ring explosions at heights 6000 to 8500
                        // above the base, from (i - 3) * 500 + 7500.
                        if (portalCCTimer > 0.333f)
                        {
                            for (int i = 0; i < 6; i++)
                            {
                                positionOff.Y = (i - 3) * 500 + 7500;
                                SpriteEffectRingExplosion1 nextSprite = new SpriteEffectRingExplosion1();
                                game.ActiveSpriteEffects.Add(nextSprite);
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, graphicsDevice, position + positionOff, newPosition, 0);
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 6;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.05f;
                            }
                            portalCCTimer = 0;
                        }
                        // Until the head entry starts building, six ring explosions per supporting
                        // node are added every frame, at heights -1500 to 1000 around each node.
                        if (buildingQueue.Count > 0 && buildingInProgress != null && buildingQueue[0].currentBuildTime == 0)
                        {
                            for (int j = 0; j < buildingBeingBuilt.supportingModules.Count; j++)
                            {
                                for (int i = 0; i < 6; i++)
                                {
                                    positionOff.Y = (i - 3) * 500;
                                    SpriteEffectRingExplosion1 nextSprite = new SpriteEffectRingExplosion1();
                                    game.ActiveSpriteEffects.Add(nextSprite);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, graphicsDevice, buildingBeingBuilt.supportingModules[j].position + positionOff, newPosition, 0);
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 3;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                                    game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.1f;
                                }
                            }
                        }
                    }
                }
            }
            else if (isUpgradingCC == true)
            {
                // Upgrade effect: rings at each ring node; they fade in at 0.3 alpha per second
                // during the first two of the five seconds (timer at 3 or more), capped at 0.33
                // alpha and Y stretch 2.
                for (int i = 0; i < buildingPortals.Count; i++)
                {
                    Vector3 origDS = buildingPortals[i].displayShape;
                    for (int j = 0; j < buildingNodes.Count; j++)
                    {
                        buildingPortals[i].position = buildingNodes[j].position;
                        origDS = buildingPortals[i].displayShape;
                        buildingPortals[i].displayShape.X *= (float)(1 - (((float)i) / 20));
                        buildingPortals[i].displayShape.Z *= (float)(1 - (((float)i) / 20));
                        buildingPortals[i].displayShape.Y *= (float)(1 + ((i - 10) * (i - 10) / 75f));
                        buildingPortals[i].Draw(gameTime, graphicsDevice, View, Projection);
                        buildingPortals[i].displayShape = origDS;
                    }
                    if (upgradingCCTimer >= (float)3)
                    {
                        if (percentBuilt < 100)
                        {
                            buildingPortals[i].objectAlpla += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * .3f;
                            buildingPortals[i].displayShape.Y += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 1.05f;
                        }
                        buildingPortals[i].objectAlpla += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * .3f;
                        buildingPortals[i].displayShape.Y += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 1.05f;
                    }
                    if (buildingPortals[i].objectAlpla > .33f)
                    {
                        buildingPortals[i].objectAlpla = .33f;
                    }
                    if (buildingPortals[i].displayShape.Y > 2f)
                    {
                        buildingPortals[i].displayShape.Y = 2f;
                    }
                    if (upgradingCCTimer <= 0)
                    {
                        buildingPortals[i].objectAlpla -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * .3f;
                        buildingPortals[i].displayShape.Y -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 1.05f;
                    }

                }
            }
            else if (percentBuilt < 100)
            {
                // Base under construction: rings at the centre, at the raised copy and at each
                // ring node; they fade in below 40% built and fade out at triple rate, 0.9 alpha
                // per second, from 85%.
                for (int i = 0; i < buildingPortals.Count; i++)
                {
                    buildingPortals[i].directionRadians = directionRadians;
                    buildingPortals[i].position = position;
                    Vector3 origDS = buildingPortals[i].displayShape;
                    buildingPortals[i].displayShape.X *= (float)(1-(((float)i)/20));
                    buildingPortals[i].displayShape.Z *= (float)(1 - (((float)i) / 20));
                    buildingPortals[i].displayShape.Y *= (float)(1 + ((i - 10) * (i - 10) / 75f));
                    buildingPortals[i].displayShape *= 1.25f;
                    buildingPortals[i].Draw(gameTime, graphicsDevice, View, Projection);
                    buildingPortals[i].displayShape = origDS;

                    buildingPortals[i].position = position + new Vector3(0, 11000, 0);
                    origDS = buildingPortals[i].displayShape;
                    buildingPortals[i].displayShape.X *= (float)(1 - (((float)i) / 20));
                    buildingPortals[i].displayShape.Z *= (float)(1 - (((float)i) / 20));
                    buildingPortals[i].displayShape.Y *= (float)((2 + ((i - 10) * (i - 10) / 75f))/2);
                    buildingPortals[i].displayShape *= 0.25f;
                    buildingPortals[i].Draw(gameTime, graphicsDevice, View, Projection);
                    buildingPortals[i].Draw(gameTime, graphicsDevice, View, Projection);
                    buildingPortals[i].Draw(gameTime, graphicsDevice, View, Projection);
                    buildingPortals[i].displayShape = origDS;

                    for (int j = 0; j < buildingNodes.Count; j++)
                    {
                        buildingPortals[i].position = buildingNodes[j].position;
                        origDS = buildingPortals[i].displayShape;
                        buildingPortals[i].displayShape.X *= (float)(1 - (((float)i) / 20));
                        buildingPortals[i].displayShape.Z *= (float)(1 - (((float)i) / 20));
                        buildingPortals[i].displayShape.Y *= (float)(1 + ((i - 10) * (i - 10) / 75f));
                        buildingPortals[i].Draw(gameTime, graphicsDevice, View, Projection);
                        buildingPortals[i].displayShape = origDS;
                    }
                    if (percentBuilt < 40)
                    {
                        buildingPortals[i].objectAlpla += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * .3f;
                        buildingPortals[i].displayShape.Y += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 1.05f;
                    }
                    if (buildingPortals[i].objectAlpla > .33f)
                    {
                        buildingPortals[i].objectAlpla = .33f;
                    }
                    if (buildingPortals[i].displayShape.Y > 2f)
                    {
                        buildingPortals[i].displayShape.Y = 2f;
                    }
                    if (percentBuilt >= 85)
                    {
                        buildingPortals[i].objectAlpla -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * .3f*3;
                        buildingPortals[i].displayShape.Y -= (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000) * 1.05f*3;
                    }
                }

                if (visibleToPlayer == true)
                {
                    float distance = Vector3.Distance(position, game.cameraPosition);
                    if (distance < game.gameSettings.effectsViewSlider)
                    {
                        Random random = new Random(game.RandomSeed());
                        Vector3 newPosition = new Vector3(0, 0, 0);                        
                        Vector3 positionOff = new Vector3(0, 0, 0);
                        portalCCTimer += (float)(gameTime.ElapsedGameTime.TotalMilliseconds / 1000);
                        if (portalCCTimer > 0.333f)
                        {
                            for (int i = 0; i < 6; i++)
                            {
                                positionOff.Y = (i - 3) * 500 + 7500;
                                SpriteEffectRingExplosion1 nextSprite = new SpriteEffectRingExplosion1();
                                game.ActiveSpriteEffects.Add(nextSprite);
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].damage = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].Initialize(game, game.Content, graphicsDevice, position + positionOff, newPosition, 0);
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentSystem = currentSystem;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explode = true;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].counter = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].currentLife = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].lifespan *= 6;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].typeOfExpansion = 0;
                                game.ActiveSpriteEffects[game.ActiveSpriteEffects.Count - 1].explodeRate *= 0.05f;
                            }
                            portalCCTimer = 0;
                        }
                    }
                }
            }
            else
            {
                // Idle: rings go back to their starting values so the next effect fades in from
                // nothing.
                for (int i = 0; i < buildingPortals.Count; i++)
                {
                    buildingPortals[i].objectAlpla = 0;
                    buildingPortals[i].displaySize = 12;
                    buildingPortals[i].displayShape.Y = .25f;
                }                
            }
            base.DrawWeapons(gameTime, graphicsDevice, View, Projection);
        }
        /// <summary>
        /// Draws the effects when visible, then for a selected player base the unoccupied active
        /// nodes, the structure ghost and its connecting ghosts, then the base model, the selection
        /// ring, and the upgrade model growing in.
        /// </summary>
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            if (visible == true)
            {
                DrawWeapons(gameTime, graphicsDevice, View, Projection);
            }
            if (isSelected == true && owner == "player")
            {
                for (int i = 0; i < activeNodes.Count; i++)
                {
                    if (activeNodes[i].occupied == false)
                    {
                        activeNodes[i].Draw(gameTime, graphicsDevice, View, Projection);
                    }
                }
                
                if (objectToBuild != "null")
                {
                    buildingGhost.Draw(gameTime, graphicsDevice, View, Projection);
                    for (int i = 0; i < connectingGhosts.Count; i++)
                    {
                        // Ghost positions are refreshed right before drawing so they follow
                        // buildingGhost even if it moved since Update.
                        connectingGhosts[i].position = buildingGhost.position - connectingGhosts[i].ghostOffset;
                        connectingGhosts[i].percentBuilt = 100;
                        connectingGhosts[i].Draw(gameTime, graphicsDevice, View, Projection);
                    }
                }
            }            
            base.Draw(gameTime, graphicsDevice, View, Projection);
            Matrix[] nModelAbsoluteTransform = new Matrix[directionCircleCC.Bones.Count];
            directionCircleCC.CopyAbsoluteBoneTransformsTo(nModelAbsoluteTransform);

            float distance = 0;
            if (game != null)
            {
                distance = Vector3.Distance(position, game.cameraPosition);
            }
            if (isSelected == true && owner == "player" && isSelectable == true)
            {                
                // Additive blending with depth testing off draws the ring as a glow on top of the
                // scene.
                BlendState tempBlend = new BlendState();
                tempBlend.ColorSourceBlend = Blend.SourceAlpha;
                tempBlend.ColorDestinationBlend = Blend.One;
                tempBlend.AlphaSourceBlend = Blend.SourceAlpha;
                tempBlend.AlphaDestinationBlend = Blend.One;
                tempBlend.ColorBlendFunction = BlendFunction.Add;
                graphicsDevice.BlendState = tempBlend;
                DepthStencilState tempDepthStencilState = new DepthStencilState();
                tempDepthStencilState = DepthStencilState.None;
                graphicsDevice.DepthStencilState = tempDepthStencilState;
                foreach (ModelMesh mesh in directionCircleCC.Meshes)
                {
                    foreach (BasicEffect effect in mesh.Effects)
                    {
                        PlayerData tempPD = new PlayerData();
                        tempPD = game.level1.getPlayerData(owner);
                        // Colour components are used as raw numbers and later scaled by alpha /
                        // 128; a component of 255 at the 0.75 cap becomes about 1.49.
                        effect.DiffuseColor = new Vector3((float)tempPD.color.R, (float)tempPD.color.G, (float)tempPD.color.B);
                        if (game.gameSettings.colorReplacement == "On")
                        {
                            effect.DiffuseColor = GetReplacementColorV(game, tempPD); ;
                        }
                        effect.Alpha = 1;
                        if (isSelected == false)
                        {
                            effect.Alpha = (distance - 250000) / 1000000;
                            effect.Alpha = effect.Alpha * .5f;
                        }
                        if (effect.Alpha > 0.75f)
                        {
                            effect.Alpha = 0.75f;
                        }
                        effect.DiffuseColor = effect.DiffuseColor * (effect.Alpha / 128);
                        // Ring scale is 15 * size * selectionSize, which is 15 * 10 * 0.5 = 75
                        // with the values set in Initialize.
                        effect.World = nModelAbsoluteTransform[mesh.ParentBone.Index] * Matrix.CreateScale(15 * size * selectionSize) * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z) * Matrix.CreateTranslation(new Vector3(position.X, position.Y, position.Z));
                        effect.View = View;
                        effect.Projection = Projection;

                    }
                    mesh.Draw();                    
                }

            }
            // Upgrade progress p = (5 - timer) / 5 drives transparency, percentBuilt and vertical
            // scale together: timer 5 gives p 0, timer 2.5 gives 0.5, timer 0 gives 1.
            if (isUpgradingCC == true)
            {
                upgradeModel.position = position;
                upgradeModel.directionRadians = directionRadians;
                upgradeModel.drawTransparent = true;
                upgradeModel.drawTransparentAlpha = (5f-upgradingCCTimer)/5;
                upgradeModel.objectAlpla = (5f - upgradingCCTimer) / 5;
                upgradeModel.percentBuilt = (5f - upgradingCCTimer) / 5 * 100;
                upgradeModel.buildingScale.Y = (5f - upgradingCCTimer) / 5;
                upgradeModel.Draw(gameTime,graphicsDevice,View,Projection);
                upgradeModel.DrawGlass(gameTime, graphicsDevice, View, Projection);
            }
        }
    }
}
