/*
 * Turns an exception into a notification. It cuts a fixed-length error code from the front of the
 * exception's message, then passes both to the provider registered for the exception's runtime
 * type name. Providers are fixed at construction. An exception with a too-short message, or of a
 * type with no provider, yields null.
 */
using Core.Utility;
using Server.Service.WallController.Interface.Notification;
using Server.WebAPI.Interface.Models.SignalR;
using System;
using System.Collections.Generic;

namespace Server.Service.WallController.Notification
{
	public class NotificationFactory : INotificationFactory
	{
		public NotificationFactory(params INotificationProvider[] notificationProviders)
		{
			// Each provider is registered under its Key. Dictionary.Add throws ArgumentException
			// if two providers share a key, so construction fails on duplicates.
			exceptionHandlers = new Dictionary<string, ExceptionNotificationHandler>();

			foreach (var notificationProvider in notificationProviders)
				exceptionHandlers.Add(notificationProvider.Key, notificationProvider.HandleException);
		}

		public SystemNotificationInfoDto CreateNotificationInfo(Exception exception)
		{
			string errorCode;
			try
			{
				// A message such as "123456 text" gives errorCode "123456". A message shorter than
				// ERROR_CODE_LENGTH makes Substring throw, and the catch below turns that into
				// null.
				errorCode = exception.Message.Substring(0, ERROR_CODE_LENGTH);
			}
			catch (ArgumentOutOfRangeException)
			{
				return null;
			}

			return InvokeExceptionHandler(exception, errorCode, true);
		}

		private SystemNotificationInfoDto InvokeExceptionHandler(Exception exception, string errorCode, bool stripFrontOfMessage)
		{
			// Type.ToString gives the namespace-qualified name, so a provider key must match it
			// exactly. A subclass of a registered type finds no handler.
			var exceptionTypeName = exception.GetType().ToString();

			var exceptionHandler = GetExceptionHandler(exceptionTypeName);

			return exceptionHandler?.Invoke(exception, errorCode, stripFrontOfMessage);
		}

		private ExceptionNotificationHandler GetExceptionHandler(string exceptionTypeName)
		{
			if (exceptionHandlers.TryGetValue(exceptionTypeName, out var handler))
				return handler;

			return null;
		}

		private delegate SystemNotificationInfoDto ExceptionNotificationHandler(Exception exception, string errorCode, bool stripErrorCodeFromMessage);

		private const int ERROR_CODE_LENGTH = 6;

		private readonly Dictionary<string, ExceptionNotificationHandler> exceptionHandlers;
	}
}
