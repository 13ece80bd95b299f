namespace Calritra.Hrm.Domains.Models
{
    public class VacationRequestsReport
    {
        public long VacationRequest_ID { get; set; }
        public string FullNameWithID { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string FromTime { get; set; }
        public string ToTime { get; set; }
        public string TypeName { get; set; }
        public string EmployeeDesc { get; set; }
        public string ManagerDesc { get; set; }
        public string ReplaceFullNameWithID { get; set; }
        public string RequestDate { get; set; }
        public string DepName { get; set; }
        public long? ReplacePersonInfo_ID { get; set; }
        public long InOutType_ID { get; set; }
        public long PersonInfo_ID { get; set; }
        /// <summary>
        /// AllowDelete and AllowEdit are plain bools here, whereas FundList holds the same pair as
        /// ints.
        /// </summary>
        public bool AllowDelete { get; set; }
        public bool AllowEdit { get; set; }
    }
}
