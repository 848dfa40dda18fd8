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
        // This looks up the parent Hamsters every frame, and once muerto is set the clip restarts
        // on each frame until the object is destroyed.
        if (GetComponentInParent<Hamsters>().muerto) 
        { 
        MusicSource.Play();
        }
        
    }
}
