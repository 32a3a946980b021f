namespace Alpha.Util.Crud
{
    /// <summary>
    /// The mode a form is opened in. The forms spell the same action in several ways (a list
    /// form may pass Inserta or INSERT where its edit form tests Insert), so those spellings are
    /// one value.
    /// </summary>
    public enum CRUD
    {
        Insert,
        Update,
        Delete,
        INSERT = Insert,
        UPDATE = Update,
        DELETE = Delete,
        Inserta = Insert,
        Modifica = Update,
        Elimina = Delete,
        EDIT,
        View,
        Load,
        CONSULT,
        SELECT,
        LIST,
        BROWSE,
        selectFromGrid,
        Consulta,
        ConsultaInterna,
        Parametro,
        Buscar,
        ListoParaExportar
    }
}
