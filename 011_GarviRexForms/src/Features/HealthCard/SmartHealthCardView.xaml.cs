/*
 * Builds a health card view in code: it registers converters and item templates locally, then
 * assembles header, vaccination and test sections driven by bindings and data triggers on the
 * binding context.
 */
using GarviRex.Forms.Converters;
using GarviRex.Forms.Converters.HealthCard;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace GarviRex.Forms.Features.HealthCard
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SmartHealthCardView : ContentView
    {
        public SmartHealthCardView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Looks in the view's own resources first, then in the application's; the final indexer
        /// throws if neither holds the key.
        /// </summary>
        private object GetResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            // TryGetValue also searches the merged dictionaries, where the colours live.
            return Application.Current.Resources.TryGetValue(key, out value) ? value : Application.Current.Resources[key];
        }

        private static Label CreateLabel(double fontSize)
        {
            return new Label { FontSize = fontSize };
        }

        private void InitializeComponent()
        {
            var inverseBoolConverter = new InverseBoolConverter();
            var observationResultConverter = new ObservationResultConverter();

            var resources = new ResourceDictionary();
            Resources = resources;
            resources.Add("InverseBoolConverter", inverseBoolConverter);
            resources.Add("ObservationResultConverter", observationResultConverter);
            resources.Add("VaccineTemplate", CreateImmunizationTemplate());
            resources.Add("TestTemplate", new DataTemplate(new TestResultTemplate { parentValues = new object[] { this } }.LoadDataTemplate));

            this.SetBinding(IsVisibleProperty, "HasHealthCardBound");

            var cardLayout = new StackLayout
            {
                VerticalOptions = LayoutOptions.Start
            };
            cardLayout.SetBinding(IsVisibleProperty, "HasHealthCardBound");

            // Header: status, photo, name and QR button
            var headerLayout = new StackLayout
            {
                Spacing = 0
            };

            var statusRow = new StackLayout
            {
                Margin = new Thickness(0),
                Padding = new Thickness(0),
                Orientation = StackOrientation.Horizontal
            };

            var statusLabel = CreateLabel(16);
            statusLabel.FontAttributes = FontAttributes.Bold;
            statusLabel.SetBinding(Label.TextProperty, "CardholderStatus");
            statusLabel.VerticalTextAlignment = TextAlignment.Center;
            statusLabel.SetBinding(Label.TextColorProperty, "CardholderStatusTextColor");
            statusLabel.SetBinding(IsVisibleProperty, new Binding("IsPopup", converter: inverseBoolConverter));
            statusRow.Children.Add(statusLabel);

            var optionsLabel = CreateLabel(30);
            optionsLabel.Text = "•••";
            optionsLabel.TextColor = (Color)GetResource("Colors.Gray");
            optionsLabel.VerticalTextAlignment = TextAlignment.Center;
            optionsLabel.HorizontalOptions = LayoutOptions.EndAndExpand;
            optionsLabel.VerticalOptions = LayoutOptions.StartAndExpand;
            optionsLabel.SetBinding(IsVisibleProperty, new Binding("IsPopup", converter: inverseBoolConverter));
            var optionsTap = new TapGestureRecognizer();
            optionsTap.SetBinding(TapGestureRecognizer.CommandProperty, "OptionsCommand");
            optionsLabel.GestureRecognizers.Add(optionsTap);
            statusRow.Children.Add(optionsLabel);

            headerLayout.Children.Add(statusRow);

            var identityRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center
            };

            var photoImage = new Image();
            photoImage.SetBinding(IsVisibleProperty, "ImageVisible");
            photoImage.SetBinding(Image.SourceProperty, "HealthCardPhotoSource");
            photoImage.HorizontalOptions = LayoutOptions.Start;
            photoImage.Aspect = Aspect.AspectFit;
            photoImage.HeightRequest = 100;
            photoImage.WidthRequest = 76;
            identityRow.Children.Add(photoImage);

            var initialsFrame = new Frame
            {
                HasShadow = false
            };
            initialsFrame.SetBinding(IsVisibleProperty, new Binding("ImageVisible", converter: inverseBoolConverter));
            initialsFrame.BackgroundColor = Color.FromRgb(153, 158, 171);
            initialsFrame.Padding = new Thickness(0);
            initialsFrame.CornerRadius = 8f;

            var initialsLabel = CreateLabel(24);
            initialsLabel.SetBinding(Label.TextProperty, "Initials");
            initialsLabel.TextColor = Color.White;
            initialsLabel.HorizontalTextAlignment = TextAlignment.Center;
            initialsLabel.VerticalTextAlignment = TextAlignment.Center;
            initialsLabel.HeightRequest = 100;
            initialsLabel.WidthRequest = 76;
            initialsFrame.Content = initialsLabel;
            identityRow.Children.Add(initialsFrame);

            var nameLayout = new StackLayout
            {
                Spacing = 2
            };

            var nameLabel = CreateLabel(16);
            nameLabel.FontAttributes = FontAttributes.Bold;
            nameLabel.SetBinding(Label.TextProperty, "Name");
            nameLabel.TextColor = (Color)GetResource("Colors.Charcoal");
            nameLayout.Children.Add(nameLabel);

            var birthDateLabel = CreateLabel(16);
            birthDateLabel.SetBinding(Label.TextProperty, "BirthDate");
            nameLayout.Children.Add(birthDateLabel);

            identityRow.Children.Add(nameLayout);

            var qrFrame = new Frame
            {
                Padding = new Thickness(2),
                Margin = new Thickness(0, 16, 0, 0),
                VerticalOptions = LayoutOptions.End,
                HorizontalOptions = LayoutOptions.EndAndExpand
            };
            qrFrame.SetValue(ShadowEffect.ColorProperty, (Color)GetResource("Card.ShadowColor"));
            qrFrame.SetValue(ShadowEffect.RadiusProperty, (double)GetResource("Card.Radius"));
            qrFrame.SetBinding(IsVisibleProperty, new Binding("IsPopup", converter: inverseBoolConverter));

            var qrButton = new ImageButton
            {
                BackgroundColor = Color.White,
                HeightRequest = 40,
                Source = "qrCodeLogo"
            };
            qrButton.SetBinding(ImageButton.CommandProperty, "ExpandQRCommand");
            qrFrame.Content = qrButton;
            identityRow.Children.Add(qrFrame);

            headerLayout.Children.Add(identityRow);
            cardLayout.Children.Add(headerLayout);

            // Body: vaccinations and test results
            var bodyLayout = new StackLayout
            {
                Orientation = StackOrientation.Vertical,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var vaccinationsLayout = new StackLayout
            {
                Margin = new Thickness(0, 4, 0, 0)
            };
            vaccinationsLayout.SetBinding(IsVisibleProperty, "HasImmunizations");

            var vaccinationsDivider = new BoxView
            {
                HeightRequest = 0.55,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            vaccinationsDivider.Color = (Color)GetResource("Colors.Gray");
            vaccinationsLayout.Children.Add(vaccinationsDivider);

            var badgeRow = new StackLayout
            {
                Padding = new Thickness(0, 5, 0, 5),
                Orientation = StackOrientation.Horizontal
            };

            var smartLogo = new Image
            {
                Source = "smartLogo",
                Aspect = Aspect.AspectFit,
                Margin = new Thickness(0),
                WidthRequest = 50,
                HeightRequest = 50,
                HorizontalOptions = LayoutOptions.StartAndExpand
            };
            badgeRow.Children.Add(smartLogo);

            var statusFrame = new Frame();
            statusFrame.SetBinding(IsVisibleProperty, "IsVaccinated");
            statusFrame.VerticalOptions = LayoutOptions.Center;
            statusFrame.HorizontalOptions = LayoutOptions.Center;
            statusFrame.Margin = new Thickness(0);
            statusFrame.Padding = new Thickness(0);
            statusFrame.CornerRadius = 3f;
            statusFrame.SetValue(ShadowEffect.ColorProperty, (Color)GetResource("Card.ShadowColor"));
            statusFrame.SetValue(ShadowEffect.RadiusProperty, (double)GetResource("Card.Radius"));
            statusFrame.Triggers.Add(new DataTrigger(typeof(Frame))
            {
                Binding = new Binding("VaccinationStatus"),
                Value = "Vaccinated",
                Setters =
                {
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = GetResource("Colors.Green") },
                    new Setter { Property = Frame.OutlineColorProperty, Value = GetResource("Colors.Green") }
                }
            });
            statusFrame.Triggers.Add(new DataTrigger(typeof(Frame))
            {
                Binding = new Binding("VaccinationStatus"),
                Value = "Partial",
                Setters =
                {
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = GetResource("Colors.VerifyYouCaution") },
                    new Setter { Property = Frame.OutlineColorProperty, Value = GetResource("Colors.VerifyYouCaution") }
                }
            });

            var statusContent = new StackLayout
            {
                VerticalOptions = LayoutOptions.Center,
                Orientation = StackOrientation.Horizontal,
                Spacing = 8,
                Padding = new Thickness(7)
            };

            var checkFrame = new Frame
            {
                CornerRadius = 20f,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                Padding = new Thickness(1),
                HeightRequest = 20,
                WidthRequest = 20,
                HasShadow = false
            };
            checkFrame.Triggers.Add(new DataTrigger(typeof(Frame))
            {
                Binding = new Binding("VaccinationStatus"),
                Value = "Vaccinated",
                Setters =
                {
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = GetResource("Colors.Green") }
                }
            });
            checkFrame.Triggers.Add(new DataTrigger(typeof(Frame))
            {
                Binding = new Binding("VaccinationStatus"),
                Value = "Partial",
                Setters =
                {
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = GetResource("Colors.VerifyYouCaution") }
                }
            });

            var checkImage = new Image
            {
                Source = "greenCheck",
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Center,
                HeightRequest = 18,
                WidthRequest = 18
            };
            checkImage.Triggers.Add(new DataTrigger(typeof(Image))
            {
                Binding = new Binding("VaccinationStatus"),
                Value = "Vaccinated",
                Setters =
                {
                    new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("greenCheck.png") }
                }
            });
            checkImage.Triggers.Add(new DataTrigger(typeof(Image))
            {
                Binding = new Binding("VaccinationStatus"),
                Value = "Partial",
                Setters =
                {
                    new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile("verifyYouCaution.png") }
                }
            });
            checkFrame.Content = checkImage;
            statusContent.Children.Add(checkFrame);

            var vaccinationStatusLabel = CreateLabel(16);
            vaccinationStatusLabel.FontAttributes = FontAttributes.Bold;
            vaccinationStatusLabel.SetBinding(Label.TextProperty, "VaccinationStatus");
            vaccinationStatusLabel.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = new Binding("VaccinationStatus"),
                Value = "Vaccinated",
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = GetResource("Colors.White") }
                }
            });
            vaccinationStatusLabel.Triggers.Add(new DataTrigger(typeof(Label))
            {
                Binding = new Binding("VaccinationStatus"),
                Value = "Partial",
                Setters =
                {
                    new Setter { Property = Label.TextColorProperty, Value = GetResource("Colors.VerifyYouCautionText") }
                }
            });
            statusContent.Children.Add(vaccinationStatusLabel);

            statusFrame.Content = statusContent;
            badgeRow.Children.Add(statusFrame);
            vaccinationsLayout.Children.Add(badgeRow);

            var vaccinationsTitle = CreateLabel(16);
            vaccinationsTitle.FontAttributes = FontAttributes.Bold;
            vaccinationsTitle.Text = "COVID-19 Vaccinations";
            vaccinationsLayout.Children.Add(vaccinationsTitle);

            var immunizationsList = new StackLayout
            {
                Margin = new Thickness(0, 8)
            };
            immunizationsList.SetBinding(BindableLayout.ItemsSourceProperty, "Immunizations");
            BindableLayout.SetItemTemplate(immunizationsList, (DataTemplate)GetResource("VaccineTemplate"));
            vaccinationsLayout.Children.Add(immunizationsList);

            bodyLayout.Children.Add(vaccinationsLayout);

            var testsLayout = new StackLayout
            {
                Spacing = 0
            };
            testsLayout.SetBinding(IsVisibleProperty, "HasTestResults");

            var testsDivider = new BoxView
            {
                HeightRequest = 0.55,
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };
            testsDivider.Color = (Color)GetResource("Colors.Gray");
            testsLayout.Children.Add(testsDivider);

            var testsHeader = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                Spacing = 2
            };
            var learnMoreTap = new TapGestureRecognizer();
            learnMoreTap.SetBinding(TapGestureRecognizer.CommandProperty, "LearnMoreCommand");
            testsHeader.GestureRecognizers.Add(learnMoreTap);

            var testsTitle = CreateLabel(16);
            testsTitle.Margin = new Thickness(0, 12, 0, 0);
            testsTitle.FontAttributes = FontAttributes.Bold;
            testsTitle.VerticalTextAlignment = TextAlignment.Center;
            testsTitle.VerticalOptions = LayoutOptions.CenterAndExpand;
            testsTitle.Text = "COVID-19 Test Results";
            testsHeader.Children.Add(testsTitle);

            var infoImage = new Image
            {
                HeightRequest = 20,
                Source = "info_dark",
                Margin = new Thickness(2, 14, 0, 0),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            infoImage.SetBinding(IsVisibleProperty, new Binding("IsPopup", converter: inverseBoolConverter));
            testsHeader.Children.Add(infoImage);

            testsLayout.Children.Add(testsHeader);

            var testResultsList = new StackLayout
            {
                Margin = new Thickness(0, 8)
            };
            testResultsList.SetBinding(BindableLayout.ItemsSourceProperty, "TestResults");
            BindableLayout.SetItemTemplate(testResultsList, (DataTemplate)GetResource("TestTemplate"));
            testsLayout.Children.Add(testResultsList);

            var expiredLayout = new StackLayout
            {
                Spacing = 0
            };
            expiredLayout.SetBinding(IsVisibleProperty, "ShouldShowAllTestsExpiredMessage");

            var expiredLabel = CreateLabel(16);
            expiredLabel.Margin = new Thickness(40, 0, 40, 0);
            expiredLabel.FontAttributes = FontAttributes.Italic;
            expiredLabel.HorizontalTextAlignment = TextAlignment.Center;
            expiredLabel.VerticalTextAlignment = TextAlignment.Center;
            expiredLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
            expiredLabel.Text = "You have no active COVID-19 test results available.";
            expiredLayout.Children.Add(expiredLabel);

            testsLayout.Children.Add(expiredLayout);
            bodyLayout.Children.Add(testsLayout);
            cardLayout.Children.Add(bodyLayout);

            // Footer: last update and remove
            var lastUpdatedLabel = CreateLabel(14);
            lastUpdatedLabel.HorizontalOptions = LayoutOptions.Center;
            lastUpdatedLabel.HorizontalTextAlignment = TextAlignment.Start;
            lastUpdatedLabel.SetBinding(Label.TextProperty, "LastUpdatedText");
            lastUpdatedLabel.VerticalOptions = LayoutOptions.EndAndExpand;
            lastUpdatedLabel.Margin = new Thickness(0, 8, 0, 0);
            cardLayout.Children.Add(lastUpdatedLabel);

            var removeLabel = new Label
            {
                Padding = new Thickness(0, 8, 0, 0),
                HorizontalOptions = LayoutOptions.Center,
                Text = "Remove"
            };
            removeLabel.TextColor = (Color)GetResource("Colors.Redesign.Red");
            removeLabel.VerticalOptions = LayoutOptions.EndAndExpand;
            var removeTap = new TapGestureRecognizer();
            removeTap.SetBinding(TapGestureRecognizer.CommandProperty, "RemoveCommand");
            removeLabel.GestureRecognizers.Add(removeTap);
            cardLayout.Children.Add(removeLabel);

            Content = cardLayout;
        }
    }
}
