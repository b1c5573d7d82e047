/*
 * Awake stores the latest instance. ZaKlike sets Pesma as the Zvuk clip and plays it, which
 * restarts any playback already running.
 */
using UnityEngine;

public class zainter : MonoBehaviour {

	public static zainter Instance;

	public AudioSource Zvuk;
	public AudioClip Pesma;

    void Awake() {
        Instance = this;
    }
    public void ZaKlike() {
        Zvuk.clip = Pesma;
        Zvuk.Play();
    }
}
