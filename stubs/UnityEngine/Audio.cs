// A stand-in for the Unity engine: sound clips and sources. Nothing is heard; a source keeps its
// settings and plays, in real time, from Play until Stop, Pause or the end of its clip.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get; private set; }

        // A silent clip of lengthSamples samples at frequency samples a second.
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
            => new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f, pitch = 1f, panStereo;
        bool playing;
        double startedAt, playedBefore;

        double played => playedBefore + (playing ? Engine.realTime - startedAt : 0);

        public bool isPlaying => playing && clip != null && played < clip.length;

        // From where Pause left it, or from the start.
        public void Play()
        {
            if (playing || clip == null || playedBefore >= clip.length)
                playedBefore = 0;
            playing = true;
            startedAt = Engine.realTime;
        }

        public void Pause()
        {
            playedBefore = played;
            playing = false;
        }

        public void Stop()
        {
            playing = false;
            playedBefore = 0;
        }
    }
}
