/*
 * Turns game actions into named events with key/value parameters and passes each one to AppMetrica
 * through SendEvent. Each public method fixes its own event name and parameter keys, and reports
 * are grouped by those strings. Enums are sent as their names, and BigInt amounts are sent as
 * values parsed from their string form.
 */
using System.Collections.Generic;
using UnityEngine;
using Swensen;

namespace Clicker
{
public class AnalyticsManager : MonoBehaviour
{
    public void SendChestEvent(string reason)
    {
        var name = "open_chest";
        var dictionary = new Dictionary<string, object> {{ "reason", reason }};
        SendEvent(name, dictionary);
    }


    /// <summary>
    /// Hard currency arrives as an int and is sent unchanged, not negated as soft amounts are.
    /// </summary>
    public void SendHardEvent(GameCategory category, GameScreen screen, string itemId, int value)
    {
        var name = "hard_currency";
        var dictionary = new Dictionary<string, object> { };
		dictionary.Add ("category", category.ToString ());
		dictionary.Add ("screen", screen.ToString ());
		dictionary.Add ("item_id", itemId);
		dictionary.Add ("value", value);
        SendEvent(name, dictionary);
    }

    /// <summary>
    /// The BigInt becomes a double through its decimal string, so amounts beyond about 2^53 are
    /// rounded. The sign is then flipped, so a value of 1500 is sent as -1500.
    /// </summary>
    public void SendSoftEvent(GameCategory category, GameScreen screen, string itemId, BigInt value)
    {
        var name = "soft_currency";
        var dictionary = new Dictionary<string, object>
        {
            { "category", category.ToString() },
            { "screen", screen.ToString() },
            { "item_id", itemId },
            { "value", (double.Parse(value.ToString())) * -1 }
        };
        SendEvent(name, dictionary);
    }

    public void SendPlanetUnlockEvent(int planetId)
    {
        var name = "planet_unlock";
        var dictionary = new Dictionary<string, object> { { "planet_id", planetId } };
        SendEvent(name, dictionary);
    }

    public void SendMonsterUnlockEvent(int monsterId, int planetId, int monsterRank)
    {
        // Event names are sent exactly as written; changing one, including this spelling, reports
        // under a different event.
        var name = "moster_unlock";
		var dictionary = new Dictionary<string, object> { { "monster_id", monsterId }, { "planet_id", planetId }, { "monster_rank", monsterRank } };
        SendEvent(name, dictionary);
    }

    public void SendEpochUnlockEvent(int epochId, int planetId)
    {
        // The epoch id is reported under the level_id key.
        var name = "level_unlock";
        var dictionary = new Dictionary<string, object> { { "level_id", epochId }, { "planet_id", planetId } };
        SendEvent(name, dictionary);
    }

    public void SendTutorialEvent(int step)
    {
        var name = "tutorial";
        var dictionary = new Dictionary<string, object> { { "step", step } };
        SendEvent(name, dictionary);
    }

    public void SendVideoAdsEvent(AdsPlacement placement, AdsResult result, string object_id, AdsNetwork network)
    {
        var name = "video_ads_watch";
        var dictionary = new Dictionary<string, object> {
            { "placement", placement.ToString() },
            { "result", result.ToString() },
            { "object_id", object_id },
            { "network", network.ToString() }
        };
        SendEvent(name, dictionary);
    }

    /// <summary>
    /// The name argument fills the offer_name parameter; the event itself is always named offer.
    /// </summary>
    public void SendOfferEvent(string name, float price, string content, int duration, int purchase_time, string action)
    {
        var eventName = "offer";
        var dictionary = new Dictionary<string, object> {
            { "offer_name", name },
            { "offer_price", price },
            { "offer_content", content },
            { "offer_duration", duration },
            { "offer_purchase_time", purchase_time },
            { "offer_action", action } };
        SendEvent(eventName, dictionary);
    }

    public void SendUpgradeEvent(UpgradeType type, int level, int planetId)
    {
        // This name is also sent exactly as spelled, like moster_unlock above.
        var name = "upgrade_purchse";
        var dictionary = new Dictionary<string, object> { { "item_id", type.ToString() }, { "level", level }, { "planet_id", planetId } };
        SendEvent(name, dictionary);
    }

    public void SendBoosterEvent(BoosterType type)
    {
        var name = "booster_purchase";
        var dictionary = new Dictionary<string, object> { { "booster_id", type.ToString() }};
        SendEvent(name, dictionary);
    }

    /// <summary>
    /// Both branches send monster_purchase, and currency_name tells them apart. Hard amounts go
    /// through BigInt's int conversion, soft ones through a double parse, and any other MoneyType
    /// sends no event.
    /// </summary>
    public void SendMonsterEvent(MoneyType moneyType, BigInt value, string monsterId, string planetId, int monsterRank)
    {
        switch (moneyType)
        {
            case MoneyType.Hard:
                {
                    var name = "monster_purchase";
					var dictionary = new Dictionary<string, object> { { "currency_name", moneyType.ToString () }, { "value", (int)value }, { "monster_id", monsterId }, { "planet_id", planetId }, { "monster_rank", monsterRank }};
                    SendEvent(name, dictionary);
                    break;
                }
            case MoneyType.Soft:
                {
                    var name = "monster_purchase";
					var dictionary = new Dictionary<string, object> { { "currency_name", moneyType.ToString() }, { "value", double.Parse(value.ToString()) }, { "monster_id", monsterId }, { "planet_id", planetId }, { "monster_rank", monsterRank } };
                    SendEvent(name, dictionary);
                    break;
                }
        }
    }

    /// <summary>
    /// The price is the float local price in the given currency code, sent together with the
    /// transaction id.
    /// </summary>
    public void SendPaymentEvent(string inapp_id, string currency, float local_price, string transaction_id)
    {
        var name = "payment_succeed";
        var dictionary = new Dictionary<string, object> {
            { "inapp_id", inapp_id },
            { "currency", currency },
            { "price", local_price },
            { "transaction_id", transaction_id }
        };
        SendEvent(name, dictionary);
    }

    /// <summary>
    /// The rewards string is sent as one value under the singular key reward.
    /// </summary>
    public void SendMissionEvent(string mission_id, int mission_time, string rewards)
    {
        var name = "missions";
        var dictionary = new Dictionary<string, object> {
            { "mission_id", mission_id},
            { "mission_time", mission_time},
            { "reward", rewards }
        };

        SendEvent(name, dictionary);
    }

	/// <summary>
	/// Every event in this class passes through this one call, so switching the analytics backend
	/// affects only this line.
	/// </summary>
	public void SendEvent(string name, Dictionary<string, object> parameters)
	{
		AppMetrica.Instance.ReportEvent (name, parameters);
	}
}
}
