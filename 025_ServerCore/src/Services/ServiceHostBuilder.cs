/*
 * Fluent builder that assembles a WCF ServiceHost for one service and contract, with a net.tcp
 * endpoint, a TCP metadata endpoint and optional UDP discovery. Whether URM is enabled is read
 * once in the constructor. That flag decides both the binding's security and whether discovery
 * advertises a transport-security extension. CreateService must come first, then endpoints and
 * discovery settings, then SetContractResolver once endpoints exist, and Build last. Build
 * attaches the discovery behaviour to the discovery endpoint and to the contract endpoint.
 */
using System;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.ServiceModel.Description;
using System.ServiceModel.Discovery;
using System.Xml.Linq;
using Core.Utility;
using Diagnostics.Logging;

namespace Server.Core.Services
{
	public class ServiceHostBuilder
	{
		private readonly bool isUrmEnabled;
		private ServiceHost serviceHost;
		private EndpointDiscoveryBehavior endpointDiscoveryBehaviour;
		private UdpDiscoveryEndpoint discoveryEndpoint;
		private Type serviceContract;

		/// <summary>
		/// All three arguments must be non-null. The URM status is read only here, so later changes
		/// do not affect this builder.
		/// </summary>
		public ServiceHostBuilder(IUrmRegistryStatusQuery urmStatusQuery, IFirewallOperations firewallOperations, IEventLogger eventLogger)
		{
			ValueGuard.ThrowIfNull(urmStatusQuery, "urmStatusQuery");
			ValueGuard.ThrowIfNull(firewallOperations, "firewallOperations");
			ValueGuard.ThrowIfNull(eventLogger, "eventLogger");

			isUrmEnabled = urmStatusQuery.IsUrmEnabled();
		}

		/// <summary>
		/// Replaces any host created earlier; TContract is remembered for the endpoint and
		/// discovery steps.
		/// </summary>
		public ServiceHostBuilder CreateService<TService, TContract>(params Uri[] baseAddresses)
		{
			serviceHost = new ServiceHost(typeof(TService), baseAddresses);
			serviceContract = typeof(TContract);
			return this;
		}

		/// <summary>
		/// Needs CreateService first, because it adds to serviceHost and builds the contract name
		/// from serviceContract. The endpoint behaviour is kept aside and attached only in Build,
		/// so scopes and extensions can still be added meanwhile.
		/// </summary>
		public ServiceHostBuilder WithDiscoveryEnabled()
		{
			AddServiceDiscoveryBehavior();

			discoveryEndpoint = new UdpDiscoveryEndpoint();
			serviceHost.AddServiceEndpoint(discoveryEndpoint);
			endpointDiscoveryBehaviour = CreateEndpointDiscoveryBehavior();

			return this;
		}

		public ServiceHostBuilder AddDiscoveryScope(Uri scope)
		{
			ValueGuard.ThrowIfNull(scope, "scope");
			if (endpointDiscoveryBehaviour == null)
				throw new InvalidOperationException("Discovery needs to be enabled by calling 'WithDiscoveryEnabled' before trying to add a scope.");

			endpointDiscoveryBehaviour.Scopes.Add(scope);

			return this;
		}

		public ServiceHostBuilder AddDiscoveryExtension(XElement extension)
		{
			ValueGuard.ThrowIfNull(extension, "extension");
			if (endpointDiscoveryBehaviour == null)
				throw new InvalidOperationException("Discovery needs to be enabled by calling 'WithDiscoveryEnabled' before trying to add an extension.");

			endpointDiscoveryBehaviour.Extensions.Add(extension);

			return this;
		}

		/// <summary>
		/// Covers only the endpoints already on the host, so it belongs after AddNetTcpEndpoint and
		/// WithDiscoveryEnabled.
		/// </summary>
		public ServiceHostBuilder SetContractResolver()
		{
			foreach (var endpoint in serviceHost.Description.Endpoints)
				foreach (var operation in endpoint.Contract.Operations)
					operation.Behaviors.Find<DataContractSerializerOperationBehavior>().DataContractResolver = new ContractResourceResolver();

			return this;
		}

