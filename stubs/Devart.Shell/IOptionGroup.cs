// Stand-in for the shell framework's option group contract: values by option name; the
// factory contract of modules that create groups; the web browser service contract.
namespace Devart.Shell
{
    public partial interface IOptionGroup
    {
        object GetValue(string name);
        void SetValue(string name, object value);
    }

    /// <summary>A module that creates the option groups of its own ids.</summary>
    public interface IOptionGroupFactory
    {
        IOptionGroup CreateOptionGroup(string id);
    }

    /// <summary>The embedded browser, registered by a shell that can show web pages.</summary>
    public interface IWebBrowserService
    {
    }
}
