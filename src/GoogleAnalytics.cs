/*
 * Offers a static screen-logging entry point whose body does nothing.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class GoogleAnalytics : MonoBehaviour {

	public static void LogScreen(string title)
	{
	}

}
