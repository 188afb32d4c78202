using System;
using System.Collections.Generic;
using System.Security;
using Core.Utility.Interfaces;
using SecurityInfrastructure.Entities;
using SecurityInfrastructure.Factories;
using SecurityInfrastructure.Operations;
using Xunit;

namespace Security.Tests
{
    public class SecurityInfrastructureTests
    {
        [Fact]
        public void UrmRegistryStatusEnablesDisablesAndReadsBackTheRegistryValue()
        {
            var registry = new MemoryRegistry();
            var status = new UrmRegistryStatus(registry);

            Assert.False(status.IsUrmEnabled());
            status.Enable();
            Assert.True(status.IsUrmEnabled());
            status.Disable();
            Assert.False(status.IsUrmEnabled());
            Assert.Equal(0, registry.Values["URMStatus"]);
        }

        [Fact]
        public void UrmIsReportedDisabledWhenTheRegistryCannotBeRead()
        {
            var registry = new MemoryRegistry { ReadFailure = new SecurityException() };

            Assert.False(new UrmRegistryStatus(registry).IsUrmEnabled());
        }

        [Fact]
        public void PermissionEntityTypeMustBeAKnownSecurityEntityType()
        {
            var factory = new SecurityPermissionFactory();

            var permission = factory.CreatePermissionEntityType("Camera 1", "Source");

            Assert.Equal("Camera 1", permission.Name);
            Assert.Equal(SecurityEntityTypes.Source, permission.DtoEntity.EntityType);
            Assert.Throws<ArgumentException>(() => factory.CreatePermissionEntityType("Camera 1", "Printer"));
        }

        [Fact]
        public void ServerAddressMustBeAnAbsoluteUri()
        {
            var factory = new SecurityServerFactory();

            Assert.Equal(new Uri("http://localhost:8000/"), factory.Create("Server", "http://localhost:8000/").Address);
            Assert.Throws<UriFormatException>(() => factory.Create("Server", "localhost"));
        }

        [Fact]
        public void NewWallBelongsToItsServerOnce()
        {
            var server = new SecurityServerFactory().Create("Server", "http://localhost/");

            var wall = new SecurityWallFactory().Create("Wall", "8001", server);
            server.AddWall(wall);

            Assert.Same(server, wall.Server);
            Assert.Single(server.Walls);
        }

        private sealed class MemoryRegistry : IRegistry
        {
            public Dictionary<string, object> Values { get; } = new Dictionary<string, object>();

            public Exception ReadFailure { get; set; }

            public T GetValue<T>(string keyName, string valueName, T defaultValue)
            {
                if (ReadFailure != null)
                {
                    throw ReadFailure;
                }

                return Values.TryGetValue(valueName, out var value) ? (T)value : defaultValue;
            }

            public void SetValue<T>(string keyName, string valueName, T defaultValue)
            {
                Values[valueName] = defaultValue;
            }
        }
    }
}
