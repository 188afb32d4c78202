/*
 * Registers the audio components with the Castle Windsor container. The audio session interface is
 * listed as a transient backed by the potential audio session, and sub-namespaces are flagged for
 * inclusion.
 */
namespace Server.Provider.SQX.Audio
{
    using System.Collections.Generic;
    using Castle.Windsor;
    using global::Core.Utility;
    using Provider.SQX.Audio.Sessions;
    using Provider.SQX.Audio.Sessions.Interface;
 
    public class AudioWindsorInstaller : BaseWindsorInstaller<AudioWindsorInstaller>
    {
        protected override void RegisterComponents(IWindsorContainer container)
        {
        }
 
        protected override List<RegistrationPair> Transients { get; set; } = new List<RegistrationPair>
        {
            new RegistrationPair(typeof(IAudioSession), typeof(PotentialAudioSession)),
        };
 
        protected override bool IncludeSubNamespaces { get; set; } = true;
    }
}
