namespace GarviRex.Forms.Features.WildLife {
    using System;
    using System.Reflection;
    using System.Windows.Input;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;
    
    
    public partial class WildLifePage : GarviRex.Forms.BaseContentPage, GarviRex.Forms.AppLinks.IUriNavigatablePage {
        
        private sealed partial class ct {
        
        internal object LoadDataTemplate() {
var bindingExtension = new global::Xamarin.Forms.Xaml.BindingExtension();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(bindingExtension, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 158, 29);

var label = new global::Xamarin.Forms.Label();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(label, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 153, 26);

var bindingExtension2 = new global::Xamarin.Forms.Xaml.BindingExtension();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(bindingExtension2, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 163, 30);
GarviRex.Forms.Controls.Labels.SmallLabel label3;

var label4 = new global::GarviRex.Forms.Controls.Labels.SmallLabel();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(label4, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 159, 26);

var bindingExtension3 = new global::Xamarin.Forms.Xaml.BindingExtension();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(bindingExtension3, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 167, 29);

var staticResourceExtension = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(staticResourceExtension, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 168, 29);

var bindingExtension4 = new global::Xamarin.Forms.Xaml.BindingExtension();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(bindingExtension4, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 168, 29);
GarviRex.Forms.Controls.Labels.SmallLabel label6;

var label7 = new global::GarviRex.Forms.Controls.Labels.SmallLabel();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(label7, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 164, 26);

var staticResourceExtension2 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(staticResourceExtension2, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 172, 29);

var bindingExtension5 = new global::Xamarin.Forms.Xaml.BindingExtension();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(bindingExtension5, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 172, 29);

var staticResourceExtension3 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(staticResourceExtension3, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 173, 29);

var bindingExtension6 = new global::Xamarin.Forms.Xaml.BindingExtension();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(bindingExtension6, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 173, 29);
GarviRex.Forms.Controls.Labels.SmallLabel label8;

var label9 = new global::GarviRex.Forms.Controls.Labels.SmallLabel();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(label9, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 169, 26);

var stackLayout = new global::Xamarin.Forms.StackLayout();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(stackLayout, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 149, 22);

var contentView = new global::Xamarin.Forms.ContentView();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(contentView, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 175, 22);

var staticResourceExtension4 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(staticResourceExtension4, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 177, 25);

var staticResourceExtension5 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(staticResourceExtension5, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 178, 25);

var bindingExtension7 = new global::Xamarin.Forms.Xaml.BindingExtension();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(bindingExtension7, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 178, 25);

var staticResourceExtension6 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(staticResourceExtension6, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 179, 25);

var bindingExtension8 = new global::Xamarin.Forms.Xaml.BindingExtension();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(bindingExtension8, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 179, 25);

var bindingExtension9 = new global::Xamarin.Forms.Xaml.BindingExtension();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(bindingExtension9, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 181, 29);

var staticResourceExtension7 = new global::Xamarin.Forms.Xaml.StaticResourceExtension();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(staticResourceExtension7, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 183, 29);

var label10 = new global::Xamarin.Forms.Label();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(label10, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 180, 26);

var frame = new global::Xamarin.Forms.Frame();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(frame, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 176, 22);

var stackLayout2 = new global::Xamarin.Forms.StackLayout();
Xamarin.Forms.Xaml.Diagnostics.VisualDiagnostics.RegisterSourceInfo(stackLayout2, new System.Uri("Features/WildLife/WildLifePage.xaml;assembly=GarviRex.Forms", UriKind.RelativeOrAbsolute), 148, 18);

var nameScope = new global::Xamarin.Forms.Internals.NameScope();
Xamarin.Forms.Internals.NameScope.SetNameScope((BindableObject)stackLayout2, (Xamarin.Forms.Internals.INameScope)nameScope);

stackLayout2.Orientation = global::Xamarin.Forms.StackOrientation.Horizontal;

stackLayout.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.StartAndExpand;

stackLayout.Spacing = 5;

stackLayout.Margin = new global::Xamarin.Forms.Thickness(0, 5, 0, 5);

label.Margin = new global::Xamarin.Forms.Thickness(5, 0, 0, 0);

label.FontSize = 14;
label.FontFamily = "Fonts.SFProTextBold";
label.FontAttributes = FontAttributes.Bold;

bindingExtension.Path = "Name";
label.SetBinding(Label.TextProperty, ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)bindingExtension).ProvideValue(null));

