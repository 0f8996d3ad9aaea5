/*
 * Shows a consent menu that stores whether the player allows personalised ads and passes that
 * choice to AppLovin and Unity Ads. From Awake, a coroutine polls a remote region check every ten
 * seconds, but only while online and not in play, until one request succeeds. If the reply marks
 * the player as in the EEA or unknown and no choice is stored yet, the menu manager is asked to
 * show this form. The choice is saved in PlayerPrefs as 0/1 ints, so it lasts across restarts,
 * while the region flags live only in static memory.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.Advertisements;

public class AVConsentForm : IMenu
{
    [HideInInspector]
    public static bool hasPickedConsent
    {
        // PlayerPrefs has no bool type, so any positive int reads as true, and a missing key falls
        // back to 0, which reads as false.
        get
        {
            return PlayerPrefs.GetInt("hasPickedConsent", 0) > 0;
        }
        set
        {
            PlayerPrefs.SetInt("hasPickedConsent", value ? 1 : 0);
        }
    }

    [HideInInspector]
    public static bool personalisedAdsAllowed
    {
        get
        {
            return PlayerPrefs.GetInt("personalisedAdsAllowed", 0) > 0;
        }
        set
        {
            PlayerPrefs.SetInt("personalisedAdsAllowed", value ? 1 : 0);
        }
    }

    /// <summary>
    /// Shared by every instance; once a request succeeds and sets this true, the polling loop
    /// stops.
    /// </summary>
    public static bool downloadedEEALocation = false;
    public static bool isInEEAOrUnknown = false;

    public tk2dUIItem YesButton;
    public tk2dUIItem NoButton;

    private void Awake()
    {
        StartCoroutine(PeriodicallyTryGettingEEALocation());
    }

    // Use this for initialization
    void Start()
    {
        YesButton.OnClick += YesOnClick;
        NoButton.OnClick += NoOnClick;
    }

    private void YesOnClick()
    {
        // Storing the choice first sets hasPickedConsent, so later region checks no longer reopen
        // the form.
        SetPersonalisedAdsStatus(true);
        AppLovin.SetHasUserConsent("true");
        // Unity Ads takes the consent as the string "true" or "false" under the "consent" key of
        // "gdpr" metadata.
        MetaData gdprMetaData = new MetaData("gdpr");
        gdprMetaData.Set("consent", "true");
        Advertisement.SetMetaData(gdprMetaData);

        NMenuManager.Manager.PopMenu();
    }

    private void NoOnClick()
    {
        SetPersonalisedAdsStatus(false);
        AppLovin.SetHasUserConsent("false");
        MetaData gdprMetaData = new MetaData("gdpr");
        gdprMetaData.Set("consent", "false");
        Advertisement.SetMetaData(gdprMetaData);

        NMenuManager.Manager.PopMenu();
    }

    public GameObject coinsGemsPanel;

    public override void Show()
    {
        // The panel is hidden after a 0.1 s delay rather than at once.
        StartCoroutine(DisableCoinsGemsPanel());
        base.Show();
    }

    IEnumerator DisableCoinsGemsPanel()
    {
        yield return new WaitForSeconds(.1f);
        NGUITools.SetActive(coinsGemsPanel, false);
    }

    private IEnumerator PeriodicallyTryGettingEEALocation()
    {
        while (downloadedEEALocation == false)
        {
            // When offline or during play, no request is made, but the loop still waits and tries
            // again ten seconds later.
            if ((Application.internetReachability != NetworkReachability.NotReachable) && TempData.GameState != GameState.Playing)
            {
                // Each attempt runs as its own coroutine, so a slow request can still be pending
                // when the next one starts.
                StartCoroutine(CheckIsInEEAOrUnknown());
            }

            yield return new WaitForSeconds(10f);
        }
    }

    public IEnumerator CheckIsInEEAOrUnknown()
    {
        var www = new WWW("http://consent-region.example/gdpr/eu");

        while (!www.isDone)
        {
            yield return null;
        }

        // A failed request leaves downloadedEEALocation false, so polling carries on.
        if (String.IsNullOrEmpty(www.error))
        {
            downloadedEEALocation = true;

            Debug.Log("isInEEAOrUnknown downloadedString: " + www.text);

            // Only the exact body "1" counts; any other text, for example "0" or "1\n", sets the
            // flag false.
            if (www.text == "1")
            {
                isInEEAOrUnknown = true;
            }
            else
            {
                isInEEAOrUnknown = false;
            }

            if (hasPickedConsent == false && isInEEAOrUnknown == true)
            {
                NMenuManager.Manager.DisplayConsentForm();
            }
        }
    }

    /// <summary>
    /// Both buttons route through here, so either answer counts as a stored choice.
    /// </summary>
    public void SetPersonalisedAdsStatus(bool areAllowed)
    {
        hasPickedConsent = true;
        personalisedAdsAllowed = areAllowed;
    }
}
