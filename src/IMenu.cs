/*
 * Base menu whose Show only activates its game object; subclasses may override it.
 */
using UnityEngine;

public class IMenu : MonoBehaviour
{
	public virtual void Show()
	{
		gameObject.SetActive(true);
	}
}
