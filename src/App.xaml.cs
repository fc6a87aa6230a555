using System.Windows;
using System.Windows.Automation;
using System.Windows.Controls;
using System.Windows.Media.Animation;

namespace DynamicColumns
{
    public partial class App : Application
    {
    }
}
