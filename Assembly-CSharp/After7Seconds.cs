/*
 * Runs an automatic countdown for one light object: Awake picks the TextMesh that shows the digits
 * from the object's name. StartRandomCounting starts a loop that polls every 1–7 seconds and, once
 * the car count is high enough for another counter, launches a countdown. The count of running
 * counters lives on WaitRandomSeconds.instance and is shared by every light. Each countdown waits
 * 8–21 seconds, shows 7 down to 1, then calls ClickOnIt on the light's own component, unless
 * Stop7SecondsCor ran first.
 */
using UnityEngine;
using System.Collections;

public class After7Seconds : MonoBehaviour {
	
	private TextMesh counter;
	private bool alreadyStarted;
	private GlobalVariables GV;
	private bool hasAd;
	private bool choosenOnce;
	private bool stop;
	
	/// <summary>
	/// Lights whose names match none of these branches leave counter unset.
	/// </summary>
	void Awake () {
		GV = GameObject.Find("GlobalVariables").GetComponent<GlobalVariables>();
		if(gameObject.name == "lightDown")
		{
			counter = GameObject.Find("LightD").GetComponent(typeof(TextMesh)) as TextMesh;
		}
		else if(gameObject.name == "lightLeft")
		{
			counter = GameObject.Find("LightL").GetComponent(typeof(TextMesh)) as TextMesh;			
		}
		else if(gameObject.name == "lightRight")
		{
			counter = GameObject.Find("LightR").GetComponent(typeof(TextMesh)) as TextMesh;			
		}
		else if(gameObject.name == "lightUp")
		{
			counter = GameObject.Find("LightU").GetComponent(typeof(TextMesh)) as TextMesh;			
		}
		else if(gameObject.name == "lightTrainUp")
		{
			counter = GameObject.Find("LightUT").GetComponent(typeof(TextMesh)) as TextMesh;			
		}
		else if(gameObject.name == "lightTrainDown")
		{
			counter = GameObject.Find("LightDT").GetComponent(typeof(TextMesh)) as TextMesh;			
		}
        counter.text = string.Empty;
	}
	
	public void StartRandomCounting()
	{
			// Stopping both coroutines by name before starting means repeated calls never stack
			// loops or leave an old countdown running.
			StopCoroutine("Start7SecondsCor");
            StopCoroutine("Cor7Seconds");
            StartCoroutine("Start7SecondsCor");
	}
	
	
	IEnumerator Start7SecondsCor ()
	{
        resetchoosenOnceAfterGameOver();
		
		if(counter != null)
		{
			counter.text = string.Empty;
		}
		
		int carAmount = 0;
		
		while(true)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(1f,7f));
			
			carAmount = GV.AmountCars;
			// Because && binds tighter than ||, this reads as (threshold met and not chosen and
			// not started) or (chosen and not started). Example: 12 cars with 1 counter running
			// passes the second threshold, since 12 >= 10 and 1 < 2.
			if((carAmount >= 5 && WaitRandomSeconds.instance.AmountOfStartedCounters < 1 || //do the masses
			   carAmount >= 10 && WaitRandomSeconds.instance.AmountOfStartedCounters < 2 ||
			   carAmount >= 25 && WaitRandomSeconds.instance.AmountOfStartedCounters < 3 ||
			   carAmount >= 40 && WaitRandomSeconds.instance.AmountOfStartedCounters < 4 ||
			   carAmount >= 55 && WaitRandomSeconds.instance.AmountOfStartedCounters < 5 ||
			   carAmount >= 75 && WaitRandomSeconds.instance.AmountOfStartedCounters < 6)
			   && !choosenOnce && !alreadyStarted || //and the masses happen only if hasnt counting coroutine already
			    choosenOnce && !alreadyStarted)//or choosen once but not counting
			{
                // Only a light's first selection raises the shared count, so a chosen light
                // restarting later does not use up another slot.
                if(!choosenOnce){WaitRandomSeconds.instance.AmountOfStartedCounters = WaitRandomSeconds.instance.AmountOfStartedCounters + 1;}
                choosenOnce = true;
                hasAd = true;
                stop = false;
                StopCoroutine("Cor7Seconds");
                StartCoroutine("Cor7Seconds");
			}
		}
	}
	
	public void Stop7SecondsCor()
	{
        if(hasAd)
		{
			hasAd = false;
		}
		
        StopCoroutine("Cor7Seconds");
		// Setting stop makes a countdown that is still unwinding skip its digits and the final
		// click.
		stop = true;
        counter.text = string.Empty;
        // Counting stays blocked until changealreadyStartedWhenGoingToRed clears this flag.
        alreadyStarted = true;
	}
	
	public void resetchoosenOnceAfterGameOver()
	{
		// The flag is cleared here, but the shared counter on WaitRandomSeconds is not lowered.
		choosenOnce = false;
	}

	
	public void changealreadyStartedWhenGoingToRed()
	{
		alreadyStarted = false;
	}

	
	IEnumerator Cor7Seconds ()
	{
        alreadyStarted = true;
		
		yield return new WaitForSeconds(UnityEngine.Random.Range(8f,21f));
		
		// Once stop is set, the remaining passes neither write text nor wait.
		for(int i = 7; i > 0; i--)
		{
			if(!stop)
			{
				
				counter.text = i.ToString();
				
				yield return new WaitForSeconds(1);
			}
		}
		
		if(!stop)
		{
			if(hasAd)
			{
				hasAd = false;
			}
			
			// The name chosen here must match the Awake branch so the click reaches the same
			// light's script.
			if(gameObject.name == "lightDown")
			{
				gameObject.GetComponent<LightDown>().ClickOnIt();
			}
			else if(gameObject.name == "lightLeft")
			{
				gameObject.GetComponent<LightLeft>().ClickOnIt();
			}
			else if(gameObject.name == "lightRight")
			{
				gameObject.GetComponent<LightRight>().ClickOnIt();
			}
			else if(gameObject.name == "lightTrainDown")
			{
				gameObject.GetComponent<LightTrainDown>().ClickOnIt();
			}
			else if(gameObject.name == "lightTrainUp")
			{
				gameObject.GetComponent<LightTrainUp>().ClickOnIt();
			}
			else if(gameObject.name == "lightUp")
			{
				gameObject.GetComponent<LightUp>().ClickOnIt();
			}
		}
	}
}
