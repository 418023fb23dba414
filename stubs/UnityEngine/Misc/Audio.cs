// Stand-in for UnityEngine.AudioSource: it keeps what is set and
// records play/stop; no sound is made and playing never ends by itself. The settings live in
// [SerializeField] fields named as in Unity's files, so prefab data can fill them and Instantiate
// copies them.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        [SerializeField] private AudioClip m_audioClip;
        [SerializeField] private float m_Volume = 1f;
        [SerializeField] private bool Loop;
        [SerializeField] private bool Mute;

        public AudioClip clip
        {
            get => m_audioClip;
            set => m_audioClip = value;
        }

        public float volume
        {
            get => m_Volume;
            set => m_Volume = Mathf.Clamp01(value);
        }

        public bool loop
        {
            get => Loop;
            set => Loop = value;
        }

        public bool mute
        {
            get => Mute;
            set => Mute = value;
        }

        public float time { get; set; }
        public bool isPlaying { get; private set; }

        private bool paused;

        public void Play()
        {
            isPlaying = true;
            paused = false;
            time = 0f;
        }

        public void Stop()
        {
            isPlaying = false;
            paused = false;
            time = 0f;
        }

        public void PlayOneShot(AudioClip clip, float volumeScale = 1f)
        {
            isPlaying = true;
        }
    }
}
