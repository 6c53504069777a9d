// Stand-in for DevExpress MVVM's [Command] (see stubs/README.md): marks a view-model method that a
// window's button runs as a command.
using System;

namespace DevExpress.Mvvm.DataAnnotations
{
    [AttributeUsage(AttributeTargets.Method)]
    public class CommandAttribute : Attribute
    {
    }
}
