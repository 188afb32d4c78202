/*
 * Lists the states of a carousel; Stop is value zero and so the default.
 */
namespace Server.Domain.Enums
{
    using System;

    [Serializable]
    public enum CarouselState
    {
        Stop,

        Start,

        Resume,

        Standby,

        Running
    }
}
