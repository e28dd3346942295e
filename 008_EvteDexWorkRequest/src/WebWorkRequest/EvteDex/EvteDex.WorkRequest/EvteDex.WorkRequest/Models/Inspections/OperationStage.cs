namespace EvteDex.WorkRequest.Models.Inspections
{
    /// <summary>
    /// The stage of the work an outbox change of an inspection belongs to (sent as its audit trail row id).
    /// </summary>
    public enum OperationStage
    {
        Collection
    }
}
