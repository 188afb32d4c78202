/*
 * Adds no members. The attribute serializes the base item as VncSchedulableSourceItem in the
 * NoneBufferedSourceItems namespace.
 */
using System.Runtime.Serialization;

namespace Server.Domain.Models.Layouts.Legacy.Dependencies
{
    [DataContract(Name = "VncSchedulableSourceItem", Namespace = "http://schemas.datacontract.org/2004/07/Shared.Infrastructure.DataModels.NoneBufferedSourceItems")]
    public class VncSchedulableSourceItemLegacy : SchedulableSourceItemLegacy
    {
    }
}
