/*
 * Sends an airplane or a helicopter across the scene each time the combined car and tram score
 * reaches a multiple of 45, or when the "a" key is pressed. ChooseOne picks the object and a start
 * point on one edge of a 300×300 square. An iTween move carries it to the point mirrored through
 * the origin, and EndFlight hides both objects 15 seconds later. Sound plays only while the
 * PlayerPrefs key "TrSoundOff" is 0.
 */
using UnityEngine;
using System.Collections;

public class AirplaneOrHeli : MonoBehaviour
{
    private string chosen;
    private Vector3 startVec = new Vector3(0,0,0);
    private Transform ObjToMove;
    private int actualScore;
    /// <summary>
    /// Index 0 is used for choice "A" and index 1 for "H".
    /// </summary>
    public GameObject[] gos;
    private Vector3 startPoint;
    private Vector3 endPoint;
    private float startTime;
    private GlobalVariables GV;
    /// <summary>
    /// Holds the last score that triggered a flight, so a score held across many frames fires once.
    /// </summary>
    private int onlyOnce;
    // Use this for initialization
    void Start () {
        chosen = string.Empty;
        GV = GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
    }
    
    void ChooseOne()
    {
        // Stopping the pending hide first keeps an earlier timer from hiding the new flight early.
        StopCoroutine("EndFlight");
        Debug.Log("choose");
        if(UnityEngine.Random.Range(0,2) == 0)
        {
            chosen = "H";
        }
        else
        {
            chosen = "A";
        }
        
        // Each case fixes one coordinate at ±150 and randomizes the other, placing the start on
        // one of the four edges.
        int r = UnityEngine.Random.Range(0,4);
        if(r == 0)
        {
            startVec.z = -150f;
            startVec.y = 16f;
            startVec.x = UnityEngine.Random.Range(-150f,150f);
        }
        else if(r == 1)
        {
            startVec.z = 150f;
            startVec.y = 16f;
            startVec.x = UnityEngine.Random.Range(-150f,150f);
        }
        else if(r == 2)
        {
            startVec.z = UnityEngine.Random.Range(-150f,150f);
            startVec.y = 16f;
            startVec.x = -150f;
        }
        else if(r == 3)
        {
            startVec.z = UnityEngine.Random.Range(-150f,150f);
            startVec.y = 16f;
            startVec.x = 150f;
        }
        
        Debug.Log("startVec " + startVec);
        
        if(chosen == "A")
        {
            ObjToMove = gos[0].transform;
            gos[0].transform.position = startVec;
            gos[0].transform.LookAt(new Vector3(startVec.x*-1f, 12f, startVec.z*-1f));
            gos[0].SetActive(true);
        }
        else if(chosen == "H")
        {
            ObjToMove = gos[1].transform;
            gos[1].transform.position = startVec;
            gos[1].transform.LookAt(new Vector3(startVec.x*-1f, 12f, startVec.z*-1f));
            gos[1].SetActive(true);
        }
        // The end point negates x and z and lowers y to 12. For example, a start of (-150, 16, 40)
        // ends at (150, 12, -40), crossing the centre.
        endPoint = new Vector3(startVec.x*-1f, 12f, startVec.z*-1f);
        StartCoroutine("EndFlight");
        
        iTween.MoveTo(ObjToMove.gameObject, endPoint, 50f);
        
        if(PlayerPrefs.GetInt("TrSoundOff") == 0)
        {
            if(chosen == "A")
            {
                ObjToMove.gameObject.audio.Play();
            }
            else
            {
                // The helicopter's sound starts two seconds after takeoff, while the airplane's
                // plays at once.
                StartCoroutine("delayPlay");
            }
        }
    }
        
    IEnumerator delayPlay ()
    {
        yield return new WaitForSeconds(2);
        ObjToMove.gameObject.audio.Play();
    }
    
    IEnumerator EndFlight ()
    {
        yield return new WaitForSeconds(15);
        gos[0].SetActive(false);
        gos[1].SetActive(false);
    }
    // Update is called once per frame
    void Update () {
        actualScore = GV.AmountCars + GV.AmountTrams;

        // At a score of 45 this fires once and records 45. It fires again only when the score
        // reaches 90.
        if(actualScore % 45 == 0 && actualScore > 0 && actualScore != onlyOnce)
        {
            onlyOnce = actualScore;
            ChooseOne();
        }
        if(Input.GetKeyDown("a"))
        {
            ChooseOne();
        }
    }
}
