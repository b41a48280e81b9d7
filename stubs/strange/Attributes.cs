// Stands in for StrangeIoC's global [Inject] and [PostConstruct] attributes.
using System;

[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public class InjectAttribute : Attribute
{
    public InjectAttribute() { }
    public InjectAttribute(object name) { this.name = name; }
    public object name { get; set; }
}

[AttributeUsage(AttributeTargets.Method)]
public class PostConstructAttribute : Attribute { }
