using UnityEngine;

public class EmailComposer : MonoBehaviour {

	/// <summary>
	/// Builds the feedback text from device generation and OS version and hands it to the mail
	/// composer as a mailto: link.
	/// </summary>
	public void ShowEmailComposer () {
		
		string body = "Thanks for playing! We'd love to hear your comments. \n\nIf you find a bug, please let us know by filling out the details below and we'll try to fix it as soon as possible.\n\nDevice: " + iPhoneSettings.generation.ToString() + "\niOS Version: " + SystemInfo.operatingSystem + "\n\nPlease describe the issue in as much detail as you can:\n\n\nThank you very much for your support!\nVelneNia.co.uk";
		Application.OpenURL("mailto:?body=" + System.Uri.EscapeDataString(body));
	}
}