    ((global::System.Collections.Generic.ICollection<Xamarin.Forms.View>)stackLayout.Children).Add(label);

label3 = label4;

label3.Margin = new global::Xamarin.Forms.Thickness(5, 0, 0, 0);

label3.FontSize = 14;
label3.FontAttributes = FontAttributes.Bold;

bindingExtension2.StringFormat = "#{0}";
bindingExtension2.Path = "Number";
label3.SetBinding(Label.TextProperty, ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)bindingExtension2).ProvideValue(null));

    ((global::System.Collections.Generic.ICollection<Xamarin.Forms.View>)stackLayout.Children).Add(label3);

label6 = label7;

label6.FontSize = 12;
label6.Margin = new global::Xamarin.Forms.Thickness(10, 0, 0, 0);
bindingExtension3.StringFormat = "Confirmation #{0}";
bindingExtension3.Path = "Description";
label6.SetBinding(Label.TextProperty, ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)bindingExtension3).ProvideValue(null));
staticResourceExtension.Key = "NotNullConverter";
bindingExtension4.Converter = ((global::Xamarin.Forms.IValueConverter)staticResourceExtension.ProvideValue(CreateServiceProvider(new object[] { bindingExtension4, label6, stackLayout, stackLayout2}, typeof(BindingExtension).GetRuntimeProperty("Converter"), nameScope, 168, 29)));
bindingExtension4.Path = "Description";
label6.SetBinding(VisualElement.IsVisibleProperty, ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)bindingExtension4).ProvideValue(null));

    ((global::System.Collections.Generic.ICollection<Xamarin.Forms.View>)stackLayout.Children).Add(label6);

label8 = label9;

label8.FontSize = 12;
label8.Margin = new global::Xamarin.Forms.Thickness(10, 0, 0, 0);
staticResourceExtension2.Key = "DateTimeOffsetToLocalTimeConverter";
bindingExtension5.Converter = ((global::Xamarin.Forms.IValueConverter)staticResourceExtension2.ProvideValue(CreateServiceProvider(new object[] { bindingExtension5, label8, stackLayout, stackLayout2}, typeof(BindingExtension).GetRuntimeProperty("Converter"), nameScope, 172, 29)));
bindingExtension5.Path = "EndDate";
label8.SetBinding(Label.TextProperty, ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)bindingExtension5).ProvideValue(null));
staticResourceExtension3.Key = "NotNullConverter";
bindingExtension6.Converter = ((global::Xamarin.Forms.IValueConverter)staticResourceExtension3.ProvideValue(CreateServiceProvider(new object[] { bindingExtension6, label8, stackLayout, stackLayout2}, typeof(BindingExtension).GetRuntimeProperty("Converter"), nameScope, 173, 29)));
bindingExtension6.Path = "EndDate";
label8.SetBinding(VisualElement.IsVisibleProperty, ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)bindingExtension6).ProvideValue(null));

    ((global::System.Collections.Generic.ICollection<Xamarin.Forms.View>)stackLayout.Children).Add(label8);

    ((global::System.Collections.Generic.ICollection<Xamarin.Forms.View>)stackLayout2.Children).Add(stackLayout);

contentView.HorizontalOptions = global::Xamarin.Forms.LayoutOptions.FillAndExpand;

    ((global::System.Collections.Generic.ICollection<Xamarin.Forms.View>)stackLayout2.Children).Add(contentView);
staticResourceExtension4.Key = "Styles.Wildlife.Badge.Frame";
frame.Style = (global::Xamarin.Forms.Style)staticResourceExtension4.ProvideValue(CreateServiceProvider(new object[] { frame, stackLayout2}, VisualElement.StyleProperty, nameScope, 177, 25));
staticResourceExtension5.Key = "StatusToBadgeConverter";
bindingExtension7.Converter = ((global::Xamarin.Forms.IValueConverter)staticResourceExtension5.ProvideValue(CreateServiceProvider(new object[] { bindingExtension7, frame, stackLayout2}, typeof(BindingExtension).GetRuntimeProperty("Converter"), nameScope, 178, 25)));
bindingExtension7.Path = "Status";
frame.SetBinding(VisualElement.BackgroundColorProperty, ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)bindingExtension7).ProvideValue(null));
staticResourceExtension6.Key = "NotNullConverter";
bindingExtension8.Converter = ((global::Xamarin.Forms.IValueConverter)staticResourceExtension6.ProvideValue(CreateServiceProvider(new object[] { bindingExtension8, frame, stackLayout2}, typeof(BindingExtension).GetRuntimeProperty("Converter"), nameScope, 179, 25)));
bindingExtension8.Path = "Status";
frame.SetBinding(VisualElement.IsVisibleProperty, ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)bindingExtension8).ProvideValue(null));
bindingExtension9.Path = "Status";
label10.SetBinding(Label.TextProperty, ((global::Xamarin.Forms.Xaml.IMarkupExtension<global::Xamarin.Forms.BindingBase>)bindingExtension9).ProvideValue(null));
label10.TextTransform = TextTransform.Uppercase;
staticResourceExtension7.Key = "Styles.Wildlife.Badge.Label";
label10.Style = (global::Xamarin.Forms.Style)staticResourceExtension7.ProvideValue(CreateServiceProvider(new object[] { label10, frame, stackLayout2}, VisualElement.StyleProperty, nameScope, 183, 29));
frame.Content = label10;

    ((global::System.Collections.Generic.ICollection<Xamarin.Forms.View>)stackLayout2.Children).Add(frame);
