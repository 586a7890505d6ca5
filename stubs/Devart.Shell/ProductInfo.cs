// Stand-in for the shell framework's product information contract.
namespace Devart.Shell
{
    public enum ProductInfoString
    {
        Name = 0,
        Title = 1,
        ApplicationName = 2,
        ApplicationId = 3,
        Edition = 4,
        FamilyName = 5,
        ProductFolder = 6,
        CompanyFolder = 7,
        ProductCopyright = 8,
        BuyNowUri = 9,
        SupportUri = 10,
        SupportBlogUri = 11,
        ForumUri = 12,
        TourUri = 13,
        FeedbackUri = 14,
        AdConfigUri = 35,
    }

    public partial interface IProductInfo
    {
        string GetString(ProductInfoString id);
        string GetString(string name);
    }
}
