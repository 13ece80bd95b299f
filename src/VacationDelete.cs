/*
 * Pairs a vacation request key with a CreateUserID value.
 */
namespace Calritra.Hrm.Domains.Models
{
    public class VacationDelete
    {
        public int CreateUserID { get; set; }
        public long VacationRequest_ID { get; set; }
    }
}
