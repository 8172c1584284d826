/*
 * Plays and stops the game's sound clips, each kept at a fixed index among the AudioSource
 * components on this object. Awake collects the sources, makes sources 0 and 15 loop, reads the
 * "Sound" preference into the static enable flag and publishes the component as the static
 * Instance that other scripts call. Every method except MakeNhacNenSound, MakeNhacMenuSound and
 * stopAllSound returns at once while enable is false. The methods that take a bool start or stop
 * one source, and a start is skipped while that source is already playing, so a call repeated
 * every frame does not restart the clip.
 */
using UnityEngine;

public class SoundsEffect : MonoBehaviour {
	
	public static SoundsEffect Instance;
	private AudioSource[] listAudio;

	//true on, false off
	public static bool enable;

	// Use this for initialization
	void Awake () {
		// GetComponents returns the sources in their order on the GameObject, and every index
		// below refers to that order; the highest index used is 24, so at least 25 sources are
		// needed or the call throws.
		listAudio = GetComponents<AudioSource>();
		listAudio [0].loop = true;
		listAudio [15].loop = true;
		
		// Only a stored 1 turns sound on; a missing key reads as 0, so sound starts off until the
		// preference is saved as 1.
		if (PlayerPrefs.GetInt ("Sound") == 1) {
						enable = true;
				} else {
			enable = false;
				}
		// Set at the end of Awake, so callers must wait until Start or later; Target.Start calls
		// MakeTargetSound right after Target.Awake has created this prefab.
		Instance = this;
	}
	void Start () {
		if (Instance != null) {
						return;
				}
	}
	/// <summary>
	/// Skips the enable check, so looping source 0 can be started or stopped even with sound off.
	/// </summary>
	public void MakeNhacNenSound(bool play) {

		if (play) {
			if (!listAudio [0].isPlaying)
				listAudio [0].Play ();
		} else {
			if(listAudio [0].isPlaying)
				listAudio [0].Stop ();
		}
	}
	public void MakeThaTrungVatSound() {
		if (!enable) {
			return;
		}
		// No isPlaying check here, so a second call while the clip plays restarts it from the
		// beginning.
		listAudio [1].Play ();

	}
	/// <summary>
	/// Because the enable check comes first, a stop request made while enable is false is ignored
	/// as well; the source keeps playing until it ends or stopAllSound runs.
	/// </summary>
	public void MakeKeoNgoamSound(bool play) {
		if (!enable) {
			return;
		}

		if (play) {
			if (!listAudio [2].isPlaying)
				listAudio [2].Play ();
		} else {
			if(listAudio [2].isPlaying)
				listAudio [2].Stop ();
		}
	}
	public void MakeThaNgoamSound(bool play) {
		if (!enable) {
			return;
		}

		if (play) {
			if (!listAudio [3].isPlaying)
				listAudio [3].Play ();
		} else {
			if(listAudio [3].isPlaying)
				listAudio [3].Stop ();
		}
	}
	public void MakeAnTiemSound() {
		if (!enable) {
			return;
		}

		if (!listAudio [4].isPlaying) {
				listAudio [4].Play ();
		}

	}
	/// <summary>
	/// TimeScript calls this with true on every frame once ten seconds or fewer are left, and the
	/// isPlaying check keeps the clip from restarting on each of those frames.
	/// </summary>
	public void MakeTimeUpSound(bool play) {
		if (!enable) {
			return;
		}

		if (play) {
			if (!listAudio [5].isPlaying)
				listAudio [5].Play ();
		} else {
			if(listAudio [5].isPlaying)
				listAudio [5].Stop ();
		}
	
	}
	public void MakeBoomSound() {
		if (!enable) {
			return;
		}		
		// Like MakeThaTrungVatSound, this plays without an isPlaying check and restarts the clip
		// on each call.
		listAudio [7].Play ();
		
	}
	public void MakeOngGiaCuoiSound() {
		if (!enable) {
			return;
		}
		if (!listAudio [9].isPlaying) {
						listAudio [9].Play ();
				}
	}
	
