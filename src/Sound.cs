using UnityEngine;

/// <summary>
/// One sound of AudioManager's list. AudioManager gives it its source in Awake.
/// </summary>
[System.Serializable]
public class Sound {
    public string name;
    public AudioClip clip;
    [Range(0f, 1f)]
    public float volume;
    [Range(0.1f, 3f)]
    public float pitch;
    public bool loop;
    public AudioSource source;
}
