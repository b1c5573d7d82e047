/*
 * Plays either of two assigned clips as one-shots on one AudioSource.
 */
using UnityEngine;

	public class sndPlay : MonoBehaviour {
		public AudioSource AudSrc;
		public AudioClip Snd1, Snd2;

		public void PlaySound1()
		{
			AudSrc.PlayOneShot(Snd1);
		}

		public void PlaySound2()
		{
			AudSrc.PlayOneShot(Snd2);
		}
	}
