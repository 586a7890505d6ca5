using System.IO;
using Devart.Shell;
using Xunit;

namespace Tests.Options
{
    public class ShortcutSchemeTests
    {
        /// <summary>The MSSMS and VC6 schemes read their own layout from the SR assembly.</summary>
        [Fact]
        public void SchemesReadTheirOwnLayouts()
        {
            Assert.Contains("Name=\"MSSMS\"", Read(new MssmsShortcuts.MssmsShortcutScheme()));
            Assert.Contains("Name=\"VC6\"", Read(new SchemeCollections.Vc6ShortcutScheme()));
        }

        static string Read(IShortcutSchemeComponent scheme)
        {
            using (var reader = new StreamReader(scheme.GetScheme()))
                return reader.ReadToEnd();
        }
    }
}
