using System.Windows.Controls;

namespace MvvmFoundation.ModuleIntegration
{
    public class MvvmModuleWrapperView : UserControl
    {
    }
}
