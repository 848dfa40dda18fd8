using UnityEngine;

public class Audiobola : MonoBehaviour
{
    public AudioClip MusicClip;
    public AudioSource MusicSource;
    // Start is called before the first frame update
    void Start()
    {
        MusicSource.clip = MusicClip;
       
    }

    // Update is called once per frame
    void Update()
    {
        // The clip plays while any energy is held; one already playing runs on.
        if (Nave.totalEnergy > 0 && !MusicSource.isPlaying) { 
        MusicSource.Play();
            }
    }
}
