// Stand-in for the Unity engine (not the engine itself): colliders as boxes, line casts and sphere overlaps.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    // Bounds: the object's position plus center, of the given size.
    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public bool isTrigger;

        public Bounds bounds => new Bounds(transform.position + center, size);
    }

    public class CapsuleCollider : Collider
    {
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        internal static List<Collider> colliders()
        {
            return Engine.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<Collider>()).ToList();
        }

        // The nearest collider whose bounds the segment crosses, triggers included, but not one that
        // holds the start point.
        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
        {
            hitInfo = new RaycastHit();
            float nearest = float.MaxValue;
            Vector3 way = end - start;
            foreach (Collider collider in colliders())
            {
                Bounds bounds = collider.bounds;
                if (bounds.contains(start))
                {
                    continue;
                }
                float enter = 0f, exit = 1f;
                for (int axis = 0; axis < 3 && enter <= exit; axis++)
                {
                    if (Math.Abs(way[axis]) < 1E-07f)
                    {
                        exit = start[axis] < bounds.min(axis) || start[axis] > bounds.max(axis) ? -1f : exit;
                        continue;
                    }
                    float t1 = (bounds.min(axis) - start[axis]) / way[axis], t2 = (bounds.max(axis) - start[axis]) / way[axis];
                    enter = Math.Max(enter, Math.Min(t1, t2));
                    exit = Math.Min(exit, Math.Max(t1, t2));
                }
                if (enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    hitInfo.collider = collider;
                    hitInfo.point = start + way * enter;
                }
            }
            return hitInfo.collider != null;
        }

        // The colliders of active objects on the mask's layers whose bounds come within radius.
        public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = -1)
        {
            return colliders().Where(c => ((1 << c.gameObject.layer) & layerMask) != 0 && distance(c.bounds, position) <= radius).ToArray();
        }

        private static float distance(Bounds bounds, Vector3 point)
        {
            Vector3 nearest = new Vector3(Math.Clamp(point.x, bounds.min(0), bounds.max(0)), Math.Clamp(point.y, bounds.min(1), bounds.max(1)), Math.Clamp(point.z, bounds.min(2), bounds.max(2)));
            return Vector3.Distance(nearest, point);
        }
    }
}
