namespace DraveLio.Reports.Data.Config
{
    /// <summary>
    /// Has no members.
    /// </summary>
    public class BrarerixChargeHeader
    {
     
    }
}
