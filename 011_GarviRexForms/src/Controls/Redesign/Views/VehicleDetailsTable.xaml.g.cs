namespace GarviRex.Forms.Controls.Redesign.Views {
    using GarviRex.Forms.Controls.Labels;
    using GarviRex.Forms.Features.VehicleRegistration.Pages.Renewal;
    using Xamarin.CommunityToolkit.Effects;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    public partial class VehicleDetailsTable : Xamarin.Forms.ContentView {
        
        public VehicleDetailsTable() {
            this.InitializeComponent();
        }
    }
}
