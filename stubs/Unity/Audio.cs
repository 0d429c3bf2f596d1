// Stand-in for Unity's audio (UnityEngine): AudioClip and AudioSource keep their state and print each play as `sound: NAME`.
namespace UnityEngine
{
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        AudioClip clipField;

        // Giving the source another clip stops it, as in Unity.
        public AudioClip clip
        {
            get { return clipField; }
            set { if (!ReferenceEquals(value, clipField)) isPlaying = false; clipField = value; }
        }
        public bool loop { get; set; }
        public bool isPlaying { get; private set; }

        // Nothing plays for a missing clip or a disabled or inactive source. A clip plays until Stop.
        public void Play()
        {
            if (clip == null || !isActiveAndEnabled) return;
            isPlaying = true;
            Engine.Print("sound: " + clip.name);
        }

        public void Stop() { isPlaying = false; }

        public void PlayOneShot(AudioClip oneShot)
        {
            if (oneShot == null || !isActiveAndEnabled) return;
            Engine.Print("sound: " + oneShot.name);
        }
    }
}
