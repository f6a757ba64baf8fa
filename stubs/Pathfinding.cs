// Stand-in for the A* Pathfinding Project (not rebuilt): a Seeker that answers every request
// with an open straight path, handed to the callback on a later frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    /// <summary>
    /// Called when a requested path is ready.
    /// </summary>
    public delegate void OnPathDelegate(Path p);

    /// <summary>
    /// A computed path: its waypoints, or an error.
    /// </summary>
    public class Path
    {
        public bool error;
        public List<Vector3> vectorPath = new List<Vector3>();
    }

    /// <summary>
    /// Finds paths for the object it sits on.
    /// </summary>
    public class Seeker : MonoBehaviour
    {
        /// <summary>
        /// A straight path from start to end, waypoints about 1 unit apart (both ends included);
        /// the callback gets it on a later frame unless this seeker is destroyed first.
        /// </summary>
        public Path StartPath(Vector3 start, Vector3 end, OnPathDelegate callback = null)
        {
            Path path = new Path();
            int steps = Math.Max(1, (int)Math.Round(Vector3.Distance(start, end)));
            for (int i = 0; i <= steps; i++)
            {
                path.vectorPath.Add(start + (end - start) * ((float)i / steps));
            }
            Debug.Log("[Seeker] path from " + start + " to " + end + ", " + path.vectorPath.Count + " waypoints");
            EngineLoop.Later(() =>
            {
                if (this != null)
                {
                    callback?.Invoke(path);
                }
            });
            return path;
        }
    }
}
