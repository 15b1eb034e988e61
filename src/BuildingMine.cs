/*
 * Sets up a mine colony building that pays metal to its owning player on a fixed timer and carries
 * one weapon at its own position. Initialize loads models and sets economy and power values. It
 * builds the weapon before the base setup runs, then lays out building nodes on a circle around
 * the building. Update advances the mining timer in seconds and pays out once the timer passes the
 * interval. It also refreshes the nodes while a mouse button is held, then runs the base update.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;




namespace EmpyreanFrontier{
	public class BuildingMine : BuildingModule{

        /// <summary>
        /// Seconds accumulated since the last payout; reset to 0 on each payout.
        /// </summary>
        public float             currentMiningTime;
        /// <summary>
        /// Seconds between payouts. The check is strictly greater-than, so a payout happens on the
        /// first update after the timer exceeds 10.
        /// </summary>
        public float             miningInterval                      = 10;
		
		
		public override void Initialize(Game1 game1, Microsoft.Xna.Framework.Content.ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID){
                  
             valueCredits   = 12500;
             valueMetal     = 12500;

             {
                 powerGenerated     = 10;
                 powerNeeded        = 0;
                 currentPowerGenerated= 10;
                 currentPowerNeeded  = 0;
             }

            isColony                            = true;
            isBuilding                          = true;
            isSelectable                        = true;
            hasRangeCircle                      = false;
            canBuild                            = true;
            objectModel                         = content.Load<Model>("M\\C\\empireMineColony");
            glassModel                          = content.Load<Model>("M\\C\\empireMineColonyGlass");
		    
		    maxHealth                               = 30000;
		    currentHealth                           = 30000;

		    speed                               = 1;
		    
		    size                                = 2.5f;
		    
            modelRadius                         = 8000;
            
		    selectionSize                       = .5f;
		    healthBarSize                       = 1.5f; 

		    // The rally point sits 50000 units along negative Z from the spawn position, and
		    // destination starts at that point too.
		    rallyPoint                          = initPosition + new Vector3(0,0,-50000);
            typeOfObject                        = "mine";

		    destination                         = rallyPoint;


            // The weapon is built before base.Initialize, so its owner and currentSystem are
            // copied from this object's values at that moment. A relativePosition of zero times
            // size places it at the building's center.
            BuildingMineWeapon weapon1 = new BuildingMineWeapon();
                weapon1.currentSystem = this.currentSystem;
                     weapon1.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
                     weapon1.position = initPosition;
                     weapon1.relativePosition = (new Vector3(0, 0, 0)) * size;
                     weapon1.weaponDirection = new Vector3(1, 0, 0);
                     weapon1.owner = owner;
		    		 weapon1.ownerObject = this;
		    		 Weapons.Add(weapon1);

            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);
			
			float angle 									= 0;

			// Create the building nodes around the mine

			for(int i = 0, d = 0; i < d; i++){
				BuildingNode buildingNode			            = new BuildingNode();
                // Node i sits at angle 2π·i/d, spreading d nodes evenly around the circle, and the
                // same angle is passed as the node's Y rotation.
                angle                                           = (float)(2.0 * Math.PI / d * i);
			    
				Vector3 currentPosition = new Vector3(0, 0, 0);

                float radius                            = buildingRadius;
                Random random                           = new Random(game.RandomSeed());

				// The point lies on a circle of radius buildingRadius in the XZ plane, offset by
				// the building's position.
				currentPosition.X 						= (float)(radius*(Math.Cos(angle)));
				currentPosition.Y						= 0;
				currentPosition.Z 						= (float)(radius*(Math.Sin(angle)));
				currentPosition 						= currentPosition + position;
				buildingNode.Initialize(game, content, graphicsDevice, currentPosition, new Vector3(0,angle,0));
				buildingNode.nodeOwner 					= this;
				
                buildingNodes.Add( buildingNode );
            }
        }
        public override void Update(AdjustedGameTime gameTime)
        {
            // The check runs before this frame's elapsed time is added, and resetting to 0
            // discards any overshoot beyond the interval.
            if(currentMiningTime > miningInterval)
            {
                currentMiningTime = 0;
                for (int i = 0; i < game.level1.players.Count; i++)
                {
                    if (game.level1.players[i].factionName == owner)
                    {
                        // Each matching player gets 1250 plus five times currentEfficiency in
                        // metal; with an efficiency of 20 that is 1250 + 100 = 1350. Every player
                        // whose factionName equals owner is paid, not only the first match.
                        bonusCredits = currentEfficiency * 5;
                        game.level1.players[i].metal += (1250 + bonusCredits);
                    }
                }
            }
            // Elapsed milliseconds converted to seconds, so the timer and the interval share one
            // unit.
            currentMiningTime += (float)gameTime.ElapsedGameTime.TotalMilliseconds / 1000;

            MouseState mouseState = Mouse.GetState();
            // UpdateNodes runs on every update for as long as either mouse button is held down,
            // not just on the frame it is pressed.
            if(mouseState.RightButton == ButtonState.Pressed || Mouse.GetState().LeftButton == ButtonState.Pressed)
            {
                UpdateNodes();

            }
            base.Update(gameTime);
        }
        
        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {
            base.Draw(gameTime, graphicsDevice, View, Projection);
        }

		}
}
