// Stand-in for UnityEngine.ParticleSystem: keeps the module values the game sets
// (main.startLifetime, emission.enabled); no particles exist. As in Unity, the modules are structs
// that write through to their system. The values live in [SerializeField] fields, so prefab data can
// fill them and Instantiate copies them.
namespace UnityEngine
{
    public class ParticleSystem : Component
    {
        [SerializeField] private float startLifetimeValue = 5f;
        [SerializeField] private bool emissionEnabled = true;

        public MainModule main => new MainModule(this);
        public EmissionModule emission => new EmissionModule(this);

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
