namespace TPLSecureFormsApp
{
    /// <summary>
    /// Kind of database the managers open: TELDEVIALoginManager handles JET, AuditLogManager
    /// handles ACCESS_DB; both are the Access (Jet OLE DB) user database.
    /// </summary>
    public enum DBType
    {
        JET,
        ACCESS_DB
    }
}
