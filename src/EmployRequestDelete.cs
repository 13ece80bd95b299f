/*
 * Pairs an employee request key with the acting user's id.
 */
namespace Calritra.Hrm.Domains.Models
{
    public class EmployRequestDelete
    {
        public int CurrentUserid { get; set; }
        public int EmployeeRequests_ID { get; set; }
    }
}
