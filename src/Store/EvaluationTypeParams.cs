/*
 * Pairs an integer FormName with the acting user's id held as text.
 */
namespace Calritra.Hrm.Domains.Models.Store
{
    public class EvaluationTypeParams
    {
        public int FormName { get; set; }
        public string CUrrentUserID { get; set; }
    }
}
