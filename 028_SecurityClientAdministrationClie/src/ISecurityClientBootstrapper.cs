/*
 * App calls Go once at startup, keeps ServiceInstanceMutex only after Go returns true, and calls
 * PromptUserThatExceptionOccurred from its catch.
 */
using System.DirectoryServices.Protocols;
using System.ServiceModel;
using Core.Utility;
using Core.Utility.Interfaces;
using Core.Utility.Operations;
using Diagnostics.Logging;


namespace Security.Client.AdministrationClient
{
	public interface ISecurityClientBootstrapper
	{
		IMutexWrapper ServiceInstanceMutex { get; }

		bool Go();
		void PromptUserThatExceptionOccurred(int exceptionCode);
	}
}
