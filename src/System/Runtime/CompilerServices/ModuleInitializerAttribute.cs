namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Marks a method the runtime calls when the program's module loads (C# 9), used by the
    /// service manager stand-in.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}
