/*
 * Runs the game's features once the way the engine would: a local region server answers through
 * http_proxy, frames run until the region check answers, and then the consent form, mission
 * badges, no-jump zones, character asset, power-up pool and file store are each exercised and
 * logged.
 */
using TorriRo.IO;
using UnityEngine;

// The engine's part. Arguments: yes or no, then the player's region (none: unknown).
var server = new ConsentRegionServer(args.ElementAtOrDefault(1));
Environment.SetEnvironmentVariable("http_proxy", server.Url);
var form = Scene.BuildConsentForm();
var badges = Scene.BuildMissionBadges();
var zones = Scene.BuildNoJumpZones();
Scene.RunUntilRegionAnswered();
Debug.Log("Consent form shown: " + form.gameObject.activeInHierarchy);
// Any first argument other than no, including none, makes this block click Yes.
if (form.gameObject.activeInHierarchy)
{
	Engine.Frame(0.2f);
	Debug.Log("Coins/gems panel shown: " + form.coinsGemsPanel.activeInHierarchy);
	(args.FirstOrDefault() == "no" ? form.NoButton : form.YesButton).Click();
	Debug.Log($"Personalised ads allowed: {AVConsentForm.personalisedAdsAllowed}, form shown: {form.gameObject.activeInHierarchy}");
}

// Level 1 gives the bronze badge and level 3 the silver one; level 9 is listed in no badge, so it
// gives MoreComingSoon.
foreach (int level in new[] { 1, 3, 9 })
	Debug.Log($"Badge at level {level}: {badges.GetBadgeAtLevel(level).name}");

// With the ramp at the origin switched off, x=0 is in no active zone. x=11 lies within the
// bridge's radius 2 around x=10, and x=5 does not.
zones[0].gameObject.SetActive(false);
foreach (int x in new[] { 0, 5, 11 })
	Debug.Log($"No jump at x={x}: {NoJumpZone.IsInNoJumpZone(new Vector3(x, 0, 0))}");
foreach (var zone in zones)
	Engine.SendMessage(zone, "OnDrawGizmos");

var rider = new BMXCharacterAssetData { Path = "Characters/Rider" };
rider.Load();
Debug.Log("Loaded: " + rider.ObjectData.name);
rider.Unload();
Debug.Log("Unloaded: " + !rider.IsLoaded() + rider.ObjectData);
new BMXCharacterAssetData { Path = "Characters/Nobody" }.Load();

var mesh = new GameObject("PowerUpMesh").AddComponent<AVManagedGameObject>();
var powerUp = new PowerUpObject(mesh, default);
powerUp.Release();
powerUp.Release();
Debug.Log("Power-up released, mesh active: " + mesh.gameObject.activeInHierarchy);

AVFile.WriteAllText("save.txt", "level 1");
AVFile.WriteAllText("save.txt", "level 3");
Debug.Log(AVFile.ReadAllText("save.txt") + ", other.txt exists: " + AVFile.Exists("other.txt"));
