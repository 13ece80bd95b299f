using System.Linq;
using Calritra.Core.Domains.Models.Users;
using Calritra.Hrm.Domains.Models;
using Calritra.Hrm.Domains.Models.Employ;
using Calritra.Hrm.Domains.Repositories;
using Xunit;

namespace Calritra.Hrm.Tests
{
    public class InOutRepositoryTests
    {
        /// <summary>
        /// A new instance for each test gives each test its own seeded database.
        /// </summary>
        private readonly InOutRepository inOut = new InOutRepository(StandIn.NewDatabase());

        private long RequestLeave(string fromTime = null, long? replacement = null)
        {
            return inOut.VacationRequestInsert(new VacationRequest { PersonInfo_ID = 5, CreateUserID = 5, InOutType_ID = 3, FromDate = "2026-12-14", ToDate = "2026-12-16", FromTime = fromTime, ToTime = fromTime, EmployeeDesc = "Flu", Destination = "Home", RequestTypeForm = "Vacation", ReplacePersonInfo_ID = replacement }).Single().Id;
        }

        /// <summary>
        /// Report arguments covering all of December for the given user and person, with an
        /// optional form name.
        /// </summary>
        private static VacationReportParams December(int currentUser, int person, string form = null)
        {
            return new VacationReportParams { CurrentUserID = currentUser, PersonInfo_ID = person, FromDate = "2026-12-01", ToDate = "2026-12-31", FormName = form };
        }

        /// <summary>
        /// User 4 decides. Null stores only the manager's note, true approves and false rejects.
        /// </summary>
        private void Decide(long request, bool? approved)
        {
            inOut.AddVacationRequestToInOut(new AddVacToInout { CurrentUserID = 4, VacationRequest_ID = request, IsOk = approved, ManagerDesc = "Get well" });
        }

        [Fact]
        public void ASubmittedRequestIsReportedAndItsCreatorDeletesIt()
        {
            var request = RequestLeave("10:00", 4);

            // User 4 sees person 5's request even with person 0 in the arguments.
            var row = inOut.VacationRequestReport(December(4, 0)).Single();
            Assert.Equal((request, "Omid Rahimi (5)", "Sick leave", "Maryam Hosseini (4)", "10:00"), (row.VacationRequest_ID, row.FullNameWithID, row.TypeName, row.ReplaceFullNameWithID, row.FromTime));
            // A decision of null leaves the request open, so it stays deletable while the note is
            // stored.
            Decide(request, null);
            Assert.Equal("Get well", inOut.VacationRequestReport(December(5, 5)).Single().ManagerDesc);
            Assert.True(inOut.VacationRequestReport(December(5, 5)).Single().AllowDelete);
            // Only the creator may delete: user 4 gets Id 0, and user 5 gets the request's own Id.
            Assert.Equal(0, inOut.VacationRequestDelete(new VacationDelete { CreateUserID = 4, VacationRequest_ID = request }).Single().Id);
            Assert.Equal(request, inOut.VacationRequestDelete(new VacationDelete { CreateUserID = 5, VacationRequest_ID = request }).Single().Id);
            Assert.Empty(inOut.VacationRequestReport(December(5, 5)));
        }

        [Fact]
        public void AnApprovedLeaveBecomesADetailRowADay()
        {
            var request = RequestLeave();
            Decide(request, true);

            var days = inOut.VacationReport(December(4, 5, "Vacation"));
            // Approval over 14 to 16 December gives three rows, one for each day including both
            // ends.
            Assert.Equal(new[] { "2026-12-14", "2026-12-15", "2026-12-16" }, days.Select(d => d.WorkDate));
            Assert.All(days, d => Assert.Equal("Sick leave", d.TypeName));
            Assert.Equal("Get well", inOut.VacationRequestReport(December(5, 5)).Single().ManagerDesc);
        }

        [Fact]
        public void ARejectedOrDecidedRequestAddsNoDaysAndCannotBeDeleted()
        {
            var request = RequestLeave();
            Decide(request, false);
            // The first decision sticks, so this later approval adds no days.
            Decide(request, true);

            Assert.Empty(inOut.VacationReport(December(4, 5, "Vacation")));
            Assert.Equal(0, inOut.VacationRequestDelete(new VacationDelete { CreateUserID = 5, VacationRequest_ID = request }).Single().Id);
            // Once decided, the request can no longer be deleted, whatever the decision was.
            Assert.False(inOut.VacationRequestReport(December(5, 5)).Single().AllowDelete);
        }

