/*
 * Turns a TemplateSizeException into a window-template height or width error, built by the
 * injected ITemplateCellNotification. The error code picks the dimension, and the exception
 * supplies the offending dimension and its minimum. Other codes and types give null.
 */
using Core.Utility.Exceptions;
using Server.WebAPI.Interface.Models.SignalR;

namespace Server.Service.WallController.Notification.NotificationProviders
{
    public class TemplateSizeNotificationProvider : INotificationProvider
    {
        /// <summary>
        /// Builds both template-size notifications this class returns.
        /// </summary>
        private readonly ITemplateCellNotification templateCellNotification;

        public TemplateSizeNotificationProvider(ITemplateCellNotification templateCellNotification)
        {
            this.templateCellNotification = templateCellNotification;
        }

        public string Key
        {
            get
            {
                return typeof(TemplateSizeException).ToString();
            }
        }

        public SystemNotificationInfoDto HandleException(System.Exception exception, string errorcode, bool stripErrorCodeFromMessage)
        {
            var ex = exception as TemplateSizeException;
            if (ex == null)
            {
                return null;
            }

            // errorcode must be non-null, since Equals is called on it. "100025" selects height
            // and "100026" selects width.
            if (errorcode.Equals("100025"))
            {
                // MinDimension is converted with an explicit int cast before it is passed;
                // Dimension is passed as it is.
                return templateCellNotification.ConstructWindowTemplateHeightError(ex.Dimension, (int)ex.MinDimension);
            }

            if (errorcode.Equals("100026"))
            {
                return templateCellNotification.ConstructWindowTemplateWidthError(ex.Dimension, (int)ex.MinDimension);
            }

            return null;
        }
    }
}
