namespace ElleLix.HistClient.Database
{
    ///<summary>
    /// Class to hold Replicated tag details of a tag such as Destination tag name and Replication Server name.
    /// </summary>
    public class ReplicationTags
    {
        /// <summary>
        /// Destination tag name
        /// </summary>
        public string DestinationTagName
        {
            // This is set from the second column of the replication query.
            get;set;
        }
        /// <summary>
        /// Replication Server name
        /// </summary>
        public string ReplicationServerName
        {
            // This holds this tag's server name for local replication.
            get;set;
        }
    }
}
