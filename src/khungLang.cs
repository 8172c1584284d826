using UnityEngine;

/// <summary>
/// Marks the settings frame `khung-setting`; Language takes it and calls nothing on it.
/// </summary>
public class khungLang : MonoBehaviour {
}
