/*
 * Holds a service type and the implementation type to register for it; both are set once in the
 * constructor.
 */
using System;
using Castle.Core;
using Castle.MicroKernel;

namespace Core.Utility
{
    public class RegistrationPair
    {
        public RegistrationPair(Type service, Type implementation)
        {
            Service = service;
            Implementation = implementation;
        }

        public Type Service { get; }
        public Type Implementation { get; }
    }
}
