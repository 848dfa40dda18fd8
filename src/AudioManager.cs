using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public AudioClip MusicClip;
    public AudioSource MusicSource;
    public string indice;
    // Start is called before the first frame update
    void Start()
    {
        MusicSource.clip = MusicClip;

    }

    // Update is called once per frame
    void Update()
    {
        // The button name is built from indice, so "1" reads "Fire1"; an empty or unknown suffix
        // names an input axis the input manager lacks.
        if (Input.GetButtonDown("Fire"+ indice))
        {
            MusicSource.Play();
        }
    }
}
