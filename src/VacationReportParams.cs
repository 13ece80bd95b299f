/*
 * Extends PersonIds with a text date range and a form name string.
 */
using Calritra.Core.Domains.Models.Users;

namespace Calritra.Hrm.Domains.Models
{
   public class VacationReportParams:PersonIds
    {
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string FormName { get; set; }
    }
}
