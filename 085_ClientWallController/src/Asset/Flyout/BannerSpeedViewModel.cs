/*
 * Holds the speed and layout settings of the banner being edited: scroll speed, blink speed,
 * scroll direction and text alignment. Every setter ignores an unchanged value; otherwise it
 * stores the value, sets IsDirty and raises PropertyChanged. EditBannerViewModel watches the
 * IsDirty change to refresh ApplyEnabled. ResetControl loads a BannerDefinitionEditDto through
 * those same setters and then clears IsDirty, so a freshly loaded banner reads as unchanged.
 * DisplayAlignment links the alignment choice to scrolling and is true only while the scroll speed
 * is Stopped.
 */
namespace Client.WallController.Asset.Flyout
{
    using System.Collections.Generic;
    using System.Linq;

    using global::Core.Language.Interface.Language;

    using Mvvm;

    using ServiceReference.WebAPI.WallServer;

    using Helpers;

    /// <inheritdoc cref="IBannerSpeedViewModel" />
    public class BannerSpeedViewModel : ViewModelBase, IBannerSpeedViewModel
    {
        /// <summary>
        /// Selected entry of BlinkSpeedOptions. It is null until set, and ResetControl leaves it
        /// null when no option carries the DTO's key.
        /// </summary>
        private EnumItem<BannerBlinkSpeed> blinkSpeed;

        private EnumItem<BannerScrollSpeed> scrollSpeed;

        private bool isDirectionRight;

        private bool isDirty;

        private TextAlignment textAlignment;

        /// <summary>
        /// Last alignment accepted by the TextAlignment setter or recorded by ResetControl. The
        /// setter refuses a value equal to it while the model is not dirty.
        /// </summary>
        private TextAlignment previousAlignment;

        /// <summary>
        /// Initializes a new instance of the <see cref="BannerSpeedViewModel"/> class.
        /// </summary>
        /// <param name="translate">The translate.</param>
        public BannerSpeedViewModel(ITranslate translate)
        {
            // Both option lists hold the four speeds in the order Stopped, Slow, Medium, Fast,
            // with Stopped labelled "Off". They are filled once here, and ResetControl searches
            // them by Key.
            this.ScrollSpeedOptions = new List<EnumItem<BannerScrollSpeed>>
                                          {
                                              new EnumItem<BannerScrollSpeed>(BannerScrollSpeed.Stopped, translate.Element("Generic", "Off", "Off")),
                                              new EnumItem<BannerScrollSpeed>(BannerScrollSpeed.Slow, translate.Element("Generic", "Slow", "Slow")),
                                              new EnumItem<BannerScrollSpeed>(BannerScrollSpeed.Medium, translate.Element("Generic", "Medium", "Medium")),
                                              new EnumItem<BannerScrollSpeed>(BannerScrollSpeed.Fast, translate.Element("Generic", "Fast", "Fast"))
                                          };

            this.BlinkSpeedOptions = new List<EnumItem<BannerBlinkSpeed>>
                                         {
                                             new EnumItem<BannerBlinkSpeed>(BannerBlinkSpeed.Stopped, translate.Element("Generic", "Off", "Off")),
                                             new EnumItem<BannerBlinkSpeed>(BannerBlinkSpeed.Slow, translate.Element("Generic", "Slow", "Slow")),
                                             new EnumItem<BannerBlinkSpeed>(BannerBlinkSpeed.Medium, translate.Element("Generic", "Medium", "Medium")),
                                             new EnumItem<BannerBlinkSpeed>(BannerBlinkSpeed.Fast, translate.Element("Generic", "Fast", "Fast"))
                                         };
        }

        /// <inheritdoc />
        public EnumItem<BannerScrollSpeed> ScrollSpeed
        {
            get
            {
                return this.scrollSpeed;
            }

            set
            {
                // Values are compared with ==, so assigning the entry that is already selected
                // neither marks the model dirty nor raises notifications.
                if (this.scrollSpeed == value)
                {
                    return;
                }

                this.scrollSpeed = value;
                this.IsDirty = true;

                this.OnPropertyChanged();
                // DisplayAlignment is computed from ScrollSpeed and has no setter, so its change
                // is announced here. For example, moving from Stopped to Slow turns it from true
                // to false.
                this.OnPropertyChanged("DisplayAlignment");
            }
        }

        /// <inheritdoc />
        public List<EnumItem<BannerScrollSpeed>> ScrollSpeedOptions { get; set; }

        /// <inheritdoc />
        public EnumItem<BannerBlinkSpeed> BlinkSpeed
        {
            get
            {
                return this.blinkSpeed;
            }

            set
            {
                if (this.blinkSpeed == value)
                {
                    return;
                }

                this.blinkSpeed = value;
                this.IsDirty = true;

                this.OnPropertyChanged();
            }
        }

        /// <inheritdoc />
        public List<EnumItem<BannerBlinkSpeed>> BlinkSpeedOptions { get; set; }

        /// <inheritdoc />
        public bool IsDirectionRight
        {
            get
            {
                return this.isDirectionRight;
            }

            set
            {
                if (this.isDirectionRight == value)
                {
                    return;
                }

                this.isDirectionRight = value;
                this.IsDirty = true;

                this.OnPropertyChanged();
            }
        }
        

        /// <inheritdoc />
        public bool IsDirty
        {
            get
            {
                return this.isDirty;
            }

            set
            {
                // Because of this guard, only real transitions raise PropertyChanged("IsDirty"),
                // which the parent uses to re-evaluate ApplyEnabled.
                if (this.isDirty == value)
                {
                    return;
                }

                this.isDirty = value;
                this.OnPropertyChanged();
            }
        }

        /// <inheritdoc />
        public bool DisplayAlignment => this.ScrollSpeed != null && this.ScrollSpeed.Key == BannerScrollSpeed.Stopped;

        /// <inheritdoc />
        public TextAlignment TextAlignment
        {
            get
            {
                return this.textAlignment;
            }

            set
            {
                // A value is ignored when it matches the current alignment, or when it matches
                // previousAlignment while nothing is dirty. An accepted value updates both fields,
                // so previousAlignment follows the last accepted value.
                if (this.textAlignment == value || (this.previousAlignment == value && !this.IsDirty))
                {
                    return;
                }

                this.textAlignment = value;
                this.previousAlignment = value;
                this.IsDirty = true;
                this.OnPropertyChanged();
            }
        }

        /// <inheritdoc />
        public void ResetControl(BannerDefinitionEditDto editDto)
        {
            // This is recorded before the setters run, so the TextAlignment guard compares the
            // DTO's alignment against the alignment shown until now.
            this.previousAlignment = this.TextAlignment;
            // FirstOrDefault yields null when no option carries the DTO's FlashSpeed. The same
            // holds for ScrollSpeed, and a null scroll speed makes DisplayAlignment false.
            this.BlinkSpeed = this.BlinkSpeedOptions.FirstOrDefault(x => x.Key == editDto.FlashSpeed);
            this.ScrollSpeed = this.ScrollSpeedOptions.FirstOrDefault(x => x.Key == editDto.ScrollSpeed);
            this.IsDirectionRight = editDto.IsDirectionRight;
            this.TextAlignment = editDto.TextAlignment;
            // This is raised explicitly because the ScrollSpeed setter skips its notifications
            // when the loaded speed equals the current one.
            this.OnPropertyChanged("DisplayAlignment");  

            // This must come after the setters, which each set IsDirty on a change. Clearing it
            // earlier would leave a freshly loaded banner flagged as edited.
            this.IsDirty = false;
            this.previousAlignment = this.TextAlignment;
        }
    }
}
