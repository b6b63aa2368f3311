/*
 * Builds, in code, the visual tree for one test-result row of a health card. The row holds a
 * coloured chip showing the converted result, a stack with the result and location text, and a
 * right-aligned date and time stack. Every label binds to properties of the row's binding context:
 * Result, Location, EffectiveDate and EffectiveTime, with their Has flags. Colours and styles come
 * from FindResource, so parentValues must be set before LoadDataTemplate runs.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace GarviRex.Forms.Features.HealthCard {
	public partial class SmartHealthCardView : global::Xamarin.Forms.ContentView {

		private sealed partial class TestResultTemplate {
			/// <summary>
			/// Resource scopes searched in order, first match wins; entries that are not elements,
			/// applications or dictionaries are skipped, and a null array makes the loop throw.
			/// </summary>
			internal object[] parentValues;

			internal object LoadDataTemplate() {
				var layout = new StackLayout {
					Orientation = StackOrientation.Horizontal,
					Margin = new Thickness(0d, 8d),
				};
				// Each generated row gets its own name scope, separate from the enclosing view's.
				NameScope.SetNameScope(layout, new NameScope());

				var resultChip = new Frame {
					BackgroundColor = (Color)FindResource("Colors.DarkRed"),
					VerticalOptions = LayoutOptions.Start,
					HorizontalOptions = LayoutOptions.Center,
					HasShadow = false,
					Margin = new Thickness(0d, 0d, 8d, 0d),
					CornerRadius = 12f,
					WidthRequest = 32d,
					Style = (Style)FindResource("ChipPadding"),
				};
				// The chip keeps DarkRed unless Result equals one of these strings exactly; for
				// example, "Positive" switches it to Colors.Red.
				resultChip.Triggers.Add(CreateResultTrigger("Negative", "Colors.Green"));
				resultChip.Triggers.Add(CreateResultTrigger("Positive", "Colors.Red"));
				resultChip.Triggers.Add(CreateResultTrigger("Inconclusive", "Colors.Orange"));

				var chipLabel = new Label {
					FontSize = 12d,
					FontAttributes = FontAttributes.Bold,
					VerticalOptions = LayoutOptions.Center,
					VerticalTextAlignment = TextAlignment.Center,
					HorizontalOptions = LayoutOptions.Center,
					HorizontalTextAlignment = TextAlignment.Center,
					Margin = new Thickness(0d, 0d, 0d, 2d),
				};
				// The chip shows Result through the converter, while resultLabel below shows the
				// unconverted value.
				var resultConverter = (IValueConverter)FindResource("ObservationResultConverter");
				chipLabel.SetBinding(Label.TextProperty, new Binding("Result", converter: resultConverter));
				chipLabel.TextColor = (Color)FindResource("Colors.White");
				resultChip.Content = chipLabel;
				layout.Children.Add(resultChip);

				var detailsLayout = new StackLayout {
					Spacing = 0d,
				};
				var resultLabel = new Label {
					FontSize = 14d,
					FontAttributes = FontAttributes.Bold,
					TextColor = (Color)FindResource("Colors.Charcoal"),
				};
				resultLabel.SetBinding(Label.TextProperty, new Binding("Result"));
				// The label collapses when HasResult is false, so the details stack shrinks to the
				// location line.
				resultLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasResult"));
				detailsLayout.Children.Add(resultLabel);

				var locationLabel = new Label {
					FontSize = 14d,
				};
				locationLabel.SetBinding(Label.TextProperty, new Binding("Location"));
				locationLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasLocation"));
				detailsLayout.Children.Add(locationLabel);
				layout.Children.Add(detailsLayout);

				var dateLayout = new StackLayout {
					HorizontalOptions = LayoutOptions.EndAndExpand,
					Spacing = 0d,
				};
				var dateLabel = new Label {
					FontSize = 14d,
					HorizontalOptions = LayoutOptions.End,
					HorizontalTextAlignment = TextAlignment.End,
				};
				dateLabel.SetBinding(Label.TextProperty, new Binding("EffectiveDate"));
				dateLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasEffectiveDate"));
				dateLayout.Children.Add(dateLabel);

				var timeLabel = new Label {
					FontSize = 14d,
					HorizontalOptions = LayoutOptions.End,
					HorizontalTextAlignment = TextAlignment.End,
				};
				timeLabel.SetBinding(Label.TextProperty, new Binding("EffectiveTime"));
				// Reuses HasEffectiveDate, so date and time always appear or hide together.
				timeLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("HasEffectiveDate"));
				dateLayout.Children.Add(timeLabel);
				layout.Children.Add(dateLayout);

				return layout;
			}

			/// <summary>
			/// The colour is looked up once, when the trigger is built, so a missing key fails the
			/// whole template load rather than the trigger.
			/// </summary>
			private DataTrigger CreateResultTrigger(string result, string colorKey) {
				var trigger = new DataTrigger(typeof(Frame)) {
					Binding = new Binding("Result"),
					Value = result,
				};
				trigger.Setters.Add(new Setter {
					Property = VisualElement.BackgroundColorProperty,
					Value = FindResource(colorKey),
				});
				return trigger;
			}

			private object FindResource(string key) {
				foreach (var parent in parentValues) {
					ResourceDictionary resources = null;
					if (parent is VisualElement element)
						resources = element.Resources;
					else if (parent is Application application)
						resources = application.Resources;
					else if (parent is ResourceDictionary dictionary)
						resources = dictionary;

					if (resources != null && resources.TryGetValue(key, out var value))
						return value;
				}

				// Used only when no listed scope has the key and an application exists.
				if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
					return appValue;

				// Thrown during LoadDataTemplate, so no row is produced for that template.
				throw new KeyNotFoundException($"StaticResource not found for key {key}");
			}
		}
	}
}
