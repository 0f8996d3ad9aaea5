// Stand-ins for the ad services (AppLovin, Unity Ads): they log and keep what they are handed.
namespace UnityEngine.Advertisements
{
	public class MetaData(string category)
	{
		public string category = category;
		public Dictionary<string, object> Values = new();

		public void Set(string key, object value) => Values[key] = value;
	}

	public static class Advertisement
	{
		public static MetaData LastMetaData;

		public static void SetMetaData(MetaData metaData)
		{
			LastMetaData = metaData;
			Debug.Log($"Unity Ads metadata {metaData.category}: {string.Join(", ", metaData.Values)}");
		}
	}
}

public static class AppLovin
{
	public static string HasUserConsent;

	public static void SetHasUserConsent(string hasConsent)
	{
		HasUserConsent = hasConsent;
		UnityEngine.Debug.Log("AppLovin user consent: " + hasConsent);
	}
}
