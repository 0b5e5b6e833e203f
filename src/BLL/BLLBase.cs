namespace CitizenPortalLib.BLL
{
    /// <summary>
    /// Base of the business-layer classes; it holds nothing of its own.
    /// </summary>
    public class BLLBase
    {
    }
}
