// Stand-in for the Unity engine: the members the scripts call, and Engine, which runs components and coroutines.
using System.Collections;
using System.Net.NetworkInformation;
using System.Reflection;

namespace UnityEngine;

public static class Engine
{
	static float s_Time;
	internal static List<MonoBehaviour> s_Starting = new();
	static List<(IEnumerator Routine, float Due)> s_Routines = new();

	// Advances the clock, starts new components and resumes each coroutine that is due.
	public static void Frame(float seconds)
	{
		s_Time += seconds;
		var starting = s_Starting.ToArray();
		s_Starting.Clear();
		foreach (var component in starting) SendMessage(component, "Start");
		var due = s_Routines.FindAll(r => s_Time >= r.Due);
		s_Routines.RemoveAll(due.Contains);
		foreach (var r in due) Run(r.Routine);
	}

	public static void SendMessage(object target, string method) =>
		target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, null);

	internal static void Run(IEnumerator routine)
	{
		if (routine.MoveNext()) s_Routines.Add((routine, s_Time + ((routine.Current as WaitForSeconds)?.Seconds ?? 0)));
	}
}

public class GameObject(string name)
{
	public string name = name;
	public Transform transform = new();
	List<MonoBehaviour> m_Components = new();
	bool m_Active = true;

	public bool activeInHierarchy => m_Components != null ? m_Active : throw new InvalidOperationException(name + " is destroyed");

	/// <summary>
	/// This only sets a flag: no OnEnable or OnDisable is sent and coroutines keep running, whereas
	/// Unity stops a deactivated object's coroutines.
	/// </summary>
	public void SetActive(bool value) => m_Active = value;

	/// <summary>
	/// This takes effect at once, sending OnDestroy and dropping pending Start calls, whereas
	/// Unity's Destroy waits until the current frame ends.
	/// </summary>
	public static void Destroy(GameObject obj)
	{
		obj.m_Components.ForEach(c => Engine.SendMessage(c, "OnDestroy"));
		Engine.s_Starting.RemoveAll(obj.m_Components.Contains);
		obj.m_Components = null;
	}

	public T AddComponent<T>() where T : MonoBehaviour, new()
	{
		var component = new T { gameObject = this };
		Engine.SendMessage(component, "Awake");
		Engine.s_Starting.Add(component);
		m_Components.Add(component);
		return component;
	}
}

public class MonoBehaviour
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;

	public void StartCoroutine(IEnumerator routine) => Engine.Run(routine);
}

public class Transform
{
	public Vector3 position;
}

public record struct Vector3(float x, float y, float z)
{
	public static Vector3 operator -(Vector3 a, Vector3 b) => new(a.x - b.x, a.y - b.y, a.z - b.z);
	public static float SqrMagnitude(Vector3 v) => v.x * v.x + v.y * v.y + v.z * v.z;
	public override string ToString() => $"({x}, {y}, {z})";
}

public static class PlayerPrefs
{
	/// <summary>
	/// Values live only in memory for the process, whereas Unity saves PlayerPrefs to disk.
	/// </summary>
	static Dictionary<string, int> s_Ints = new();

	public static int GetInt(string key, int defaultValue) => s_Ints.GetValueOrDefault(key, defaultValue);
	public static void SetInt(string key, int value) => s_Ints[key] = value;
}

public static class Resources
{
	// Loads <path>.prefab from a Resources folder beside the program.
	public static object Load(string path, Type type) =>
		File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab")) ? new GameObject(Path.GetFileName(path)) : null;
}

public static class Debug
{
	public static void Log(object message) => Console.WriteLine(message);
	public static void LogError(object message) => Console.WriteLine("Error:" + message);
}

public static class Gizmos
{
	public static void DrawWireSphere(Vector3 center, float radius) => Debug.Log($"Gizmo: wire sphere {center} radius {radius}");
	public static void DrawWireCube(Vector3 center, Vector3 size) => Debug.Log($"Gizmo: wire cube {center} size {size}");
}

public record WaitForSeconds(float Seconds);

public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

public static class Application
{
	public static NetworkReachability internetReachability =>
		NetworkInterface.GetIsNetworkAvailable() ? NetworkReachability.ReachableViaLocalAreaNetwork : NetworkReachability.NotReachable;
}

public class WWW(string url)
{
	Task<string> m_Request = new HttpClient().GetStringAsync(url);

	public bool isDone => m_Request.IsCompleted;
	public string text => m_Request.IsCompletedSuccessfully ? m_Request.Result : "";
	public string error => m_Request.Exception?.InnerException.Message;
}

public class HideInInspectorAttribute : Attribute { }

public class ExecuteInEditMode : Attribute { }
