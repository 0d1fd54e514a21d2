/*
 * Plays menu music and button clicks only while the shared Sound flag is on; MusicOnOff starts or
 * stops the music to match the flag's current value.
 */
using UnityEngine;

public class MenuSoundPlayScript : MonoBehaviour 
{
	public AudioSource ButtonSoundAudio;
	public AudioSource PlayMenuSound;

	public void Start()
	{
		if (GameData.gData.Sound)
		{
			PlayMenuSound.Play();
		}	
	}

	public void MusicOnOff()
	{
		if (GameData.gData.Sound)
		{
			PlayMenuSound.Play();
		}
		else
		{
			PlayMenuSound.Stop();
		}
	}

	public void PlayButtonSound()
	{
		if (GameData.gData.Sound)
		{
			ButtonSoundAudio.Play();
		}	
	}
}
