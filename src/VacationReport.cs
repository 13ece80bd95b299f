namespace Calritra.Hrm.Domains.Models
{
    /// <summary>
    /// One in/out detail row per day. InTime, OutTime and ForgetTime are strings.
    /// </summary>
    public class VacationReport
    {
        public long InOutDetail_ID { get; set; }
        public string FullNameWithID { get; set; }
        public string ReplaceFullNameWithID { get; set; }
        public string WorkDate { get; set; }
        public string WorkDayName { get; set; }
        public string TypeName { get; set; }
        public string InTime { get; set; }
        public string OutTime { get; set; }
        public string Comment { get; set; }
        public string ForgetTime { get; set; }
        public string DepName { get; set; }
        public string Color { get; set; }
    }
}
