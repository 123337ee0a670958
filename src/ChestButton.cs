/*
 * Moves a chest button across the screen from left to right and decides when it may appear again.
 * Awake and Start note when the epoch was chosen, hide the button and subscribe to game events.
 * Each player change feeds a readiness check, and when the chest is ready Go places it at a random
 * height on the left. Update slides it right until it passes maxx, and a click hides it and opens
 * the chest window. A click, a finished crossing or an epoch change during a crossing each store
 * the next allowed time in PlayerPrefs.
 */
using System;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

namespace Clicker
{
	public class ChestButton : MonoBehaviour
	{
		[SerializeField] private float speed = 50;
		[SerializeField] private float minx = -800;
		[SerializeField] private float maxx = 800;

		private DateTime timeOfEpochSelection;
		private RectTransform t;
		private bool active;
		private int checkIndex;

		void Awake()
		{
			t = transform as RectTransform;
			GetComponent<Button>().onClick.AddListener(() =>
			{
				Core.UI.chestOpen.Show();
				SetActive(false);
				// A click always postpones the next chest by 60 minutes, whatever the skip count
				// is.
				ShowAfterNMinutes(60);
			});
			timeOfEpochSelection = DateTime.Now;
		}

		void Start()
		{
			GameManager.onEpochSelected += onEpochSelected;
			Core.Player.OnChanged += onPlayerChanged;
			timeOfEpochSelection = DateTime.Now;
			gameObject.SetActive(false);
		}

		void onEpochSelected()
		{
			timeOfEpochSelection = DateTime.Now;
			if (active)
			{
				// The skip count is kept in PlayerPrefs and grows for each chest removed
				// unclicked. From the third skip on, the pause is 60 minutes instead of 5.
				skipsCounter++;
				SetActive(false);
				if (skipsCounter >= 3)
					ShowAfterNMinutes(60);
				else
					ShowAfterNMinutes(5);
			}
		}

		public void SetActive(bool active)
		{
			this.active = active;
			gameObject.SetActive(active);
		}

		void onPlayerChanged()
		{
			if (!active)
			{
				// checkIndex must exceed 10, so the eleventh player change after a reset is the
				// first that can launch a chest. If the chest is not ready then, every further
				// change checks again.
				checkIndex++;
				if (checkIndex > 10 && isChestReady && Core.Player.PlanetsSave.collection.Count > 4)
				{
					checkIndex = 0;
					Go();
				}
			}
		}

		DateTime nextChestTime
		{
			get
			{
				// The ticks are stored as a string. A missing key parses "0", which is tick 0, the
				// earliest DateTime, so on a first run the chest counts as due at once.
				long l = long.Parse(PlayerPrefs.GetString("cr2tbct34bc72tbx32dx56v3r", "0"));
				DateTime dt = new DateTime(l);
				return dt;
			}
			set
			{
				PlayerPrefs.SetString("cr2tbct34bc72tbx32dx56v3r", value.Ticks.ToString());
			}
		}

		bool isChestReady
		{
			get
			{
				// Ready needs at least 5 seconds since the last epoch selection and a stored time
				// that has been reached.
				return (DateTime.Now - timeOfEpochSelection).TotalSeconds >= 5 && nextChestTime <= DateTime.Now;
			}
		}

		public void Go()
		{
			active = true;
			// The vertical anchor is random, between 40% and 70% of the parent's height. The x
			// position starts at minx, the left edge of the path.
			float y = UnityEngine.Random.Range(0.4f, 0.7f);
			t.anchorMin = new Vector2(0.5f, y);
			t.anchorMax = new Vector2(0.5f, y);
			t.anchoredPosition = new Vector2(minx, 0);
			gameObject.SetActive(true);
		}

		void Update()
		{
			// speed is in canvas units per second. With the defaults, the path from -800 to 800 is
			// 1600 units, which takes 1600 / 50 = 32 seconds.
			t.anchoredPosition += new Vector2(speed * Time.deltaTime, 0);
			if (t.anchoredPosition.x > maxx)
			{
				SetActive(false);
				if (skipsCounter >= 3)
					ShowAfterNMinutes(60);
				else
					ShowAfterNMinutes(5);
			}
		}

		int skipsCounter { get { return PlayerPrefs.GetInt("wuyfn283rtycn83etfc3rt4c", 0); } set { PlayerPrefs.SetInt("wuyfn283rtycn83etfc3rt4c", value); } }

		public void ShowAfterNMinutes(long minutes)
		{
			nextChestTime = DateTime.Now.AddMinutes(minutes);
			Debug.Log("Chest pause " + minutes + " minutes");
		}
	}
}
