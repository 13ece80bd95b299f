namespace Calritra.Hrm.Domains.Models
{
    /// <summary>
    /// IsOk is nullable, so null is a third state beside true and false.
    /// </summary>
    public class AddVacToInout
    {
        public long CurrentUserID { get; set; }
        public long VacationRequest_ID { get; set; }
        public string ManagerDesc { get; set; }
        public bool? IsOk { get; set; }
        public string Fromdate { get; set; }
        public string ToDate { get; set; }
        public long InOutType_ID { get; set; }
        public string FromTime { get; set; }
        public string ToTime { get; set; }
        /// <summary>
        /// Nullable, so the call need not name a replacement person.
        /// </summary>
        public long? ReplacePersonInfo_ID { get; set; }
    }
}
