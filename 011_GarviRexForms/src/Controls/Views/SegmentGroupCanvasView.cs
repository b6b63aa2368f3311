/*
 * A SkiaSharp canvas view that carries a SegmentGroup as a bindable property. Bindings and styles
 * can therefore set it, and with the two-way mode a value set on the view flows back to its
 * source.
 */
using GarviRex.Forms.Features.HealthCard;
using GarviRex.Forms.Infrastructure;
using Newtonsoft.Json;
using SkiaSharp;
using SkiaSharp.Views.Forms;
using Xamarin.Forms;

namespace GarviRex.Forms.Controls.Views
{
    public class SegmentGroupCanvasView : SKCanvasView
    {

        #region BINDABLE PROPERTIES

        /// <summary>
        /// Bindable property for SegmentGroup.
        /// </summary>
        public static readonly BindableProperty SegmentGroupProperty =
            BindableProperty.Create(nameof(SegmentGroup), typeof(SegmentGroup),
                typeof(SegmentGroupCanvasView), default(SegmentGroup), BindingMode.TwoWay);

        public SegmentGroup SegmentGroup
        {
            get => (SegmentGroup)GetValue(SegmentGroupProperty);
            set => SetValue(SegmentGroupProperty, value);
        }

        #endregion
    }
}
