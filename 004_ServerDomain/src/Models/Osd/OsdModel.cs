/*
 * Runtime text OSD that holds its settings objects, the live OSD instance and a callback that
 * removes the model from its repository. UpdateFrom copies a replacement model's values into the
 * existing settings objects in place. UpdateScalingReferenceSize keeps the scaling reference in
 * step with IsOsdScaled. Dispose runs the removal callback and releases the instance.
 */
namespace Server.Domain.Models.Osd
{
    using System;

    using NativeAPIs.Shared.Vfx.Interfaces;
    using Server.Domain.Models.Sources.Definitions;

    public class OsdModel : IOsdModel
    {
        /// <summary>
        /// Only the lock object is created here; the three settings objects stay null until
        /// assigned, and UpdateFrom and UpdateScalingReferenceSize both dereference them.
        /// </summary>
        public OsdModel()
        {
            SynchronisationObject = new object();
        }

        public bool IsTextBasedOsd
        {
            get
            {
                return true;
            }
        }

        public Guid OsdId { get; set; }

        public IOsd OsdInstance { get; set; }

        public OsdText TextSettings { get; set; }
        
        public OsdFont FontSettings { get; set; }

        public OsdBackgroundPosition BackgroundPositionSettings { get; set; }

        public Action RemoveFromRepository { get; set; }

        public object SynchronisationObject { get; set; }

        /// <summary>
        /// Throws ArgumentException before changing anything if the id or kind differs. It then
        /// copies value by value into the existing settings objects, so anyone holding them sees
        /// the new values. ScalingReferenceSize is not copied.
        /// </summary>
        public void UpdateFrom(IOsdModel newModel)
        {
            if (!this.OsdId.Equals(newModel.OsdId) || !this.IsTextBasedOsd.Equals(newModel.IsTextBasedOsd))
            {
                throw new ArgumentException("newModel");
            }

            this.OsdInstance = newModel.OsdInstance;

            //// TextSettings
            TextSettings.IsTextWrappingEnabled = newModel.TextSettings.IsTextWrappingEnabled;
            TextSettings.Text = newModel.TextSettings.Text;

            //// FontSettings
            FontSettings.FontColour = newModel.FontSettings.FontColour;
            FontSettings.FontName = newModel.FontSettings.FontName;
            FontSettings.FontSize = newModel.FontSettings.FontSize;
            FontSettings.IsBold = newModel.FontSettings.IsBold;
            FontSettings.IsItalic = newModel.FontSettings.IsItalic;
            FontSettings.IsUnderlined = newModel.FontSettings.IsUnderlined;

            //// BackgroundPositionSettings
            BackgroundPositionSettings.Alignment = newModel.BackgroundPositionSettings.Alignment;
            BackgroundPositionSettings.BackgroundColour = newModel.BackgroundPositionSettings.BackgroundColour;
            BackgroundPositionSettings.BottomMargin = newModel.BackgroundPositionSettings.BottomMargin;
            BackgroundPositionSettings.IsBackgroundTransparent = newModel.BackgroundPositionSettings.IsBackgroundTransparent;
            BackgroundPositionSettings.IsOsdScaled = newModel.BackgroundPositionSettings.IsOsdScaled;
            BackgroundPositionSettings.LeftMargin = newModel.BackgroundPositionSettings.LeftMargin;
            BackgroundPositionSettings.RightMargin = newModel.BackgroundPositionSettings.RightMargin;
            BackgroundPositionSettings.TopMargin = newModel.BackgroundPositionSettings.TopMargin;
        }

        /// <summary>
        /// Captures the size only while scaling is on and no reference is stored; turning scaling
        /// off resets it. Example: scaled and empty, called with 1920x1080, stores 1920x1080, and a
        /// later call with 1280x720 keeps 1920x1080.
        /// </summary>
        public void UpdateScalingReferenceSize(NordeviaSize referenceSize)
        {
            if (this.BackgroundPositionSettings.IsOsdScaled)
            {
                if (this.BackgroundPositionSettings.ScalingReferenceSize.IsEmpty)
                {
                    this.BackgroundPositionSettings.ScalingReferenceSize =
                        new System.Drawing.Size((int)referenceSize.Width, (int)referenceSize.Height);
                }
            }

            if (!this.BackgroundPositionSettings.IsOsdScaled)
            {
                this.BackgroundPositionSettings.ScalingReferenceSize = System.Drawing.Size.Empty;
            }
        }

        /// <summary>
        /// Both members are nulled after use, so a second Dispose does nothing.
        /// </summary>
        public void Dispose()
        {
            this.RemoveFromRepository?.Invoke();
            this.RemoveFromRepository = null;
            this.OsdInstance?.Dispose();
            this.OsdInstance = null;
        }
    }
}
