/*
 * Fills the noticeText box from the file named by the NoticeFile resource, looked up beside the
 * executing assembly so that it does not depend on the working directory.
 */
namespace App{
    using System.IO;
    using System.Reflection;
    using System.Windows.Controls;

    public sealed partial class NoticeView : UserControl {
        public NoticeView()
        {
            this.InitializeComponent();
            string text = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
            string resourceLocator = System.IO.Path.Combine(text, Properties.Resources.NoticeFile);
            RichTextBoxLoader.LoadFile(noticeText, resourceLocator);
        }
    }
}
