/*
 * Plays clips chosen by index: a song loops through asMusic only while Data.music is set, and an
 * effect plays as a one-shot on asFx.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour 
{
	public AudioSource			asMusic;
	public AudioSource			asFx;
	public AudioClip[]			aClipMusic;
	public AudioClip[]			aClipFx;
	
	public void	PlayMusic( int song )
	{
		if ( Data.music )
		{
			asMusic.clip = aClipMusic[song];
			asMusic.Play();
		}
	}
	
	public void	PlayFx( int fx )
	{
		asFx.PlayOneShot(aClipFx[fx]);
	}
}
