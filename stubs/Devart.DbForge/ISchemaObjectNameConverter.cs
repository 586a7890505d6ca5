// Stand-in for the shared database layer's object name converter: identifier quoting and string escaping.
namespace Devart.DbForge
{
    public partial interface ISchemaObjectNameConverter
    {
        string Validate(string name, ValidateOptions options);
        string DoubleStringQuote(string value);
    }
}
