/*
 * Answers signal questions about an input number by searching the RgbSystem's current Inputs list
 * and taking the first RgbInput whose InputNumber matches.
 */
namespace NativeAPIs.RGBEasy
{
    using System;
    using System.Drawing;
    using System.Linq;

    using NativeAPIs.RGBEasy.Interfaces;
    using NativeAPIs.Shared.Rgb.Interfaces;

    public class RgbInputSignalQuery : IRgbInputSignalQuery
    {
        private readonly IRgbSystem rgbSystem;

        public RgbInputSignalQuery(IRgbSystem rgbSystem)
        {
            this.rgbSystem = rgbSystem;
        }

        /// <summary>
        /// Falls back to NoSignal when no listed input has that number or its Signal is null;
        /// inputs are listed only when their status was 0.
        /// </summary>
        public NativeAPIs.Shared.Rgb.Enums.SignalType GetSignalTypeForRgbInput(int rgbInput)
        {
            var rgbInputToReturn = this.rgbSystem.Inputs.OfType<RgbInput>().FirstOrDefault(i => i.InputNumber == rgbInput);
            return rgbInputToReturn?.Signal?.Type ?? Shared.Rgb.Enums.SignalType.NoSignal;
        }

        /// <summary>
        /// Unlike GetSignalTypeForRgbInput, a missing input or a null signal throws
        /// InvalidOperationException here rather than returning a default.
        /// </summary>
        public Size CaptureSize(int input)
        {
            var inputToReturn = this.rgbSystem.Inputs.OfType<RgbInput>().FirstOrDefault(x => x.InputNumber == input);

            if (inputToReturn == null)
            {
                throw new InvalidOperationException("RgbInputSignalQuery::CaptureSize - Invalid input");
            }

            var signal = inputToReturn.Signal;

            if (signal == null)
            {
                throw new InvalidOperationException("RgbInputSignalQuery::CaptureSize - Input has null signal");
            }

            return new Size
            {
                Width = signal.CaptureWidth,
                Height = signal.CaptureHeight
            };
        }
    }
}