return stackLayout2;
        }

        global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider CreateServiceProvider(object[] targets, object targetProperty, global::Xamarin.Forms.Internals.INameScope nameScope, int line, int column) {
            var objectAndParents = new object[targets.Length + parentValues.Length];
            Array.Copy(targets, 0, objectAndParents, 0, targets.Length);
            Array.Copy(parentValues, 0, objectAndParents, targets.Length, parentValues.Length);
            var valueTargetProvider = new global::Xamarin.Forms.Xaml.Internals.SimpleValueTargetProvider(objectAndParents, targetProperty, nameScope);

            var serviceProvider = new global::Xamarin.Forms.Xaml.Internals.XamlServiceProvider();
            serviceProvider.Add(typeof(global::Xamarin.Forms.Xaml.IProvideValueTarget), valueTargetProvider);
            serviceProvider.Add(typeof(global::Xamarin.Forms.Xaml.IReferenceProvider), valueTargetProvider);

            var namespaceResolver = new global::Xamarin.Forms.Xaml.Internals.XmlNamespaceResolver();
            namespaceResolver.Add("", "http://xamarin.com/schemas/2014/forms");
            namespaceResolver.Add("x", "http://schemas.microsoft.com/winfx/2009/xaml");
            namespaceResolver.Add("buttons", "clr-namespace:GarviRex.Forms.Controls.Buttons;assembly=GarviRex.Forms");
            namespaceResolver.Add("converters", "clr-namespace:GarviRex.Forms.Converters");
            namespaceResolver.Add("features", "clr-namespace:GarviRex.Forms.Features;assembly=GarviRex.Forms");
            namespaceResolver.Add("identifiers", "clr-namespace:GarviRex.Forms.Configuration.Identifiers;assembly=GarviRex.Forms");
            namespaceResolver.Add("labels", "clr-namespace:GarviRex.Forms.Controls.Labels;assembly=GarviRex.Forms");
            namespaceResolver.Add("template", "clr-namespace:GarviRex.Forms.Controls.Templates");
            namespaceResolver.Add("views", "clr-namespace:GarviRex.Forms.Controls.Views;assembly=GarviRex.Forms");
            namespaceResolver.Add("xct", "clr-namespace:Xamarin.CommunityToolkit.UI.Views;assembly=Xamarin.CommunityToolkit");
            namespaceResolver.Add("wildLife", "clr-namespace:GarviRex.Forms.Features.WildLife;assembly=GarviRex.Forms");
            namespaceResolver.Add("constants", "clr-namespace:GarviRex.Forms.Helpers;assembly=GarviRex.Forms");
            namespaceResolver.Add("wildlife", "clr-namespace:GarviRex.Forms.Converters.Wildlife;assembly=GarviRex.Forms");
            serviceProvider.Add(typeof(global::Xamarin.Forms.Xaml.IXamlTypeResolver), new global::Xamarin.Forms.Xaml.Internals.XamlTypeResolver(namespaceResolver, typeof(global::GarviRex.Forms.Features.WildLife.WildLifePage.ct).GetTypeInfo().Assembly));
            serviceProvider.Add(typeof(global::Xamarin.Forms.Xaml.IXmlLineInfoProvider), new global::Xamarin.Forms.Xaml.Internals.XmlLineInfoProvider(new global::Xamarin.Forms.Xaml.XmlLineInfo(line, column)));
            return serviceProvider;
        }
        }
    }
}
