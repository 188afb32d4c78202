/*
 * Every member except UserPrincipalName throws NotImplementedException. UserPrincipalName is
 * get-only and never assigned, so it always reads null.
 */
using System;
using Core.Utility.Interfaces;

namespace Core.Utility.Services
{
    /// <summary>
    /// This is a stub
    /// </summary>
    public class DummyHttpContextAccessorWrapper : IHttpContextAccessorWrapper
    {
        public object HttpContext { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public string UserPrincipalName { get; }
        public string ConnectionId
        {
            get => throw new NotImplementedException();
        }

        public bool UseExceptionNotifications
        {
            get => throw new NotImplementedException();
        }
    }
}
