/*
 * Plays the letter clip once at this object's position; a flag makes every later call do nothing.
 */
using UnityEngine;

public class AudioController : MonoBehaviour {
	AudioSource m_AudioSource;
	bool m_HadLetterAudioPlay = false;
	public AudioClip m_LetterAudio;
	public void PlayerLetterAudio()
	{
		if (!m_HadLetterAudioPlay) {
			AudioSource.PlayClipAtPoint (m_LetterAudio, transform.position);
			m_HadLetterAudioPlay = true;
		}
	}	
}
