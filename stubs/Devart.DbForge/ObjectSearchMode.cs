// Stand-in for the shared database layer's object search modes.
namespace Devart.DbForge
{
    public enum ObjectSearchMode
    {
        Name,
        Definition,
        DataAndDefinition,
    }
}
