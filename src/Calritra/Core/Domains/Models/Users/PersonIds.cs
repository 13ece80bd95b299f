/*
 * Two integer IDs, the current user's and a person record's.
 */
namespace Calritra.Core.Domains.Models.Users
{
    public class PersonIds
    {
        public int CurrentUserID { get; set; }
        public int PersonInfo_ID { get; set; }
    }
}
