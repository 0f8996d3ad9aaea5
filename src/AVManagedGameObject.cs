/*
 * An empty component that PoolingManager.Recycle hides and stacks.
 */
using UnityEngine;

public class AVManagedGameObject : MonoBehaviour
{
}
