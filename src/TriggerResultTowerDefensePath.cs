/*
 * Turns a list of waypoint rays into a dense path of evenly spaced arrow positions and draws a
 * shared marker at each one. For each pair of consecutive waypoints, Init builds a quadratic curve
 * in the X-Z plane that bends according to the difference between their Direction.Y headings. It
 * samples the curve once to estimate its length, then again at about one point per spacing units.
 * Finally it stores in each point's Direction.Y the heading toward the next point. Draw moves and
 * redraws the marker found by markerID once per path point.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace EmpyreanFrontier
{
    [Serializable()]
    public class TriggerResultTowerDefensePath : TriggerResult
    {
        public List<Ray> initialPath = new List<Ray>();
        public List<Ray> path = new List<Ray>();
        public int markerID = -1;
        /// <summary>
        /// World distance between arrows along a segment. A segment whose estimated length is below
        /// this produces no points.
        /// </summary>
        public float spacing = 40000;
        public float arrowSize = 30;
        public override void Init(Game1 game)
        {
            type = "TriggerResultTowerDefensePath";

            for (int i = 0; i < initialPath.Count - 1; i++)
            {
                // The first pass samples one node per 10000 units of straight-line distance (e.g.
                // 100000 gives 10 nodes). It only serves to sum the chord lengths into d, an
                // estimate of the curve length.
                List<Ray> rays = ArcPathToTarget(initialPath[i], initialPath[i + 1], Vector3.Distance(initialPath[i].Position, initialPath[i + 1].Position) / 10000, 0);
                float d = 0;
                for (int j = 0; j < rays.Count - 1; j++)
                {
                    d = d + Vector3.Distance(rays[j].Position, rays[j + 1].Position);
                }
                // The second pass resamples with (int)(d / spacing) nodes; for example, d = 100000
                // with spacing 40000 gives 2. Nodes exclude a segment's start and include its end,
                // so shared waypoints appear once, and the first waypoint never enters path.
                List<Ray> finalRays = ArcPathToTarget(initialPath[i], initialPath[i + 1], (int)(d / (float)(spacing)), 0);
                path.AddRange(finalRays);
            }

            float angle = 0;
            Ray r = new Ray();
            // Replaces each point's Direction with (0, heading toward the next point, 0). X and Z
            // are 0 because the sampled rays were default-constructed.
            for (int i = 0; i < path.Count - 1; i++)
            {
                angle = FindAngleBetweenPoints(path[i].Position, path[i + 1].Position);
                r = new Ray();
                r.Position = path[i].Position;
                r.Direction = path[i].Direction;
                r.Direction.Y = angle;
                path[i] = r;
            }
            // The last point has no successor and reuses the previous heading; an empty path is
            // left as it is.
            if (path.Count > 0)
            {
                r = new Ray();
                r.Position = path[path.Count - 1].Position;
                r.Direction = path[path.Count - 1].Direction;
                r.Direction.Y = angle;
                path[path.Count - 1] = r;
            }
            base.Init(game);
        }
        public override void Update(Game1 game)
        {
            base.Update(game);
        }

        /// <summary>
        /// Returns points for t = (i + 1) / numArcNodes along the curve. The loop runs while i &lt;
        /// numArcNodes, so a fractional count is rounded up.
        /// </summary>
        public List<Ray> ArcPathToTarget(Ray arcStart, Ray arcEnd, float numArcNodes, float arcStrength)
        {
            List<Ray> arcLocations = new List<Ray>();
            float angleOfAttack = (arcEnd.Direction.Y - arcStart.Direction.Y);
            Vector3 displacement = arcEnd.Position - arcStart.Position;
            float modifier = 1;
            if (displacement.X != 0 && displacement.Z != 0)
            {
                // The modifier is the smaller of |dx/dz| and |dz/dx|, so it lies in 0..1: it is 1
                // on a diagonal and near 0 when the path is almost along one axis. If either
                // component is 0, it stays 1.
                modifier = Math.Abs(displacement.X / displacement.Z);
                if (Math.Abs(displacement.Z / displacement.X) < modifier)
                {
                    modifier = Math.Abs(displacement.Z / displacement.X);
                }
            }
            // The bend grows with the heading difference. For example, a difference of π/2 with
            // modifier 1 gives a strength of 0.5.
            arcStrength = (float)(angleOfAttack / (Math.PI / 2.0)) * 0.5f * modifier;
            // The control point is the midpoint plus the displacement rotated 90 degrees in X-Z,
            // times the strength. For start (0,0,0), end (10000,0,0) and strength 0.5, it is
            // (5000,0,5000). With 2 nodes, t = 0.5 gives (5000, y, 2500) and t = 1 gives the end
            // point.
            Vector3 arcControlNode = arcStart.Position + displacement / 2 + (new Vector3(-displacement.Z, displacement.Y, displacement.X)) * arcStrength;
            for (int i = 0; i < numArcNodes; i++)
            {
                float t = (i + 1) / numArcNodes;
                Ray arcLocation = new Ray();
                arcLocation.Position = arcStart.Position + (i + 1) * (displacement / 4);
                arcLocation.Position.X = (1 - t) * (1 - t) * arcStart.Position.X + 2 * (1 - t) * t * arcControlNode.X + t * t * arcEnd.Position.X;
                arcLocation.Position.Z = (1 - t) * (1 - t) * arcStart.Position.Z + 2 * (1 - t) * t * arcControlNode.Z + t * t * arcEnd.Position.Z;
                // Height does not follow the curve. It starts at the start height and rises by
                // rise / numArcNodes per node.
                float rise = arcEnd.Position.Y - arcStart.Position.Y;
                arcLocation.Position.Y = arcStart.Position.Y;
                arcLocation.Position.Y += i * rise / numArcNodes;
                arcLocations.Add(arcLocation);
            }
            return arcLocations;
        }
        /// <summary>
        /// Returns the heading from startPos toward endPos, in [0, 2π). It takes atan2(z, -x) of
        /// the normalised start-minus-end vector, adds π, then wraps the result. For example, an
        /// end point in +X gives π and one in +Z gives π/2.
        /// </summary>
        public float FindAngleBetweenPoints(Vector3 startPos, Vector3 endPos)
        {
            Vector3 direction = Vector3.Subtract(startPos, endPos);
            direction.Normalize();
            float angle = (float)Math.Atan2((double)(direction.Z), (double)(-direction.X));
            angle += MathHelper.Pi;
            while (angle >= MathHelper.TwoPi)
            {
                angle -= MathHelper.TwoPi;
            }
            while (angle < 0)
            {
                angle += MathHelper.TwoPi;
            }

            return angle;
        }
        public override void Draw(Game1 game, AdjustedGameTime gameTime, Matrix viewMatrix, Matrix projectionMatrix)
        {
            // One marker is shared by all points: its size, position and direction are overwritten
            // before each Draw, so afterwards it keeps the last point's values. If no marker is
            // found, nothing is drawn.
            int index = game.FindMarkerWithIndex(markerID);
            if (index != -1)
            {
                for (int i = 0; i < path.Count; i++)
                {
                    game.ActiveMarkers[index].size = arrowSize;
                    game.ActiveMarkers[index].position = path[i].Position;
                    game.ActiveMarkers[index].directionRadians = path[i].Direction;
                    game.ActiveMarkers[index].Draw(gameTime, game.GraphicsDevice, viewMatrix, projectionMatrix);
                }
            }
            base.Draw(game, gameTime, viewMatrix, projectionMatrix);
        }
    }
}
