/*
 * Picks the publisher for a publish type. Payslip, P60 and P45 share PayslipPublisher, and
 * OpenSpace and MyEpayWindow get their own classes.
 */
namespace ReportEngine.Common.Utilities
{
    using Enums;
    using ReportEngine.Common.ReportClasses.Base;

    internal static class PublishFactory
    {
        public static IPublisher Make(AbstractReport report, PublishType publishType)
        {
            switch (publishType)
            {
                case PublishType.Payslip:
                case PublishType.P60:
                case PublishType.P45:
                    return new PayslipPublisher(report);
                case PublishType.OpenSpace:
                    return new OpenSpacePublisher(report);
                case PublishType.MyEpayWindow:
                    return new MyEpayWindowPublisher(report);
                // Any other type yields null, so callers must check before use.
                default:
                    return null;
            }
        }
    }
}
