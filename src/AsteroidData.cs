/*
 * Serializable record of an asteroid's type, starting position and rotation, size and health, with
 * preset defaults.
 */
using System;
using Microsoft.Xna.Framework;

//Asteroid DataClass

namespace EmpyreanFrontier
{
    [Serializable]
    public class AsteroidData
    {
        public string objectType = "a";
        public int asteroidType;
        public Vector3 initPosition;
        public Vector3 initRotation;
        public float size = 10.0f;
        public float maxHealth = 10.0f;
        /// <summary>
        /// Starts equal to maxHealth, though nothing here keeps the two in step.
        /// </summary>
        public float currentHealth = 10.0f;
    }
}
