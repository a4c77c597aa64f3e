// Stand-in for the rate-this-app plugin: the phone's dialog is printed, and the host presses its
// buttons with RateMe.press. Like the plugin, it keeps the answer: after Rate or the don't-ask
// button it asks no more, after Remind Me Later not before the remind delay has passed.
using System;

public static class RateMe
{
	static TimeSpan remindMeDelay;
	static DateTime askAgainAt = DateTime.MinValue;
	static string appId;
	// The open dialog's buttons: rate, remind me, cancel; null while none is shown.
	static string[] buttons;

	public static void setRemindMeDelay(TimeSpan delay) { remindMeDelay = delay; }

	public static void askToRate(string appId, string title, string message, string rate, string remindMe, string cancel)
	{
		if (DateTime.Now < askAgainAt) return;
		RateMe.appId = appId;
		buttons = new[] { rate, remindMe, cancel };
		Console.WriteLine("[" + title + "] " + message + " [" + rate + "] [" + remindMe + "] [" + cancel + "]");
	}

	public static bool press(string button)
	{
		int pressed = buttons == null ? -1 : Array.FindIndex(buttons, b => string.Equals(b, button, StringComparison.OrdinalIgnoreCase));
		if (pressed < 0) return false;
		buttons = null;
		askAgainAt = pressed == 1 ? DateTime.Now + remindMeDelay : DateTime.MaxValue;
		if (pressed == 0)
		{
			Console.WriteLine("Opening the store page of " + appId);
			RateMeListener.OnRateClickedEvent?.Invoke();
		}
		else if (pressed == 1) RateMeListener.OnRemindMeClickedEvent?.Invoke();
		else RateMeListener.OnCancelClickedEvent?.Invoke();
		return true;
	}
}

public static class RateMeListener
{
	public static Action OnRateClickedEvent, OnRemindMeClickedEvent, OnCancelClickedEvent;
}
