/*
 * Classifies a host name as a UriHostNameType and checks a URI string for validity.
 */
using System;

namespace Core.Utility.Abstractions
{
    public interface IUriAbstraction
    {
        UriHostNameType CheckHostName(string hostName);
        bool IsUriValid(string uri);
    }
}
