/*
 * Decorates another INotificationFactory. Before delegating, it peels one wrapper layer off an
 * AggregateException or a SourceFailedToOpenException, so the inner factory sees the underlying
 * exception. Exceptions of any other type pass through unchanged.
 */
using Core.Utility;
using Core.Utility.Exceptions;
using Server.Service.WallController.Interface.Notification;
using Server.WebAPI.Interface.Models.SignalR;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Server.Service.WallController.Notification
{
	public class WrappedExceptionNotificationFactory : INotificationFactory
	{
		public WrappedExceptionNotificationFactory(INotificationFactory notificationFactory)
		{
			ValueGuard.ThrowIfNull(notificationFactory, nameof(notificationFactory));

			// Keys are full type names, matched against the exception's exact runtime type, so
			// types derived from these two are not unwrapped.
			unwrappers.Add(typeof(AggregateException).ToString(), UnwrapAggregateException);
			unwrappers.Add(typeof(SourceFailedToOpenException).ToString(), UnwrapOpenSourceFailedException);

			this.notificationFactory = notificationFactory;
		}

		public SystemNotificationInfoDto CreateNotificationInfo(Exception exception)
		{
			// Only one layer is removed. An AggregateException whose first inner exception is
			// itself an AggregateException reaches the inner factory still wrapped.
			exception = UnwrapException(exception);
			return notificationFactory.CreateNotificationInfo(exception);
		}

		private Exception UnwrapException(Exception exception)
		{
			string exceptionTypeName = exception.GetType().ToString();
			unwrappers.TryGetValue(exceptionTypeName, out var unwrapper);
			if (unwrapper != null)
				return unwrapper(exception);
			return exception;
		}

		private Exception UnwrapAggregateException(Exception exception)
		{
			AggregateException ex = exception as AggregateException;
			if (ex == null)
				return exception;
			// When several inner exceptions are present, only the first one decides the
			// notification.
			return ex.InnerExceptions.First();
		}

		private Exception UnwrapOpenSourceFailedException(Exception exception)
		{
			SourceFailedToOpenException ex = exception as SourceFailedToOpenException;
			// With no inner exception the original exception is kept, so a notification is still
			// built from it.
			if ((ex?.InnerException) == null)
				return exception;
			return ex.InnerException;
		}

		private delegate Exception ExceptionUnwrapper(Exception exception);

		private readonly Dictionary<string, ExceptionUnwrapper> unwrappers = new Dictionary<string, ExceptionUnwrapper>();

		private readonly INotificationFactory notificationFactory;
	}
}