	public void MakeQuyXoayKeuSound() {
		if (!enable) {
			return;
		}
		if (!listAudio [10].isPlaying) {
						listAudio [10].Play ();
				}
	
	}
	public void MakeQNCSound(bool ok) {
		if (!enable) {
			return;
		}
		if (ok) {
				if (!listAudio [11].isPlaying) {
						listAudio [11].Play ();
				}
		} else {
						if (listAudio [11].isPlaying) {
								listAudio [11].Stop ();
						}
		}
	}
	public void MakeGapTrungDaSound() {
		if (!enable) {
				return;
		}
		if (!listAudio [12].isPlaying) {
						listAudio [12].Play ();
				}
		
	}
	public void MakeOngGiaChaySound(bool play) {
		if (!enable) {
			return;
		}
		if (play) {
			if (!listAudio [13].isPlaying) {
				listAudio [13].Play ();
			}
		} else {
			if (listAudio [13].isPlaying) {
				listAudio [13].Stop ();
			}
		}
		
	}
	public void MakeOngGiaGapTrungDaSound() {
		if (!enable) {
			return;
		}
		if (!listAudio [14].isPlaying) {
						listAudio [14].Play ();
				}
	
	}
	/// <summary>
	/// Like MakeNhacNenSound, this ignores enable; source 15 is the other source made to loop in
	/// Awake.
	/// </summary>
	public void MakeNhacMenuSound(bool play) {
		if (play) {
			if (!listAudio [15].isPlaying)
				listAudio [15].Play ();
		}
		else {
			if(listAudio [15].isPlaying)
				listAudio [15].Stop ();
		}
	}
	public void MakeQuyAnVangSound(bool play) {
		if (!enable) {
			return;
		}

		if (play) {
			if (!listAudio [16].isPlaying)
				listAudio [16].Play ();
		} else {
			if(listAudio [16].isPlaying)
				listAudio [16].Stop ();
		}
	
	}
	public void MakeWinSound(bool play) {
		if (!enable) {
			return;
		}

		if(play) {
			if (!listAudio [17].isPlaying)
				listAudio [17].Play ();
		} else {
			if(listAudio [17].isPlaying)
				listAudio [17].Stop ();
		}
	
	}
	public void MakeLoseSound(bool play) {
		if (!enable) {
			return;
		}

		if (play) {
				if(!listAudio [18].isPlaying) 
								listAudio [18].Play ();
		}
		else {
				if(listAudio [18].isPlaying) 
					listAudio [18].Stop ();
		}
	}
	public void MakeClickSound() {
		if (!enable) {
			return;
		}
		if (!listAudio [19].isPlaying)		
			listAudio [19].Play ();
	}
	public void MakeNangTienHienHinhSound() {
		if (!enable) {
			return;
		}
		if (!listAudio [20].isPlaying)
			listAudio [20].Play ();
	}
	
	public void MakeThienThanBanQuyound(bool play) {
		if (!enable) {
			return;
		}

		if (play) {
			if(!listAudio [21].isPlaying)
				listAudio[21].Play();
		}
		else {
				if(listAudio [21].isPlaying) {
					listAudio [21].Stop ();
				
			}
		}
	}
	public void MakeAnTromVangBiBanSound() {
		if (!enable) {
			return;
		}
		if (!listAudio [22].isPlaying)
			listAudio [22].Play ();

	}
	public void MakeGapHuSound() {
		if (!enable) {
			return;
		}

		if (!listAudio [23].isPlaying)
			listAudio [23].Play ();
	}
	public void MakeTargetSound() {
		if (!enable) {
			return;
		}
		if (!listAudio [24].isPlaying)
			listAudio [24].Play ();
	}
	/// <summary>
	/// Indices 0 and 15, the two looping sources, are skipped and can only be stopped through their
	/// own methods; this loop runs whether or not enable is set.
	/// </summary>
	public void stopAllSound() {
		for (int i=0;i<listAudio.Length;i++) {
			if (i == 15 || i == 0)
				continue;
			if (listAudio [i].isPlaying)
				listAudio [i].Stop ();
		}
	}
}
