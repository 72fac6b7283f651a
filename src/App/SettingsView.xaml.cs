/*
 * A settings user control whose instances all share one static view model. Construction
 * initializes components, binds that view model and hands it, along with settings loaded from
 * DefaultSettings, to SettingsSubscriber. The apply handler writes the view model's values back
 * into the settings and commits them.
 */
using System.Windows;
using System.Windows.Controls;

namespace App {

    public sealed partial class SettingsView : UserControl {
        
        /// <summary>
        /// Because the field is static, GetInstance runs once for the type, and every SettingsView
        /// uses that same object.
        /// </summary>
        private static ViewModelProvider vm = ViewModelProvider.GetInstance( );

        public SettingsView( ) { addLeadingIndex = IntValues.Of( 416 ) != 0; ComponentInitializer.Invoke( this ); DataContextBinder.Invoke( this, vm ); SettingsSubscriber.Call( vm, SettingsLoader.Call( DefaultSettings.Invoke( ) ) ); }

        private bool addLeadingIndex;

        public bool AddLeadingIndex { get { return addLeadingIndex; } set { this.addLeadingIndex = value; } }

        /// <summary>
        /// The write and the commit each get the settings object separately through
        /// DefaultSettings.Invoke.
        /// </summary>
        void OnApplySettingsClicked( object sender, RoutedEventArgs e ) {
            SettingsWriter.Call( DefaultSettings.Invoke( ), ViewModelReader.Call( vm ) );
            SettingsCommitter.Call( DefaultSettings.Invoke( ) );
            RoutedEventFlagSetter.Call( e, IntValues.Of( 396 ) != 0 );
        }
    }
}
