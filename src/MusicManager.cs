/*
 * Keeps one music player alive across scene loads and loops through the songs array on the
 * attached AudioSource. Awake lets the first instance claim the static slot and destroys any later
 * copy. Update restarts playback with the clip at currentSong whenever nothing is playing.
 * changeMusic stops the current clip and advances the index with wrap-around: with 3 songs, index
 * 2 goes back to 0.
 */
using UnityEngine;

public class MusicManager : MonoBehaviour
{
    private static MusicManager instance = null;

    public AudioClip[] songs;
    public int currentSong;

    void Awake()
    {
        if (instance)
        {
            DestroyImmediate(this.gameObject);
        }
        else
        {
            DontDestroyOnLoad(this.gameObject);
            instance = this;
        }
    }
    // Use this for initialization
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {
        if (!GetComponent<AudioSource>().isPlaying)
        {
            // The modulo pulls an index set past the end back into range, so 5 with 3 songs plays
            // clip 2; songs needs at least one clip, because x % 0 throws.
            currentSong = currentSong % songs.Length;
            GetComponent<AudioSource>().clip = songs[currentSong];
            GetComponent<AudioSource>().Play();
        }
    }

    void OnDestroy()
    {
        // The slot is cleared only when the surviving instance goes, so destroying a duplicate
        // leaves the registered manager in place.
        if (instance == this)
        {
            instance = null;
        }
    }

    public void pauseMusic()
    {

        gameObject.GetComponent<AudioSource>().enabled = false;

    }

    public void resumeMusic()
    {

        gameObject.GetComponent<AudioSource>().enabled = true;
    }

    public void changeMusic()
    {

        GetComponent<AudioSource>().Stop();

        if (currentSong < songs.Length - 1)
        {
            currentSong += 1;
        }
        else
        {

            currentSong = 0;

        }

        GetComponent<AudioSource>().clip = songs[currentSong];
        GetComponent<AudioSource>().Play();
    }
}