        [Fact]
        public void AFormsAttendanceReportAndTypes()
        {
            var report = inOut.VacationReport(new VacationReportParams { CurrentUserID = 1, PersonInfo_ID = 0, FromDate = "2026-12-05", ToDate = "2026-12-05", FormName = "Attendance" });

            // On 5 December, a Saturday, person 2 has one attendance row and person 3 has two, all
            // present in Sales.
            Assert.Equal(new[] { "Sara Karimi (2)", "Reza Moradi (3)", "Reza Moradi (3)" }, report.Select(r => r.FullNameWithID));
            Assert.All(report, r => Assert.Equal(("Saturday", "Present", "Sales"), (r.WorkDayName, r.TypeName, r.DepName)));
            // Three leave types are offered for the Vacation form, in this order.
            Assert.Equal(new[] { "Daily leave", "Sick leave", "Hourly leave" }, inOut.GetDropDownsData("Vacation").Select(t => t.Text));
        }

        [Fact]
        public void AForgottenPunchIsSetThenCleared()
        {
            var day = new VacationReportParams { CurrentUserID = 2, PersonInfo_ID = 2, FromDate = "2026-12-06", ToDate = "2026-12-06", FormName = "Attendance" };
            // Single asserts that person 2 has exactly one detail row that day.
            var detail = inOut.VacationReport(day).Single().InOutDetail_ID;

            inOut.InOutDetailUpdate(new IODetailUpdate { CurrentUserID = 2, InOutDetail_ID = detail, Time1 = "16:10" });
            Assert.Equal("16:10", inOut.VacationReport(day).Single().ForgetTime);
            // Passing a null time clears the forgotten punch again.
            inOut.InOutDetailUpdate(new IODetailUpdate { CurrentUserID = 2, InOutDetail_ID = detail, Time1 = null });
            Assert.Null(inOut.VacationReport(day).Single().ForgetTime);
        }

        [Fact]
        public void AWeeksPlanThenOneDaysTemplateChanged()
        {
            var week = new VacationReportParams { CurrentUserID = 1, PersonInfo_ID = 3, FromDate = "2026-12-05", ToDate = "2026-12-11" };
            var plan = inOut.InOutMonthTemplate(week);
            // 5 to 11 December gives seven days with Saturday first, so index 6 is the Friday,
            // planned as Off.
            Assert.Equal(7, plan.Count);
            Assert.Equal(("Split", "16:00", "Present"), (plan[0].TemplateName, plan[0].In2, plan[0].TypeName2));
            Assert.Equal("Off", plan[6].TemplateName);

            var morning = inOut.GetInOutTemplate(1).Single(t => t.TemplateName == "Morning").InOutTemplate_ID;
            // InOut_ID comes back as text and is parsed for the update.
            inOut.InOutMonthTemplateUpdate(new InOutMonthTemplateUpdate { CurrentUserID = 1, Inout_ID = long.Parse(plan[6].InOut_ID), InOutTemplate_ID = morning, TimeIn1 = "09:00" });
            var friday = inOut.InOutMonthTemplate(week)[6];
            // Only 09:00 is passed in, so the 16:00 out time and the empty second in time come
            // with the Morning template.
            Assert.Equal(("Morning", "09:00", "16:00", null), (friday.TemplateName, friday.InTime1, friday.OutTime1, friday.InTime2));
        }

        [Fact]
        public void ADepartmentsWeekAndTheUsersDepartments()
        {
            var week = inOut.GetWeekCalendar(new WeekCalendarParams { DepartmentInfo_ID = 1, FromDate = "2026-12-05", CurrentUserID = 1, Mode = 0 });

            var reza = week.Single(w => w.FullNameWithID == "Reza Moradi (3)");
            // Each day has an A flag and a B flag: person 3 has both on Saturday and neither on
            // Friday.
            Assert.Equal((1, 1, 0, 0), (reza.SaturdayA, reza.SaturdayB, reza.FridayA, reza.FridayB));
            var sara = week.Single(w => w.FullNameWithID == "Sara Karimi (2)");
            Assert.Equal((1, 0), (sara.MondayA, sara.MondayB));
            // User 2's only department for the WeekCalendar form is Sales.
            Assert.Equal(new[] { "Sales" }, inOut.GetMyDepartments(new UserForm { CurrentUserID = 2, FormName = "WeekCalendar" }).Select(d => d.Text));
        }

