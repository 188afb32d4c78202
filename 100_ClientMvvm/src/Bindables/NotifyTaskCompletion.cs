using System;
using System.ComponentModel;
using System.Threading.Tasks;

namespace Client.Mvvm.Bindables
{
    /// <summary>
    /// A bindable view of a running task: when the task ends it raises <see cref="PropertyChanged"/> for
    /// <see cref="Result"/>, or, when the task failed, for <see cref="Exception"/> and <see cref="ErrorMessage"/>.
    /// </summary>
    public class NotifyTaskCompletion<TResult> : INotifyPropertyChanged
    {
        public NotifyTaskCompletion(Task<TResult> task)
        {
            this.Task = task;
            if (!task.IsCompleted)
            {
                this.WatchTaskAsync(task);
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public Task<TResult> Task { get; }

        public TResult Result => this.Task.Status == TaskStatus.RanToCompletion ? this.Task.Result : default(TResult);

        public AggregateException Exception => this.Task.Exception;

        public string ErrorMessage => this.Exception?.InnerException?.Message;

        private async void WatchTaskAsync(Task task)
        {
            try
            {
                await task;
            }
            catch
            {
                // The outcome is read from the task below.
            }

            if (task.IsFaulted)
            {
                this.OnPropertyChanged(nameof(this.Exception));
                this.OnPropertyChanged(nameof(this.ErrorMessage));
            }
            else if (task.Status == TaskStatus.RanToCompletion)
            {
                this.OnPropertyChanged(nameof(this.Result));
            }
        }

        private void OnPropertyChanged(string propertyName)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
