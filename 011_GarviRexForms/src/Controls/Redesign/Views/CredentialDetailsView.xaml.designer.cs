namespace GarviRex.Forms.Controls.Redesign.Views {
    
    
    /// <summary>
    /// CredentialDetailsView
    /// </summary>
    public partial class CredentialDetailsView : global::Xamarin.Forms.ContentView {
        
        public CredentialDetailsView() {
            this.InitializeComponent();
        }
        
        public static readonly global::Xamarin.Forms.BindableProperty TitleProperty = global::Xamarin.Forms.BindableProperty.Create("Title", typeof(string), typeof(TextCardView), default(string), global::Xamarin.Forms.BindingMode.OneWay);
        
        public string Title {
            get {
                return (string) this.GetValue(TitleProperty);
            }
            set {
                this.SetValue(TitleProperty, value);
            }
        }
        
        public static readonly global::Xamarin.Forms.BindableProperty ItemsSourceProperty = global::Xamarin.Forms.BindableProperty.Create("ItemsSource", typeof(global::System.Collections.IEnumerable), typeof(TextListCardView), default(global::System.Collections.IEnumerable), global::Xamarin.Forms.BindingMode.OneWay);
        
        public global::System.Collections.IEnumerable ItemsSource {
            get {
                return (global::System.Collections.IEnumerable) this.GetValue(ItemsSourceProperty);
            }
            set {
                this.SetValue(ItemsSourceProperty, value);
            }
        }
        
        private async void HandleElementTapped(object sender, global::System.EventArgs e) {

            var label = sender as global::Xamarin.Forms.Label;
            var type = (global::GarviRex.Common.Unified.Features.Credentials.CredentialDataElementType)global::System.Enum.Parse(typeof(global::GarviRex.Common.Unified.Features.Credentials.CredentialDataElementType), label.ClassId);
            switch (type)
            {
                case global::GarviRex.Common.Unified.Features.Credentials.CredentialDataElementType.PhoneNumber:
                    global::Xamarin.Essentials.PhoneDialer.Open(global::System.Text.RegularExpressions.Regex.Replace(label.Text, "[A-Za-z-{}() ]", string.Empty));
                    break;
                case global::GarviRex.Common.Unified.Features.Credentials.CredentialDataElementType.Address:
                    var query = label.Text.Replace("\r\n", "+").Replace(" ", "+");
                    if (global::Xamarin.Forms.Device.RuntimePlatform == "iOS")
                    {
                        await global::Xamarin.Essentials.Launcher.OpenAsync($"http://maps.apple.com/?q={query}");
                    }
                    else
                    {
                        await global::Xamarin.Essentials.Launcher.OpenAsync($"geo:0,0?q={query}");
                    }
                    break;
            }
        }
    }
}
