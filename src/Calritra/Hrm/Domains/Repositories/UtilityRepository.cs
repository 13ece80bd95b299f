/*
 * Runs notification and dashboard queries: each method interpolates its arguments into one SQL
 * text, passes that text to a new DapperRepo built from the stored AppSettings, and returns either
 * the rows or the first value. The only shared state is the AppSettings given at construction.
 */
using System.Collections.Generic;
using System.Linq;
using Calritra.Core.Domains.CustomActionResult;
using Calritra.Core.Domains.Helpers;
using Calritra.Core.Domains.Models.Controls;
using Calritra.Core.Domains.Repositories;
using Calritra.Hrm.Domains.Models.Utility;

namespace Calritra.Hrm.Domains.Repositories
{
    public class UtilityRepository
    {
        private readonly AppSettings appSettings;

        public UtilityRepository(AppSettings appSettings)
        {
            this.appSettings = appSettings;
        }

        /// <summary>
        /// The -- int notes inside the text are SQL line comments that run to the end of the line,
        /// so any new parameter must go before them on its line.
        /// </summary>
        public List<Notification> GetNotification(NoticeParam model)
        {
            var sql = $@"EXEC Samoon.CoNotificationReport
    @CurrentUserID={model.PiId}, -- int
    @Status={model.Status}         -- int";
            return new DapperRepo<Notification, Notification>(appSettings).Query(sql);
        }

        public List<TjResultSql> CoNotificationLogInsert(NotificationLogIns model)
        {
            // Doubles single quotes so the text stays inside N'...'; for example, it's becomes
            // it''s.
            var responceText = model.ResponceText?.Replace("'", "''");
            var sql = $@"EXEC Samoon.CoNotificationLogInsert
    @ResponceText=N'{responceText}',    -- nvarchar(250)
    @CoNotification_ID={model.CoNotification_ID}, -- bigint
    @PersonInfo_ID={model.PersonInfo_ID}      -- bigint";

            return new DapperRepo<TjResultSql, TjResultSql>(appSettings).Query(sql);

        }

        /// <summary>
        /// FirstOrDefault gives null for a byte[] when no row matches.
        /// </summary>
        public byte[] GetNoticeImage(long notId)
        {
            var bytes = new DapperRepo<byte[], byte[]>(appSettings).Query($@"SELECT cn.NoteImage
FROM Employment.CoNotification AS cn
WHERE cn.CoNotification_ID = {notId}");

            return bytes.FirstOrDefault();
        }

        /// <summary>
        /// FirstOrDefault gives 0 when no row comes back, which reads the same as a count of 0.
        /// </summary>
        public int CoNotificationCount(long PiId)
        {
            var sql = $@"EXEC Samoon.CoNotificationCount @PersonInfo_ID={PiId} -- int";
            return new DapperRepo<int, int>(appSettings).Query(sql).FirstOrDefault();
        }

        public List<DropDown> DashboardCardsHandler(long currentUserId)
        {
            var sql = $@"EXEC Samoon.DashboardCardsHandler @CurrentUserId={currentUserId} -- int";
            return new DapperRepo<DropDown, DropDown>(appSettings).Query(sql);

        }
    }
}
