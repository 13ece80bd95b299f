/*
 * Carries a manager's answer to one request: the acting user, a note and a yes/no approval flag.
 */
namespace Calritra.Hrm.Domains.Models
{
    public class EmployRequestUpdate
    {
        public int CurrentUserid { get; set; }
        public int EmployeeRequests_ID { get; set; }
        public string ManagerDesc { get; set; }
        public bool IsManagerOk { get; set; }
    }
}
