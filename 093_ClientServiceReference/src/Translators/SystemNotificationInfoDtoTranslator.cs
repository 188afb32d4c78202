/*
 * Converts a wall-server notification DTO into a domain SystemNotificationInfo, copying the header
 * and body text, ids, raw text and type.
 */
using System.Collections.Generic;
using System.Linq;
using Client.Domain.Models;
using Client.ServiceReference.WebAPI.WallServer;

namespace Client.ServiceReference.Translators
{
    public class SystemNotificationInfoDtoTranslator : ISystemNotificationInfoDtoTranslator
    {
        /// <summary>
        /// A null ExtraBody becomes an empty list. Otherwise the lines are copied into a new list,
        /// so callers can always enumerate it.
        /// </summary>
        public SystemNotificationInfo TranslateDtoToSystemNotificationInfo(SystemNotificationInfoDto dto)
        {
            return new SystemNotificationInfo
            {
                BodyDefaultText = dto.BodyDefaultText,
                BodyId = dto.BodyId,
                ExtraBody = dto.ExtraBody?.ToList() ?? new List<string>(),
                HeaderDefaultText = dto.HeaderDefaultText,
                HeaderId = dto.HeaderId,
                RawBody = dto.RawBody,
                RawHeader = dto.RawHeader,
                Type = dto.Type
            };
        }
    }
}
