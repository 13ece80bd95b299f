/*
 * A list option: a numeric Value with the Text shown for it.
 */
namespace Calritra.Core.Domains.Models.Controls
{
    public class DropDown
    {
        public long Value { get; set; }
        public string Text { get; set; }
    }
}
