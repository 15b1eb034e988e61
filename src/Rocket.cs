/*
 * Drives a tracking rocket that takes its target from the weapon that fired it. Each frame, unless
 * it follows a formation order, it wipes its own targets and orders and rebuilds them from the
 * launching weapon's owner: the first targeted order of its selection group or of the unit itself,
 * otherwise the weapon's current target, pointing direction at what it finds. The list is emptied
 * before base.Update and rebuilt more simply afterwards, so the frame's direction and its final
 * target list come from different passes.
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
    public class Rocket : Projectile
    {
        //Called when the game object is first initialized. (in the level loading screen)
        //Allocate anything that will not be changed in the game-play state here.
        //Initialize is always called for all objects during the loading state, so don't initialize children here as well.
        //(like setting up weapons for an object, setup the weapons in the initialize)
        public override void Initialize(Game1 game1,
            ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            // Handled as 15 units across but drawn at 3.
            size = 15f;
            displaySize = 3f;
            tracking = true;
            changesTarget = false;
            hasEngineTrail = true;
            projectileType = "rocket";

            objectModel = game1.Content.Load<Model>("M\\P\\plasmaBall");

            // The engine trail is a weapon child placed 800 units along X and 50 up from the
            // rocket.
            EngineProjectile eproj = new EngineProjectile();
            eproj.Initialize(game1,
                content, graphicsDevice, initPosition, initRotation, objectID);
            eproj.position = initPosition;

            eproj.relativePosition = new Vector3(800f, 50.0f, 0f);
            eproj.weaponDirection = new Vector3(1f, 0f, 0f);
            eproj.owner = owner;
            Weapons.Add(eproj);
            
            base.Initialize(game1,
                content, graphicsDevice, initPosition, initRotation, objectID);
            
        }//end Initialize method

        public override void Update(AdjustedGameTime gameTime)
        {
            bool findThought = false;
            // findThought marks a rocket following a formation order; it keeps its own orders and
            // skips the first retargeting pass.
            if (moveOrders.Count > 0 && moveOrders[0].isFormationOrder == true)
            {
                findThought = true;
            }
            
            if (ownerObject != null && findThought == false)
            {
                // A launched rocket drops its own orders and targets each frame, so the launcher's
                // current orders decide where it flies.
                targetObjects.Clear();
                moveOrders.Clear();
            }

            if (targetObjects.Count == 0 && ownerObject != null && findThought == false)
            {
                // The cast assumes ownerObject is a Weapon; any other type throws.
                Weapon ownerObjectWeapon = (Weapon)ownerObject;
                bool pursueTarget = false;
                if (ownerObjectWeapon.ownerObject != null)
                {
                    // Grouped units supply their selection group's orders and range; ungrouped
                    // units supply their own.
                    if (ownerObjectWeapon.ownerObject.isInGroup == true && ownerObjectWeapon.ownerObject.ownerSelectionGroup != null)
                    {
                        for (int j = 0; j < ownerObjectWeapon.ownerObject.ownerSelectionGroup.moveOrders.Count; j++)
                        {
                            if (ownerObjectWeapon.ownerObject.ownerSelectionGroup.moveOrders[j].hasTarget == true)
                            {
                                this.targetObjects.Add(ownerObjectWeapon.ownerObject.ownerSelectionGroup.moveOrders[j].targetID);

                                // The target id is recorded even if the object is not found;
                                // direction is set only when the index lookup succeeds.
                                int targetIndex = game.FindObjectWithIndex(ownerObjectWeapon.ownerObject.ownerSelectionGroup.moveOrders[j].targetID);
                                if (targetIndex != -1)
                                {
                                    if (game.level1.getPlayersRelationship(this.owner, game.ActiveObjects[targetIndex].owner) == "enemies")
                                    {
                                        // Pursuit needs an enemy within maxRange measured from the
                                        // launching weapon, not the rocket. Direction still turns
                                        // toward a target that is not an enemy.
                                        if (Vector3.Distance(ownerObjectWeapon.position, game.ActiveObjects[targetIndex].position) <= ownerObjectWeapon.ownerObject.ownerSelectionGroup.maxRange)
                                        {
                                            pursueTarget = true;
                                        }
                                    }
                                    direction = Vector3.Subtract(game.ActiveObjects[targetIndex].position, position);
                                    direction.Normalize();
                                }

                                // Setting j to the count stops at the first targeted order.
                                j = ownerObjectWeapon.ownerObject.ownerSelectionGroup.moveOrders.Count;
                            }
                        }//end for j
                    }
                    else
                    {
                        for (int j = 0; j < ownerObjectWeapon.ownerObject.moveOrders.Count; j++)
                        {
                            if (ownerObjectWeapon.ownerObject.moveOrders[j].hasTarget == true)
                            {
                                this.targetObjects.Add(ownerObjectWeapon.ownerObject.moveOrders[j].targetID);

                                int targetIndex = game.FindObjectWithIndex(ownerObjectWeapon.ownerObject.moveOrders[j].targetID);
                                if (targetIndex != -1)
                                {
                                    if (game.level1.getPlayersRelationship(this.owner, game.ActiveObjects[targetIndex].owner) == "enemies")
                                    {
                                        if (Vector3.Distance(ownerObjectWeapon.position, game.ActiveObjects[targetIndex].position) <= ownerObjectWeapon.ownerObject.maxRange)
                                        {
                                            pursueTarget = true;
                                        }
                                    }
                                    direction = Vector3.Subtract(game.ActiveObjects[targetIndex].position, position);
                                    direction.Normalize();
                                }

                                j = ownerObjectWeapon.ownerObject.moveOrders.Count;
                            }
                        }//end for j
                    }
                }

                // Without pursuit the weapon's target is appended, so the list can hold the order
                // target followed by the weapon target.
                if (pursueTarget == false)
                {
                    if (ownerObjectWeapon.weaponTarget != null)
                    {
                        this.targetObjects.Add(ownerObjectWeapon.weaponTarget.id);

                        direction = Vector3.Subtract(ownerObjectWeapon.weaponTarget.position, position);
                        direction.Normalize();
                    }
                }
                else
                {
                    // While pursuing, direction is recomputed only when the first target id is the
                    // weapon's own target.
                    if (ownerObjectWeapon.weaponTarget != null && this.targetObjects.Count > 0 && this.targetObjects[0] == ownerObjectWeapon.weaponTarget.id)
                    {
                        direction = Vector3.Subtract(ownerObjectWeapon.weaponTarget.position, position);
                        direction.Normalize();
                    }
                }
            }
            
            // Formation rockets move at 20, all others at 35; both speed and baseSpeed are set.
            if(findThought == true)
            {
                speed = 20f;
                baseSpeed = 20f;
            }
            else
            {
                speed = 35f;
                baseSpeed = 35f;
            }

            // base.Update runs with an empty target list and the direction chosen above.
            targetObjects.Clear();
            base.Update(gameTime);

            // Second pass after the base update: only the first order is consulted, with no
            // relationship or range check, and it runs even for formation rockets. This is the
            // list left in place when Update returns.
            if (targetObjects.Count == 0 && ownerObject != null)
            {
                Weapon ownerObjectWeapon = (Weapon)ownerObject;
                bool pursueTarget = false;
                if (ownerObjectWeapon.ownerObject != null)
                {
                    if (ownerObjectWeapon.ownerObject.isInGroup == true && ownerObjectWeapon.ownerObject.ownerSelectionGroup != null)
                    {
                        if (ownerObjectWeapon.ownerObject.ownerSelectionGroup.moveOrders.Count > 0)
                        {
                            if (ownerObjectWeapon.ownerObject.ownerSelectionGroup.moveOrders[0].hasTarget == true)
                            {
                                this.targetObjects.Add(ownerObjectWeapon.ownerObject.ownerSelectionGroup.moveOrders[0].targetID);
                                pursueTarget = true;
                            }
                        }
                    }
                    else
                    {
                        if (ownerObjectWeapon.ownerObject.moveOrders.Count > 0)
                        {
                            if (ownerObjectWeapon.ownerObject.moveOrders[0].hasTarget == true)
                            {
                                this.targetObjects.Add(ownerObjectWeapon.ownerObject.moveOrders[0].targetID);
                                pursueTarget = true;
                            }
                        }
                    }
                }

                // Falls back to the weapon's current target when the first order carries none.
                if (pursueTarget == false)
                {
                    if (ownerObjectWeapon.weaponTarget != null)
                    {
                        this.targetObjects.Add(ownerObjectWeapon.weaponTarget.id);
                    }
                }
            }

        }//end Update methods


        public override void Draw(AdjustedGameTime gameTime, GraphicsDevice graphicsDevice, Matrix View, Matrix Projection)
        {

            base.Draw(gameTime, graphicsDevice, View, Projection);

        }//end Draw method
    }
}
