/*
 * One request type: its key, its display title and a default text.
 */
namespace Calritra.Hrm.Domains.Models
{
    public class EmployRequestTypes
    {
        public int EmployeeRequestTypes_ID { get; set; }
        public string DefaultText { get; set; }
        public string EmployeeRequestTypesTitle { get; set; }
    }
}
