// Stands in for Blend's System.Windows.Interactivity (XAML namespace
// http://schemas.microsoft.com/expression/2010/interactivity): Interaction.Triggers, EventTrigger and
// InvokeCommandAction, so that a named event of an element runs a bound command. The triggers and
// actions are freezables held as property values of the element, so their bindings find the
// element's data context and names.
using System.Collections.Specialized;
using System.Reflection;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactivity", "System.Windows.Interactivity")]

namespace System.Windows.Interactivity
{
    public static class Interaction
    {
        private static readonly DependencyProperty TriggersProperty = DependencyProperty.RegisterAttached(
            "ShadowTriggers", typeof(TriggerCollection), typeof(Interaction), new FrameworkPropertyMetadata(null));

        /// <summary>The element's triggers, created and attached to it on first use.</summary>
        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            var triggers = (TriggerCollection)obj.GetValue(TriggersProperty);
            if (triggers == null)
            {
                triggers = new TriggerCollection(obj);
                obj.SetValue(TriggersProperty, triggers);
            }

            return triggers;
        }
    }

    /// <summary>Attaches each trigger added to it to the element that owns it.</summary>
    public sealed class TriggerCollection : FreezableCollection<TriggerBase>
    {
        private readonly DependencyObject associatedObject;

        private TriggerCollection()
        {
        }

        internal TriggerCollection(DependencyObject associatedObject)
        {
            this.associatedObject = associatedObject;
            ((INotifyCollectionChanged)this).CollectionChanged += (sender, e) =>
            {
                foreach (TriggerBase trigger in e.NewItems ?? new TriggerBase[0])
                {
                    trigger.Attach(this.associatedObject);
                }
            };
        }

        protected override Freezable CreateInstanceCore()
        {
            return new TriggerCollection();
        }
    }

    public sealed class TriggerActionCollection : FreezableCollection<TriggerAction>
    {
        protected override Freezable CreateInstanceCore()
        {
            return new TriggerActionCollection();
        }
    }

    [ContentProperty("Actions")]
    public abstract class TriggerBase : Freezable
    {
        private static readonly DependencyPropertyKey ActionsPropertyKey = DependencyProperty.RegisterReadOnly(
            "Actions", typeof(TriggerActionCollection), typeof(TriggerBase), new FrameworkPropertyMetadata(null));

        protected TriggerBase()
        {
            SetValue(ActionsPropertyKey, new TriggerActionCollection());
        }

        public TriggerActionCollection Actions => (TriggerActionCollection)GetValue(ActionsPropertyKey.DependencyProperty);

        internal abstract void Attach(DependencyObject associatedObject);

        protected void InvokeActions()
        {
            foreach (var action in Actions)
            {
                action.Invoke();
            }
        }
    }

    /// <summary>Runs its actions each time the element raises the event named <see cref="EventName"/>.</summary>
    public class EventTrigger : TriggerBase
    {
        public string EventName { get; set; }

        internal override void Attach(DependencyObject associatedObject)
        {
            var eventInfo = associatedObject.GetType().GetEvent(EventName)
                ?? throw new ArgumentException($"{associatedObject.GetType().Name} has no event '{EventName}'.");
            var handler = typeof(EventTrigger).GetMethod(nameof(OnEvent), BindingFlags.Instance | BindingFlags.NonPublic);
            eventInfo.AddEventHandler(associatedObject, Delegate.CreateDelegate(eventInfo.EventHandlerType, this, handler));
        }

        protected override Freezable CreateInstanceCore()
        {
            return new EventTrigger();
        }

        private void OnEvent(object sender, EventArgs e)
        {
            InvokeActions();
        }
    }

    public abstract class TriggerAction : Freezable
    {
        internal abstract void Invoke();
    }

    /// <summary>Executes <see cref="Command"/> with <see cref="CommandParameter"/> when the command can execute.</summary>
    public sealed class InvokeCommandAction : TriggerAction
    {
        public static readonly DependencyProperty CommandProperty = DependencyProperty.Register(
            nameof(Command), typeof(ICommand), typeof(InvokeCommandAction));

        public static readonly DependencyProperty CommandParameterProperty = DependencyProperty.Register(
            nameof(CommandParameter), typeof(object), typeof(InvokeCommandAction));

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

        internal override void Invoke()
        {
            var command = Command;
            var commandParameter = CommandParameter;
            if (command != null && command.CanExecute(commandParameter))
            {
                command.Execute(commandParameter);
            }
        }

        protected override Freezable CreateInstanceCore()
        {
            return new InvokeCommandAction();
        }
    }
}
