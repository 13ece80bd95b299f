/*
 * Two data shapes for a weekly department schedule. WeekCalendar is one person's row: department
 * and group names plus two integer slots per day. WeekCalendarParams carries the department, a
 * start date as text, the acting user and a numeric mode.
 */
namespace Calritra.Hrm.Domains.Models.Employ
{
    public class WeekCalendar
    {
        public int DepartmentInfo_ID { get; set; }
        public string DepName { get; set; }
        public string UserGroupName { get; set; }
        public string FullNameWithID { get; set; }
        /// <summary>
        /// Each day has an A and a B value, and the days are declared from Saturday through Friday.
        /// </summary>
        public int SaturdayA { get; set; }
        public int SaturdayB { get; set; }
        public int SundayA { get; set; }
        public int SundayB { get; set; }
        public int MondayA { get; set; }
        public int MondayB { get; set; }
        public int TuesdayA { get; set; }
        public int TuesdayB { get; set; }
        public int WednesdayA { get; set; }
        public int WednesdayB { get; set; }
        public int ThursdayA { get; set; }
        public int ThursdayB { get; set; }
        public int FridayA { get; set; }
        public int FridayB { get; set; }
    }

    public class WeekCalendarParams
    {
        public int DepartmentInfo_ID { get; set; }
        public string FromDate { get; set; }
        public int CurrentUserID { get; set; }
        public int Mode { get; set; }
    }
}
