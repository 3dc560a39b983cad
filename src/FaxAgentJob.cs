/*
 * A serializable record of one fax job's six values (speed, time, result text, pages delivered and
 * the remote and local IDs), exposed as data-contract properties that each read and write a plain
 * backing field.
 */
using System.Runtime.Serialization;
 


namespace BRIRONIX
{
    [DataContract(Namespace = "http://agent.example/services/wf/Data/")]
    public class FaxAgentJob
    {
       
        int connectSpeed = 0;
        
        /// <summary>
        /// Only the properties marked DataMember are serialized, under their property names; the
        /// backing fields are not.
        /// </summary>
        [DataMember]
        public int ConnectSpeed
        {
            get { return connectSpeed; }
            set { connectSpeed = value; }
        }

        public FaxAgentJob() { }

        int connectTime = 0;
        
        [DataMember]
        public int ConnectTime
        {
            get { return connectTime; }
            set { connectTime = value; }
        }

        /// <summary>
        /// The empty-string default holds only for objects built with new, because
        /// DataContractSerializer runs no constructor or field initializer, so a string missing
        /// from the input stays null.
        /// </summary>
        string faxResult = string.Empty;
        
        [DataMember]
        public string FaxResult
        {
            get { return faxResult; }
            set { faxResult = value; }
        }

        int pagesDelivered = 0;
        
        [DataMember]
        public int PagesDelivered
        {
            get { return pagesDelivered; }
            set { pagesDelivered = value; }
        }

        string remoteID = string.Empty;
        
        [DataMember]
        public string RemoteID
        {
            get { return remoteID; }
            set { remoteID = value; }
        }

        string localID = string.Empty;
        
        [DataMember]
        public string LocalID
        {
            get { return localID; }
            set { localID = value; }
        }
    }
}
