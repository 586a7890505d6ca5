// Stand-in for the shell framework's help service, as the code analysis part calls it.
namespace Devart.Shell
{
    public partial interface IHelpService
    {
        void ShowHelpFromF1Keyword(string keyword);
        string GetUrlFromKeyword(string keyword);
    }
}
