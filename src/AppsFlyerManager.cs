using UnityEngine;
using System.Collections.Generic;
using System;
using System.Linq;
namespace  Clicker
{
public class AppsFlyerManager : MonoBehaviour
{
    void Awake()
    {
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        AppsFlyer.setAppsFlyerKey("YOUR_APPSFLYER_DEV_KEY");
        AppsFlyer.setAppID ("YOUR_APP_ID");
#if UNITY_ANDROID
		AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY", "AppsFlyerTrackerCallbacks");
#elif UNITY_IPHONE
        AppsFlyer.init("YOUR_APPSFLYER_DEV_KEY");
#endif
    }

	public void TrackAdWatched(AdsNetwork network)
	{
		Dictionary<string, object> param = new Dictionary<string, object>();
		param.Add("network", network.ToString());
		TrackEvent(param, "ad_watched");
	}

    public void TrackEvent(Dictionary<string, object> dic, string eventName)
    {
		Dictionary<string, string> dictionary = new Dictionary<string, string> ();

		foreach (KeyValuePair<string, object> entry in dic)
		{
			dictionary.Add(entry.Key, entry.Value.ToString());
		}

		Debug.Log ("AppsFlyer track event " + eventName + " " + dictionary.Count);

		AppsFlyer.trackRichEvent (eventName, dictionary);
    }
}
}
