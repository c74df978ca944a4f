/*
 * Gives each configured Sound its own AudioSource when the scene starts. Looping sounds go into
 * the music list and the rest into the effects list, and both get the saved volumes from
 * Data.data. In scene index 0 it also finds the volume sliders and labels, sets them to the saved
 * values and hooks them to SFXVolume and MusicVolume, which update the sources, refresh the label
 * and save. Start then picks a track by scene and game mode, and Play and StopPlayback look up
 * sounds by name.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

[System.Serializable]
public class Sound
{
    public string name;
    public AudioClip clip;
    [HideInInspector]
    public AudioSource source;
    [Range (0f,1f)]
    public float volume;
    public bool loop;
}

public class AudioManager : MonoBehaviour {

    public static AudioManager audioManager;
    public Sound[] sounds;
    public List<AudioSource> sfxList;
    public List<AudioSource> musicList;
    public Text sfxText;
    public Text musicText;
    public Slider sfxSlider;
    public Slider musicSlider;

    void Start () {
        // Load must run first because every volume and the game mode below are read from
        // Data.data.
        Data.data.Load();
        foreach (Sound s in sounds)
        {
            s.source = gameObject.AddComponent<AudioSource>();
            s.source.clip = s.clip;
            s.source.loop = s.loop;
            // The loop flag alone decides whether a sound is music or an effect, and so which
            // slider controls it.
            if(s.loop == true)
            {
            s.volume = Data.data.musicVolume;
                musicList.Add(s.source);
            }else
            {
                s.volume = Data.data.sfxVolume;
                sfxList.Add(s.source);
            }
        }
        if (Application.loadedLevel == 0)
        {
            if (GameObject.Find("SFXVolume") != null)
            {
                sfxText = GameObject.Find("SFXText").GetComponent<Text>();
                sfxSlider = GameObject.Find("SFXVolume").GetComponent<Slider>();
                sfxSlider.onValueChanged.AddListener(delegate { SFXVolume(); });
            }
            if (GameObject.Find("MusicVolume") != null)
            {
            musicText = GameObject.Find("MusicText").GetComponent<Text>();
            musicSlider = GameObject.Find("MusicVolume").GetComponent<Slider>();
            musicSlider.onValueChanged.AddListener(delegate { MusicVolume(); });
        }
        }
        // The AudioSource volumes are set here from the saved values; the Sound.volume fields
        // written above are not used to set them.
        foreach(AudioSource s in musicList)
        {
            s.volume = Data.data.musicVolume;
        }
        // Setting the slider value can fire onValueChanged, which calls SFXVolume and saves again.
        if (Application.loadedLevel == 0)
        {
            sfxSlider.value = Data.data.sfxVolume;
        }
        foreach (AudioSource s in sfxList)
        {
            s.volume = Data.data.sfxVolume;
        }
        if (Application.loadedLevel == 0)
        {
            musicSlider.value = Data.data.musicVolume;
        }
        if(Application.loadedLevel == 0)
        {
            // The integer Range excludes its upper bound, so theme is 0–9. Only 9 picks ChillMac
            // (1 in 10), and 0–8 pick ChillMax.
            int theme = Random.Range(0, 10);
            if (theme >= 9)
            {
                FindObjectOfType<AudioManager>().Play("ChillMac");
            }else if (theme < 9){
                FindObjectOfType<AudioManager>().Play("ChillMax");
            }
        }else if (Application.loadedLevel == 1 && Data.data.gamemode == "Training")
        {
            FindObjectOfType<AudioManager>().Play("Workspace");
        }else if (Application.loadedLevel == 1 && Data.data.gamemode == "Tutorial")
        {
             FindObjectOfType<AudioManager>().Play("Workspace");
        }else
        {
            FindObjectOfType<AudioManager>().Play("A Swing");
        }
    }

    public void PlayMusic()
    {
        StopPlayback("A Swing");
        if (Data.data.gamemode == "Tutorial" || Data.data.gamemode == "Training") { return; }
        // This gives 0–4, one of five tracks with equal chance.
        int playlist = Random.Range(0, 5);
        switch (playlist)
        {
            case 0:
        FindObjectOfType<AudioManager>().Play("AdvanceTrack");
                break;
            case 1:
        FindObjectOfType<AudioManager>().Play("Assault");
                break;
            case 2:
        FindObjectOfType<AudioManager>().Play("Friends");
                break;
            case 3:
        FindObjectOfType<AudioManager>().Play("Rivals");
                break;
            case 4:
        FindObjectOfType<AudioManager>().Play("Dewsz");
                break;
        }
    }

    public void Play (string name)
    {
        // Find returns the first Sound with a matching name, so with duplicate names only the
        // first is played; no match returns null and is only logged.
        Sound s = System.Array.Find(sounds, sound => sound.name == name);
        if(s == null)
        {
            Debug.Log("no sound file found for" + name);
            return;
        }
        s.source.Play();
    }

    public void StopPlayback(string name)
    {
        Sound s = System.Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            Debug.Log("no sound file found for" + name);
            return;
        }
        s.source.Stop();
    }

    public void SFXVolume()
    {
        // If the slider is not in the scene, the stored slider reference is used instead and no
        // sources change, but the value is still saved.
        if (GameObject.Find("SFXVolume") != null)
        {
        sfxSlider = GameObject.Find("SFXVolume").GetComponent<Slider>();
            foreach (AudioSource s in sfxList)
            {
                s.volume = sfxSlider.value;
            }
        }
        Data.data.sfxVolume = sfxSlider.value;
        // For example, 0.456 becomes 45.6 and then truncates to "45%".
        float vol = sfxSlider.value * 100f;
        sfxText.text = ((int)vol).ToString() + "%";
        // Values under 0.01 show "0%".
        if(sfxSlider.value < 0.01f)
        {
            sfxText.text = "0%";
        }
        Data.data.Save();
    }

    public void MusicVolume()
    {
        if (GameObject.Find("MusicVolume") != null)
        {
        musicSlider = GameObject.Find("MusicVolume").GetComponent<Slider>();
            foreach (AudioSource s in musicList)
            {
                s.volume = musicSlider.value;
            }
        }
        // This mirrors SFXVolume but acts on looping sources and saves musicVolume.
        Data.data.musicVolume = musicSlider.value;
        float vol = musicSlider.value * 100f;
        musicText.text = ((int)vol).ToString() + "%";
        if (musicSlider.value < 0.01f)
        {
            musicText.text = "0%";
        }

        Data.data.Save();
    }
}
