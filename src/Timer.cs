/*
 * Shows a countdown to a target time, measured against Core.Time.serverTime. After Init it
 * refreshes once a second and also whenever the object is enabled. Hours appear only when at least
 * one hour remains. Once the difference reaches zero or less, the end callback runs on every later
 * refresh, since nothing clears it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Clicker {
	public class Timer : MonoBehaviour {
		[SerializeField] private Text timerField;

		private float timeFromLastTimerUpdate;

		private bool initialized;
		private DateTime targetTime;

		private Action endCallback;

		public void Init(DateTime targetTime, Action endCallback) {
			this.targetTime = targetTime;
			this.endCallback = endCallback;
			initialized = true;
			updateTimer();
		}

		void OnEnable() {
			updateTimer();
		}

		void Update() {
			if (!initialized)
				return;
			timeFromLastTimerUpdate += Time.deltaTime;
			if (timeFromLastTimerUpdate >= 1f) {
				timeFromLastTimerUpdate = 0;
				updateTimer();
			}
		}

		void updateTimer() {
			if (!initialized)
				return;
			var timeDiff = targetTime - Core.Time.serverTime;
			// Example: 3725 seconds left gives h 1, m 62.08 % 60 = 2 and s 3725 % 60 = 5.
			int h = (int)timeDiff.TotalHours;
			int m = (int)(timeDiff.TotalMinutes % 60);
			int s = (int)(timeDiff.TotalSeconds % 60);
			if (h > 0)
				timerField.text = string.Format("{0}h {1}m {2}s", StringsCache.GetNumberWithZero(h), StringsCache.GetNumberWithZero(m), StringsCache.GetNumberWithZero(s));
			else timerField.text = string.Format("{0}m {1}s", StringsCache.GetNumberWithZero(m), StringsCache.GetNumberWithZero(s));
			if (timeDiff.TotalSeconds <= 0 && endCallback != null)
				endCallback();
		}
	}
}
