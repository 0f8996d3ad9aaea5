/*
 * Pairs a pooled mesh with a power-up type and hands the mesh back to the pool on request.
 */
using UnityEngine;

public class PowerUpObject
{

    public AVManagedGameObject mesh;
    public PowerUpType type;

    // Constructor
    public PowerUpObject(AVManagedGameObject _mesh, PowerUpType _type)
    {
        this.mesh = _mesh;
        this.type = _type;
    }

    // Every PowerUpObject must be pooled manually
    public void Release()
    {
        if (mesh != null)
        {
            PoolingManager.Recycle(mesh);
            // Clearing the field makes any later Release call do nothing, so the mesh is recycled
            // only once.
            mesh = null;
        }
    }

}
