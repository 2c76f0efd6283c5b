// Stand-in for the Etcetera plug-in's native alert dialogs: the alert is written, not shown.
using UnityEngine;

public class EtceteraAndroid
{
	public static void showAlert(string title, string message, string positiveButton)
	{
		Debug.Log("Alert: " + title + " | " + message + " | [" + positiveButton + "]");
	}

	public static void showAlert(string title, string message, string positiveButton, string negativeButton)
	{
		Debug.Log("Alert: " + title + " | " + message + " | [" + positiveButton + "] [" + negativeButton + "]");
	}
}
