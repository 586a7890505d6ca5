/*
 * Holds fixed data for one survey, namely its id, texts and link, and reports whether the current
 * UTC time falls inside its window.
 */
using System;

namespace Surveys
{
    internal class SurveyDetails
    {
        /// <summary>
        /// Guid.ToString yields the lowercase, hyphenated form without braces.
        /// </summary>
        public string GetSurveyId() => new Guid("{7664C0A6-FB2F-44C0-AF5D-051F79403815}").ToString();

        public string Title => "How are we doing?";

        public string GetInvitationText() => "Help us improve dbForge Studio by sharing your experience in our quick survey!";

        public string GetSurveyUrl() => "https://forms.office.com/e/CpzQzA0sWp";

        public bool IsSurveyOpen()
        {
            DateTime dateTime = DateTime.UtcNow;
            // Both bounds are exclusive, and since StartTime is MinValue, only EndTime limits the
            // window.
            return dateTime > StartTime && dateTime < EndTime;
        }
        private DateTime StartTime => DateTime.MinValue;
        private DateTime EndTime => new DateTime(2024, 04, 01, 0, 0, 0, DateTimeKind.Utc);
    }
}
