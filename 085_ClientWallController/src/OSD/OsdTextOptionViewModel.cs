/*
 * Backs an editor for on-screen display text. UpdateOsdTextModel must run before any edit: it
 * adopts the caller's OsdTextModel, builds the insertable variables with translated names, picks a
 * default variable, rebuilds the right-click menu and clears IsDirty. After that, OsdText and
 * IsTextWrappingEnabled write straight into that shared model and mark IsDirty. While no model is
 * set, the getters return empty or false.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Client.Mvvm;
using Client.WallController.OSD.Model;
using Core.Language.Interface.Language;
using ControlzEx;
using MaterialDesignThemes.Wpf;

namespace Client.WallController.OSD
{
    public class OsdTextOptionViewModel : ViewModelBase, IOsdTextOptionViewModel
    {
        private readonly ITranslate translate;
        private VariablesModel selectedVariablesModel;
        private bool isDirty;

        public OsdTextOptionViewModel(ITranslate translate)
        {
            this.translate = translate;
            Variables = new List<VariablesModel>();
            IsDirty = false;
            RightClickMenu = new ObservableCollection<FrameworkElement>();
        }

        public OsdTextModel LocalOsdTextModel { get; private set; }
        /// <summary>
        /// True while the text is empty or whitespace; the OsdText setter raises it together with
        /// OsdText.
        /// </summary>
        public bool DisplayRequired => string.IsNullOrWhiteSpace(OsdText);
        public bool IsDirty
        {
            get => isDirty;
            set
            {
                if (isDirty == value) return;
                isDirty = value;
                OnPropertyChanged(nameof(IsDirty));
            }
        }

        public string OsdText
        {
            get => LocalOsdTextModel?.OsdText ?? string.Empty;
            set
            {
                // The setter dereferences the model, so UpdateOsdTextModel must have run. An equal
                // value changes nothing and leaves IsDirty alone.
                if (LocalOsdTextModel.OsdText == value) return;
                LocalOsdTextModel.OsdText = value;
                IsDirty = true;
                OnPropertyChanged(nameof(OsdText));
                OnPropertyChanged(nameof(DisplayRequired));
            }
        }

        public bool IsTextWrappingEnabled
        {
            get => LocalOsdTextModel?.IsTextWrappingEnabled ?? false;
            set
            {
                // Marks the model dirty but raises no change notification for this property
                // itself.
                if (LocalOsdTextModel.IsTextWrappingEnabled == value) return;
                LocalOsdTextModel.IsTextWrappingEnabled = value;
                IsDirty = true;
            }
        }

        public VariablesModel SelectedVariablesModel
        {
            get => selectedVariablesModel;
            set
            {
                if (SelectedVariablesModel == value) return;
                selectedVariablesModel = value;
                OnPropertyChanged(nameof(SelectedVariablesModel));
            }
        }
        public List<VariablesModel> Variables { get; }

        public ObservableCollection<FrameworkElement> RightClickMenu { get; set; }

        public void UpdateOsdTextModel(OsdTextModel osdTextModel, List<string> variableNames)
        {
            // makes sure text area knows its changed
            LocalOsdTextModel = null;
            // Raising OsdText while the model is null makes bindings read an empty string. The
            // later refresh then still registers a change when the new model holds the same text
            // as the old one.
            OnPropertyChanged(nameof(OsdText));

            LocalOsdTextModel = osdTextModel;

            Variables.Clear();
            foreach (var variable in variableNames)
            {
                Variables.Add(new VariablesModel(translate.Element("OsdFlyout", variable, variable), variable));
            }
            // Assigned to the field, so no notification fires here; RefreshUI raises it. Example:
            // names "A" and "%SYSTIME%" select the second; without "%SYSTIME%" the first is
            // chosen, and an empty list gives null.
            selectedVariablesModel = Variables.Any(x => x.Variables == "%SYSTIME%")
                ? Variables.First(x => x.Variables == "%SYSTIME%")
                : Variables.FirstOrDefault();
            
            RefreshUI();
            PopulateContextMenu();
            // Comes last, so loading a model ends in a clean state; only later edits through the
            // two setters set it again.
            IsDirty = false;
        }

        /// <summary>
        /// Rebuilt from scratch on each call. Copy, cut and paste use WPF's routed application
        /// commands, followed by a separator and one command-less item per variable that shows the
        /// raw token, with its translated name as tooltip.
        /// </summary>
        private void PopulateContextMenu()
        {
            RightClickMenu.Clear();
            RightClickMenu.Add(new MenuItem
            {
                Command = ApplicationCommands.Copy,
                Header = translate.Element("Generic", "0032", "Copy"),
                ToolTip = translate.Element("Generic", "0032", "Copy"),
                Icon = new PackIcon{Kind = PackIconKind.ContentCopy},
            });
            
            RightClickMenu.Add(new MenuItem
            {
                Header = translate.Element("Generic", "0033", "Cut"),
                Command = ApplicationCommands.Cut,
                ToolTip = translate.Element("Generic", "0033", "Cut"),
                Icon = new PackIcon{Kind = PackIconKind.ContentCut},
            });
            
            RightClickMenu.Add(new MenuItem
            {
                Header = translate.Element("Generic", "0034", "Paste"),
                Command = ApplicationCommands.Paste,
                ToolTip = translate.Element("Generic", "0034", "Paste"),
                Icon = new PackIcon{Kind = PackIconKind.ContentPaste},
            });

            RightClickMenu.Add(new Separator());
            
            foreach (var variable in Variables)
            {
                RightClickMenu.Add(new MenuItem
                {
                    Command = null,
                    Header = variable.Variables,
                    ToolTip = variable.UiName
                });
            }
        }

        /// <summary>
        /// The model was swapped without going through the property setters, so each bound property
        /// is announced here.
        /// </summary>
        private void RefreshUI()
        {
            OnPropertyChanged(nameof(OsdText));
            OnPropertyChanged(nameof(IsTextWrappingEnabled));
            OnPropertyChanged(nameof(DisplayRequired));
            OnPropertyChanged(nameof(SelectedVariablesModel));
        }
    }
}
