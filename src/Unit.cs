using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace EmpyreanFrontier
{
    public partial class Unit : GameObject
    {
        public Vector3 rallyPoint;

        public GameObject shipGhost;
        public float powerGenerated = 0;
        public float powerNeeded = 0;

        public float currentPowerGenerated = 0;
        public float currentPowerNeeded = 0;

        public bool constructionFinished = false;//true if a child building has been built by this building and then was destroyed so that it can rebuild it automatically

        public GameObject buildingInProgress;//for units (workers, never buildings)

        public float simpleWeaponUpdateTimer = 0.0f;
        public bool hasUpdatedWeaponOnce = false;

        public bool rotatedTowardsTarget = false;
        public bool tempStop = false;//when forced to stop, such as when told to follow a unit, this will be true

        public bool canBuild = false;

        public bool plasmaUpgraded = false;

        public bool armorUpgraded = false;

        public bool rangeUpgraded = false;

        public List<Unit> buildQueue;
        public Random unitRand;

        public override void Initialize(Game1 game1, ContentManager content, GraphicsDevice graphicsDevice, Vector3 initPosition, Vector3 initRotation, int objectID)
        {
            rallyPoint = new Vector3(0, 0, 0);

            // Only buildings get a ship ghost.
            if (isBuilding)
            {
                shipGhost = new GameObject();
            }

            unitRand = new Random();
            buildQueue = new List<Unit>();

            // Experience values come from the unit's type entry, so typeOfObject must be set
            // before Initialize is called.
            UnitTypeInfo unitTypeInfo = game1.LookupUnitTypeInfo(typeOfObject);
            experienceGranted = unitTypeInfo.expGranted;
            maxVeterancyExp = unitTypeInfo.maxExp;

            isUnit = true;

            movable = true;

            baseSpeed = speed;
            baseTurningSpeed = turningSpeed;

            // The speeds are copied before base.Initialize runs, so baseSpeed and baseTurningSpeed
            // hold the values set before that call.
            base.Initialize(game1, content, graphicsDevice, initPosition, initRotation, objectID);

            // Projectiles get no forcefield, so forcefield stays unset for them.
            if (!isProjectile)
            {
                //forcefield
                forcefield = new ForceField();
                forcefield.Initialize(game1, content, graphicsDevice, initPosition, initRotation);
            }

            // Reseeded from the game's shared seed source; the unseeded Random made at the top of
            // Initialize is replaced here, so it only covers use before this point.
            unitRand = new Random(game1.RandomSeed());

            for (int i = 0; i < Weapons.Count; i++)
            {
                Weapons[i].position = position;
                Weapons[i].worldPosition = position;
                // The world position is the unit position plus the weapon's transformed offset,
                // and it overwrites the plain copy above it.
                Weapons[i].worldPosition = (position + Weapons[i].transformedRelativePosition);

                Weapons[i].directionRadians = directionRadians;//point in the same direction as the whole unit does
            }
        }
    }
}