		public ServiceHostBuilder AddNetTcpEndpoint()
		{
			if (serviceHost == null)
				throw new InvalidOperationException("The service needs to be created by calling 'CreateService' before trying to add an endpoint.");

			var netTcpBinding = CreateNetTcpBinding();

			// An empty address places the service endpoint at the base address itself.
			serviceHost.AddServiceEndpoint(serviceContract, netTcpBinding, String.Empty);

			// With HTTP GET disabled, metadata is published only through the TCP mex endpoint
			// added next, at the relative address "mex".
			var smb = new ServiceMetadataBehavior {HttpGetEnabled = false};
			serviceHost.Description.Behaviors.Add(smb);

			var mexBinding = MetadataExchangeBindings.CreateMexTcpBinding();
			serviceHost.AddServiceEndpoint(typeof (IMetadataExchange), mexBinding, "mex");

			return this;
		}

		public ServiceHost Build()
		{
			// Discovery is wired up only if WithDiscoveryEnabled was called. Find looks the
			// endpoint up by contract, so AddNetTcpEndpoint must have run before Build.
			if (discoveryEndpoint != null && endpointDiscoveryBehaviour != null)
			{
				discoveryEndpoint.EndpointBehaviors.Add(endpointDiscoveryBehaviour);
				serviceHost.Description.Endpoints.Find(serviceContract).Behaviors.Add(endpointDiscoveryBehaviour);
			}
			return serviceHost;
		}

		private static NetTcpBinding CreateBasicNetTcpBinding()
		{
			// No security at all. A ReceiveTimeout of MaxValue means the receive timeout never
			// closes idle sessions.
			return new NetTcpBinding(SecurityMode.None)
			{
				MaxReceivedMessageSize = 16588800L,
				ReceiveTimeout = TimeSpan.MaxValue
			};
		}

		private static NetTcpBinding CreateSecureNetTcpBinding()
		{
			// Transport security with Windows client credentials; reader quotas for strings and
			// arrays are raised to Int32.MaxValue, while the message size limit matches the basic
			// binding.
			return new NetTcpBinding(SecurityMode.Transport)
			{
				MaxReceivedMessageSize = 16588800L,
				ReceiveTimeout = TimeSpan.MaxValue,
				ReaderQuotas =
				{
					MaxStringContentLength = Int32.MaxValue,
					MaxArrayLength = Int32.MaxValue
				},
				Security =
				{
					Transport =
					{
						ClientCredentialType = TcpClientCredentialType.Windows,
						SslProtocols = System.Security.Authentication.SslProtocols.Tls |
						               System.Security.Authentication.SslProtocols.Tls11 |
						               System.Security.Authentication.SslProtocols.Tls12
					}
				}
			};
		}

		private NetTcpBinding CreateNetTcpBinding()
		{
			if (!isUrmEnabled)
			{
				return CreateBasicNetTcpBinding();
			}

			return CreateSecureNetTcpBinding();
		}

		private EndpointDiscoveryBehavior CreateEndpointDiscoveryBehavior()
		{
			var behaviour = new EndpointDiscoveryBehavior();
			var contractTypeName = new System.Xml.XmlQualifiedName(serviceContract.FullName);
			behaviour.ContractTypeNames.Add(contractTypeName);
			behaviour.Enabled = true;

			// The TransportSecurityEnabled element is published with the endpoint's discovery
			// data, so clients that find the endpoint can tell a secure binding is needed.
			if (isUrmEnabled)
			{
				var transportSecurityEnabledExtension = new XElement("TransportSecurityEnabled");
				behaviour.Extensions.Add(transportSecurityEnabledExtension);
			}

			return behaviour;
		}

		private void AddServiceDiscoveryBehavior()
		{
			var serviceDiscoveryBehaviour = new ServiceDiscoveryBehavior();
			serviceHost.Description.Behaviors.Add(serviceDiscoveryBehaviour);
		}
	}
}
