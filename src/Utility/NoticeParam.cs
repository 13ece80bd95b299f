/*
 * Input for UtilityRepository.GetNotification, where PiId becomes @CurrentUserID and Status
 * becomes @Status.
 */
namespace Calritra.Hrm.Domains.Models.Utility
{
    public class NoticeParam
    {
        public long PiId { get; set; }
        public int Status { get; set; }
    }
}
