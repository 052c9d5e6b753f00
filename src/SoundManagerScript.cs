/*
 * Plays menu and match sounds through an effects source on this object and a music source on its
 * third child, and rotates crowd commentary clips every 13 seconds. The global sound and music
 * flags decide at start which sources are enabled. The toggle methods keep one rule: music plays
 * only while sound is on. PlayAudioClip does nothing when sound is off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SoundManagerScript : MonoBehaviour {

    public AudioSource audioSource_Component;
    public AudioClip buttonClick_Clip, mainmenu_Clip, levelcomplete, levelfailed, fight;
    public AudioClip[] commentryAudio;
    public AudioSource commentrySource, ringBell;
    public AudioClip timerWarning;
    /// <summary>
    /// Index of the next commentary clip; it cycles 0, 1, 2.
    /// </summary>
    public int comentryChange = 0;

    // Use this for initialization
    void Start () {
        // The effects source must sit on this object; the inspector value is replaced.
        audioSource_Component = GetComponent<AudioSource>();
        // Commentary starts whatever the sound flags are, because it uses its own source.
        StartCoroutine(commentrySoundsChange(13f));
        if (GameConstants.isGameSound == false)
        {
            GetComponent<AudioSource>().enabled = false;
            transform.GetChild(2).GetComponent<AudioSource>().enabled = false;
        }

        // The first check can disable the root source, so this only handles sound on with music
        // off.
        if(GameConstants.isGameMusic == false && GetComponent<AudioSource>().enabled == true)
        {
            transform.GetChild(2).GetComponent<AudioSource>().enabled = false;
        }
    }


    /// <summary>
    /// Plays the next commentary clip, waits, then starts a fresh copy of itself, looping for the
    /// object's lifetime; commentryAudio needs at least three clips.
    /// </summary>
    public IEnumerator commentrySoundsChange(float delaytime)
    {
        // Deactivating the object stops the current clip before the swap.
        commentrySource.gameObject.SetActive(false);
        commentrySource.clip = commentryAudio[comentryChange];
        commentrySource.gameObject.SetActive(true);
        comentryChange++;
        // Wraps after index 2: clips 0, 1, 2, then 0 again.
        if (comentryChange > 2)
        {
            comentryChange = 0;
        }
        yield return new WaitForSeconds(delaytime);
        // Always passes 13, so the argument only sets the first interval.
        StartCoroutine(commentrySoundsChange(13f));
    }

    public void PlayAudioClip(string currentClipName)
    {
        if (GameConstants.isGameSound == true)
        {
            // Unrecognised names play nothing.
            switch (currentClipName)
            {
                case "buttonClick":
                    {
                        audioSource_Component.PlayOneShot(buttonClick_Clip);
                    }
                    break;
                case "mainmenu":
                    {
                        // Replaces the source's clip and restarts it, unlike the other cases,
                        // which use PlayOneShot so effects overlap.
                        audioSource_Component.clip = mainmenu_Clip;
                        audioSource_Component.Play();
                        break;
                    }
                case "levelcomplete":
                    {
                        audioSource_Component.PlayOneShot(levelcomplete);
                    }
                    break;
                case "levelfailed":
                    {
                        audioSource_Component.PlayOneShot(levelfailed);
                    }
                    break;
                case "fight":
                    {
                        audioSource_Component.PlayOneShot(fight);
                    }
                    break;
                case "timerWarning":
                    {
                        audioSource_Component.PlayOneShot(timerWarning);
                    }
                    break;
            }
        }
    }

    public void TurnOnSound()
    {
        GetComponent<AudioSource>().enabled = true;
        if (GameConstants.isGameMusic == true)
        {
            // Music comes back only if its own flag is on.
            transform.GetChild(2).GetComponent<AudioSource>().enabled = true;
        }
    }

    public void TurnOffSound()
    {
        GetComponent<AudioSource>().enabled = false;
        transform.GetChild(2).GetComponent<AudioSource>().enabled = false;
    }

    public void TurnOffMusic()
    {
        transform.GetChild(2).GetComponent<AudioSource>().enabled = false;
    }

    public void TurnOnMusic()
    {
        // Music stays off while sound is off, matching the rule in Start.
        if (GameConstants.isGameSound == true)
        {
            transform.GetChild(2).GetComponent<AudioSource>().enabled = true;
        }
    }

}
