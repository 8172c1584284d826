/*
 * Fills the attached popup list with Localization's known languages, selects the current language,
 * and writes each new choice back to Localization.language.
 */
using UnityEngine;

/// <summary>
/// Language selection should have a UIPopupList.
/// </summary>

[RequireComponent(typeof(UIPopupList))]
[AddComponentMenu("NGUI/Interaction/Language Selection")]
public class LanguageSelection : MonoBehaviour
{
	UIPopupList mList;
	void Start ()
	{
		mList = GetComponent<UIPopupList>();
		
		// With no known languages, the popup keeps its existing items.
		if (Localization.knownLanguages != null)
		{
			mList.items.Clear();
			for (int i = 0, imax = Localization.knownLanguages.Length; i < imax; ++i)
				mList.items.Add(Localization.knownLanguages[i]);
			mList.value = Localization.language;
		}
		EventDelegate.Add(mList.onChange, OnChange);
	}
	void OnChange ()
	{
		Localization.language = UIPopupList.current.value;
	}
}
