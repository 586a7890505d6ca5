using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Microsoft.Win32;
using Devart.ComponentModel;
using Devart.Shell;
using Devart.Shell.Studio.XtraBars.Info;
using Surveys;

namespace MySqlStudio
{
    public class SurveyHandler
    {
        private const string CommonSettings = @"SOFTWARE\Devart\dbForge Common Settings\";
        private const string PassedSurveys = "Surveys";

        public static void CheckActiveSurveys()
        {
            IProductInfo productInfo = ServiceManager.Shell.ProductInfo;
            ILicenseInfo licenseInfo = productInfo as ILicenseInfo;
            if (licenseInfo != null && licenseInfo.Licensed && (licenseInfo.Owner != null) ||
                (Edition)Enum.Parse(typeof(Edition), productInfo.GetString("ProductEdition")) == Edition.Express)
            {
                var survey = new SurveyDetails();
#if !DEBUG
                if (!survey.IsSurveyOpen())
                {
                    return;
                }

                HashSet<string> passed = null;
                try
                {
                    using (var settingsKey = Registry.CurrentUser.CreateSubKey(CommonSettings))
                    {
                        passed = new HashSet<string>(settingsKey.GetValue(PassedSurveys, new string[0]) as string[] ?? new string[0]);
                    }
                }
                catch
                {
                }

                if (passed?.Contains(survey.GetSurveyId()) == true)
                {
                    return;
                }
#endif
                InfoBarLabelItem label = new InfoBarLabelItem(survey.GetInvitationText(), false);
                InfoBarHyperlinkItem hyperlinkTakeSurvey = new InfoBarHyperlinkItem("Take Survey", null);
                InfoBarHyperlinkItem hyperlinkNeverAsk = new InfoBarHyperlinkItem(ShellSR.NpsSuggestionReject, null);

                ServiceManager.GetService<InfoBarService>().CreateInfoBar().Show(new InfoBarItem[] { label, hyperlinkTakeSurvey, hyperlinkNeverAsk }, new InfoBarActionHandler(HandleSurveyAction, null), InfoBarImage.OK, true);
                void HandleSurveyAction(InfoBar infoBar, InfoBarActionItem item)
                {
                    infoBar.Close();
                    if (item == hyperlinkTakeSurvey)
                    {
                        Process.Start(survey.GetSurveyUrl());
                    }

                    using (var settingsKey = Registry.CurrentUser.CreateSubKey(CommonSettings))
                    {
                        var names = settingsKey.GetValue(PassedSurveys, new string[0]) as string[] ?? new string[0];
                        settingsKey.SetValue(PassedSurveys, new HashSet<string>(names) { survey.GetSurveyId() }.ToArray(), RegistryValueKind.MultiString);
                    }
                }
            }
        }

    }
}
