/*
 * Tests that the licence rules refuse what they should when no genuine codes can be produced. A
 * licence registered with made-up codes is invalid and gives no seat. An expired trial drops out
 * of the valid list. A seat assigned without checks blocks the next user. Register builds a
 * licence row the way an installation stores it and adds it through the rule. Each test runs in
 * its own TestDatabase.
 */
using System;
using SELRIVAN.Applications.ERP.Common.ValleVik.SYS;
using SELRIVAN.Common.CalviMex;
using SELRIVAN.Common.EvtaRen;
using Xunit;
using CX = SELRIVAN.Common.CalviMex.CalviMex;

namespace SELRIVAN.Tests.Library
{
    // The licence rule's checks stay in force: no valid code can be made here, so every branch is seen refusing.
    [Collection("Database")]
    public class LicenceRuleTests
    {
        const string App = "MAIL";

        // A licence row as an installation registers it, with the activation and date codes the user typed in.
        static AppLicenseDataSet.SELRIVAN_SYS_AppLicenseRow Register(AppLicenseBaseRule rule, string edition, DateTime start, DateTime end, byte[] typedCode)
        {
            AppLicenseDataSet.SELRIVAN_SYS_AppLicenseDataTable table = new AppLicenseDataSet().SELRIVAN_SYS_AppLicense;
            AppLicenseDataSet.SELRIVAN_SYS_AppLicenseRow row = table.NewSELRIVAN_SYS_AppLicenseRow();
            row.AppLicenseCode = rule.GetNewNumber();
            row.ApplicationCode = App;
            row.EditionCode = edition;
            // IsTrial follows the edition, so only the trial edition is flagged as a trial.
            row.IsTrial = edition == AppLicenseBaseRule.TRIAL_EDITION;
            row.InstallCode = "ab12-cd34";
            row.InstallDate = row.StartDate = start;
            row.EndDate = end;
            row.AvailableUserCount = 5;
            // One byte array is shared by all six code fields.
            row.ActivationCode = row.InstallDateCode = row.StartDateCode = row.EndDateCode = row.AvailableUserCountCode = row.IsTrialCode = typedCode;
            MBCDBCommon.SetCommonFieldDataForAdd(row);
            table.Rows.Add(row);
            rule.DataAdd(row);
            return row;
        }

        [Fact]
        public void InvalidActivationCodeIsRefusedAndGivesNoSeat()
        {
            using (new TestDatabase())
            {
                AppLicenseBaseRule rule = (AppLicenseBaseRule)CX.CreateInstance("AppLicenseRule");
                // The dates put today inside the licence period, and the codes are the bytes of a
                // random GUID.
                var row = Register(rule, AppLicenseBaseRule.PROFESSIONAL_EDITION, DateTime.Today.AddDays(-1), DateTime.Today.AddYears(1), Guid.NewGuid().ToByteArray());

                Assert.False(rule.IsValidLicense(row, DateTime.Now, false));
                // The refused licence counts no seats, so a user registered afterwards gets no
                // user licence row.
                Assert.Equal(0, rule.GetLicenseCount(App));
                string user = new UserRule().RegistData("hanako", "pass", "", true).UserCode;
                Assert.Empty(new UserLicenseRule().GetDataByActiveUserCode(user));
            }
        }

        [Fact]
        public void ExpiredTrialIsNotAValidLicence()
        {
            using (new TestDatabase())
            {
                AppLicenseBaseRule rule = (AppLicenseBaseRule)CX.CreateInstance("AppLicenseRule");
                // The trial began TRIALDAIES days ago and ended yesterday, so today is past its
                // end date.
                var row = Register(rule, AppLicenseBaseRule.TRIAL_EDITION, DateTime.Today.AddDays(-AppLicenseBaseRule.TRIALDAIES), DateTime.Today.AddDays(-1), new byte[32]);

                // The row is still stored and active. Only the validity checks exclude it.
                Assert.Single(rule.GetDataByActiveApplicationCode(App));
                Assert.False(rule.IsValidLicense(row, DateTime.Now, true));
                Assert.Empty(rule.GetValidLicenseData(App));
                // For the list returned with the false flag, GetGreatestEdition is expected to
                // give TRIAL_EDITION.
                Assert.Equal(AppLicenseBaseRule.TRIAL_EDITION, rule.GetGreatestEdition(rule.GetValidLicenseData(App, false)));
            }
        }

        // A seat given by AssignUser (no check) fills the count of valid licences (none), so SyncUserLicense refuses the
        // next user; syncing the first user to no application withdraws the seat.
        [Fact]
        public void SeatCountReachedRefusesTheNextUser()
        {
            using (new TestDatabase())
            {
                UserLicenseRule seats = (UserLicenseRule)CX.CreateInstance("UserLicenseRule");
                seats.AssignUser("U1", App);

                // The refusal is a plain Exception whose message is ERR_MAXUSERLICENSE, and no row
                // is added for U2.
                Exception refused = Assert.Throws<Exception>(() => seats.SyncUserLicense("U2", App));
                Assert.Equal(SELRIVANMessage.ERR_MAXUSERLICENSE, refused.Message);
                Assert.Empty(seats.GetDataByActiveUserCode("U2"));

                // Syncing U1 to an empty application code returns true. It keeps the seat row but
                // marks it unavailable, which drops the application's user count to zero.
                Assert.True(seats.SyncUserLicense("U1", ""));
                Assert.False(seats.GetDataByActiveUserCodeApplicationCode("U1", App)[0].IsAvailable);
                Assert.Equal(0, Convert.ToInt32(seats.GetApplicationUserCount(App)));
            }
        }
    }
}
