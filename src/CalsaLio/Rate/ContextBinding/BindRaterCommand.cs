/*
 * Binds IRaterModel to RaterModel with CrossContext, so injections in other contexts receive the
 * same binding as this one.
 */
using CalsaLio.Rate.API;
using CalsaLio.Rate.Implementation;
using CalsaLio.Strange;
using JetBrains.Annotations;

namespace CalsaLio.Rate.ContextBinding
{
    public class BindRaterCommand : HBindCommand
    {
        public override void Execute()
        {
            injectionBinder.Bind<IRaterModel>().To<RaterModel>().CrossContext();
        }
    }
}
