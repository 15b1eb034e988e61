/*
 * Represents a selectable fleet marker unit whose health is rebuilt each frame from the objects it
 * contains. Initialize sets its model, size, speed and selection figures before handing off to the
 * base Unit. Each frame, Update finds whether it is docked in any solar system and keeps its first
 * move order on the Y = 0 plane. For fleet-typed markers, Update also redirects orders aimed at
 * docked fleets to that system's battle event, then recomputes health before calling the base
 * update. Draw renders the owner-tinted model without writing depth, a selection ring when
 * selected, two vertical cylinders scaled by position.Y against currentSystem.layerSpacing, and
 * rally lines when selected.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace EmpyreanFrontier
{
   public class CompAIGroupMarker : Unit
   {
      /// <summary>
      /// maxStorageCredits becomes maxHealth in Update whenever unlimitedStorage is false.
      /// </summary>
      public int maxStorageCredits = 100000;
      public int maxStorageOre = 100000;

      public int currentStorageCredits = 100000;
      public int currentStorageOre = 100000;

      /// <summary>
      /// Chooses how Update builds health: true sums the contained objects' health, false sums
      /// their credit values against maxStorageCredits.
      /// </summary>
      public bool unlimitedStorage;

      private float wormholeRotation;

      /// <summary>
      /// The capacity of 10 only reserves space; the list is empty until Initialize appends ten
      /// zeros, and each further Initialize call appends ten more.
      /// </summary>
      public List<float> rotationOffsets = new List<float>(10);
      public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
      {
         // These flags and the stats below are all set before base.Initialize, which runs last.
         this.drawTransparent = true;
         hasShields = false;
         ramDamage = 0;
         typeOfObject = "compAIGroupMarker";

         if (owner == "player")
         {
            objectModel = content.Load<Model>("M\\fleetSymbol");
         }
         else
         {
            objectModel = content.Load<Model>("M\\fleetSymbol");
         }

         // Update overwrites this every frame: 12.5 when free, 7.5 when docked.
         size = 12.5f;
         displayScale = 2.0f;

         maxHealth = 10000;
         currentHealth = 10000;

         speed = 160;
         turningSpeed = 0.005f;

         isSelectable = true;
         // Update adds this to a target's modelRadius to decide whether a docked fleet is close
         // enough to redirect an order.
         modelRadius = 17677.67f;
         selectionSize = 0.17f;
         healthBarSize = 1.0f;
         visible = true;

         isSelectable = true;

         maxRange = 0;

         movable = true;
         causeExplosion = false;

         for (int i = 0; i < 10; i++)
         {
            rotationOffsets.Add(0);
         }

         // Runs after every field above, so the base already sees typeOfObject, size and the
         // health values.
         base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
      }

      public override void Update(AdjustedGameTime gameTime)
      {
         // Cleared every frame and set again only if this id appears in some solar system's
         // dockedFleets. If it appears in several, dockedSystemID ends as the last match in scan
         // order.
         isDocked = false;
         for (int i = 0; i < game.level1.solarSystems.Count; i++)
         {
            for (int n = 0; n < game.level1.solarSystems[i].dockedFleets.Count; n++)
            {
               if (game.level1.solarSystems[i].dockedFleets[n].id == id)
               {
                  isDocked = true;
                  dockedSystemID = game.level1.solarSystems[i].systemID;
               }
            }
         }

         // Docked markers stop moving, shrink to 7.5 and stop colliding; undocking restores all
         // three.
         if (isDocked)
         {
            movable = false;
            size = 7.5f;
            collidable = false;
         }
         else
         {
            movable = true;
            size = 12.5f;
            collidable = true;
         }

         // Flattens the first move order and its first offset and intermediate entries onto Y = 0
         // every frame; later entries are not touched here.
         if (moveOrders.Count > 0)
         {
            if (moveOrders[0].offsetMoveOrders.Count > 0)
            {
               moveOrders[0].offsetMoveOrders[0].destination.Y = 0;
            }
            if (moveOrders[0].intermediateMoveOrders.Count > 0)
            {
               moveOrders[0].intermediateMoveOrders[0].destination.Y = 0;
            }
            moveOrders[0].destination.Y = 0;
         }



         // Runs only when typeOfObject is fleet or tradeFleet. Initialize assigns
         // compAIGroupMarker, so this block acts only if the field is reassigned afterwards.
         if (typeOfObject == "fleet" || typeOfObject == "tradeFleet")
         {
            //solar system offsets
            for (int i = 0; i < moveOrders.Count; i++)
            {
               // Takes targeted orders aimed at a docked fleet or trade fleet while this marker is
               // within the two models' combined radius. A missing target (index -1) or an unknown
               // system leaves the order unchanged.
               if (moveOrders[i].hasTarget)
               {
                  int dockedTargetIndex = game.FindObjectWithIndex(moveOrders[i].targetID);
                  if (dockedTargetIndex != -1)//object still exists
                  {
                     if (game.ActiveObjects[dockedTargetIndex].typeOfObject == "fleet" || game.ActiveObjects[dockedTargetIndex].typeOfObject == "tradeFleet")
                     {
                        if (game.ActiveObjects[dockedTargetIndex].isDocked == true)
                        {
                           //check which fleet is at which system
                           float distToObject = Vector3.Distance(position, game.ActiveObjects[dockedTargetIndex].position);
                           int h = game.FindSolarSystemWithIndex(game.ActiveObjects[dockedTargetIndex].dockedSystemID);
                           if ((h != -1) && (distToObject <= this.modelRadius + game.ActiveObjects[dockedTargetIndex].modelRadius))
                           {
                              // Every event overwrites targetID, so with several events the last
                              // one wins and with none the target stays the docked fleet. An event
                              // supplies its battleMarker id when isBattleMarker is set, otherwise
                              // its celestialBody id.
                              for (int n = 0; n < game.level1.solarSystems[h].associatedBattleEvents.Count; n++)
                              {
                                 if (game.level1.solarSystems[h].associatedBattleEvents[n].isBattleMarker == true)
                                 {
                                    moveOrders[i].targetID = game.level1.solarSystems[h].associatedBattleEvents[n].battleMarker.id;
                                 }
                                 else
                                 {
                                    moveOrders[i].targetID = game.level1.solarSystems[h].associatedBattleEvents[n].celestialBody.id;
                                 }
                              }
                           }
                        }
                     }
                  }
               }
            }

            // Applies the same redirect to each entry of targetObjects, replacing the id in place.
            for (int i = 0; i < targetObjects.Count; i++)
            {
               int dockedTargetIndex = game.FindObjectWithIndex(targetObjects[i]);
               if (dockedTargetIndex != -1) //object still exists
               {
                  if (game.ActiveObjects[dockedTargetIndex].typeOfObject == "fleet" || game.ActiveObjects[dockedTargetIndex].typeOfObject == "tradeFleet")
                  {
                     if (game.ActiveObjects[dockedTargetIndex].isDocked == true)
                     {
                        //check which fleet is at which system
                        float distToObject = Vector3.Distance(position, game.ActiveObjects[dockedTargetIndex].position);
                        int h = game.FindSolarSystemWithIndex(game.ActiveObjects[dockedTargetIndex].dockedSystemID);
                        if ((h != -1) && (distToObject <= this.modelRadius + game.ActiveObjects[dockedTargetIndex].modelRadius))
                        {
                           for (int n = 0; n < game.level1.solarSystems[h].associatedBattleEvents.Count; n++)
                           {
                              if (game.level1.solarSystems[h].associatedBattleEvents[n].isBattleMarker == true)
                              {
                                 targetObjects[i] = game.level1.solarSystems[h].associatedBattleEvents[n].battleMarker.id;
                              }
                              else
                              {
                                 targetObjects[i] = game.level1.solarSystems[h].associatedBattleEvents[n].celestialBody.id;
                              }
                           }
                        }
                     }
                  }
               }
            }
         }


         // With no contained objects, health drops to 0 and targets and the rally path are
         // cleared, while maxHealth keeps its last value. Otherwise both start from 0 and the loop
         // below rebuilds them every frame.
         if (this.containedObjectIDs.Count == 0)
         {
            this.currentHealth = 0;


            targetObjects.Clear();
            this.rallyLines.path.Clear();
         }
         else
         {
            currentHealth = 0;
            maxHealth = 0;
         }

         for (int i = 0; i < this.containedObjectIDs.Count; i++)
         {
            int activeObjectIndex = game.FindObjectWithIndex(containedObjectIDs[i]);
            if (activeObjectIndex != -1)
            {
               // Unlimited storage sums the contained objects' health and max health. Otherwise
               // max is maxStorageCredits and each found object adds its valueCredits, or 5000
               // when that is 0 or less, so values 12000 and 0 give 17000 of 100000. IDs not found
               // in ActiveObjects add nothing.
               if (unlimitedStorage == true)
               {
                  maxHealth += game.ActiveObjects[activeObjectIndex].maxHealth;
                  this.currentHealth += game.ActiveObjects[activeObjectIndex].currentHealth;
               }
               else
               {
                  maxHealth = maxStorageCredits;
                  if (game.ActiveObjects[activeObjectIndex].valueCredits > 0)
                  {
                     this.currentHealth += game.ActiveObjects[activeObjectIndex].valueCredits;
                  }
                  else
                  {
                     this.currentHealth += 5000.0f;
                  }       
               }               
            }
         }

         // The base update runs after health is rebuilt, so it sees this frame's totals.
         base.Update(gameTime);
      }

      public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
      {


         // Alpha blending with DepthRead means the marker is depth-tested but writes no depth, so
         // it does not hide anything drawn after it.
         DepthStencilState playerDepthState = new DepthStencilState();
         BlendState playerBlendState = new BlendState();

         graphicsDevice.BlendState = BlendState.AlphaBlend;
         playerDepthState = new DepthStencilState();
         playerDepthState = DepthStencilState.DepthRead;
         graphicsDevice.DepthStencilState = playerDepthState;

         Matrix[] transforms = new Matrix[objectModel.Bones.Count];
         objectModel.CopyAbsoluteBoneTransformsTo(transforms);


         foreach (ModelMesh mesh in objectModel.Meshes)
         {
            foreach (BasicEffect effect in mesh.Effects)
            {
               PlayerData tempData = new PlayerData();
               tempData = game.level1.getPlayerData(owner);
               // Scales the owner colour from 0–255 bytes to 0–1 for DiffuseColor.
               effect.DiffuseColor = new Vector3(((Color)tempData.color).R / 255.0f, ((Color)tempData.color).G / 255.0f, ((Color)tempData.color).B / 255.0f);
               // The scale is 1.5 times size, which is 18.75 free and 11.25 docked. The extra
               // PiOver2 yaw turns the model a quarter turn from directionRadians.
               effect.World = transforms[mesh.ParentBone.Index]
                          * Matrix.CreateScale(size*1.5f)
                          * Matrix.CreateFromYawPitchRoll(directionRadians.Y + MathHelper.PiOver2, directionRadians.X, directionRadians.Z)
                          * Matrix.CreateTranslation(position);
               effect.View = View;
               effect.Projection = Projection;
               Vector3 vector;
               vector = graphicsDevice.Viewport.Project(position, Projection, View, effect.World);
               Vector3 position0 = Vector3.Zero;
               // screenPosition is the model origin projected through World. visible is true only
               // when that point lies strictly inside the viewport, and it is rewritten for every
               // effect of every mesh, so the last one decides.
               vector = graphicsDevice.Viewport.Project(position0, Projection, View, effect.World);
               screenPosition.X = vector.X;
               screenPosition.Y = vector.Y;

               if (screenPosition.X > 0 && screenPosition.X < graphicsDevice.Viewport.Width && screenPosition.Y > 0 && screenPosition.Y < graphicsDevice.Viewport.Height)
               {
                  visible = true;
               }
               else
               {
                  visible = false;
               }
            }
            mesh.Draw();
         }

         // The ring needs both isSelected and isSelectable, and its blend settings equal standard
         // alpha blending. Its scale is 20 * size * selectionSize, which is 20 * 12.5 * 0.17 =
         // 42.5 when free.
         if (isSelected == true && isSelectable == true)
         {
            playerBlendState = new BlendState();
            playerBlendState.ColorSourceBlend = Blend.SourceAlpha;
            playerBlendState.ColorDestinationBlend = Blend.InverseSourceAlpha;
            playerBlendState.AlphaSourceBlend = Blend.SourceAlpha;
            playerBlendState.AlphaDestinationBlend = Blend.InverseSourceAlpha;
            playerBlendState.ColorBlendFunction = BlendFunction.Add;

            graphicsDevice.BlendState = playerBlendState;
            playerDepthState = new DepthStencilState();
            playerDepthState = DepthStencilState.DepthRead;
            graphicsDevice.DepthStencilState = playerDepthState;

            foreach (ModelMesh mesh in game.selectionModel.Meshes)
            {
               foreach (BasicEffect effect in mesh.Effects)
               {
                  PlayerData tempData = new PlayerData();
                  tempData = game.level1.getPlayerData(owner);
                  effect.DiffuseColor = new Vector3(((Color)tempData.color).R / 255.0f, ((Color)tempData.color).G / 255.0f, ((Color)tempData.color).B / 255.0f);
                  effect.World = transforms[mesh.ParentBone.Index]
                             * Matrix.CreateScale(20.0f * size * selectionSize)
                             * Matrix.CreateFromYawPitchRoll(directionRadians.Y, directionRadians.X, directionRadians.Z)
                             * Matrix.CreateTranslation(position);
                  effect.View = View;
                  effect.Projection = Projection;
               }
               mesh.Draw();
            }
         }      

      
         
         {
            //check how far away the camera is
            float tempLength = 0;
            // Distance stays 0 when game is null, which makes the unselected alpha below -0.0625.
            if (game != null)
            {
               tempLength = Vector3.Distance(position, game.cameraPosition);
            }

            // The cylinders are drawn whether or not the marker is selected, with depth testing
            // off so nothing hides them.
            playerBlendState = new BlendState();
            playerBlendState.ColorSourceBlend = Blend.SourceAlpha;
            playerBlendState.ColorDestinationBlend = Blend.InverseSourceAlpha;
            playerBlendState.AlphaSourceBlend = Blend.SourceAlpha;
            playerBlendState.AlphaDestinationBlend = Blend.InverseSourceAlpha;
            playerBlendState.ColorBlendFunction = BlendFunction.Add;

            graphicsDevice.BlendState = playerBlendState;
            playerDepthState = new DepthStencilState();
            playerDepthState = DepthStencilState.None;
            graphicsDevice.DepthStencilState = playerDepthState;

            foreach (ModelMesh mesh in game.selectionCylinderUp.Meshes)
            {
               foreach (BasicEffect effect in mesh.Effects)
               {
                  PlayerData tempData = new PlayerData();
                  tempData = game.level1.getPlayerData(owner);
                  effect.DiffuseColor = new Vector3(((Color)tempData.color).R, ((Color)tempData.color).G, ((Color)tempData.color).B);
                  effect.Alpha = 1;
                  // Selected markers use alpha 1, which the cap below cuts to 0.35. Unselected
                  // markers fade in with distance: at 1,250,000 alpha is (1,250,000 − 250,000) /
                  // 1,000,000 * 0.25 = 0.25, the cap is reached at 1,650,000, and at 250,000 or
                  // closer alpha is 0 or below.
                  if (isSelected == false)
                  {
                     effect.Alpha = (tempLength - 250000.0f) / 1000000;
                     effect.Alpha *= 0.25f;
                  }
                  if (effect.Alpha > 0.35f)
                  {
                     effect.Alpha = 0.35f;
                  }
                  // Colour here is in 0–255 units scaled by alpha / 128, so a channel of 255 at
                  // alpha 0.35 becomes about 0.70.
                  effect.DiffuseColor *= effect.Alpha / 128;

                  // The base width is 10 * size * selectionSize, which is 21.25 when free.
                  float scale = 10.0f * size * selectionSize;
                  Vector3 tempScale = new Vector3(scale, scale, scale);
                  // The height factor is 5 at Y = 0 and falls linearly to 0 as Y reaches
                  // layerSpacing. Only yaw is applied, so pitch and roll never tilt the cylinder.
                  tempScale.Y *= 5.0f * ((currentSystem.layerSpacing - position.Y) / currentSystem.layerSpacing);
                  effect.World = transforms[mesh.ParentBone.Index]
                             * Matrix.CreateScale(tempScale)
                             * Matrix.CreateFromYawPitchRoll(directionRadians.Y, 0, 0)
                             * Matrix.CreateTranslation(position);
                  effect.View = View;
                  effect.Projection = Projection;
               }
               mesh.Draw();
            }

            foreach (ModelMesh mesh in game.selectionCylinderDown.Meshes)
            {
               foreach (BasicEffect effect in mesh.Effects)
               {
                  PlayerData tempData = new PlayerData();
                  tempData = game.level1.getPlayerData(owner);
                  effect.DiffuseColor = new Vector3(((Color)tempData.color).R, ((Color)tempData.color).G, ((Color)tempData.color).B);
                  effect.Alpha = 1;
                  if (isSelected == false)
                  {
                     effect.Alpha = (tempLength - 250000.0f) / 1000000;
                     effect.Alpha *= 0.25f;
                  }
                  if (effect.Alpha > 0.35f)
                  {
                     effect.Alpha = 0.35f;
                  }
                  effect.DiffuseColor *= effect.Alpha / 128;

                  float scale = 10.0f * size * selectionSize;
                  Vector3 tempScale = new Vector3(scale, scale, scale);
                  // Mirrors the up cylinder: the factor is 5 at Y = 0 and falls to 0 as Y reaches
                  // -layerSpacing.
                  tempScale.Y *= 5.0f * ((position.Y - -currentSystem.layerSpacing) / currentSystem.layerSpacing);
                  effect.World = transforms[mesh.ParentBone.Index]
                             * Matrix.CreateScale(tempScale)
                             * Matrix.CreateFromYawPitchRoll(directionRadians.Y, 0, 0)
                             * Matrix.CreateTranslation(position);
                  effect.View = View;
                  effect.Projection = Projection;
               }
               mesh.Draw();
            }
         }

         // Rally lines need a loaded model and a selected marker.
         if (rallyLines.objectModel != null)
         {
            if (isSelected == true)
            {
               rallyLines.Draw(gameTime, graphicsDevice, View, Projection);
            }
         }
      }
   }
}
