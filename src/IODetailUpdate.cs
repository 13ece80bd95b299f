/*
 * Sets the time, given as text, of one in/out detail row for the acting user.
 */
namespace Calritra.Hrm.Domains.Models
{
    public class IODetailUpdate
    {
        public int CurrentUserID { get; set; }
        public long InOutDetail_ID { get; set; }
        public string Time1 { get; set; }
    }
}
