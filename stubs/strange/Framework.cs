// Stand-in for StrangeIoC's strange.framework.api: IInstanceProvider, what the game's HApi facades
// resolve their models and signals from (the injection binder implements it).
using System;

namespace strange.framework.api
{
    public interface IInstanceProvider
    {
        T GetInstance<T>();
        object GetInstance(Type key);
    }
}
