// Stand-in for the Etcetera plug-in's native alert dialogs: the alert is written, not shown, and
// a button is pressed through the stand-in's own EtceteraAndroidManager.PressButton.
using System;
using UnityEngine;

public class EtceteraAndroid
{
	public static void showAlert(string title, string message, string positiveButton)
	{
		Debug.Log("Alert: " + title + " | " + message + " | [" + positiveButton + "]");
		EtceteraAndroidManager.openButtons = new[] { positiveButton };
	}

	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		Debug.Log("Alert: " + title + " | " + message + " | [" + positiveButton + "] [" + negativeButton + "]");
		EtceteraAndroidManager.openButtons = new[] { positiveButton, negativeButton };
	}
}

public class EtceteraAndroidManager
{
	/// <summary>The text of the alert button that was pressed.</summary>
	public static event Action<string> alertButtonClickedEvent;

	/// <summary>The stand-in's own: the buttons of the open alert, null when none is open.</summary>
	public static string[] openButtons;

	/// <summary>The stand-in's own: presses a button of the open alert, which closes it and reports the
	/// button; false when no alert is open or it has no such button.</summary>
	public static bool PressButton(string button)
	{
		if (openButtons == null || Array.IndexOf(openButtons, button) < 0) return false;
		openButtons = null;
		if (alertButtonClickedEvent != null) alertButtonClickedEvent(button);
		return true;
	}
}
