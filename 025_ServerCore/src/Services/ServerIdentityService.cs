/*
 * Builds and holds the server's identity from the wall config, adds the entry assembly's location
 * and version, and exposes the wall id from it.
 */
using System;
using Core.Utility.Abstractions;
using Core.Utility.Interfaces;
using Server.Core.Interface.Services;
using Server.Domain.Models;

namespace Server.Core.Services
{
	public sealed class ServerIdentityService : IServerIdentityService, IWallIdProvider
	{
		private readonly IAssemblyWrapper assemblyWrapper;
		private ServerIdentity serverIdentity;

		public ServerIdentityService(IAssemblyWrapper assemblyWrapper)
		{
			this.assemblyWrapper = assemblyWrapper;
		}

		/// <summary>
		/// Reads through ServerIdentity, which stays null until Initialise runs, so reading WallId
		/// earlier throws NullReferenceException.
		/// </summary>
		public Guid WallId
		{
			get { return ServerIdentity.WallId; }
		}

		public IServerIdentity ServerIdentity
		{
			get { return serverIdentity; }
		}

		/// <summary>
		/// Each call replaces the previous identity with a new one; the version string is filled in
		/// after the object is built.
		/// </summary>
		public void Initialise(IWallConfig wallConfig)
		{
			serverIdentity = new ServerIdentity
			{
				CLIPort = wallConfig.CLIPort,
				CollaborationPort = wallConfig.CollaborationPort,
				ServerExecutablePath = assemblyWrapper.GetEntryAssemblyLocation(),
				WallId = wallConfig.WallId,
				WallName = wallConfig.WallName,
				WallPort = wallConfig.WallPort,
				WallStorageDirectory = wallConfig.WallStorageDirectory
			};

			SetVersionString();
		}

		private void SetVersionString()
		{
			serverIdentity.VersionString = assemblyWrapper.EntryAssemblyVersion;
		}
	}
}
