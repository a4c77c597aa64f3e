/*
 * Hooks three logging handlers to RateMeListener's static button events, sets a six-hour reminder
 * delay, then shows the rating prompt; OnDestroy detaches the same handlers.
 */
using System;
using UnityEngine;

public class RateMePluginExample : MonoBehaviour
{
	private static string APP_ID = "com.example.shipparking3d";

	private void Start()
	{
		RateMeListener.OnRateClickedEvent += OnRateClicked;
		RateMeListener.OnRemindMeClickedEvent += OnRemindMeClicked;
		RateMeListener.OnCancelClickedEvent += OnCancelClicked;
		// TimeSpan(days, hours, minutes, seconds), so this is 6 hours.
		RateMe.setRemindMeDelay(new TimeSpan(0, 6, 0, 0));

		RateMe.askToRate(APP_ID, "Rate this app!", "If you enjoy it, rate it!", "Rate", "Remind Me Later", "Don't ask again");
	}

	private void OnDestroy()
	{
		// Static events hold references to this component, so unsubscribing stops calls into a
		// destroyed object.
		RateMeListener.OnRateClickedEvent -= OnRateClicked;
		RateMeListener.OnRemindMeClickedEvent -= OnRemindMeClicked;
		RateMeListener.OnCancelClickedEvent -= OnCancelClicked;
	}

	private void OnRateClicked()
	{
		Debug.Log("RateMePluginExample - Rate button clicked");
	}

	private void OnRemindMeClicked()
	{
		Debug.Log("RateMePluginExample - RemindMe button clicked");
	}

	private void OnCancelClicked()
	{
		Debug.Log("RateMePluginExample - Cancel button clicked");
	}
}
