// Stands in for the Unity engine: AudioSource and AudioClip (no sound is made; the source keeps
// its time while playing and when paused, and logs what it plays), Animator (logs its triggers
// and the states it plays) and ParticleSystem (no particles are drawn).
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length = 1f;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        public float time { get; set; }

        public void Play()
        {
            Debug.Log("Audio: " + (clip ? clip.name : name));
            time = 0f;
            isPlaying = true;
        }

        public void Pause()
        {
            isPlaying = false;
        }

        public void Stop()
        {
            isPlaying = false;
            time = 0f;
        }

        private void Update()
        {
            if (!isPlaying)
                return;
            time += Time.deltaTime;
            if (clip && time >= clip.length)
                Stop();
        }
    }

    public class Animator : Behaviour
    {
        public void SetTrigger(string name)
        {
            Debug.Log($"Animator {gameObject.name}: {name}");
        }

        public void Play(string stateName)
        {
            Debug.Log($"Animator {gameObject.name}: play {stateName}");
        }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play(bool withChildren = true)
        {
            foreach (ParticleSystem system in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this })
                system.isPlaying = true;
        }

        public void Stop(bool withChildren = true)
        {
            foreach (ParticleSystem system in withChildren ? GetComponentsInChildren<ParticleSystem>() : new[] { this })
                system.isPlaying = false;
        }
    }
}
