using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Only exposes an AudioMixer field for the inspector and has no behaviour of its own.
/// </summary>
public class GasiZvuk : MonoBehaviour
{
    public AudioMixer mixer;
    // Start is called before the first frame update
    void Start()
    {
        
    }

   
}
