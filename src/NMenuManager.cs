/*
 * Holds the consent form and a stack of shown menus, and is reachable through Manager once it has
 * awakened.
 */
using UnityEngine;

public class NMenuManager : MonoBehaviour
{
	public static NMenuManager Manager { get; private set; }

	public AVConsentForm ConsentForm;

	private Stack<IMenu> m_Menus = new Stack<IMenu>();

	private void Awake()
	{
		Manager = this;
	}

	public void DisplayConsentForm()
	{
		m_Menus.Push(ConsentForm);
		ConsentForm.Show();
	}

	public void PopMenu()
	{
		// Pop throws on an empty stack, so each call must follow an earlier push.
		m_Menus.Pop().gameObject.SetActive(false);
	}
}
