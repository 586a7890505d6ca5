// Stand-in for the UI suite's vector image: the SVG text it was made from.
namespace DevExpress.Utils.Svg
{
    public class SvgImage
    {
        public SvgImage(string svg)
        {
            Svg = svg;
        }

        public string Svg { get; }
    }
}
