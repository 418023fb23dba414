// Stand-in for StrangeIoC's strange.framework.api: IInstanceProvider, what the game's HApi facades
// resolve their models and signals from (the injection binder implements it).

namespace strange.framework.api
{
    public interface IInstanceProvider
    {
        T GetInstance<T>();
    }
}
