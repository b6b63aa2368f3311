/*
 * Bridges a view event to an ICommand by reflection: attaching looks up the named event and hooks
 * OnEvent to it, OnEvent runs the command, and detaching unhooks both the event and the
 * binding-context listener.
 */
using System;
using System.Reflection;
using System.Windows.Input;
using Xamarin.Forms;

namespace GarviRex.Forms.Behaviors
{
    /// <summary>
    /// Runs Command when the view raises the event named EventName. The command gets
    /// CommandParameter when one is set, otherwise the event's arguments. The behavior takes the
    /// view's binding context, so Command can be bound to the view model.
    /// </summary>
    public class EventToCommandBehavior : Behavior<View>
    {
        public static readonly BindableProperty EventNameProperty =
            BindableProperty.Create(nameof(EventName), typeof(string), typeof(EventToCommandBehavior));

        public static readonly BindableProperty CommandProperty =
            BindableProperty.Create(nameof(Command), typeof(ICommand), typeof(EventToCommandBehavior));

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.Create(nameof(CommandParameter), typeof(object), typeof(EventToCommandBehavior));

        /// <summary>
        /// Kept so the binding context can be copied on change and the handler removed on detach.
        /// </summary>
        private View associatedObject;
        private EventInfo eventInfo;
        private Delegate eventHandler;

        public string EventName
        {
            get => (string)GetValue(EventNameProperty);
            set => SetValue(EventNameProperty, value);
        }

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        protected override void OnAttachedTo(View bindable)
        {
            base.OnAttachedTo(bindable);
            associatedObject = bindable;
            BindingContext = bindable.BindingContext;
            bindable.BindingContextChanged += OnBindingContextChanged;

            // EventName must be set before the behavior is attached; an unknown name throws here.
            eventInfo = bindable.GetType().GetRuntimeEvent(EventName)
                ?? throw new ArgumentException($"EventToCommandBehavior: no event named {EventName} on {bindable.GetType().Name}");
            var method = typeof(EventToCommandBehavior).GetTypeInfo().GetDeclaredMethod(nameof(OnEvent));
            // A delegate of the event's own handler type pointing at OnEvent, so it fits any event
            // whose sender and args are reference types.
            eventHandler = method.CreateDelegate(eventInfo.EventHandlerType, this);
            eventInfo.AddEventHandler(bindable, eventHandler);
        }

        protected override void OnDetachingFrom(View bindable)
        {
            // Uses the handler stored at attach time; a newly created delegate would not match and
            // would not be removed.
            eventInfo?.RemoveEventHandler(bindable, eventHandler);
            bindable.BindingContextChanged -= OnBindingContextChanged;
            associatedObject = null;
            base.OnDetachingFrom(bindable);
        }

        private void OnBindingContextChanged(object sender, EventArgs e)
        {
            BindingContext = associatedObject.BindingContext;
        }

        private void OnEvent(object sender, object eventArgs)
        {
            // A set CommandParameter wins: with it null, a Clicked event passes its EventArgs
            // instead.
            var parameter = CommandParameter ?? eventArgs;
            // CanExecute is checked with the same parameter Execute will get.
            if (Command != null && Command.CanExecute(parameter))
            {
                Command.Execute(parameter);
            }
        }
    }
}
