// Stand-in for UnityEngine.EventSystems.BaseRaycaster and BaseInputModule: bases that scenes may hold.
// Nothing raycasts or polls input here; the host sends events itself.
namespace UnityEngine.EventSystems
{
    public abstract class BaseRaycaster : UIBehaviour
    {
    }

    public abstract class BaseInputModule : UIBehaviour
    {
        public abstract void Process();
    }
}
