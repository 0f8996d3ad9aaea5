using UnityEngine;

public static class CurrentCompileTime {
	// WARNING: MUST be in this format
	public static readonly string Time = "04/20/2015 10:27:40";
}
