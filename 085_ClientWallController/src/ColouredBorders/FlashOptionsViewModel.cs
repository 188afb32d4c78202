/*
 * Edits border flash settings from a ColourBorderDto: easing, scaling with source size, and a
 * flash speed chosen from a fixed list of four translated options. Each user edit sets IsDirty,
 * and Initialise clears it after loading. DisplayEasing is derived from the selected speed, so the
 * FlashType setter also raises its notification.
 */
using System.Collections.Generic;
using System.Linq;
using Client.Common;
using Client.Mvvm;
using Client.ServiceReference.WebAPI.WallServer;
using Client.WallController.Helpers;
using Core.Language.Interface.Language;

namespace Client.WallController.ColouredBorders
{
    public class FlashOptionsViewModel : ViewModelBase, IFlashOptionsViewModel
    {
        private readonly ITranslate translate;
        private bool isDirty;
        private bool easing;
        private bool scaling;
        private EnumItem<BorderFlashSpeed> flashType;

        public FlashOptionsViewModel(ITranslate translate)
        {
            this.translate = translate;
            // Built once here with one item per speed, with Off standing for BorderFlashSpeed.None
            // and each label passed through the translator; Initialise selects from these same
            // items.
            FlashOptions = new List<EnumItem<BorderFlashSpeed>>
            {
                new EnumItem<BorderFlashSpeed>(BorderFlashSpeed.None, this.translate.Element("Generic", "Off", "Off")),
                new EnumItem<BorderFlashSpeed>(BorderFlashSpeed.Slow, this.translate.Element("Generic", "Slow", "Slow")),
                new EnumItem<BorderFlashSpeed>(BorderFlashSpeed.Medium, this.translate.Element("Generic", "Medium", "Medium")),
                new EnumItem<BorderFlashSpeed>(BorderFlashSpeed.Fast, this.translate.Element("Generic", "Fast", "Fast"))
            };
        }

        public bool Easing
        {
            get
            {
                return easing;
            }

            set
            {
                if (easing == value)
                {
                    return;
                }

                easing = value;
                IsDirty = true;
                OnPropertyChanged("Easing");
            }
        }

        public bool Scaling
        {
            get
            {
                return scaling;
            }

            set
            {
                if (scaling == value)
                {
                    return;
                }

                scaling = value;
                IsDirty = true;
                OnPropertyChanged("Scaling");
            }
        }

        public EnumItem<BorderFlashSpeed> FlashType
        {
            get
            {
                return flashType;
            }

            set
            {
                if (flashType == value)
                {
                    return;
                }

                flashType = value;
                IsDirty = true;
                OnPropertyChanged("FlashType");
                // DisplayEasing has no setter of its own, so its change has to be announced
                // whenever the speed it depends on changes.
                OnPropertyChanged("DisplayEasing");
            }
        }

        public List<EnumItem<BorderFlashSpeed>> FlashOptions { get; set; }

        public bool DisplayEasing
        {
            get
            {
                return DisplayFlashEasing();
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
                OnPropertyChanged("IsDirty");
            }
        }

        public void Initialise(ColourBorderDto dto)
        {
            Easing = dto.UseEasing;
            Scaling = dto.ScaleWithSourceSize;
            // FirstOrDefault yields null when no option has the DTO's speed, which leaves no
            // selection and makes DisplayEasing false.
            FlashType = FlashOptions.FirstOrDefault(x => x.Key == dto.FlashSpeed);
            // Reset last because the three assignments above each set IsDirty through their
            // setters.
            IsDirty = false;
        }

        /// <summary>
        /// Easing is shown only for an actual flashing speed: a null selection or None gives false,
        /// and Slow, Medium or Fast give true.
        /// </summary>
        private bool DisplayFlashEasing()
        {
            if (FlashType == null)
            {
                return false;
            }

            return FlashType.Key != BorderFlashSpeed.None;
        }
    }
}