        [Fact]
        public void ARequestWithNoTimesAndNoReplacement()
        {
            // Empty times and no replacement should all come back as null.
            RequestLeave("", null);

            var row = inOut.VacationRequestReport(December(5, 5)).Single();
            Assert.Equal((null, null, null), (row.FromTime, row.ToTime, row.ReplacePersonInfo_ID));
        }

        [Fact]
        public void APeriodsPayslipSumsItsLines()
        {
            var payslip = inOut.SalaryReport(new SalaryParams { CurrentUserID = 3, PersonInfo_ID = 3, Salary_ID = 2 }).Single();
            var lines = inOut.SalaryDetailsReport(new SalaryDetailParams { CurrentUserID = 3, PersonInfo_ID = 3, SalaryDetails_ID = payslip.SalaryDetails_ID });

            Assert.Equal(("Reza Moradi (3)", "November 2026"), (payslip.FullNameWithID, payslip.SalaryDesc));
            // Payments are the lines of PriceType 1, deductions are those of PriceType 2, and the
            // net pay is their difference.
            Assert.Equal(lines.Where(l => l.PriceType == 1).Sum(l => l.Price), payslip.SumSalaryPayment);
            Assert.Equal(lines.Where(l => l.PriceType == 2).Sum(l => l.Price), payslip.SumSubtract);
            Assert.Equal(payslip.SumSalaryPayment - payslip.SumSubtract, payslip.NetPaymentPrice);
            // Lines come ordered by OrderNo, 1 to 5.
            Assert.Equal(new[] { 1, 2, 3, 4, 5 }, lines.Select(l => l.OrderNo));
            // Person 3's periods, the older one first.
            Assert.Equal(new[] { "October 2026", "November 2026" }, inOut.SalaryPeriod(3).Select(p => p.Text));
        }

        [Fact]
        public void WithNoPeriodEveryPayslipOfThePersonAndNoneOfAnother()
        {
            // With no Salary_ID set, user 1 gets both of person 3's payslips, while user 2 gets
            // none.
            Assert.Equal(new long[] { 1, 2 }, inOut.SalaryReport(new SalaryParams { CurrentUserID = 1, PersonInfo_ID = 3 }).Select(p => p.Salary_ID));
            Assert.Empty(inOut.SalaryReport(new SalaryParams { CurrentUserID = 2, PersonInfo_ID = 3 }));
        }

        [Fact]
        public void APeriodsPersonnelRecord()
        {
            var record = inOut.PersonelRecord(new PersonelRecordParams { CurrentUserId = 1, Salary_ID = 1 });

            Assert.Equal(new[] { "Sara Karimi (2)", "Reza Moradi (3)" }, record.Select(r => r.FullNameWithID));
            // Both people have 26 work days and 208 hours, which is 26 days of 8 hours.
            Assert.All(record, r => Assert.Equal((26, 208), (r.WorkPerDay, r.WorkPerHour)));
        }

        [Fact]
        public void ARequestTakesItsTypesDefaultTextAndItsManagerDecides()
        {
            inOut.EmployeeRequestIns(new EmployRequestIns { CurrentUserID = 3, PersonInfo_ID = 3, EmployeeRequestTypes_ID = 1 });
            var request = inOut.EmployeeRequestReport(3).Single();
            // A request with no text takes its type's default text.
            Assert.Equal(inOut.GetEmployeeRequestTypes(3).Single(t => t.EmployeeRequestTypes_ID == 1).DefaultText, request.RequestText);
            Assert.True(request.AllowDelete);

            // User 1 decides as manager; afterwards the request shows the decision and can no
            // longer be deleted.
            inOut.EmployeeRequestUpdate(new EmployRequestUpdate { CurrentUserid = 1, EmployeeRequests_ID = request.EmployeeRequests_ID, IsManagerOk = true, ManagerDesc = "Issued" });
            var decided = inOut.EmployeeRequestReport(1).Single();
            Assert.Equal((true, "Issued", "Ali Ahmadi (1)", false), (decided.IsManagerOk, decided.ManagerDesc, decided.ManagerFullNameWithID, decided.AllowDelete));
            // Id 0: the creator can no longer delete a decided request.
            Assert.Equal(0, inOut.EmployeeRequestDelete(new EmployRequestDelete { CurrentUserid = 3, EmployeeRequests_ID = request.EmployeeRequests_ID }).Single().Id);
        }
    }
}
