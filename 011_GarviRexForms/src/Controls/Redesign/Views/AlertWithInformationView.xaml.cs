/*
 * Content view holding a status alert (statusAlert) plus bindable texts for a status title and
 * message and a description title and message. IsValid drives the alert's type: true gives Success
 * and false gives Danger. The change callback runs only when IsValid actually changes value, and
 * the default false never does, so the constructor has to set Danger itself.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Controls.Redesign.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AlertWithInformationView : ContentView
    {
        /// <summary>
        /// Setting IsValid to the value it already holds does not rerun this callback, so the alert
        /// type changes only on a real switch between true and false.
        /// </summary>
        public static readonly BindableProperty IsValidProperty = BindableProperty.Create(nameof(IsValid), typeof(bool), typeof(AlertWithInformationView), false,
            propertyChanged: (bindable, oldValue, newValue) => ((AlertWithInformationView)bindable).statusAlert.Type = (bool)newValue ? AlertType.Success : AlertType.Danger);

        /// <summary>
        /// The four text properties are plain bindable strings with null defaults, and the code
        /// here only stores them.
        /// </summary>
        public static readonly BindableProperty StatusTitleProperty = BindableProperty.Create(nameof(StatusTitle), typeof(string), typeof(AlertWithInformationView), default(string));

        public static readonly BindableProperty StatusMessageProperty = BindableProperty.Create(nameof(StatusMessage), typeof(string), typeof(AlertWithInformationView), default(string));

        public static readonly BindableProperty DescriptionTitleProperty = BindableProperty.Create(nameof(DescriptionTitle), typeof(string), typeof(AlertWithInformationView), default(string));

        public static readonly BindableProperty DescriptionMessageProperty = BindableProperty.Create(nameof(DescriptionMessage), typeof(string), typeof(AlertWithInformationView), default(string));

        public AlertWithInformationView()
        {
            InitializeComponent();
            // IsValid starts false, so the alert starts as Danger until the binding says otherwise.
            statusAlert.Type = AlertType.Danger;
        }

        public bool IsValid
        {
            get => (bool)GetValue(IsValidProperty);
            set => SetValue(IsValidProperty, value);
        }

        public string StatusTitle
        {
            get => (string)GetValue(StatusTitleProperty);
            set => SetValue(StatusTitleProperty, value);
        }

        public string StatusMessage
        {
            get => (string)GetValue(StatusMessageProperty);
            set => SetValue(StatusMessageProperty, value);
        }

        public string DescriptionTitle
        {
            get => (string)GetValue(DescriptionTitleProperty);
            set => SetValue(DescriptionTitleProperty, value);
        }

        public string DescriptionMessage
        {
            get => (string)GetValue(DescriptionMessageProperty);
            set => SetValue(DescriptionMessageProperty, value);
        }
    }
}
