using UnityEngine;
using System.Collections;

/// <summary>
/// Pauses every playing sound for the pause screen and remembers which, so only those resume.
/// </summary>
public class PauseAllSounds : MonoBehaviour {

	private ArrayList paused = new ArrayList();

	public void PauseAll () {
		paused.Clear();
		foreach(AudioSource source in Object.FindObjectsOfType(typeof(AudioSource))){
			if(source.isPlaying){
				source.Pause();
				paused.Add(source);
			}
		}
	}

	public void UnPauseAll () {
		foreach(AudioSource source in paused){
			if(source != null){
				source.Play();
			}
		}
		paused.Clear();
	}

	/// <summary>
	/// Resumes only the background music, the Main Camera's sound, if PauseAll paused it.
	/// </summary>
	public void UnpauseBkg () {
		AudioSource bkg = GameObject.Find("Main Camera").audio;
		if(paused.Contains(bkg)){
			bkg.Play();
			paused.Remove(bkg);
		}
	}
}
