using System;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using GalaSoft.MvvmLight;
using GalaSoft.MvvmLight.Command;

namespace melretro.MVVMHelper
{
    /// <summary>
    /// Runs a task (Task, given Execute's argument) and returns its result. When it is visible and
    /// called on a WPF UI thread, the task runs on a worker thread while a modal progress window
    /// (owned by OwnerWindow) shows TaskLabel, the progress the task reports and a Cancel button;
    /// otherwise it runs on the calling thread without a window.
    /// </summary>
    public class TaskExecutorBaseClass : ViewModelBase
    {
        private string _taskLabel;
        private string _progressText;
        private int _progress;
        private int _maximum = 100;
        private bool _hasProgressBar;
        private bool _isCancellationRequested;
        private RelayCommand _cancelCommand;

        public TaskExecutorBaseClass()
        {
            IsVisible = true;
        }

        /// <summary>The work: takes Execute's argument, returns Execute's result.</summary>
        public Func<object, object> Task { get; set; }

        public Window OwnerWindow { get; set; }

        /// <summary>False runs the task on the calling thread without a progress window.</summary>
        public bool IsVisible { get; set; }

        public string TaskLabel
        {
            get { return _taskLabel; }
            set { Set(ref _taskLabel, value); }
        }

        /// <summary>The text of the current step, the state passed with the last progress report.</summary>
        public string ProgressText
        {
            get { return _progressText; }
            set { Set(ref _progressText, value); }
        }

        public bool HasProgressBar
        {
            get { return _hasProgressBar; }
            set { Set(ref _hasProgressBar, value); }
        }

        public int Progress
        {
            get { return _progress; }
            private set { Set(ref _progress, value); }
        }

        public int Maximum
        {
            get { return _maximum; }
            private set { Set(ref _maximum, value); }
        }

        /// <summary>Set by Cancel; the task reads it and stops early.</summary>
        public bool IsCancellationRequested
        {
            get { return _isCancellationRequested; }
            private set { Set(ref _isCancellationRequested, value); }
        }

        public RelayCommand CancelCommand => _cancelCommand ?? (_cancelCommand = new RelayCommand(Cancel));

        public void Cancel()
        {
            IsCancellationRequested = true;
        }

        /// <summary>
        /// Reports progress. int.MaxValue as the value starts a new phase whose step total is the
        /// state; any other value is the current step, with the state (if any) as its text.
        /// </summary>
        public void ReportProgress(int value, object state = null)
        {
            if (value == int.MaxValue)
            {
                Maximum = Math.Max(1, Convert.ToInt32(state));
                Progress = 0;
                return;
            }
            Progress = Math.Min(value, Maximum);
            if (state != null)
                ProgressText = state.ToString();
        }

        public object Execute()
        {
            return Execute(null);
        }

        public object Execute(object arg)
        {
            if (Task == null)
                throw new InvalidOperationException("No task to execute.");
            IsCancellationRequested = false;
            var application = Application.Current;
            if (!IsVisible || application == null || !application.Dispatcher.CheckAccess())
                return Task(arg);

            object result = null;
            Exception error = null;
            var done = false;
            var window = CreateProgressWindow();
            window.Closing += (s, e) =>
            {
                if (!done)
                {
                    e.Cancel = true;
                    Cancel();
                }
            };
            window.ContentRendered += (s, e) =>
            {
                var worker = new Thread(() =>
                {
                    try
                    {
                        result = Task(arg);
                    }
                    catch (Exception ex)
                    {
                        error = ex;
                    }
                    window.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        done = true;
                        window.Close();
                    }));
                });
                worker.SetApartmentState(ApartmentState.STA);
                worker.IsBackground = true;
                worker.Start();
            };
            window.ShowDialog();
            global::MVVMHelper.Commands.CommandRefresh.Refresh();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
            return result;
        }

        private Window CreateProgressWindow()
        {
            var label = new TextBlock { Margin = new Thickness(0, 0, 0, 6), TextWrapping = TextWrapping.Wrap };
            label.SetBinding(TextBlock.TextProperty, new Binding(nameof(TaskLabel)));
            var step = new TextBlock { Margin = new Thickness(0, 0, 0, 6), TextTrimming = TextTrimming.CharacterEllipsis };
            step.SetBinding(TextBlock.TextProperty, new Binding(nameof(ProgressText)));
            var bar = new ProgressBar { Height = 16, Minimum = 0 };
            bar.SetBinding(ProgressBar.ValueProperty, new Binding(nameof(Progress)));
            bar.SetBinding(ProgressBar.MaximumProperty, new Binding(nameof(Maximum)));
            bar.SetBinding(UIElement.VisibilityProperty, new Binding(nameof(HasProgressBar)) { Converter = new BooleanToVisibilityConverter() });
            var cancel = new Button { Content = "Cancel", Width = 80, Margin = new Thickness(0, 8, 0, 0), HorizontalAlignment = HorizontalAlignment.Right, Command = CancelCommand };
            var panel = new StackPanel { Margin = new Thickness(12) };
            panel.Children.Add(label);
            panel.Children.Add(step);
            panel.Children.Add(bar);
            panel.Children.Add(cancel);
            var window = new Window
            {
                Content = panel,
                DataContext = this,
                Width = 400,
                SizeToContent = SizeToContent.Height,
                ResizeMode = ResizeMode.NoResize,
                WindowStyle = WindowStyle.ToolWindow,
                ShowInTaskbar = false,
                WindowStartupLocation = OwnerWindow != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen,
            };
            window.SetBinding(Window.TitleProperty, new Binding(nameof(TaskLabel)));
            if (OwnerWindow != null && OwnerWindow.IsLoaded)
                window.Owner = OwnerWindow;
            return window;
        }
    }
}
