/*
 * Specializes building modules for main structures: each frame it flags low power once its command
 * module is destroyed, and it turns occupied nodes of its supporting modules into tube records for
 * the two tube drawing methods. UpdateTubes or UpdateTubesNoCC has to run before drawing, since
 * both draw methods only iterate the current tubeObjects list, which each update rebuilds from
 * scratch.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace EmpyreanFrontier
{
    public class MainBuildingModule : BuildingModule
    {
        public float initialRotation;


        public override void Update(AdjustedGameTime gameTime)
        {
            if (this.connectedCC != null)
            {
                // A destroyed command module, with health at or below zero, cuts power to modules
                // that need any; the link itself is kept.
                if (this.connectedCC != null && this.connectedCC.currentHealth <= 0)
                {
                    if (this.powerNeeded > 0)
                    {
                        this.lowPower = true;
                    }
                }
            }

            // The texture name is forced back to this value every frame, so changes made before
            // this call do not last.
            this.objectTextureString = "e1";

            base.Update(gameTime);
        }//end update

        /// <summary>
        /// For every occupied node of each supporting module, adds a tube unless a connector pairs
        /// with it: both the supporting module and a connecting module within 100 units of the node
        /// must be of type connectingNode and share the same supportingModuleID other than -1.
        /// </summary>
        public override void UpdateTubes()
        {
            tubeObjects.Clear();
            for (int i = 0; i < supportingModules.Count; i++)
            {
                for (int j = 0; j < supportingModules[i].buildingNodes.Count; j++)
                {
                    bool nodeAssigned = false;
                    for (int k = 0; k < supportingModules[i].connectingModules.Count; k++)
                    {
                        if (Vector3.Distance(supportingModules[i].connectingModules[k].position, supportingModules[i].buildingNodes[j].position) < 100f && supportingModules[i].connectingModules[k].typeOfObject == "connectingNode" && supportingModules[i].typeOfObject == "connectingNode"
                            && supportingModules[i].supportingModuleID != -1 && supportingModules[i].supportingModuleID == supportingModules[i].connectingModules[k].supportingModuleID)
                        {
                            nodeAssigned = true;
                        }
                    }
                    if (supportingModules[i].buildingNodes[j].occupied && nodeAssigned == false)
                    {
                        TubeObject tempTubeObject = new TubeObject();
                        tempTubeObject.tubeModule = supportingModules[i];
                        tempTubeObject.tubeNode = supportingModules[i].buildingNodes[j];
                        tempTubeObject.ownerObject = this;
                        tubeObjects.Add(tempTubeObject);
                    }
                }//end for j
            }//end for i
        }//end updateTubes method

        /// <summary>
        /// Same as UpdateTubes, plus any connecting module whose supportingModuleID equals tempCCID
        /// suppresses tubes. That test ignores distance, so one such module suppresses tubes at
        /// every node of its supporting module.
        /// </summary>
        public override void UpdateTubesNoCC(int tempCCID)
        {
            tubeObjects.Clear();
            for (int i = 0; i < supportingModules.Count; i++)
            {
                for (int j = 0; j < supportingModules[i].buildingNodes.Count; j++)
                {
                    bool nodeAssigned = false;
                    for (int k = 0; k < supportingModules[i].connectingModules.Count; k++)
                    {
                        if (Vector3.Distance(supportingModules[i].connectingModules[k].position, supportingModules[i].buildingNodes[j].position) < 100f && supportingModules[i].connectingModules[k].typeOfObject == "connectingNode" && supportingModules[i].typeOfObject == "connectingNode"
                            && supportingModules[i].supportingModuleID != -1 && supportingModules[i].supportingModuleID == supportingModules[i].connectingModules[k].supportingModuleID)
                        {
                            nodeAssigned = true;
                        }
                        if (supportingModules[i].connectingModules[k].supportingModuleID == tempCCID)
                        {
                            nodeAssigned = true;
                        }
                    }
                    if (supportingModules[i].buildingNodes[j].occupied && nodeAssigned == false)
                    {
                        TubeObject tempTubeObject = new TubeObject();
                        tempTubeObject.tubeModule = supportingModules[i];
                        tempTubeObject.tubeNode = supportingModules[i].buildingNodes[j];
                        tempTubeObject.ownerObject = this;
                        tubeObjects.Add(tempTubeObject);
                    }
                }//end for j
            }//end for i
        }//end updateTubes method

        public override void DrawTubes(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            for (int i = 0; i < tubeObjects.Count; i++)
            {
                Vector3 newRadians = new Vector3(0f, 0f, 0f);

                // Yaw comes from the direction from node to module: a direction of (0, 0, 1) gives
                // Atan2(-1, 0) = -π/2.
                Vector3 tempDir = Vector3.Subtract(tubeObjects[i].tubeModule.position, tubeObjects[i].tubeNode.position);
                tempDir.Normalize();

                newRadians.Y = (float)Math.Atan2(-tempDir.Z, tempDir.X);

                // The one shared tube is moved to the module's position and drawn in plain white
                // for each record.
                this.connectingTube.position = tubeObjects[i].tubeModule.position;
                this.connectingTube.directionRadians.Y = newRadians.Y;

                connectingTube.ambientColor = new Vector3(1f, 1f, 1f);

                this.connectingTube.Draw(gameTime, graphicsDevice, View, Projection);
            }
        }//end draw method

        public override void DrawTubesGlass(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            for (int i = 0; i < tubeObjects.Count; i++)
            {
                Vector3 newRadians = new Vector3(0f, 0f, 0f);

                Vector3 tempDir = Vector3.Subtract(tubeObjects[i].tubeModule.position, tubeObjects[i].tubeNode.position);
                tempDir.Normalize();

                newRadians.Y = (float)Math.Atan2(-tempDir.Z, tempDir.X);

                this.connectingTube.position = tubeObjects[i].tubeModule.position;
                this.connectingTube.directionRadians.Y = newRadians.Y;

                // Glass shows as disabled when the owner is disabled or low on power.
                this.connectingTube.isDisabled = this.isDisabled || lowPower;
                if (owner != null)
                {
                    // Player data is looked up once and cached; a failed lookup stays null and is
                    // retried on the next tube.
                    if (tubePlayerData == null)
                    {
                        tubePlayerData = game.level1.getPlayerData(owner);
                    }
                    if (tubePlayerData != null)
                    {
                        // Owner color is scaled to 0–1, e.g. a red channel of 255 becomes 1.0.
                        this.connectingTube.ambientColor = new Vector3(tubePlayerData.color.R / 255f, tubePlayerData.color.G / 255f, tubePlayerData.color.B / 255f);
                    }
                }

                this.connectingTube.DrawGlass(gameTime, graphicsDevice, View, Projection);
            }
        }//end draw method
    }
}
