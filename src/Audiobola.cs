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
        // Play is called again every frame while any energy is held, so the clip restarts from the
        // start each frame instead of running on.
        if (Nave.totalEnergy > 0) { 
        MusicSource.Play();
            }
    }
}
