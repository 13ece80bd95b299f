/*
 * Read model for one employee request row: request and confirm dates as text, the request text,
 * manager and HR notes, the type key with its title, and both the requester's and the manager's
 * ids and display names.
 */
namespace Calritra.Hrm.Domains.Models
{
    public class EmployeeRequestReport
    {
        public int EmployeeRequests_ID { get; set; }
        public string ConfirmDate { get; set; }
        public int CreateUserID { get; set; }
        public int EmployeeRequestTypes_ID { get; set; }
        public string HrmDesc { get; set; }
        public string ManagerDesc { get; set; }
        public int ManagerPersonInfo_ID { get; set; }
        public int PersonInfo_ID { get; set; }
        public string RequestDate { get; set; }
        public string RequestText { get; set; }
        public bool IsManagerOk { get; set; }
        public string EmployeeRequestTypesTitle { get; set; }
        public string FullNameWithID { get; set; }
        public string ManagerFullNameWithID { get; set; }
        /// <summary>
        /// Both flags are plain settable values with no logic here, so they hold whatever the
        /// loader supplies.
        /// </summary>
        public bool AllowDelete { get; set; }
        public bool AllowEdit { get; set; }

    }
}
