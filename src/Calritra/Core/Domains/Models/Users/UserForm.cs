/*
 * A user ID with a form name, passed together as one argument.
 */
namespace Calritra.Core.Domains.Models.Users
{
    public class UserForm
    {
        public int CurrentUserID { get; set; }
        public string FormName { get; set; }
    }
}
