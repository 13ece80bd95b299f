/*
 * Checks UtilityRepository against data reached through the settings object, covering three areas:
 * notifications for person 5, notice images, and dashboard cards for person 4. The first test
 * answers notification 3 through a log insert. It expects the status-0 list to shrink from 1,2,3
 * to 1,2, the status-1 list to show it, and the count to drop from 3 to 2.
 */
using System.Linq;
using Calritra.Hrm.Domains.Models;
using Calritra.Hrm.Domains.Models.Utility;
using Calritra.Hrm.Domains.Repositories;
using Xunit;

namespace Calritra.Hrm.Tests
{
    public class UtilityRepositoryTests
    {
        /// <summary>
        /// xUnit creates a new class instance per test, so each test gets this field afresh.
        /// </summary>
        private readonly Calritra.Core.Domains.Helpers.AppSettings settings = StandIn.NewDatabase();

        [Fact]
        public void AnAnswerMovesANotificationToTheAnsweredList()
        {
            var utility = new UtilityRepository(settings);
            Assert.Equal(new[] { 1, 2, 3 }, utility.GetNotification(new NoticeParam { PiId = 5, Status = 0 }).Select(n => n.CoNotification_ID));
            Assert.Equal(3, utility.CoNotificationCount(5));

            // Single demands exactly one returned row, and a nonzero Id shows the insert produced
            // one.
            Assert.NotEqual(0, utility.CoNotificationLogInsert(new NotificationLogIns { CoNotification_ID = 3, PersonInfo_ID = 5, ResponceText = "OK, we'll open at 10" }).Single().Id);
            Assert.Equal(new[] { 1, 2 }, utility.GetNotification(new NoticeParam { PiId = 5, Status = 0 }).Select(n => n.CoNotification_ID));
            Assert.Equal("Holiday hours", utility.GetNotification(new NoticeParam { PiId = 5, Status = 1 }).Single().Title);
            Assert.Equal(2, utility.CoNotificationCount(5));
        }

        [Fact]
        public void ANotificationsImageOrNothing()
        {
            var utility = new UtilityRepository(settings);

            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A, 0, 0, 0, 0x0D, 0x49, 0x48, 0x44, 0x52 }, utility.GetNoticeImage(2));
            // Notification 1 has no image, so the expected result is null.
            Assert.Null(utility.GetNoticeImage(1));
        }

        [Fact]
        public void ALeaveRequestRaisesItsManagersCard()
        {
            var utility = new UtilityRepository(settings);
            // The local function queries again on each call, so values before and after the insert
            // can be compared.
            long Awaiting() => utility.DashboardCardsHandler(4).Single(c => c.Text == "Leave requests awaiting your decision").Value;
            var before = Awaiting();

            new InOutRepository(settings).VacationRequestInsert(new VacationRequest { PersonInfo_ID = 5, CreateUserID = 5, InOutType_ID = 2, FromDate = "2026-12-20", ToDate = "2026-12-20", RequestTypeForm = "Vacation" });
            Assert.Equal(before + 1, Awaiting());
        }
    }
}
