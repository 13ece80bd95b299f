/*
 * Plain result holder pairing a numeric Id with a text Message.
 */
namespace Calritra.Core.Domains.CustomActionResult
{
    public class TjResultSql
    {
        public long Id { get; set; }
        public string Message { get; set; }
    }
}
