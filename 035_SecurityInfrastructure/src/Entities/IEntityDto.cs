/*
 * Common shape for entities that expose a read-write integer Id and a string Name.
 */
namespace SecurityInfrastructure.Entities
{
    public interface IEntityDto
    {
        int Id { get; set; }
        string Name { get; set; }
    }
}
