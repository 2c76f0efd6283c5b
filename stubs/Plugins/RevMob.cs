// Stand-in for the RevMob ad service's plug-in: no ad is shown or fetched; each ad it would show
// is written as one line.
using System.Collections.Generic;
using UnityEngine;

public class RevMob
{
	public static RevMob Start(Dictionary<string, string> appIds, string gameObjectName)
	{
		return new RevMob();
	}

	public void ShowFullscreen() { Debug.Log("RevMob: full-screen ad"); }
	public void ShowPopup() { Debug.Log("RevMob: pop-up ad"); }
}
