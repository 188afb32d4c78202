/*
 * Holds the editable timing of one scheduled carousel source for binding, copying its ids, alias
 * and capabilities from an ISourceSchedule once at construction. Buffer and Duration setters do
 * not store the new value; they hand a BufferCommand or DurationCommand to the command manager.
 * The backing fields change only when SetBuffer or SetDuration is called, which also raises the
 * change notification. Deletion is passed outward through the DeleteCommandExecute callback.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Client.Common.Commands;
using Client.Domain.Annotations;
using Client.Domain.Models;
using Client.Domain.Sources.Interfaces;
using Client.Mvvm.Commands;
using Client.WallController.Carousel.Commands;

namespace Client.WallController.Carousel
{
    public class CarouselEditSourceModel : INotifyPropertyChanged
    {
        #region Fields

        private readonly ICommandManager commandManager;
        private TimeSpan buffer;
        private TimeSpan duration;
        private bool isDirty;

        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Writes the buffer and duration fields directly rather than through the properties, so
        /// building the model sends no commands to the command manager.
        /// </summary>
        public CarouselEditSourceModel(ICommandManager commandManager, ISourceSchedule source)
        {
            this.commandManager = commandManager;

            SourceDefinitionId = source.SourceDefinitionId;
            SourceScheduleId = source.SourceScheduleId;
            Alias = source.Definition.Name;
            buffer = source.Buffer;
            duration = source.Duration;
            IsDirty = false;

            // A crop definition counts as a vision source when its parent is an RGB definition;
            // any other definition counts only if it is itself an RGB definition.
            if (source.Definition is ICropSourceDefinition)
            {
                IsVisionSource = source.Definition.ParentSource is IRgbSourceDefinition;
            }
            else
            {
                IsVisionSource = source.Definition is IRgbSourceDefinition;
            }

            CanBuffer = source.Definition.CanBuffer;

            DeleteCommand = new RelayCommand(OnDeleteCommand);
        }

        #endregion
        public event PropertyChangedEventHandler PropertyChanged;

        #region Public Properties

        public RelayCommand DeleteCommand { get; }
        public Action<CarouselEditSourceModel> DeleteCommandExecute { get; set; }
        public Guid SourceDefinitionId { get; }
        public Guid SourceScheduleId { get; }
        public string Alias { get; }
        public bool IsVisionSource { get; }

        public TimeSpan Buffer
        {
            get
            {
                return buffer;
            }

            set
            {
                // Assigning the current value is ignored, so no command is sent for an edit that
                // changes nothing; the field is left unchanged here and only SetBuffer writes it.
                if (buffer == value)
                {
                    return;
                }
                
                commandManager.ExecuteCommand(new BufferCommand(this, value));
            }
        }

        public TimeSpan Duration
        {
            get
            {
                return duration;
            }

            set
            {
                // Same pattern as Buffer: equal values are ignored, and the new value reaches the
                // field only through SetDuration.
                if (duration == value)
                {
                    return;
                }
                
                commandManager.ExecuteCommand(new DurationCommand(this, value));
            }
        }

        public bool IsDirty
        {
            get
            {
                return isDirty;
            }

            set
            {
                if (isDirty == value)
                {
                    return;
                }

                isDirty = value;
                OnPropertyChanged();
            }
        }

        public bool CanBuffer { get;  }

        #endregion

        #region Public Methods and Operators
        /// <summary>
        /// Writes the field without going through the command manager and raises the Buffer
        /// notification, so calling it never sends another command.
        /// </summary>
        public void SetBuffer(TimeSpan value)
        {
            buffer = value;
            OnPropertyChanged(nameof(Buffer));
        }

        public void SetDuration(TimeSpan value)
        {
            duration = value;
            OnPropertyChanged(nameof(Duration));
        }

        #endregion

        [NotifyPropertyChangedInvocator]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// DeleteCommandExecute must be assigned before the delete command runs, because invoking a
        /// null delegate throws; the callback receives this model so the owner knows which entry to
        /// remove.
        /// </summary>
        private void OnDeleteCommand()
        {
            DeleteCommandExecute.Invoke(this);
        }
    }
}
