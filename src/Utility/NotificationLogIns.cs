/*
 * Input for CoNotificationLogInsert; ResponceText has its single quotes doubled before it is sent.
 */
namespace Calritra.Hrm.Domains.Models.Utility
{
    public class NotificationLogIns
    {
        public long CoNotification_ID { get; set; }
        public long PersonInfo_ID { get; set; }
        public string ResponceText { get; set; }
    }
}
