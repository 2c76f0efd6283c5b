/*
 * Mirrors a numeric count on a TextMesh and on a row of four digit objects, each driven through
 * CustomFont.SetFontMaterial. Awake picks the cars or the trams row from the object's own name,
 * caches the four CustomFont components, and deactivates slots 1 to 3. RefreshText writes the
 * string to the TextMesh, parses it, and passes the value to the matching Set…Font method. That
 * method splits the decimal string so that slot 0 takes the leftmost digit, enables one renderer
 * per digit, and clamps anything longer than four characters to 9999.
 */
using UnityEngine;
using System;

public class TextMeshRefresh : MonoBehaviour {

    /// <summary>
    /// Slot i takes the i-th digit from the left. Only the array chosen in Awake gets filled; the
    /// other keeps four null entries.
    /// </summary>
    private CustomFont[] CarsDigits = new CustomFont[4];
    private CustomFont[] TramsDigits = new CustomFont[4];
	// Use this for initialization
	private void Awake () {
        // RefreshText repeats this same name test, so an object not named "CarsText" always uses
        // TramsDigits. Awake throws NullReferenceException if any of the four named digit objects
        // is missing from the scene.
        if (gameObject.name == "CarsText")
        {
            CarsDigits[0] = GameObject.Find("CarsDigit0").GetComponent(typeof(CustomFont)) as CustomFont;
            CarsDigits[1] = GameObject.Find("CarsDigit1").GetComponent(typeof(CustomFont)) as CustomFont;
            CarsDigits[2] = GameObject.Find("CarsDigit2").GetComponent(typeof(CustomFont)) as CustomFont;
            CarsDigits[3] = GameObject.Find("CarsDigit3").GetComponent(typeof(CustomFont)) as CustomFont;

            // Only slot 0 stays active at start, which matches a one-digit value.
            CarsDigits[1].gameObject.SetActive(false);
            CarsDigits[2].gameObject.SetActive(false);
            CarsDigits[3].gameObject.SetActive(false);
        }
        else
        {
            TramsDigits[0] = GameObject.Find("TramsDigit0").GetComponent(typeof(CustomFont)) as CustomFont;
            TramsDigits[1] = GameObject.Find("TramsDigit1").GetComponent(typeof(CustomFont)) as CustomFont;
            TramsDigits[2] = GameObject.Find("TramsDigit2").GetComponent(typeof(CustomFont)) as CustomFont;
            TramsDigits[3] = GameObject.Find("TramsDigit3").GetComponent(typeof(CustomFont)) as CustomFont;

            TramsDigits[1].gameObject.SetActive(false);
            TramsDigits[2].gameObject.SetActive(false);
            TramsDigits[3].gameObject.SetActive(false);
        }
	}


    public void RefreshText(string txt)
    {
        (GetComponent(typeof(TextMesh)) as TextMesh).text = txt;
        // The TextMesh is already updated at this point. Convert.ToInt32 then throws
        // FormatException for a non-integer string, or OverflowException for a value beyond int
        // range, before any digit slot changes.
        if (gameObject.name == "CarsText")
        {
            SetCarsFont(Convert.ToInt32(txt));
        }
        else
        {
            SetTramsFont(Convert.ToInt32(txt));
        }
        
    }
    //-------------------------------- SET TRAMS FONT
    private void SetTramsFont(int points)
    {
        // The character count picks the branch. A negative value keeps its sign: -5 becomes "-5"
        // of length 2, its first character "-" reaches Convert.ToInt32, and a FormatException is
        // thrown.
        string text;
        text = points.ToString();

        // One digit: renderers 1 to 3 go off and slot 0 takes the whole value, so 7 gives slot 0 a
        // 7.
        if (text.Length == 1)
        {
            TramsDigits[1].gameObject.renderer.enabled = false;
            TramsDigits[2].gameObject.renderer.enabled = false;
            TramsDigits[3].gameObject.renderer.enabled = false;

            TramsDigits[0].SetFontMaterial(Convert.ToInt32(text));
        }

        else
            if (text.Length == 2)
            {
                // Two digits, for example 37: slot 1 takes 7, slot 0 takes 3, and renderers 2 and
                // 3 go off.
                TramsDigits[1].SetFontMaterial(Convert.ToInt32(text.Substring(1, 1)));
                TramsDigits[1].gameObject.renderer.enabled = true;
                TramsDigits[2].gameObject.renderer.enabled = false;
                TramsDigits[3].gameObject.renderer.enabled = false;

                TramsDigits[0].SetFontMaterial(Convert.ToInt32(text.Substring(0, 1)));
            }

            else
                if (text.Length == 3)
                {
                    // Slot 3 is hidden, so a drop from four digits to three leaves no old digit.
                    TramsDigits[1].gameObject.renderer.enabled = true;
                    // Three digits, for example 405: slots 0, 1 and 2 take 4, 0 and 5.
                    TramsDigits[2].gameObject.renderer.enabled = true;
                    TramsDigits[3].gameObject.renderer.enabled = false;

                    TramsDigits[2].SetFontMaterial(Convert.ToInt32(text.Substring(2, 1)));
                    TramsDigits[1].SetFontMaterial(Convert.ToInt32(text.Substring(1, 1)));
                    TramsDigits[0].SetFontMaterial(Convert.ToInt32(text.Substring(0, 1)));
                }

                else
                    if (text.Length == 4)
                    {
                        // Four digits enable all renderers; 2048 gives slots 0 to 3 the digits 2,
                        // 0, 4 and 8.
                        TramsDigits[1].gameObject.renderer.enabled = true;
                        TramsDigits[2].gameObject.renderer.enabled = true;
                        TramsDigits[3].gameObject.renderer.enabled = true;

                        TramsDigits[3].SetFontMaterial(Convert.ToInt32(text.Substring(3, 1)));
                        TramsDigits[2].SetFontMaterial(Convert.ToInt32(text.Substring(2, 1)));
                        TramsDigits[1].SetFontMaterial(Convert.ToInt32(text.Substring(1, 1)));
                        TramsDigits[0].SetFontMaterial(Convert.ToInt32(text.Substring(0, 1)));
                    }
                    else
                    {
                        // Five or more characters, such as 12345 or -1000, are replaced by "9999",
                        // so each slot is set to 9.
                        text = "9999";

                        TramsDigits[1].gameObject.renderer.enabled = true;
                        TramsDigits[2].gameObject.renderer.enabled = true;
                        TramsDigits[3].gameObject.renderer.enabled = true;

                        TramsDigits[3].SetFontMaterial(Convert.ToInt32(text.Substring(3, 1)));
                        TramsDigits[2].SetFontMaterial(Convert.ToInt32(text.Substring(2, 1)));
                        TramsDigits[1].SetFontMaterial(Convert.ToInt32(text.Substring(1, 1)));
                        TramsDigits[0].SetFontMaterial(Convert.ToInt32(text.Substring(0, 1)));
                    }
    }

