/*
 * One row returned by GetNotification: the notification key, its text and its title.
 */
namespace Calritra.Hrm.Domains.Models.Utility
{
    public class Notification
    {
        public int CoNotification_ID { get; set; }
        public string NoteText { get; set; }
        public string Title { get; set; }
    }
}
