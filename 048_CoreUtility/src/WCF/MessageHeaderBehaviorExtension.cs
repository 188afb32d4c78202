/*
 * Configuration element that lets MessageHeaderBehavior be attached from WCF configuration;
 * CreateBehavior returns a new behavior each time it is called.
 */
using System;
using System.ServiceModel.Configuration;

namespace Core.Utility.WCF
{
    public class MessageHeaderBehaviorExtension : BehaviorExtensionElement
    {
        public override Type BehaviorType
        {
            get
            {
                return typeof(MessageHeaderBehavior);
            }
        }

        protected override object CreateBehavior()
        {
            return new MessageHeaderBehavior();
        }
    }
}