    //--------  SET CARS FONT
    private void SetCarsFont(int points)
    {
        // Applies the same digit-to-slot rule as SetTramsFont to CarsDigits. RefreshText calls it
        // only on the object named "CarsText", the only one whose CarsDigits are filled.
        string text;
        text = points.ToString();

        // A single digit such as 4 goes to slot 0, with the other three renderers switched off.
        if (text.Length == 1)
		{
			CarsDigits[1].gameObject.renderer.enabled = false;
			CarsDigits[2].gameObject.renderer.enabled = false;
			CarsDigits[3].gameObject.renderer.enabled = false;

            CarsDigits[0].SetFontMaterial(Convert.ToInt32(text));
		}
		
		else
			if (text.Length == 2)
			{
				// For 52, slot 1 takes 2 and slot 0 takes 5.
				CarsDigits[1].SetFontMaterial(Convert.ToInt32(text.Substring(1, 1)));
				CarsDigits[1].gameObject.renderer.enabled = true;
				CarsDigits[2].gameObject.renderer.enabled = false;
				CarsDigits[3].gameObject.renderer.enabled = false;

                CarsDigits[0].SetFontMaterial(Convert.ToInt32(text.Substring(0, 1)));
			}
			
			else
				if (text.Length == 3)
				{
					// Slot 3 is hidden, so coming down from four digits shows no old digit.
					CarsDigits[1].gameObject.renderer.enabled = true;
					CarsDigits[2].gameObject.renderer.enabled = true;
					CarsDigits[3].gameObject.renderer.enabled = false;

                    // For 318, slots 2, 1 and 0 take 8, 1 and 3.
                    CarsDigits[2].SetFontMaterial(Convert.ToInt32(text.Substring(2, 1)));
					CarsDigits[1].SetFontMaterial(Convert.ToInt32(text.Substring(1, 1)));
					CarsDigits[0].SetFontMaterial(Convert.ToInt32(text.Substring(0, 1)));
				}
			
				else
					if (text.Length == 4)
					{
						CarsDigits[1].gameObject.renderer.enabled = true;
						CarsDigits[2].gameObject.renderer.enabled = true;
						CarsDigits[3].gameObject.renderer.enabled = true;

                        // For 1999, slots 3 down to 0 take 9, 9, 9 and 1.
                        CarsDigits[3].SetFontMaterial(Convert.ToInt32(text.Substring(3, 1)));
                        CarsDigits[2].SetFontMaterial(Convert.ToInt32(text.Substring(2, 1)));
                        CarsDigits[1].SetFontMaterial(Convert.ToInt32(text.Substring(1, 1)));
                        CarsDigits[0].SetFontMaterial(Convert.ToInt32(text.Substring(0, 1)));
					}
			else
            {
                // Values past four characters show 9999 instead of their own digits.
                text = "9999";

                CarsDigits[1].gameObject.renderer.enabled = true;
                CarsDigits[2].gameObject.renderer.enabled = true;
                CarsDigits[3].gameObject.renderer.enabled = true;

                CarsDigits[3].SetFontMaterial(Convert.ToInt32(text.Substring(3, 1)));
                CarsDigits[2].SetFontMaterial(Convert.ToInt32(text.Substring(2, 1)));
                CarsDigits[1].SetFontMaterial(Convert.ToInt32(text.Substring(1, 1)));
                CarsDigits[0].SetFontMaterial(Convert.ToInt32(text.Substring(0, 1)));
            }
    }
}
