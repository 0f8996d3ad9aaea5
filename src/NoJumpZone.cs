/*
 * Sphere-shaped zones that a static check uses to tell whether a position lies inside any of them.
 * Each zone adds itself to a shared list in Start and removes itself in OnDestroy.
 * ExecuteInEditMode runs these in the editor as well.
 */
using UnityEngine;
using System.Collections.Generic;

[ExecuteInEditMode]
public class NoJumpZone : MonoBehaviour {

    private static List<NoJumpZone> _JumpZones = new List<NoJumpZone>();

    private static int _zi;

    public float Radius = 1f;

    private GameObject m_CachedGameObject;
    private Transform m_CachedTransform;

    public static bool IsInNoJumpZone(Vector3 position)
    {
        for (_zi = 0; _zi < _JumpZones.Count; _zi++)
        {
            if (_JumpZones[_zi].IsVectorInZone(position))
            {
                return true;
            }
        }
        return false;
    }

    public void Start()
    {
        m_CachedGameObject = gameObject;
        m_CachedTransform = m_CachedGameObject.transform;
        _JumpZones.Add(this);
    }

    void OnDestroy() {
        _JumpZones.Remove(this);
    }

    private bool IsVectorInZone(Vector3 position)
    {
        // Squared distance is compared with squared radius, which avoids a square root. The test
        // is strict, so with Radius 2 an offset of (0,2,0) gives 4 < 4, which is outside. Inactive
        // zones stay in the list but never match.
        if (m_CachedGameObject.activeInHierarchy && Vector3.SqrMagnitude(position - m_CachedTransform.position) < Radius * Radius)
        {
            return true;
        }
        return false;
    }

    void OnDrawGizmos() {
        Gizmos.DrawWireSphere(m_CachedTransform.position, Radius);
        // A cube with side 2 × Radius encloses the sphere.
        Gizmos.DrawWireCube(m_CachedTransform.position, new Vector3(Radius * 2, Radius * 2, Radius * 2));
    }
}
