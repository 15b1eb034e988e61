/*
 * Draws groups of members with hardware instancing, one batch per object type and owner, in three
 * passes: glass parts, hulls with their weapons, and layered shields around shielded fighters.
 * Each pass walks the id list twice with the same filter. The first walk counts matching members
 * to size the shared instanceTransforms and colorArray buffers, and the second fills one world
 * matrix per member in the same order. It then picks texture, alpha and tint from the type and
 * texture strings and hands the batch to DrawModelHardwareInstancing. The passes share fields such
 * as firstObject, instanceCounter and the light values, and the shield pass reads firstObject as
 * an earlier pass left it.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace EmpyreanFrontier
{
public partial class ObjectInstance
{
   /// <summary>
   /// Draws the glass model of every visible member of groups matching objectInfo's type and owner
   /// in one batch. The batch is tinted with the owner's faction color, or green when no player has
   /// that faction name. It returns without drawing when no matching group has members or the
   /// representative member has no glass model.
   /// </summary>
   public virtual void DrawEveryInstanceOfGroupMembersGlass(VisibleObjectData objectInfo, List<int> idList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
	{
      // Finds a representative member, the first entry of the first matching group's
      // selectionObjects; setting i to idList.Count ends the loop at that match. This search
      // doesn't check groupObjetMembersVisible, so firstObject can come from a hidden group and
      // the count below can then be zero.
      bool hasObject = false;
      for (int i = 0; i < idList.Count; i++)
      {
         // An index of -1 means the id was not found among ActiveObjects, and that id is skipped.
         int index = game.FindObjectWithIndex(idList[i]);
         if (index != -1 && game.ActiveObjects[index].typeOfObject == objectInfo.type && game.ActiveObjects[index].owner == objectInfo.owner &&  game.ActiveObjects[index].selectionObjects.Count > 0)
         {
            firstObject = game.ActiveObjects[index].selectionObjects[0];
            hasObject = true;
            i = idList.Count;
         }
      }

      if (!hasObject) { return; }

      if (firstObject.glassModel == null) { return; }

      //Figure out how many instances we need.
      instanceCounter = 0;
      // Counts every member of every visible matching group. The fill loop below repeats this
      // filter exactly, so each slot of the resized arrays is written once. For example, two
      // visible groups of 3 and 5 members give 8 instances.
      for (int i = 0; i < idList.Count; i++)
      {
         int index = game.FindObjectWithIndex(idList[i]);
         if (index != -1 && game.ActiveObjects[index].typeOfObject == objectInfo.type && game.ActiveObjects[index].owner == objectInfo.owner && game.ActiveObjects[index].groupObjetMembersVisible)
         {
            for (int k = 0; k < game.ActiveObjects[index].selectionObjects.Count; k++)
            {
               instanceCounter++;
            }
         }
      }

      // Array.Resize allocates a new array when the length changes and keeps entries up to the new
      // length. These buffers are fields reused by all three passes, so each pass resizes them
      // before filling.
      Array.Resize(ref instanceTransforms, instanceCounter);
      Array.Resize(ref colorArray, instanceCounter);

      // The light fields start from the first member and are overwritten per member in the loop,
      // ending with the last filled member's system lights when the draw call runs.
      currentModelGlass = firstObject.glassModel;
      diffuseLight = firstObject.currentSystem.systemLight;
      ambientLight = firstObject.currentSystem.systemLightA;

      //Look up shared matrix of the model.
      Matrix[] boneTransforms = new Matrix[currentModelGlass.Bones.Count];
      // Bone transforms are shared by every instance; each instance's own placement comes from
      // instanceTransforms.
      currentModelGlass.CopyAbsoluteBoneTransformsTo(boneTransforms);

      instanceCounter = 0;
      //Fill the instanceTransforms array with the translation of each instance.

      for (int i = 0; i < idList.Count; i++)
      {
         int index = game.FindObjectWithIndex(idList[i]);
         if (index != -1 && game.ActiveObjects[index].typeOfObject == objectInfo.type && game.ActiveObjects[index].owner == objectInfo.owner && game.ActiveObjects[index].groupObjetMembersVisible)
         {
            for (int k = 0; k < game.ActiveObjects[index].selectionObjects.Count; k++)
            {
               currentObject = game.ActiveObjects[index].selectionObjects[k];

               if (currentModelGlass != null)
               {
                  // A member under construction fades in with its progress: percentBuilt 40 gives
                  // drawTransparentAlpha 0.4. Members at 100 or more keep their earlier alpha. The
                  // fighter branches below pass only firstObject's alpha for the whole batch.
                  if (currentObject.percentBuilt < 100)
                  {
                     currentObject.drawTransparentAlpha = currentObject.percentBuilt / 100f;
                  }
                  diffuseLight = currentObject.currentSystem.systemLight;
                  ambientLight = currentObject.currentSystem.systemLightA;

                  Vector3 objectToSunVector = (currentObject.position - currentObject.currentSystem.Sun.position);
                  objectToSunVector.Normalize();

                  // The world matrix applies scale, then rotation, then the offset matrix, so the
                  // model is scaled about its own origin before being turned and placed. The four
                  // scale factors multiply: displayScale 2, size 1.5, buildingScale 1 and
                  // warpScale 1 give a uniform scale of 3.
                  instanceTransforms[instanceCounter] = Matrix.CreateScale(currentObject.displayScale * currentObject.size * currentObject.buildingScale * currentObject.warpScale) * currentObject.currentRotMatrix * currentObject.currentOffMatrix;
                  // Every instance gets opaque white, so per-instance color adds no tint; owner
                  // tinting goes through newColor instead.
                  colorArray[instanceCounter] = new Color(1, 1, 1, 255);
                  instanceCounter++;
               }
            }
         }
      }

      //Draw all members of group at once.
      Vector3 newColor = new Vector3(0.0f, 1.0f, 0.0f);
      // The loop doesn't stop at a match, so when several players share the faction name the last
      // one's color wins. Byte components are divided by 255 to reach the 0 to 1 range: a red of
      // 204 becomes 0.8.
      for (int i = 0; i < game.level1.players.Count; i++)
      {
         if (game.level1.players[i].factionName == firstObject.owner)
         {
            newColor = new Vector3((float)game.level1.players[i].color.R / 255.0f, (float)game.level1.players[i].color.G / 255.0f, (float)game.level1.players[i].color.B / 255.0f);
            if (game.gameSettings.colorReplacement == "On")
            {
               Vector3 newTestColor = GetReplacementColorV(game, game.level1.players[i]);
               // With color replacement on, GetReplacementColorV's vector is scaled the same way,
               // as 0 to 255 components.
               newColor = new Vector3((float)newTestColor.X / 255.0f, (float)newTestColor.Y / 255.0f, (float)newTestColor.Z / 255.0f);
            }
         }
      }
      // Fighters pass firstObject.drawTransparentAlpha as the batch alpha, while frigates and all
      // other types draw glass at 1.0.
      if (firstObject.typeOfObject == "fighter" || firstObject.typeOfObject == "heavyFighter" || firstObject.typeOfObject == "advancedFighter1")
      {
         DrawModelHardwareInstancing(currentModelGlass, boneTransforms, instanceTransforms, colorArray, View, Projection, firstObject.drawTransparentAlpha, fighterTextureGlass, "fighterTextureGlass", true, newColor, firstObject.typeOfObject, true, false);
      }
      else if (firstObject.typeOfObject == "UFighter" || firstObject.typeOfObject == "UHeavyFighter" || firstObject.typeOfObject == "UAdvancedFighter1")
      {
         DrawModelHardwareInstancing(currentModelGlass, boneTransforms, instanceTransforms, colorArray, View, Projection, firstObject.drawTransparentAlpha, unionTextureGlass, "unionTextureGlass", true, newColor, firstObject.typeOfObject, true, false);
      }
      else if (firstObject.typeOfObject == "frigate1" || firstObject.typeOfObject == "frigate2" || firstObject.typeOfObject == "frigate3" || firstObject.typeOfObject == "frigate4" || firstObject.typeOfObject == "artilleryFrigate" || firstObject.typeOfObject == "bombFrigate")
      {
         DrawModelHardwareInstancing(currentModelGlass, boneTransforms, instanceTransforms, colorArray, View, Projection, 1.0f, frigateTexture, "frigateTexture", true, newColor, firstObject.typeOfObject, true, false);
      }
      else if (firstObject.typeOfObject == "frigate1U" || firstObject.typeOfObject == "frigate2U" || firstObject.typeOfObject == "frigate3U" || firstObject.typeOfObject == "frigate4U")
      {
         DrawModelHardwareInstancing(currentModelGlass, boneTransforms, instanceTransforms, colorArray, View, Projection, 1.0f, unionTextureGlass, "unionTextureGlass", true, newColor, firstObject.typeOfObject, true, false);
      }
      else
      {
         // Types without a listed texture fall back to the texture on the glass model's first
         // mesh's first effect, cast to BasicEffect, with "null" as the texture name.
         DrawModelHardwareInstancing(currentModelGlass, boneTransforms, instanceTransforms, colorArray, View, Projection, 1.0f, ((BasicEffect)currentModelGlass.Meshes[0].Effects[0]).Texture, "null", true, newColor, firstObject.typeOfObject, true, false);
      }
	}

   /// <summary>
   /// Draws the hull models of all visible members of groups matching objectInfo's type and owner
   /// in one instanced batch, after drawing each fully built visible member's weapons. Only the
   /// first call for a given type and owner draws anything while visibleObjectDataList keeps its
   /// entries.
   /// </summary>
   public virtual void DrawEveryInstanceOfGroupMembers(VisibleObjectData objectInfo, List<int> idList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
   {
      bool hasType = false;
      // The scan runs before objectInfo is added, so it only sees entries recorded by earlier
      // calls.
      for (int i = 0; i < visibleObjectDataList.Count; i++)
      {
         if (visibleObjectDataList[i].type == objectInfo.type && visibleObjectDataList[i].owner == objectInfo.owner)
         {
				hasType = true;
			}
		}
      // Every call records objectInfo, even for a type and owner already seen, and returns early for
      // a repeated pair, so each type and owner's hulls and weapons are drawn only once while
      // visibleObjectDataList is not cleared.
      visibleObjectDataList.Add(objectInfo);

      if (hasType) { return; }
      
      bool hasObject = false;
      // This is the same representative search as the glass pass, exiting at the first matching
      // group that has members.
      for (int i = 0; i < idList.Count; i++)
      {
         int index = game.FindObjectWithIndex(idList[i]);
         if (index != -1 && game.ActiveObjects[index].typeOfObject == objectInfo.type && game.ActiveObjects[index].owner == objectInfo.owner && game.ActiveObjects[index].selectionObjects.Count > 0)
         {
            firstObject = game.ActiveObjects[index].selectionObjects[0];
            hasObject = true;
         	i = idList.Count;
         }
      }
      if (!hasObject) {
			return;
		}

      //Figure out how many instances we need.
      instanceCounter = 0;
      for (int i = 0; i < idList.Count; i++)
      {
         int index = game.FindObjectWithIndex(idList[i]);
         // The hull pass matches by type and owner, so each faction's members of this type are
         // batched together and tinted with their own owner's color.
         if (index != -1 && game.ActiveObjects[index].typeOfObject == objectInfo.type && game.ActiveObjects[index].owner == objectInfo.owner && game.ActiveObjects[index].groupObjetMembersVisible)
         {
            for (int k = 0; k < game.ActiveObjects[index].selectionObjects.Count; k++)
            {
               instanceCounter++;
            }
         }
      }
      
      Array.Resize(ref instanceTransforms, instanceCounter);
      Array.Resize(ref colorArray, instanceCounter);
      
      BlendState origBlendState = new BlendState();
      DepthStencilState origDepthState = new DepthStencilState();
      currentModel = firstObject.objectModel;
      diffuseLight = firstObject.currentSystem.systemLight;
      ambientLight = firstObject.currentSystem.systemLightA;
      
      //Look up shared matrix of the model.
      Matrix[] boneTransforms = new Matrix[currentModel.Bones.Count];
      currentModel.CopyAbsoluteBoneTransformsTo(boneTransforms);

      // Sets default depth testing and standard alpha blending before the weapon draws. Each new
      // DepthStencilState is replaced by the built-in Default right away, so only the static state
      // reaches the device.
      origDepthState = new DepthStencilState();
      origDepthState = DepthStencilState.Default;
      graphicsDevice.DepthStencilState = origDepthState;
      graphicsDevice.BlendState = BlendState.AlphaBlend;

      instanceCounter = 0;

      for (int i = 0; i < idList.Count; i++)
      {
         int index = game.FindObjectWithIndex(idList[i]);
         if (index != -1 && game.ActiveObjects[index].typeOfObject == objectInfo.type && game.ActiveObjects[index].owner == objectInfo.owner && game.ActiveObjects[index].groupObjetMembersVisible)
         {
            for (int k = 0; k < game.ActiveObjects[index].selectionObjects.Count; k++)
            {
					currentObject = game.ActiveObjects[index].selectionObjects[k];
               
               // Weapons take the member's position before anything is drawn, so each weapon sits
               // at its owner's position.
               for (int x = 0; x < currentObject.Weapons.Count; x++)
               {
                  currentObject.Weapons[x].position = currentObject.position;
               }
               bool forceTransparent = currentObject.drawTransparent;

               // Buildings start fully opaque. A member below 100 percent built then overrides
               // that with its progress, so 75 percent gives 0.75.
               if (currentObject.isBuilding)
               {
                  currentObject.drawTransparentAlpha = 1.0f;
               }
               if (currentObject.percentBuilt < 100)
               {
                  forceTransparent = true;
                  currentObject.drawTransparentAlpha = currentObject.percentBuilt / 100f;
               }

               diffuseLight = currentObject.currentSystem.systemLight;
               ambientLight = currentObject.currentSystem.systemLightA;

               Vector3 objectToSunVector = (currentObject.position - currentObject.currentSystem.Sun.position);
               objectToSunVector.Normalize();

               // This is the same scale, rotate and offset matrix as the glass pass, so hull and
               // glass instances line up when both are drawn for the same members.
               instanceTransforms[instanceCounter] = Matrix.CreateScale(currentObject.displayScale * currentObject.size * currentObject.buildingScale * currentObject.warpScale) * currentObject.currentRotMatrix * currentObject.currentOffMatrix;
               colorArray[instanceCounter] = new Color(1, 1, 1, 255);
               instanceCounter++;

               // Weapons are drawn only once the member is fully built and either visible or
               // flagged alwaysDraws. They are drawn one by one inside this loop, ahead of the
               // hull batch.
               if (currentObject.percentBuilt >= 100)
               {
                  if (currentObject.visible == true || currentObject.alwaysDraws)
                  {
                     for (int x = 0; x < currentObject.Weapons.Count; x++)
                     {
                        currentObject.Weapons[x].Draw(gameTime, graphicsDevice, View, Projection);
                     }
                  }
               }
            }
         }
      }

      // Device states are set again after the weapon draws, so the hull batch starts from default
      // depth and alpha blending whatever the weapons changed.
      origDepthState = new DepthStencilState();
      origDepthState = DepthStencilState.Default;
      graphicsDevice.DepthStencilState = origDepthState;
      graphicsDevice.BlendState = BlendState.AlphaBlend;

      // The tint defaults to white; only the branches that look up the owner's color change it.
      Vector3 newColor = new Vector3(1f, 1f, 1f);
      // objectTextureString picks the texture family: "n" chooses by type, "e1" uses
      // frigateTexture with the owner tint, and any other value uses unionTextureGlass with the
      // owner tint.
      if (firstObject.objectTextureString == "n")
      {
         if (firstObject.typeOfObject == "fighter" || firstObject.typeOfObject == "heavyFighter" || firstObject.typeOfObject == "advancedFighter1")
         {
            // Fighters under "n" draw with fighterTexture at alpha 1 and the white tint.
            DrawModelHardwareInstancing(currentModel, boneTransforms, instanceTransforms, colorArray, View, Projection, 1f, fighterTexture, "fighterTexture", false, newColor, firstObject.typeOfObject, true, false);
         }
         else if (firstObject.typeOfObject == "UFighter" || firstObject.typeOfObject == "UHeavyFighter" || firstObject.typeOfObject == "UAdvancedFighter1")
         {
            DrawModelHardwareInstancing(currentModel, boneTransforms, instanceTransforms, colorArray, View, Projection, 1f, unionTextureGlass, "unionTextureGlass", false, newColor, firstObject.typeOfObject, true, false);
         }
         else if (firstObject.typeOfObject == "frigate1U" || firstObject.typeOfObject == "frigate2U" || firstObject.typeOfObject == "frigate3U" || firstObject.typeOfObject == "frigate4U")
         {
            // Among the "n" types, only the U frigates get the owner's color and the true flag.
            // They and the remaining frigates pass 0.1 as the alpha.
            for (int i = 0; i < game.level1.players.Count; i++)
            {
               if (game.level1.players[i].factionName == firstObject.owner)
               {
                  newColor = new Vector3((float)game.level1.players[i].color.R / 255.0f, (float)game.level1.players[i].color.G / 255.0f, (float)game.level1.players[i].color.B / 255.0f);
                  if (game.gameSettings.colorReplacement == "On")
                  {
                     Vector3 newTestColor = GetReplacementColorV(game, game.level1.players[i]);
                     newColor = new Vector3((float)newTestColor.X / 255.0f, (float)newTestColor.Y / 255.0f, (float)newTestColor.Z / 255.0f);
                  }
               }
            }
            DrawModelHardwareInstancing(currentModel, boneTransforms, instanceTransforms, colorArray, View, Projection, 0.1f, unionTexture, "unionTexture", true, newColor, firstObject.typeOfObject, true, false);
         }
         else if (firstObject.typeOfObject == "frigate4")
			{
            // frigate4 draws with the model's own texture from its first mesh's first effect.
            DrawModelHardwareInstancing(currentModel, boneTransforms, instanceTransforms, colorArray, View, Projection, 0.1f, ((BasicEffect)currentModel.Meshes[0].Effects[0]).Texture, "null", false, newColor, firstObject.typeOfObject, true, false);
				
			}
         else
         {
            DrawModelHardwareInstancing(currentModel, boneTransforms, instanceTransforms, colorArray, View, Projection, 0.1f, frigateTexture, "frigateTexture", false, newColor, firstObject.typeOfObject, true, false);
         }
      }
      else if (firstObject.objectTextureString == "e1")
      {
         // This is the same owner color lookup as the glass pass: the last matching player wins,
         // and components are scaled from 0 to 255 down to 0 to 1.
         for (int i = 0; i < game.level1.players.Count; i++)
         {
            if (game.level1.players[i].factionName == firstObject.owner)
            {
               newColor = new Vector3((float)game.level1.players[i].color.R / 255.0f, (float)game.level1.players[i].color.G / 255.0f, (float)game.level1.players[i].color.B / 255.0f);
               if (game.gameSettings.colorReplacement == "On")
               {
                  Vector3 newTestColor = GetReplacementColorV(game, game.level1.players[i]);
                  newColor = new Vector3((float)newTestColor.X / 255.0f, (float)newTestColor.Y / 255.0f, (float)newTestColor.Z / 255.0f);
               }
            }
         }
         DrawModelHardwareInstancing(currentModel, boneTransforms, instanceTransforms, colorArray, View, Projection, 1f, frigateTexture, "frigateTexture", false, newColor, firstObject.typeOfObject, true, false);
      }
      else
      {
         for (int i = 0; i < game.level1.players.Count; i++)
         {
            if (game.level1.players[i].factionName == firstObject.owner)
            {
               newColor = new Vector3((float)game.level1.players[i].color.R / 255.0f, (float)game.level1.players[i].color.G / 255.0f, (float)game.level1.players[i].color.B / 255.0f);
               if (game.gameSettings.colorReplacement == "On")
               {
                  Vector3 newTestColor = GetReplacementColorV(game, game.level1.players[i]);
                  newColor = new Vector3((float)newTestColor.X / 255.0f, (float)newTestColor.Y / 255.0f, (float)newTestColor.Z / 255.0f);
               }
            }
         }
         DrawModelHardwareInstancing(currentModel, boneTransforms, instanceTransforms, colorArray, View, Projection, 1f, unionTextureGlass, "unionTextureGlass", false, newColor, firstObject.typeOfObject, true, false);
      }
      }

      /// <summary>
      /// Draws four layered shield shells around each member of every visible group flagged
      /// isShieldedFighter, whatever its type or owner, in two instanced draws of
      /// fighterShieldModel. It doesn't set firstObject, so the model, lights and type name it uses
      /// come from whatever member an earlier pass left there.
      /// </summary>
      public virtual void DrawEveryInstanceOfFighterShields(VisibleObjectData objectInfo, List<int> idList, Game1 game, AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
   {
      //Figure out how many instances we need.
      instanceCounter = 0;
      // Four increments per member match the four shells the fill loop writes, so 3 members
      // reserve 12 slots.
      for (int i = 0; i < idList.Count; i++)
      {
         int index = game.FindObjectWithIndex(idList[i]);
         if (index != -1 && game.ActiveObjects[index].isShieldedFighter && game.ActiveObjects[index].groupObjetMembersVisible)
         {
            for (int k = 0; k < game.ActiveObjects[index].selectionObjects.Count; k++)
            {
               instanceCounter++;
               instanceCounter++;
               instanceCounter++;
               instanceCounter++;
            }
         }
      }

      Array.Resize(ref instanceTransforms, instanceCounter);
      Array.Resize(ref colorArray, instanceCounter);

      BlendState origBlendState = new BlendState();
      DepthStencilState origDepthState = new DepthStencilState();
      // currentModel and the lights come from firstObject, but the bone transforms and both draws
      // use fighterShieldModel.
      currentModel = firstObject.objectModel;
      diffuseLight = firstObject.currentSystem.systemLight;
      ambientLight = firstObject.currentSystem.systemLightA;

      //Look up shared matrix of the model.
      Matrix[] boneTransforms = new Matrix[fighterShieldModel.Bones.Count];
      fighterShieldModel.CopyAbsoluteBoneTransformsTo(boneTransforms);

      origDepthState = new DepthStencilState();
      origDepthState = DepthStencilState.Default;
      graphicsDevice.DepthStencilState = origDepthState;
      graphicsDevice.BlendState = BlendState.AlphaBlend;

      instanceCounter = 0;

      for (int i = 0; i < idList.Count; i++)
      {
         int index = game.FindObjectWithIndex(idList[i]);
         if (index != -1 && game.ActiveObjects[index].isShieldedFighter && game.ActiveObjects[index].groupObjetMembersVisible)
         {
            for (int k = 0; k < game.ActiveObjects[index].selectionObjects.Count; k++)
            {
					currentObject = game.ActiveObjects[index].selectionObjects[k];

					// Shell x picks scale, offset and alpha. When x equals 2 it takes the else
					// branch, which gives the widest shell at 14 by 7 by 7.
					for (int x = 0; x < 4; x++)
               {
                  float shieldAlpha = 1.0f;
                  Vector3 newScale = new Vector3(7f, 7f, 7f);
                  Vector3 newTranslation = new Vector3(-5000f, 0, 0);

                  // The first three shells grow outward: scale 3, 5, then 14 by 7 by 7. Their
                  // offsets are 3000, 4000 and 5000 units along negative local x, and their alphas
                  // are 0.25, 0.5 and 0.75 before halving.
                  if (x == 0)
                  {
                     shieldAlpha = 0.25f;
                     newScale = new Vector3(3f, 3f, 3f);
                     newTranslation = new Vector3(-3000f, 0, 0);
                  }
                  else if (x == 1)
                  {
                     shieldAlpha = 0.5f;
                     newScale = new Vector3(5f, 5f, 5f);
                     newTranslation = new Vector3(-4000f, 0, 0);
                  }
                  else if (x == 3)
                  {
                     // The fourth shell pulses, its scale growing with fighterShieldPulse while
                     // its alpha fades. With a pulse of 0.4, scale is 2.8 by 2.76 by 2.76 and
                     // alpha is 0.6, halved to 0.3 below.
                     shieldAlpha = 1.0f * (1.0f - currentObject.fighterShieldPulse);
                     newScale = new Vector3(7f, 6.9f, 6.9f);
                     newScale *= currentObject.fighterShieldPulse;
                     newTranslation = new Vector3(-5000f, 0, 0);
                  }
                  else
                  {
                     shieldAlpha = 0.75f;
                     newScale = new Vector3(14f, 7f, 7f);
                     newTranslation = new Vector3(-5000f, 0, 0);
                  }
                  // Halving gives final alphas of 0.125, 0.25, 0.375 and half the pulse alpha.
                  shieldAlpha *= 0.5f;

                  // The offset is rotated into the member's orientation, so the shell sits along
                  // the member's own negative x axis wherever it faces. It is then applied after
                  // the offset matrix as a world translation.
                  newTranslation = Vector3.Transform(newTranslation, currentObject.currentRotMatrix);
                  // The scale multiplies size, the shell's per-axis scale and warpScale, so a
                  // non-uniform shell stays stretched along local x.
                  instanceTransforms[instanceCounter] = Matrix.CreateScale(currentObject.size * newScale * currentObject.warpScale) * currentObject.currentRotMatrix * currentObject.currentOffMatrix * Matrix.CreateTranslation(newTranslation);
                  // Per-instance alpha carries each shell's transparency while the color stays
                  // white.
                  colorArray[instanceCounter] = new Color(1.0f, 1.0f, 1.0f, shieldAlpha);
                  instanceCounter++;
               }
            }
         }
      }
      
      // This is standard non-premultiplied blending, with the source weighted by its alpha and the
      // destination by one minus it, for both color and alpha.
      BlendState newBlendState = new BlendState();
      newBlendState.ColorSourceBlend = Blend.SourceAlpha;
      newBlendState.ColorDestinationBlend = Blend.InverseSourceAlpha;
      newBlendState.AlphaSourceBlend = Blend.SourceAlpha;
      newBlendState.AlphaDestinationBlend = Blend.InverseSourceAlpha;
      newBlendState.ColorBlendFunction = BlendFunction.Add;
      graphicsDevice.BlendState = newBlendState;
      

      // The first draw tests depth but doesn't write it, so overlapping translucent shells don't
      // hide each other.
      DepthStencilState newStencilState = new DepthStencilState();
		newStencilState = DepthStencilState.DepthRead;
      graphicsDevice.DepthStencilState = newStencilState;

      DrawModelHardwareInstancing(fighterShieldModel, boneTransforms, instanceTransforms, colorArray, View, Projection, 1f, fighterShieldTexture, "fighterShieldTexture", true, new Vector3(255f, 255f, 255f), firstObject.typeOfObject, false, false);

      // The second draw of the same instances uses Default depth, which writes depth, and passes
      // 0.5 as the alpha.
      newStencilState = new DepthStencilState();
      newStencilState = DepthStencilState.Default;
      graphicsDevice.DepthStencilState = newStencilState;

      DrawModelHardwareInstancing(fighterShieldModel, boneTransforms, instanceTransforms, colorArray, View, Projection, 0.5f, fighterShieldTexture, "fighterShieldTexture", true, new Vector3(255f, 255f, 255f), firstObject.typeOfObject, false, false);
   }
}
}
