/*
 * Adds no members. The attribute serializes the base item as SqxSchedulableSourceItem in the
 * BufferedSourceItems namespace.
 */
using System.Runtime.Serialization;

namespace Server.Domain.Models.Layouts.Legacy.Dependencies
{
    [DataContract(Name = "SqxSchedulableSourceItem", Namespace = "http://schemas.datacontract.org/2004/07/Shared.Infrastructure.DataModels.BufferedSourceItems")]
    public class SqxSchedulableSourceItemLegacy : SchedulableSourceItemLegacy
    {
    }
}
