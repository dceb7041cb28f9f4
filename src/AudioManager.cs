/*
 * A singleton audio player that gives each configured Sound its own AudioSource on this object,
 * then plays, pauses or mutes those sources by name. Awake copies each Sound's clip, volume, pitch
 * and loop onto its new source. Start then plays the theme.
 */
using System;
using UnityEngine.Audio;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public Sound[] sounds;
    public static AudioManager instance;

    void Awake() {
        if (instance == null)
        {
            instance = this;
        }
        else {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        foreach (Sound sound in sounds) {
            sound.source = gameObject.AddComponent <AudioSource>();
            sound.source.clip = sound.clip;
            sound.source.volume = sound.volume;
            sound.source.pitch = sound.pitch;
            sound.source.loop = sound.loop;
        }
    }

    void Start() {
        Play("theme");
    }

    public void Play(string name) {
        // Array.Find returns the first Sound with this name; names that match nothing are ignored.
        Sound s = Array.Find(sounds, sound => sound.name == name);
        if (s == null) {
            return;
        }
        // A sound that is already playing is not restarted, except these three short effects,
        // which restart on every call.
        if (s.source.isPlaying == false|| name=="coin"|| name == "jumpninja" || name == "jumpzombie") {
            s.source.Play();
        }
    }
    public void Pause(string name)
    {
        Sound s = Array.Find(sounds, sound => sound.name == name);
        if (s == null)
        {
            return;
        }
        
            s.source.Pause();
        
    }

    public void mute() {
        foreach (Sound sound in sounds)
        {
            sound.source.mute = true;
        }
}
    public void unMute()
    {
        foreach (Sound sound in sounds)
        {
            sound.source.mute = false;
        }
    }
}
