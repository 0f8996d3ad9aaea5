/*
 * xUnit tests that drive the game's components through the engine's frame loop and check the
 * consent form, region check, mission badges, no-jump zones, character asset, power-up pool and
 * file store. Many tests touch shared static state, such as the consent flags, pending coroutines,
 * the menu manager, game state and the default proxy. For that reason the constructor settles that
 * state first, and Serve resets the region flags for each test that needs the server. Console
 * output is captured so that assertions can search the logs.
 */
using System.Net;
using TorriRo.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class JobsTests
{
	StringWriter m_Output = new();

	// Ends earlier region checks; tests that ask say so.
	public JobsTests()
	{
		Console.SetOut(m_Output);
		// A ten-second frame resumes each coroutine left over from earlier tests that is due
		// within that time, with the answered flag already set.
		AVConsentForm.downloadedEEALocation = true;
		Engine.Frame(10f);
	}

	static ConsentRegionServer Serve(string region, bool picked)
	{
		var server = new ConsentRegionServer(region);
		// WWW makes a new HttpClient for each request, and that client uses this default proxy, so
		// region requests reach the local server.
		HttpClient.DefaultProxy = new WebProxy(server.Url);
		// Clearing the flag makes RunUntilRegionAnswered wait for this server's answer; picked
		// says whether the player has already chosen.
		AVConsentForm.downloadedEEALocation = false;
		AVConsentForm.hasPickedConsent = picked;
		return server;
	}

	[Theory, InlineData(true), InlineData(false)]
	public void AnswerStoresChoiceTellsAdServicesAndClosesForm(bool yes)
	{
		AVConsentForm.hasPickedConsent = false;
		var form = Scene.BuildConsentForm();
		// One frame runs Start on the new components before the menu is displayed and a button is
		// clicked.
		Engine.Frame(0.02f);
		NMenuManager.Manager.DisplayConsentForm();
		(yes ? form.YesButton : form.NoButton).Click();
		Assert.True(AVConsentForm.hasPickedConsent);
		Assert.Equal(yes, AVConsentForm.personalisedAdsAllowed);
		var consent = yes ? "true" : "false";
		// For yes, AppLovin must get "true" and the Unity Ads metadata must have category gdpr and
		// consent "true". The tuple compare shows that the consent value is that string, not a
		// bool.
		Assert.Equal((consent, "gdpr", consent), (AppLovin.HasUserConsent, Advertisement.LastMetaData.category, Advertisement.LastMetaData.Values["consent"]));
		Assert.False(form.gameObject.activeInHierarchy);
	}

	[Fact]
	public void ShowHidesCoinsGemsPanelAfterATenthOfASecond()
	{
		var form = Scene.BuildConsentForm();
		form.Show();
		// The two frames place the panel's hide delay after 0.05 s and no later than 0.11 s of
		// engine time.
		Engine.Frame(0.05f);
		Assert.True(form.gameObject.activeInHierarchy && form.coinsGemsPanel.activeInHierarchy);
		Engine.Frame(0.06f);
		Assert.False(form.coinsGemsPanel.activeInHierarchy);
	}

	/// <summary>
	/// Cases: DE with no choice yet shows the form, DE with a choice already made does not, and US
	/// does not.
	/// </summary>
	[Theory, InlineData("DE", false, true), InlineData("DE", true, false), InlineData("US", false, false)]
	public void RegionCheckDisplaysFormInEEAWithNoChoiceMade(string region, bool picked, bool displayed)
	{
		var server = Serve(region, picked);
		var form = Scene.BuildConsentForm();
		Assert.True(Scene.RunUntilRegionAnswered());
		server.Stop();
		// Only DE counts as in the EEA here, so US must leave the flag false.
		Assert.Equal(region == "DE", AVConsentForm.isInEEAOrUnknown);
		Assert.Equal(displayed, form.gameObject.activeInHierarchy);
	}

	[Fact]
	public void RegionCheckWaitsWhilePlayingAndAsksAgainWhenServerIsDown()
	{
		var server = Serve("DE", false);
		TempData.GameState = GameState.Playing;
		var form = Scene.BuildConsentForm();
		// While Playing, no answer comes within the wait, although the server is up.
		Assert.False(Scene.RunUntilRegionAnswered());
		TempData.GameState = GameState.NotPlaying;
		server.Stop();
		// Ten seconds lets the waiting check come due again. With the server stopped it still gets
		// no answer, and only after the restart and another ten seconds does one arrive.
		Engine.Frame(10f);
		Assert.False(Scene.RunUntilRegionAnswered());
		server = Serve("DE", false);
		Engine.Frame(10f);
		Assert.True(Scene.RunUntilRegionAnswered());
		server.Stop();
		Assert.True(form.gameObject.activeInHierarchy);
	}

	[Fact]
	public void MissionBadgeForLevelOrMoreComingSoon()
	{
		var badges = Scene.BuildMissionBadges();
		Engine.Frame(0.02f);
		// Level 2 is listed under the bronze badge, so its exact icon object comes back.
		Assert.Same(badges.AllBadges[0].BadgeIcon, badges.GetBadgeAtLevel(2));
		Assert.Same(badges.MoreComingSoon, badges.GetBadgeAtLevel(9));
	}

	[Fact]
	public void NoJumpZonesHoldPositionsInActiveZonesAndAreDrawn()
	{
		var zones = Scene.BuildNoJumpZones();
		Engine.Frame(0.02f);
		// The ramp zone at the origin is now inactive. The bridge at x=10 with radius 2 holds x=11
		// (distance 1) but not x=5 (distance 5), and it drops out once its game object is
		// destroyed.
		zones[0].gameObject.SetActive(false);
		Assert.True(NoJumpZone.IsInNoJumpZone(new Vector3(11, 0, 0)));
		Assert.False(NoJumpZone.IsInNoJumpZone(new Vector3(5, 0, 0)));
		Assert.False(NoJumpZone.IsInNoJumpZone(new Vector3(0, 0, 0)));
		Engine.SendMessage(zones[1], "OnDrawGizmos");
		// The gizmo text comes through Debug.Log into the captured output.
		Assert.Contains("sphere (10, 0, 0) radius 2", m_Output.ToString());
		GameObject.Destroy(zones[1].gameObject);
		Assert.False(NoJumpZone.IsInNoJumpZone(new Vector3(11, 0, 0)));
	}

	[Fact]
	public void CharacterAssetLoadsUnloadsAndLogsBadPathsAndEarlyReads()
	{
		var rider = new BMXCharacterAssetData { Path = "Characters/Rider" };
		// This needs Resources/Characters/Rider.prefab beside the test binary; the loaded object
		// is named after the last path segment.
		rider.Load();
		Assert.Equal("Rider", rider.ObjectData.name);
		rider.Unload();
		Assert.Null(rider.ObjectData);
		// Reading ObjectData after Unload gives null and logs this message.
		Assert.Contains("hasn't yet been loaded", m_Output.ToString());
		var nobody = new BMXCharacterAssetData { Path = "Characters/Nobody" };
		nobody.Load();
		// A missing prefab makes Load log "Issue loading" and leaves the asset not loaded.
		Assert.Contains("Issue loading", m_Output.ToString());
		Assert.False(nobody.IsLoaded());
	}

	[Fact]
	public void PowerUpReturnsItsMeshToThePoolOnce()
	{
		var mesh = new GameObject("PowerUpMesh").AddComponent<AVManagedGameObject>();
		var powerUp = new PowerUpObject(mesh, default);
		powerUp.Release();
		Assert.False(mesh.gameObject.activeInHierarchy);
		mesh.gameObject.SetActive(true);
		// The mesh was reactivated by hand, so if it stays active here, the second Release did not
		// recycle it again.
		powerUp.Release();
		Assert.True(mesh.gameObject.activeInHierarchy);
	}

	[Fact]
	public void FilesAreWrittenOverwrittenAndRead()
	{
		AVFile.WriteAllText("save.txt", "level 1");
		AVFile.WriteAllText("save.txt", "level 3");
		Assert.Equal("level 3", AVFile.ReadAllText("save.txt"));
		Assert.False(AVFile.Exists("other.txt"));
		// Reading a name that was never written throws KeyNotFoundException rather than a file
		// exception.
		Assert.Throws<KeyNotFoundException>(() => AVFile.ReadAllText("other.txt"));
	}
}
