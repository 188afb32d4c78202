/*
 * Base class for every message: each instance creates its own MessageSerialization, and subclasses
 * call ToXml from GetAsXml.
 */
using System;
using System.Xml.Serialization;


namespace WallControlMessaging.Messages
{
    [Serializable]
    public abstract class WallControlMessage
    {
        private readonly MessageSerialization _serializer;
        public abstract string GetAsXml();
        public abstract void Validate();

        protected WallControlMessage()
        {
            _serializer = new MessageSerialization();
        }

        protected string ToXml(object objectToSerialize) 
        {
            // The cast to dynamic makes the generic Serialize resolve at run time with T as the
            // concrete subclass rather than object.
            return _serializer.Serialize((dynamic)objectToSerialize);
        }
    }
}
