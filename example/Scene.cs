/*
 * Assembles the consent form, mission badges and no-jump zones from components, and runs frames
 * until the region check answers.
 */
using UnityEngine;

// The scene, built from the game's classes as the engine loads it.
public static class Scene
{
	public static AVConsentForm BuildConsentForm()
	{
		// AddComponent sends Awake, so NMenuManager.Manager points at this instance at once.
		var manager = new GameObject("MenuManager").AddComponent<NMenuManager>();
		var form = manager.ConsentForm = new GameObject("ConsentForm").AddComponent<AVConsentForm>();
		// The form stays hidden until something shows it.
		form.gameObject.SetActive(false);
		form.YesButton = new GameObject("YesButton").AddComponent<tk2dUIItem>();
		form.NoButton = new GameObject("NoButton").AddComponent<tk2dUIItem>();
		form.coinsGemsPanel = new GameObject("CoinsGemsPanel");
		return form;
	}

	public static MissionBadges BuildMissionBadges()
	{
		var badges = new GameObject("MissionBadges").AddComponent<MissionBadges>();
		badges.MoreComingSoon = new GameObject("MoreComingSoon");
		badges.AllBadges =
		[
			new() { LevelsShownAt = [1, 2], BadgeIcon = new("BronzeBadge") },
			new() { LevelsShownAt = [3], BadgeIcon = new("SilverBadge") }
		];
		return badges;
	}

	public static NoJumpZone[] BuildNoJumpZones()
	{
		var bridge = new GameObject("BridgeZone").AddComponent<NoJumpZone>();
		bridge.transform.position = new Vector3(10, 0, 0);
		bridge.Radius = 2;
		return [new GameObject("RampZone").AddComponent<NoJumpZone>(), bridge];
	}

	// Runs frames until the region check answers, at most 3 s.
	public static bool RunUntilRegionAnswered()
	{
		// Each pass advances 0.02 s of engine time and then sleeps 20 ms, which gives the network
		// answer real time to arrive. False means 150 passes went by with no answer.
		for (int i = 0; i < 150 && !AVConsentForm.downloadedEEALocation; i++, Thread.Sleep(20))
			Engine.Frame(0.02f);
		return AVConsentForm.downloadedEEALocation;
	}
}
