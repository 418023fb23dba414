// Stand-in for UnityEngine.ParticleSystem: keeps its play state and the module values the game sets
// (main.startLifetime, emission.enabled); no particles exist. As in Unity, the modules are structs
// that write through to their system. The values live in [SerializeField] fields, so prefab data can
// fill them and Instantiate copies them.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        [SerializeField] private float startLifetimeValue = 5f;
        [SerializeField] private bool emissionEnabled = true;

        public bool isPlaying { get; private set; }
        public bool isPaused { get; private set; }
        public bool isStopped => !isPlaying && !isPaused;
        public bool isEmitting => isPlaying && emissionEnabled;
        public int particleCount => 0;

        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);

        public void Play(bool withChildren = true) => ForEach(withChildren, p => SetState(p, true, false));
        public void Stop(bool withChildren = true) => ForEach(withChildren, p => SetState(p, false, false));
        public void Pause(bool withChildren = true) => ForEach(withChildren, p => SetState(p, false, p.isPlaying || p.isPaused));

        public void Clear(bool withChildren = true)
        {
        }

        private static void SetState(ParticleSystem system, bool playing, bool paused)
        {
            system.isPlaying = playing;
            system.isPaused = paused;
        }

        private void ForEach(bool withChildren, System.Action<ParticleSystem> action)
        {
            if (!withChildren)
            {
                action(this);
                return;
            }
            foreach (ParticleSystem system in GetComponentsInChildren<ParticleSystem>(true))
            {
                action(system);
            }
        }

        public struct MinMaxCurve
        {
            public MinMaxCurve(float constant)
            {
                this.constant = constant;
            }

            public float constant { get; set; }

            public static implicit operator MinMaxCurve(float constant) => new MinMaxCurve(constant);
        }

        public struct MainModule
        {
            private readonly ParticleSystem system;

            internal MainModule(ParticleSystem system)
            {
                this.system = system;
            }

            public MinMaxCurve startLifetime
            {
                get => new MinMaxCurve(system.startLifetimeValue);
                set => system.startLifetimeValue = value.constant;
            }
        }

        public struct EmissionModule
        {
            private readonly ParticleSystem system;

            internal EmissionModule(ParticleSystem system)
            {
                this.system = system;
            }

            public bool enabled
            {
                get => system.emissionEnabled;
                set => system.emissionEnabled = value;
            }
        }
    }
}
