namespace Alpha.Util.Crud
{
    /// <summary>
    /// Parameter bag passed through IParameters.
    /// </summary>
    public class Parameters
    {
    }
}
