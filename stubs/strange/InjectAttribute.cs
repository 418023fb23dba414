// Stand-in for StrangeIoC's InjectAttribute (global namespace): marks a field or property, of any
// access and declared in the class or a base class, to be filled by the injection binder;
// [Inject(name)] asks for the binding given that name with ToName.
using System;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, Inherited = true)]
public class InjectAttribute : Attribute
{
    public InjectAttribute()
    {
    }

    public InjectAttribute(object name)
    {
        this.name = name;
    }

    public object name { get; }
}
