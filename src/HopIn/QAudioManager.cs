/*
 * Plays the HopIn game's sound effects through one AudioSource and keeps its mute flag in step
 * with a bool stored under QGameManager's strIsSoundOn key. Start and SoundCtrl both end in
 * ReloadPlayerAudio, which sets mute from the stored value. Play skips clips while muted, so the
 * stored flag alone decides whether anything sounds.
 */
using UnityEngine;

namespace HopIn
{
    /// <summary>
    /// Sounds of the game; the sound is on or off as stored under QGameManager.strIsSoundOn
    /// </summary>
    public class QAudioManager : MonoBehaviour
    {
        public AudioSource audioSource;
        public AudioClip hop;
        public AudioClip bounce;
        public AudioClip inCircle;
        public AudioClip acornPickup;
        public AudioClip gameOver;
        public AudioClip newRecord;

        /// <summary>
        /// The first instance to wake keeps this slot; later ones do not replace it.
        /// </summary>
        public static QAudioManager instance = null;

        void Awake()
        {
            if (instance == null) { instance = this; }
        }

        void Start()
        {
            ReloadPlayerAudio();
        }

        public void PlayHop() { Play(hop); }
        public void PlayBounce() { Play(bounce); }
        public void PlayInCircle() { Play(inCircle); }
        public void PlayAcornPickup() { Play(acornPickup); }
        public void PlayGameOver() { Play(gameOver); }
        public void NewRecord() { Play(newRecord); }

        private void Play(AudioClip clip)
        {
            if (!audioSource.mute) { audioSource.PlayOneShot(clip); }
        }

        /// <summary>
        /// Sound on - off, stored
        /// </summary>
        public void SoundCtrl()
        {
            string strIsSoundOn = QGameManager.instance.strIsSoundOn;
            // Flips the stored value, then reloads so that mute follows the new value at once.
            PlayerPrefsX.SetBool(strIsSoundOn, !PlayerPrefsX.GetBool(strIsSoundOn));
            ReloadPlayerAudio();
        }

        /// <summary>
        /// Audio back to the stored state
        /// </summary>
        public void ReloadPlayerAudio()
        {
            audioSource.mute = !PlayerPrefsX.GetBool(QGameManager.instance.strIsSoundOn);
        }
    }
}
