/*
 * Plays a looping music clip on an object that survives scene loads, adding its own AudioSource in
 * Awake and starting it in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class Music_beh : MonoBehaviour
{
    public AudioClip SoundClip;
    AudioSource SoundSource;

    public virtual void Awake()
    {
        DontDestroyOnLoad(gameObject);
        SoundSource = (AudioSource)gameObject.AddComponent(typeof(AudioSource));
        SoundSource.playOnAwake = true;
        SoundSource.loop = true;
    }

    public virtual void Start()
    {
        SoundSource.clip = SoundClip;
        // Play is called explicitly, since playOnAwake is set on a source that was already
        // created.
        SoundSource.Play();
    }
}
