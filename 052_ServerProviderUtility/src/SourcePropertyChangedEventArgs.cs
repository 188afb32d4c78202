/*
 * Event data carrying the SourcePropertyInfo of a changed source property, fixed at construction.
 */
using System;
using Server.WebAPI.Interface.Models.SourceProperties;

namespace Server.Provider.Utility;

public class SourcePropertyChangedEventArgs : EventArgs
{
    public SourcePropertyChangedEventArgs(SourcePropertyInfo info)
    {
        Info = info;
    }

    public SourcePropertyInfo Info { get; }
}
