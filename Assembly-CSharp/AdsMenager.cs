/*
 * Shows RevMob and Chartboost ads, each gated by a flag on XMLAdsControll.instance. The RevMob
 * session is created in Awake and stored in revmob, so the RevMob methods rely on Awake having run
 * first.
 */
using UnityEngine;
using System.Collections.Generic;

public class AdsMenager : MonoBehaviour
{
    //REVMOB
    private static readonly Dictionary<string, string> REVMOB_APP_IDS = new Dictionary<string, string>
    {
            { "Android", "YOUR_REVMOB_ANDROID_APP_ID" }
    };
    private RevMob revmob;

    /// <summary>
    /// Starts RevMob with the platform-to-app-ID dictionary, keeping the session for the show
    /// methods.
    /// </summary>
    private void Awake()
    {
        //REVMOB
        this.revmob = RevMob.Start(REVMOB_APP_IDS, "ADSManager");
    }

    //REVMOB
    public void RMShowFullScreenAd()
    {
        if (XMLAdsControll.instance.revmobON)
            revmob.ShowFullscreen();
    }

    private void RMShowPopUp()
    {
        if (XMLAdsControll.instance.revmobON)
            revmob.ShowPopup();
    }

    //CHARTBOOST
    public void CBShowInterstitial()
    {
        // Both the editor check and the Chartboost flag must pass before the request reaches
        // CBCache.
        if (!Application.isEditor && XMLAdsControll.instance.chartboostON)
        {
            Debug.Log("CBShowInterstitial");
            CBCache();
        }
    }

    private void CBShowMoreApps()
    {
        if (!Application.isEditor && XMLAdsControll.instance.chartboostON)
        {
            CBCache();
        }
    }

    private void CBCache()
    {
    }
}
