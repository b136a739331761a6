/*
 * Holds the scene's sound sources and clips in inst, set in Awake; PlayDrifting swaps m_Pilot's
 * clip and restarts it.
 */
using UnityEngine;

public class SoundManager_Ex : MonoBehaviour
{
	public static SoundManager_Ex inst;

	public AudioSource m_Pilot;

	public AudioSource InGameSource;

	public AudioClip PoliceCar;

	public AudioClip Rifle_Fire;

	public AudioClip Drifting;

	private void Awake()
	{
		SoundManager_Ex.inst = this;
	}

	public void PlayDrifting()
	{
		this.m_Pilot.clip = this.Drifting;
		this.m_Pilot.Play();
	}
}
