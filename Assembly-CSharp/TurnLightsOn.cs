/*
 * Turns on the first two child lights at intensity 2.5 when "Directional day" is missing or its
 * Light is disabled, and leaves them unchanged when that light is on.
 */
using UnityEngine;

public class TurnLightsOn : MonoBehaviour {

    private void Start()
    {
        // Checking for null first keeps GetComponent from being called on a missing object.
        if (GameObject.Find("Directional day") != null && (GameObject.Find("Directional day").GetComponent(typeof(Light)) as Light).enabled == false)
        {
            // Assumes at least two children, each with a Light.
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(0).light.enabled = true;
            transform.GetChild(0).light.intensity = 2.5f;

            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(1).light.intensity = 2.5f;
            transform.GetChild(1).light.enabled = true;
        }
        else if(GameObject.Find("Directional day") == null)
        {
            transform.GetChild(0).gameObject.SetActive(true);
            transform.GetChild(0).light.intensity = 2.5f;

            transform.GetChild(1).gameObject.SetActive(true);
            transform.GetChild(1).light.intensity = 2.5f;


            transform.GetChild(0).light.enabled = true;
            transform.GetChild(1).light.enabled = true;
        }
        
    }
}
