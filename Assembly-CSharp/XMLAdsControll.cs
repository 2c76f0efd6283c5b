using UnityEngine;

/// <summary>
/// Says which ad networks may show ads. Nothing is downloaded: both are allowed unless a flag is
/// turned off.
/// </summary>
public class XMLAdsControll : MonoBehaviour
{
    public static XMLAdsControll instance;

    public bool revmobON = true;
    public bool chartboostON = true;

    private void Awake()
    {
        instance = this;
    }
}
