// Stand-in for Unity's physics, not a physics engine: rays against box colliders only.
using System;

namespace UnityEngine;

public class BoxCollider : Component { }

public struct RaycastHit
{
    public Vector3 point, normal;
}

public static class Physics
{
    /// <summary>
    /// The nearest hit on the box collider of an active object whose layer is in the mask. The box is
    /// the unit cube under the object's position, rotation and localScale.
    /// </summary>
    public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
    {
        hitInfo = default;
        direction = direction * (1 / (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z));
        float nearest = maxDistance;
        bool found = false;
        foreach (BoxCollider box in Object.FindObjectsOfType(typeof(BoxCollider)))
        {
            Transform t = box.transform;
            if ((layerMask & 1 << box.gameObject.layer) == 0) continue;
            // The ray in the box's own axes, where its faces stand at plus and minus half its scale.
            Quaternion toBox = Quaternion.Inverse(t.rotation);
            Vector3 o = toBox * (origin - t.position), d = toBox * direction;
            float[] start = { o.x, o.y, o.z }, step = { d.x, d.y, d.z }, half = { t.localScale.x / 2, t.localScale.y / 2, t.localScale.z / 2 };
            float enter = 0, exit = nearest;
            int face = -1;
            for (int i = 0; i < 3; i++)
            {
                if (step[i] == 0)
                {
                    if (Math.Abs(start[i]) > half[i]) exit = -1;
                    continue;
                }
                float near = (-Math.Sign(step[i]) * half[i] - start[i]) / step[i];
                float far = (Math.Sign(step[i]) * half[i] - start[i]) / step[i];
                if (near > enter) { enter = near; face = i; }
                exit = Math.Min(exit, far);
            }
            if (face < 0 || enter > exit) continue;
            float[] normal = new float[3];
            normal[face] = -Math.Sign(step[face]);
            hitInfo.normal = t.rotation * new Vector3(normal[0], normal[1], normal[2]);
            hitInfo.point = origin + direction * enter;
            nearest = enter;
            found = true;
        }
        return found;
    }
}
