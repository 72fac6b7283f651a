/*
 * Fills the licenseText box from the file named by the LicenseFile resource, looked up beside the
 * executing assembly so that it does not depend on the working directory.
 */
namespace App{
    using System.IO;
    using System.Reflection;
    using System.Windows.Controls;

    public sealed partial class LicenseView : UserControl {
        public LicenseView()
        {
            this.InitializeComponent();
            string text = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string resourceLocator = System.IO.Path.Combine(text, Properties.Resources.LicenseFile);
            RichTextBoxLoader.LoadFile(licenseText, resourceLocator);
        }
    }
}
