/*
 * Extends PersonIds with the request text and its request type key.
 */
using Calritra.Core.Domains.Models.Users;

namespace Calritra.Hrm.Domains.Models
{
    public class EmployRequestIns : PersonIds
    {
        public string RequestText { get; set; }
        public int EmployeeRequestTypes_ID { get; set; }
    }
}
