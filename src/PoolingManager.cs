/// <summary>
/// Deactivates each recycled object and pushes it onto one static stack shared by the whole
/// process.
/// </summary>
public static class PoolingManager
{
	private static Stack<AVManagedGameObject> m_Pool = new Stack<AVManagedGameObject>();

	public static void Recycle(AVManagedGameObject managedObject)
	{
		managedObject.gameObject.SetActive(false);
		m_Pool.Push(managedObject);
	}
}
