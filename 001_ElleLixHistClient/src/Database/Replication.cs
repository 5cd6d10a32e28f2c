namespace ElleLix.HistClient.Database
{
    /// <summary>
    /// The numbers must stay in line with the enum they mirror. Renumbering them changes the values
    /// exchanged.
    /// </summary>
    public enum Replication // This should match with the enum WideStringEnum::ReplicationType in the AC Script interface (AAObjectInstanceHCF).
    {
        ReplicatedTag = 0,
        ReplicatedEntity = 1,
        None = 2,
        SourceTag = ReplicatedTag,
        ReplicationEntity = ReplicatedEntity,
        UndefinedReplication = None
    }
}
