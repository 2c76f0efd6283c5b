// Stand-in for the iTween tweening plug-in: the members the game calls; not iTween's code.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	public enum EaseType { easeInSine, easeOutSine, easeInOutSine, easeOutCubic, linear }

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) table[args[i]] = args[i + 1];
		return table;
	}

	public static void MoveTo(GameObject target, Hashtable args) { }
	public static void MoveTo(GameObject target, Vector3 position, float time) { }
	public static void MoveTo2(GameObject target, Vector3 position, float time) { }
	public static void ScaleTo(GameObject target, Vector3 scale, float time) { }
	public static void ShakePosition(GameObject target, Vector3 amount, float time) { }
	public static void StopByName(string name) { }
}
