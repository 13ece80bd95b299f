/*
 * Holds a person's display name with four whole-number figures: hours, days, overtime price and
 * work-time deduction.
 */
namespace Calritra.Hrm.Domains.Models.Employ
{
    public class PersonelRecord
    {
        public string FullNameWithID { get; set; }
        public int WorkPerHour { get; set; }
        public int WorkPerDay { get; set; }
        public int OverTimePrice { get; set; }
        public int DeductionWorkTime { get; set; }
    }
}
