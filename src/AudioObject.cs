using UnityEngine;

public class AudioObject : MonoBehaviour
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
        // This looks up the parent Hamsters every frame. Once muerto is set the clip plays, and one
        // already playing runs on, until the object is destroyed.
        if (GetComponentInParent<Hamsters>().muerto && !MusicSource.isPlaying) 
        { 
        MusicSource.Play();
        }
        
    }
}
