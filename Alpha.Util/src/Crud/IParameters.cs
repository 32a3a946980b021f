namespace Alpha.Util.Crud
{
    /// <summary>
    /// Hand-off between a form and the form it opens: the opener passes itself and the mode, the
    /// opened form hands back the chosen object and whether it was cancelled.
    /// </summary>
    public interface IParameters
    {
        void setSelectedObject(object value);
        object getSelectedObject();
        void setParameters(Parameters value);
        Parameters getParameters();
        void setParent(IParameters parent, CRUD paramMode);
        IParameters getParent();
        bool isCancel();
        void cancel(bool value);
    }
}
