// Stand-in for DevExpress.XtraEditors.BlobCloseButtonStyle (popup close button kinds).
namespace DevExpress.XtraEditors
{
    public enum BlobCloseButtonStyle
    {
        None,
        Caption,
        Glyph,
    }
}
