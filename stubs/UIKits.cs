// Stand-ins for the UI kits (2D Toolkit's tk2dUIItem, NGUI's NGUITools).
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;

	public void Click() => OnClick?.Invoke();
}

public static class NGUITools
{
	public static void SetActive(GameObject go, bool state) => go.SetActive(state);
}
