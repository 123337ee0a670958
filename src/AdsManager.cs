/*
 * Presents several ad networks behind one IAdsManager and chooses which one serves each ad. Awake
 * creates the Unity Ads, AdMob and Facebook managers and lists the enabled ones in that order. The
 * SetEnabled methods add or remove one source and re-sort the list by Index. Readiness checks pass
 * when any listed source is ready. Both show methods pick a start position from a persistent
 * counter, skip sources that aren't ready, and hand the ad to the first ready one; the banner
 * always goes to AdMob.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Clicker
{

public class AdsManager : MonoBehaviour, IAdsManager
{
    private bool unityAdsEnabled = true;
    private bool admobAdsEnabled = true;
    private bool facebookAdsEnabled = false;

    private UnityAdsManager unityAds;
    private AdmobManager admobAds;
    private FacebookAdsManager facebookAds;
    private List<IAdsManager> adSources;
    private IAdsManager currentAds;
    /// <summary>
    /// Once Unity Ads has started this many shows, selection rotates instead of always starting at
    /// the first source.
    /// </summary>
    private int alternateNumber = 5;
    /// <summary>
    /// Kept in PlayerPrefs, so the rotation position carries over between sessions; it is reduced
    /// modulo the list size only when used, never stored wrapped.
    /// </summary>
    private int currentIndex
    {
        get
        {
            return PlayerPrefs.GetInt("423c84ty34t78934tv7b34", 0);
        }
        set
        {
            PlayerPrefs.SetInt("423c84ty34t78934tv7b34", value);
        }
    }

    public int Index
    {
        get
        {
            return 0;
        }
    }

	public int ShowsNumber { get; set; }

    private void Awake()
    {
        unityAds = Core.CreateInstance<UnityAdsManager>();
        admobAds = Core.CreateInstance<AdmobManager>();
        facebookAds = Core.CreateInstance<FacebookAdsManager>();

        adSources = new List<IAdsManager>();
        if (unityAdsEnabled)
            adSources.Add(unityAds);
        if (admobAdsEnabled)
            adSources.Add(admobAds);
        if (facebookAdsEnabled)
            adSources.Add(facebookAds);

        currentAds = unityAds;
    }

    public void SetEnabledUnityAds(bool enabled)
    {
        if (enabled)
        {
            if (!adSources.Contains(unityAds))
                adSources.Add(unityAds);
        }
        else
        {
            adSources.Remove(unityAds);
        }

        unityAdsEnabled = enabled;
        sortAds();
    }

    public void SetEnabledAdmobAds(bool enabled)
    {
        if (enabled)
        {
            if (!adSources.Contains(admobAds))
                adSources.Add(admobAds);
        }
        else
        {
            adSources.Remove(admobAds);
        }

        admobAdsEnabled = enabled;
        sortAds();
    }

    public void SetEnabledFacebookAds(bool enabled)
    {
        if (enabled)
        {
            if (!adSources.Contains(facebookAds))
                adSources.Add(facebookAds);
        }
        else
        {
            adSources.Remove(facebookAds);
        }

        facebookAdsEnabled = enabled;
        sortAds();
    }

	/// <summary>
	/// Sorts by ascending Index. It runs only after a toggle, so the list built in Awake keeps its
	/// insertion order until then.
	/// </summary>
	void sortAds()
    {
        adSources.Sort((x, y) => x.Index.CompareTo(y.Index));
    }

    public void UpdateAlternateNumber(int number)
    {
        alternateNumber = number;
    }

    public bool IsRewardedReady
    {
        get
        {
            foreach (var item in adSources)
            {
                if (item.IsRewardedReady)
                    return true;
            }
            return false;
        }
    }

    public bool IsSimpleReady
    {
        get
        {
            foreach (var item in adSources)
            {
                if (item.IsSimpleReady)
                    return true;
            }
            return false;
        }
    }

    public bool IsVideoReady(AdsPlacement placement)
    {
        foreach (var item in adSources)
        {
            if (item.IsVideoReady(placement))
                return true;
        }

        return false;
    }

    /// <summary>
    /// The banner ignores the enabled flags and is served only by AdMob.
    /// </summary>
    public void ShowBottomBanner()
    {
        if (admobAds != null)
            admobAds.ShowBottomBanner();
    }

    public void HideBottomBanner()
    {
        if (admobAds != null)
            admobAds.HideBottomBanner();
    }

    /// <summary>
    /// Example with sources [Unity, AdMob] and alternateNumber 5: if Unity's ShowsNumber is 3,
    /// currentIndex resets to 0 and Unity is tried first. At 5 or more, currentIndex goes from 0 to
    /// 1, so AdMob is tried first, and the next call goes to 2, which is Unity again.
    /// </summary>
    public void ShowRewarded(System.Action successCallback, AdsPlacement placement, string objectId)
    {
        if (unityAds.ShowsNumber >= alternateNumber)
            currentIndex++;
        else
            currentIndex = 0;
        // adSources must hold at least one source, because the index is taken modulo its count.
        currentAds = adSources[currentIndex % adSources.Count];

        // Advances past sources that aren't ready, checking at most Count of them. The last step
        // can land on a source the loop never checked, so readiness is tested once more before
        // showing.
        for (int i = 0; i < adSources.Count; i++)
        {
            if (!currentAds.IsVideoReady(placement))
            {
                currentIndex ++;
                currentAds = adSources[currentIndex % adSources.Count];
            }
            else
                break;
        }

        // If no source is ready, nothing is shown and the success callback never runs.
        if (currentAds != null && currentAds.IsVideoReady(placement))
            currentAds.ShowRewarded(successCallback, placement, objectId);
    }

    /// <summary>
    /// Uses the same selection as ShowRewarded, but passes no callback.
    /// </summary>
    public void ShowSimpleAd(AdsPlacement placement, string objectId)
    {
        if (unityAds.ShowsNumber >= alternateNumber)
            currentIndex++;
        else
            currentIndex = 0;

        currentAds = adSources[currentIndex % adSources.Count];

        for (int i = 0; i < adSources.Count; i++)
        {
            if (!currentAds.IsVideoReady(placement))
            {
                currentIndex++;
                currentAds = adSources[currentIndex % adSources.Count];
            }
            else
                break;
        }
		if (currentAds != null && currentAds.IsVideoReady(placement))

            currentAds.ShowSimpleAd(placement, objectId);
    }
}
}
