/*
 * Holds the audio sources that its mediator plays and stops by array index.
 */
using strange.extensions.mediation.impl;
using UnityEngine;

namespace Assets.Scripts.Manager
{
    public class AudioManager:EventView
    {

        public AudioSource[] sourceList;
        public string RootPath = "Assets/Audio";

    }
}
