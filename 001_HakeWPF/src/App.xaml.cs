using System.Windows;

namespace Hake_WPF
{
    public partial class App : Application
    {
    }
}
