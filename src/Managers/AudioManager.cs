using UnityEngine;

namespace Managers
{
    /// <summary>
    /// Plays the scene's named clips.
    /// </summary>
    public class AudioManager : MonoBehaviour
    {
        [System.Serializable]
        public struct Sound
        {
            public string name;
            public AudioClip clip;
        }

        [SerializeField]
        Sound[] sounds;
        [SerializeField]
        AudioSource source;

        private static AudioManager instance;

        static AudioManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = FindObjectOfType<AudioManager>();
                }
                return instance;
            }
        }

        public static void PlaySound(string soundName)
        {
            PlaySound(soundName, 1f);
        }

        public static void PlaySound(string soundName, float volume)
        {
            var clip = GetClip(soundName);
            if (clip != null)
            {
                Instance.source.PlayOneShot(clip, volume);
            }
        }

        // Зацикленный звук играет на объекте заданное время
        public static void PlaySound(string soundName, GameObject soundSource, float duration)
        {
            var clip = GetClip(soundName);
            if (clip != null)
            {
                var audio = soundSource.AddComponent<AudioSource>();
                audio.clip = clip;
                audio.loop = true;
                audio.Play();
                Destroy(audio, duration);
            }
        }

        static AudioClip GetClip(string soundName)
        {
            foreach (var sound in Instance.sounds)
            {
                if (sound.name == soundName)
                {
                    return sound.clip;
                }
            }
            Debug.Log("Нет звука " + soundName);
            return null;
        }
    }
}
