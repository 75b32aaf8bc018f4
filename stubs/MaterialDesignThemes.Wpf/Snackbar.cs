// Stand-in for the MaterialDesignThemes.Wpf package, which is not served here: a message queue and the bar that
// shows its messages one after another, each with an action button, for the queue's duration.
using System;
using System.Collections.Concurrent;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace MaterialDesignThemes.Wpf
{
    public class SnackbarMessageQueue
    {
        internal readonly ConcurrentQueue<Tuple<object, object, Action>> Messages = new ConcurrentQueue<Tuple<object, object, Action>>();

        internal event EventHandler MessageEnqueued;

        public SnackbarMessageQueue(TimeSpan messageDuration)
        {
            MessageDuration = messageDuration;
        }

        public TimeSpan MessageDuration { get; }

        public void Enqueue(object content, object actionContent, Action actionHandler)
        {
            Messages.Enqueue(Tuple.Create(content, actionContent, actionHandler));
            MessageEnqueued?.Invoke(this, EventArgs.Empty);
        }
    }

    public class Snackbar : Border
    {
        public static readonly DependencyProperty MessageQueueProperty = DependencyProperty.Register(nameof(MessageQueue),
            typeof(SnackbarMessageQueue), typeof(Snackbar), new PropertyMetadata(null, (d, e) => ((Snackbar)d).OnQueueChanged(e)));

        private readonly TextBlock text = new TextBlock { VerticalAlignment = VerticalAlignment.Center, Margin = new Thickness(0, 0, 16, 0) };
        private readonly Button action = new Button();
        private readonly DispatcherTimer timer = new DispatcherTimer();
        private Action actionHandler;

        public Snackbar()
        {
            Visibility = Visibility.Collapsed;
            Padding = new Thickness(16, 8, 16, 8);
            var panel = new StackPanel { Orientation = Orientation.Horizontal };
            panel.Children.Add(text);
            panel.Children.Add(action);
            Child = panel;
            action.Click += (sender, e) =>
            {
                actionHandler?.Invoke();
                ShowNext();
            };
            timer.Tick += (sender, e) => ShowNext();
        }

        public SnackbarMessageQueue MessageQueue
        {
            get => (SnackbarMessageQueue)GetValue(MessageQueueProperty);
            set => SetValue(MessageQueueProperty, value);
        }

        private void OnQueueChanged(DependencyPropertyChangedEventArgs e)
        {
            if (e.OldValue is SnackbarMessageQueue oldQueue)
                oldQueue.MessageEnqueued -= OnMessageEnqueued;
            if (e.NewValue is SnackbarMessageQueue newQueue)
            {
                newQueue.MessageEnqueued += OnMessageEnqueued;
                OnMessageEnqueued(newQueue, EventArgs.Empty);
            }
        }

        private void OnMessageEnqueued(object sender, EventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(() =>
            {
                if (Visibility != Visibility.Visible)
                    ShowNext();
            }));
        }

        private void ShowNext()
        {
            timer.Stop();
            if (MessageQueue == null || !MessageQueue.Messages.TryDequeue(out var message))
            {
                Visibility = Visibility.Collapsed;
                return;
            }
            text.Text = message.Item1?.ToString();
            // The button stays visible with empty content when a message has no action, whereas
            // MaterialDesignThemes hides the action button when the action content is null.
            action.Content = message.Item2;
            actionHandler = message.Item3;
            Visibility = Visibility.Visible;
            timer.Interval = MessageQueue.MessageDuration;
            timer.Start();
        }
    }
}
