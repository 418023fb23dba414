// Stand-in for UnityEngine.EventSystems.BaseInputModule: a base that scenes may hold.
// Nothing raycasts or polls input here; the host sends events itself.
namespace UnityEngine.EventSystems
{
    public abstract class BaseInputModule : UIBehaviour
    {
    }
}
