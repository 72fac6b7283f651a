// Stand-in for the ModernUI library (FirstFloor.ModernUI), which no package registry here serves.
// It holds only what this program uses: ModernWindow, as a plain WPF Window, and the XAML
// namespace that the program's windows map it from.
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://firstfloorsoftware.com/ModernUI", "FirstFloor.ModernUI.Windows.Controls")]

namespace FirstFloor.ModernUI.Windows.Controls
{
    public class ModernWindow : Window
    {
    }
}
