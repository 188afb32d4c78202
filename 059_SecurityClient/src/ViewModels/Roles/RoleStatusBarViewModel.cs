/*
 * Holds the state a role-screen status bar binds to: an updated message, a clear button label and
 * four commands assigned from outside. Every setter raises change notification for its own
 * property. Each command setter also raises it for ResetButtonVisibility, so the reset button's
 * visibility is re-read whenever any command is replaced.
 */
namespace Security.Client.ViewModels.Roles
{
    using Users;
    using global::Client.Mvvm;
    using global::Client.Mvvm.Commands;
    using Models;
    using System.Windows;
    using System.Windows.Input;

    public class RoleStatusBarViewModel : ViewModelBase, IRoleStatusBarViewModel
    {
        private ICommand saveCommand;
        private ICommand clearCommand;
        private string updatedMessage;
        private ICommand saveNCloseCommand;
        private ICommand resetCommand;
        private string clearButtonText;

        /// <summary>
        /// Starts with an empty message rather than null, so a bound text shows nothing until a
        /// message is set.
        /// </summary>
        public RoleStatusBarViewModel()
        {
            this.UpdatedMessage = string.Empty;
        }

        public string UpdatedMessage
        {
            get { return this.updatedMessage; }
            set
            {
                this.updatedMessage = value;
                this.OnPropertyChanged("UpdatedMessage");
            }
        }


        public string ClearButtonText
        {
            get { return this.clearButtonText; }
            set
            {
                this.clearButtonText = value;
                this.OnPropertyChanged("ClearButtonText");
            }
        }

        /// <summary>
        /// The command properties start as null; a bound button has no command until one is
        /// assigned here.
        /// </summary>
        public ICommand SaveCommand
        {
            get { return this.saveCommand; }
            set
            {
                this.saveCommand = value;
                this.OnPropertyChanged("SaveCommand");
                this.OnPropertyChanged("ResetButtonVisibility");
            }
        }

        public ICommand SaveNCloseCommand
        {
            get { return this.saveNCloseCommand; }
            set
            {
                this.saveNCloseCommand = value;
                this.OnPropertyChanged("SaveNCloseCommand");
                this.OnPropertyChanged("ResetButtonVisibility");
            }
        }

        public ICommand ClearCommand
        {
            get { return this.clearCommand; }
            set
            {
                this.clearCommand = value;
                this.OnPropertyChanged("ClearCommand");
                this.OnPropertyChanged("ResetButtonVisibility");
            }
        }

        public ICommand ResetCommand
        {
            get { return this.resetCommand; }
            set
            {
                this.resetCommand = value;
                this.OnPropertyChanged("ResetCommand");
                this.OnPropertyChanged("ResetButtonVisibility");
            }
        }

        /// <summary>
        /// Depends on the reset command alone: Visible while ResetCommand holds a command and
        /// Collapsed when it is null, so assigning null hides the button.
        /// </summary>
        public Visibility ResetButtonVisibility
        {
            get
            {
                return this.resetCommand != null ? Visibility.Visible : Visibility.Collapsed;
            }
        }
    }
}
