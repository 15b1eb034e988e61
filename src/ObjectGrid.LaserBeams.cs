/*
 * Builds and draws the beam-weapon effects for one frame using hardware instancing. It walks every
 * visible object near enough to the camera, checks the weapons on its sub-objects and then its own
 * weapons, and for each firing, fully built beam it appends two instance matrices and colours: a
 * stretched beam body from the weapon to its target and a glow at the target. Each beam also keeps
 * jitter and pulse state on its BeamWeapon between frames. The collected lists are then copied
 * into arrays sized to the beam count and passed to DrawModelHardwareInstancingBeams, once for the
 * beam model and once for the hit model.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Graphics.PackedVector;

namespace EmpyreanFrontier
{
    public partial class ObjectGrid
    {
		//THIS ENTIRE METHOD IS TO PASS MATRICES TO THE SHADER-BASED INSTANCERS
		public void DrawLaserBeams(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
		{
			// Additive blending: the source colour, weighted by its alpha, is added to what is
			// already on screen, so overlapping beams brighten rather than hide each other.
			BlendState laserBlend = new BlendState();
			laserBlend.ColorSourceBlend = Blend.SourceAlpha;
			laserBlend.ColorDestinationBlend = Blend.One;
			laserBlend.AlphaSourceBlend = Blend.SourceAlpha;
			laserBlend.AlphaDestinationBlend = Blend.One;
			laserBlend.ColorBlendFunction = BlendFunction.Add;
			graphicsDevice.BlendState = laserBlend;

			DepthStencilState dss = new DepthStencilState();
			dss = DepthStencilState.None;
			// Depth is switched off, so beams are neither hidden by other geometry nor write
			// depth.
			graphicsDevice.DepthStencilState = dss;

			exhaustCounter = 0;

			Matrix world = Matrix.CreateWorld(new Vector3(0, 0, 0), Vector3.Forward, Vector3.Up);
			int countOfBeams = 0;
			fighterTrailCountdown--;
			// The four lists are rebuilt on every call. Each accepted beam appends exactly one
			// entry to all four, so they stay index-aligned and their length equals countOfBeams.
			instanceListB1.Clear(); instanceListColorB1.Clear(); instanceListB2.Clear(); instanceListColorB2.Clear();
			

			// A new generator is created each call, seeded from gridGame.RandomSeed(), and it
			// drives the aim jitter below.
			System.Random seed = new System.Random(gridGame.RandomSeed());

			for (int v = 0; v < allVisibleObjects.Count; v++)
			{
				// An index of -1 means the visible entry no longer matches an active object, so it
				// is skipped.
				int s = gridGame.FindObjectWithIndex(allVisibleObjects[v]);
				if (s != -1)
				{
					// Effects are limited to objects within effectsViewSlider of the camera. A
					// slider value of 4000000 or more removes the distance limit.
					if (Vector3.Distance(gridGame.cameraPosition, gridGame.ActiveObjects[s].position) < gridGame.gameSettings.effectsViewSlider || gridGame.gameSettings.effectsViewSlider >= 4000000)
					{
						if (gridGame.ActiveObjects[s].visibleToPlayer)
						if (!gridGame.ActiveObjects[s].isShieldedFighter)
						{
							// Weapons mounted on sub-objects are handled first. The object's own
							// weapons follow in the second loop, which uses the same math.
							for (int m = 0; m < gridGame.ActiveObjects[s].selectionObjects.Count; m++)
							{
								for (int wh = 0; wh < gridGame.ActiveObjects[s].selectionObjects[m].Weapons.Count; wh++)
								{
									// A weapon is drawn only if it is a beam, has a target, is
									// firing and has percentBuilt of at least 100.
									if (gridGame.ActiveObjects[s].selectionObjects[m].Weapons[wh].isBeam && gridGame.ActiveObjects[s].selectionObjects[m].Weapons[wh].weaponTarget != null)
									if (gridGame.ActiveObjects[s].selectionObjects[m].Weapons[wh].isFiring)
									if (gridGame.ActiveObjects[s].selectionObjects[m].Weapons[wh].percentBuilt >= 100)
									{
										// Only the sub-object loop also accepts
										// "advancedFWeapon1". The cast below assumes every matched
										// type is a BeamWeapon.
										if (gridGame.ActiveObjects[s].selectionObjects[m].Weapons[wh].typeOfObject == "laserBeam" || gridGame.ActiveObjects[s].selectionObjects[m].Weapons[wh].typeOfObject == "laserBeam2" || gridGame.ActiveObjects[s].selectionObjects[m].Weapons[wh].typeOfObject == "laserBeam3" || gridGame.ActiveObjects[s].selectionObjects[m].Weapons[wh].typeOfObject == "laserBeam4" || gridGame.ActiveObjects[s].selectionObjects[m].Weapons[wh].typeOfObject == "laserBeam2" || gridGame.ActiveObjects[s].selectionObjects[m].Weapons[wh].typeOfObject == "repairCrane" || gridGame.ActiveObjects[s].selectionObjects[m].Weapons[wh].typeOfObject == "droneRepairCrane" || gridGame.ActiveObjects[s].selectionObjects[m].Weapons[wh].typeOfObject == "tractorBeam" || gridGame.ActiveObjects[s].selectionObjects[m].Weapons[wh].typeOfObject == "advancedFWeapon1")
										{
											BeamWeapon bm = (BeamWeapon)gridGame.ActiveObjects[s].selectionObjects[m].Weapons[wh];

											bm.weaponTargetPos = bm.weaponTarget.position;
											
											Vector3 beamRotation = new Vector3(0, 0, 0);
											Vector3 beamPosition = bm.weaponTargetPos;

											int accuracy = 500;

											// The jitter is bounded by a radius of three quarters
											// of the target's model radius, halved when the target
											// has a nonzero fighterOrbit, and capped at 7000. For
											// example, modelRadius 400 gives 300, or 150 for an
											// orbiting fighter.
											float radius = 1f;
											if (bm.weaponTarget != null)
											{
												radius = bm.weaponTarget.modelRadius * 0.75f;
												if (bm.weaponTarget.fighterOrbit != 0f)
												{
													radius = radius * 0.5f;
												}
											}
											if (radius > 7000)
												radius = 7000;

											// Jitter step: with bm.accuracy 0.1 each draw falls in
											// [-50, 50). A step is kept only if the accumulated
											// offset stays strictly inside ±radius, so the aim
											// point wanders over the target without leaving it.
											// Only X and Z wander.
											int rvector = seed.Next((int)(bm.accuracy * -accuracy), (int)(bm.accuracy * accuracy));
											if (bm.randBeamPosition.X + rvector > -radius && bm.randBeamPosition.X + rvector < radius)
												bm.randBeamPosition.X += rvector;
											rvector = seed.Next((int)(bm.accuracy * -accuracy), (int)(bm.accuracy * accuracy));
											rvector = seed.Next((int)(bm.accuracy * -accuracy), (int)(bm.accuracy * accuracy));
											if (bm.randBeamPosition.Z + rvector > -radius && bm.randBeamPosition.Z + rvector < radius)
												bm.randBeamPosition.Z += rvector;

											beamPosition = bm.worldPosition + ((bm.weaponTargetPos - bm.worldPosition) / 2);

											// This direction runs from the jittered aim point back
											// to the weapon. Its heading in the XZ plane becomes
											// the beam's yaw.
											Vector3 bDirection = Vector3.Subtract(bm.worldPosition, bm.weaponTargetPos + bm.randBeamPosition);
											bDirection.Normalize();

											beamRotation.Y = (float)Math.Atan2(-bDirection.Z, bDirection.X);

											// The beam length is measured to the jittered aim
											// point, so the visible beam reaches the wandering
											// spot.
											float meas = Vector3.Distance(bm.worldPosition, bm.weaponTargetPos + bm.randBeamPosition);
											// The pulse counter bounces between roughly -30 and
											// +30. Each frame it moves by the elapsed milliseconds
											// divided by beamFrequency; for example, 16 ms at
											// frequency 2 gives a step of 8.
											if (bm.beamPulseCounter > 30f)
												bm.beamPulseDirection = -1;
											if (bm.beamPulseCounter < -30f)
												bm.beamPulseDirection = 1;
											bm.beamPulseCounter += (float)gridGame.time.ElapsedGameTime.TotalMilliseconds / bm.beamFrequency * bm.beamPulseDirection;
											float width = bm.beamWidth;
											// The width swings with the pulse: a counter of 0
											// gives 1.5 times beamWidth, 30 gives 1.8 times and
											// -30 gives 1.2 times.
											width = width * ((150f + bm.beamPulseCounter) / 100f);

											beamPosition = bm.worldPosition;
											float rotation = 0f;

											Vector3 myPos = beamPosition; Vector3 targetPos = bm.weaponTargetPos;
											float fDist = Vector3.Distance(myPos, targetPos);
											float deltaY = myPos.Y - targetPos.Y;

											// The pitch is the elevation angle, the asin of the
											// height difference over the distance. It is taken to
											// the unjittered target position.
											rotation = (float)Math.Asin(deltaY / fDist);

											// Applied left to right: scale the unit beam model to
											// length and width, spin it about its long axis by a
											// quarter turn times the visible-object index, yaw and
											// pitch it toward the target, then move it to the
											// weapon.
											world = Matrix.CreateScale(new Vector3(meas,width,width) * 0.0005f) * Matrix.CreateFromYawPitchRoll(0, MathHelper.PiOver2 * v, 0) *Matrix.CreateFromYawPitchRoll(beamRotation.Y, 0, rotation) * Matrix.CreateTranslation(new Vector3(beamPosition.X, beamPosition.Y, beamPosition.Z));

											// The alpha follows the pulse: a counter of 0 gives
											// 0.75, so the body alpha is 191 and the hit alpha is
											// 48.
											float alpha2 = bm.beamPulseCounter + 30f;
											alpha2 = alpha2 / 60f + 0.25f;
											instanceListB1.Add(world);
											instanceListColorB1.Add(new Color((int)bm.beamColor.X, (int)bm.beamColor.Y, (int)bm.beamColor.Z,(int)(alpha2*255f)));

											// The hit glow sits on the unjittered target position
											// and is sized from the same pulsing width.
											world = Matrix.CreateScale(width * 0.00033f) * Matrix.CreateFromYawPitchRoll(beamRotation.Y, beamRotation.X, beamRotation.Z) *
												Matrix.CreateTranslation(new Vector3(bm.weaponTargetPos.X, bm.weaponTargetPos.Y, bm.weaponTargetPos.Z) );
											
											instanceListB2.Add(world);
											instanceListColorB2.Add(new Color((int)bm.beamColor.X, (int)bm.beamColor.Y, (int)bm.beamColor.Z, (int)(alpha2 * 64f)));

											countOfBeams++;
										}
									}
								}
							}
							// These are the object's own weapons. The steps match the sub-object
							// loop above.
							for (int m = 0; m < gridGame.ActiveObjects[s].Weapons.Count; m++)
							{
								if (gridGame.ActiveObjects[s].Weapons[m].isBeam && gridGame.ActiveObjects[s].Weapons[m].weaponTarget != null)
								if (gridGame.ActiveObjects[s].Weapons[m].isFiring)
								if (gridGame.ActiveObjects[s].Weapons[m].percentBuilt >= 100)
								{
									if (gridGame.ActiveObjects[s].Weapons[m].typeOfObject == "laserBeam" || gridGame.ActiveObjects[s].Weapons[m].typeOfObject == "laserBeam2" || gridGame.ActiveObjects[s].Weapons[m].typeOfObject == "laserBeam3" || gridGame.ActiveObjects[s].Weapons[m].typeOfObject == "laserBeam4" || gridGame.ActiveObjects[s].Weapons[m].typeOfObject == "laserBeam2" || gridGame.ActiveObjects[s].Weapons[m].typeOfObject == "repairCrane" || gridGame.ActiveObjects[s].Weapons[m].typeOfObject == "droneRepairCrane" || gridGame.ActiveObjects[s].Weapons[m].typeOfObject == "tractorBeam")
									{
										BeamWeapon bm = (BeamWeapon)gridGame.ActiveObjects[s].Weapons[m];

										bm.weaponTargetPos = bm.weaponTarget.position;


										Vector3 beamRotation = new Vector3(0, 0, 0);
										Vector3 beamPosition = bm.weaponTargetPos;


										int accuracy = 500;

										float radius = 1f;
										if (bm.weaponTarget != null)
										{
											radius = bm.weaponTarget.modelRadius * 0.75f;
											if (bm.weaponTarget.fighterOrbit != 0f)
                                            {
												radius = radius * 0.5f;
											}
										}
										if (radius > 7000)
											radius = 7000;

										int rvector = seed.Next((int)(bm.accuracy * -accuracy), (int)(bm.accuracy * accuracy));
										if (bm.randBeamPosition.X + rvector > -radius && bm.randBeamPosition.X + rvector < radius)
											bm.randBeamPosition.X += rvector;
										rvector = seed.Next((int)(bm.accuracy * -accuracy), (int)(bm.accuracy * accuracy));
										rvector = seed.Next((int)(bm.accuracy * -accuracy), (int)(bm.accuracy * accuracy));
										if (bm.randBeamPosition.Z + rvector > -radius && bm.randBeamPosition.Z + rvector < radius)
											bm.randBeamPosition.Z += rvector;

										beamPosition = bm.worldPosition + ((bm.weaponTargetPos - bm.worldPosition)/2);

										Vector3 bDirection = Vector3.Subtract(bm.worldPosition, bm.weaponTargetPos + bm.randBeamPosition);
										bDirection.Normalize();

										beamRotation.Y = (float)Math.Atan2(-bDirection.Z, bDirection.X);

										float meas = Vector3.Distance(bm.worldPosition, bm.weaponTargetPos + bm.randBeamPosition);
											if (bm.beamPulseCounter > 30f)
												bm.beamPulseDirection = -1; 
											if (bm.beamPulseCounter < -30f)
												bm.beamPulseDirection = 1;
											bm.beamPulseCounter += (float)gridGame.time.ElapsedGameTime.TotalMilliseconds / bm.beamFrequency * bm.beamPulseDirection;
										float width = bm.beamWidth;
										width = width * ((150f + bm.beamPulseCounter) / 100f);


										beamPosition = bm.worldPosition;
										float rotation = 0f;


										Vector3 myPos = beamPosition; Vector3 targetPos = bm.weaponTargetPos;
										float fDist = Vector3.Distance(myPos, targetPos);
										float deltaY = myPos.Y - targetPos.Y;

										rotation = (float)Math.Asin(deltaY / fDist);



										world = Matrix.CreateScale(new Vector3(meas,width,width) * 0.0005f) * Matrix.CreateFromYawPitchRoll(0, MathHelper.PiOver2 * v, 0) * Matrix.CreateFromYawPitchRoll(beamRotation.Y, 0, rotation) * Matrix.CreateTranslation(new Vector3(beamPosition.X, beamPosition.Y, beamPosition.Z));

										float alpha2 = bm.beamPulseCounter + 30f;
										alpha2 = alpha2 / 60f + 0.25f;

										instanceListB1.Add(world);
										instanceListColorB1.Add(new Color((int)bm.beamColor.X, (int)bm.beamColor.Y, (int)bm.beamColor.Z, (int)(alpha2 * 255f)));
										world = Matrix.CreateScale(width * 0.00033f) * Matrix.CreateFromYawPitchRoll(beamRotation.Y, beamRotation.X, beamRotation.Z) * Matrix.CreateTranslation(new Vector3(bm.weaponTargetPos.X, bm.weaponTargetPos.Y, bm.weaponTargetPos.Z));
										
										instanceListB2.Add(world);
										instanceListColorB2.Add(new Color((int)bm.beamColor.X, (int)bm.beamColor.Y, (int)bm.beamColor.Z, (int)(alpha2 * 64f)));

										countOfBeams++;
									}
								}
							}
						}
					}
				}
			}

			//BEAMS
			if (countOfBeams > 0)
			{
				// The bone transforms are copied once, on the first call that has beams, and are
				// reused on later calls.
				if (beamTransforms1 == null)
				{
					beamTransforms1 = new Matrix[beamModel.Bones.Count];
					beamModel.CopyAbsoluteBoneTransformsTo(beamTransforms1);
				}

				if (beamTransforms2 == null)
				{
					beamTransforms2 = new Matrix[beamHitModel.Bones.Count];
					beamHitModel.CopyAbsoluteBoneTransformsTo(beamTransforms2);
				}

				
				
					// The arrays are resized to exactly the beam count, so the instancer draws no
					// stale entries from earlier frames with more beams.
					Array.Resize(ref instanceTransformsB1, countOfBeams);
				Array.Resize(ref colorArrayB1, countOfBeams);
				for (int hs = 0;hs < instanceListB1.Count; hs++)
                    {
					instanceTransformsB1[hs] = instanceListB1[hs];
					colorArrayB1[hs] = new Color((int)instanceListColorB1[hs].R, (int)instanceListColorB1[hs].G, (int)instanceListColorB1[hs].B, (int)instanceListColorB1[hs].A);
				}

				// The beam bodies are drawn first, then the hit glows, each with its own model,
				// bone transforms and texture.
				DrawModelHardwareInstancingBeams(beamModel, beamTransforms1, instanceTransformsB1, colorArrayB1, View, Projection, 1f,texture);
				Array.Resize(ref instanceTransformsB2, countOfBeams);
				Array.Resize(ref colorArrayB2, countOfBeams);
				for (int hs = 0; hs < instanceListB2.Count; hs++)
				{
					instanceTransformsB2[hs] = instanceListB2[hs];
					colorArrayB2[hs] = new Color((int)instanceListColorB2[hs].R, (int)instanceListColorB2[hs].G, (int)instanceListColorB2[hs].B, (int)instanceListColorB2[hs].A);
				}

				DrawModelHardwareInstancingBeams(beamHitModel, beamTransforms2, instanceTransformsB2, colorArrayB2, View, Projection, 1f, beamHitTexture);


			}
		}
    }
}
