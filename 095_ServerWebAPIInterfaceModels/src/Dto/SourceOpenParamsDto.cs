/*
 * Pairs a source Guid with rate and start-time parameters used when opening it.
 */
using Server.WebAPI.Interface.Models.Requests.V2;
using System;

namespace Server.WebAPI.Interface.Models.Dto
{
    public class SourceOpenParamsDto
    {
        public Guid SourceId { get; set; }

        public SqxOpenSourceParamDto SqxOpenSourceParamDto { get; set; }
    }
}
