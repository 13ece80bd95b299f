namespace Calritra.Hrm.Domains.Models
{
   /// <summary>
   /// Dates and times are strings. ReplacePersonInfo_ID is nullable, so a request need not name a
   /// replacement.
   /// </summary>
   public class VacationRequest
    {
        public int PersonInfo_ID { get; set; }
        public int CreateUserID { get; set; }
        public int InOutType_ID { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string FromTime { get; set; }
        public string ToTime { get; set; }
        public string EmployeeDesc { get; set; }
        public string Destination { get; set; }
        public string RequestTypeForm { get; set; }
        public long? ReplacePersonInfo_ID { get; set; }


    }
}
