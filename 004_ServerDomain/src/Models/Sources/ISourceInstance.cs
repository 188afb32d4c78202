/*
 * Represents one live instance of a source definition placed in a display region. It has audio
 * controls, a frame colour, and delegates set from outside for asynchronous cleanup and crop
 * updates. InitiateDisposal reports its outcome as a bool.
 */
namespace Server.Domain.Models.Sources
{
	using System;
	using System.Threading.Tasks;
	using System.Windows.Media;
	using Definitions;
	using Windows;

	public interface ISourceInstance
	{
		Guid SourceInstanceId { get; }
		ISourceDefinition SourceDefinition { get; }

		bool IsBuffer { get; set; }
		bool IsAudioSupported { get; }
		bool IsAudioEnabled { get; }
		bool IsAccelerationSupported { get; }
		IDisplayRegion DisplayRegion { get; set; }
		Func<Task> CleanUpSource { get; set; }
		Action UpdateCropArea { get; set; }
		Color FrameColour { get; set; }

		bool InitiateDisposal();
		void PlayAudio();
		void StopAudio();
	}
}
