// Stand-in for DevExpress MVVM's ViewModelBase (see stubs/README.md): a bindable view-model. The
// window's bindings to its [Command] methods are WPF's and are not rebuilt here.
namespace DevExpress.Mvvm
{
    public abstract class ViewModelBase : BindableBase
    {
    }
}
