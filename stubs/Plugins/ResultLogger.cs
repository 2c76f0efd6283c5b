// Stand-in for the plug-in demo helper that logs a result object.
using UnityEngine;

public class ResultLogger
{
	public static void logObject(object result) { Debug.Log(result); }
}
