/*
 * Plays a one-shot sound picked by clip name from the 音效 list, using the AudioSource on the same
 * object.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DigitalRubyShared
{
    public class AudioCenter : MonoBehaviour
    {
        public List<AudioClip> 音效;

        public void PlaySound(string name, float volume)
        {
            // Every clip with the given name plays, so duplicate names sound together, and a name
            // with no match plays nothing.
            foreach (var i in 音效)
            {
                if (i.name == name)
                {
                    GetComponent<AudioSource>().PlayOneShot(i, volume);
                }
            }
        }
    }
}
